/*
 * Shows frames per second on screen. Draw counts each rendered frame; Update, once more than a
 * second of game time has built up, publishes that count as frameRate and restarts it, so the
 * figure shown is the last full second's count. LoadContent must run before Draw, which uses its
 * batch and font.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
public sealed class FpsCounter : DrawableGameComponent
{
	private TimeSpan elapsed = TimeSpan.Zero;
	private SpriteBatch spriteBatch;
	private SpriteFont font;
	private int frameRate;
	private int frameCounter;
	private Game game;
    public FpsCounter(Game game)
      : base(game)
    {
        this.game = game;
    }
	protected override void LoadContent()
	{
		this.spriteBatch = new SpriteBatch(base.GraphicsDevice);
		this.font = game.Content.Load<SpriteFont>("UI/arialUnicode"); 
	}
	protected override void UnloadContent()
	{
		// The font stays: it comes from the shared content manager, which other components still use.
		this.spriteBatch.Dispose();
	}
	public override void Update(GameTime gameTime)
	{
		this.elapsed += gameTime.ElapsedGameTime;
		if (this.elapsed > TimeSpan.FromSeconds(1.0))
		{
			// Subtracting instead of zeroing keeps the overshoot, so 1.02 s leaves 0.02 s toward
			// the next second.
			this.elapsed -= TimeSpan.FromSeconds(1.0);
			this.frameRate = this.frameCounter;
			this.frameCounter = 0;
		}
	}
	public override void Draw(GameTime gameTime)
	{
		this.frameCounter++;
        string s = string.Format("{0}", frameRate);
		this.spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Immediate, SaveStateMode.SaveState);
        // Black copy one pixel down-right gives the white text a shadow.
        this.spriteBatch.DrawString(font, s, new Vector2(33f, 33.0f), Color.Black);
		this.spriteBatch.DrawString(font, s, new Vector2(32f, 32f), Color.White);
		this.spriteBatch.End();
	}
}
