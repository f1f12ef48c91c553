using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// While MainGame.IsDebug is set, draws one line with the scene's state near the bottom left,
/// clear of the clock and the FPS figure at the top left.
/// </summary>
public sealed class TitleComponent : DrawableGameComponent
{
    SpriteBatch spriteBatch;
    SpriteFont font;

    public TitleComponent(Game game)
        : base(game)
    {
    }

    protected override void LoadContent()
    {
        spriteBatch = new SpriteBatch(GraphicsDevice);
        font = Game.Content.Load<SpriteFont>("UI/arialUnicode");
    }

    public override void Draw(GameTime gameTime)
    {
        if (MainGame.IsDebug)
        {
            string line = string.Format("{0}  FOV {1:0.0}", MainGame.Phase, MainGame.FieldOfView);
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            spriteBatch.DrawString(font, line, new Vector2(32, GraphicsDevice.Viewport.Height - 48), Color.White);
            spriteBatch.End();
        }
    }
}
