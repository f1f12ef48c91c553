using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// Draws the sprites of a SpriteStyle preset: Count sprites of Scale x 16 pixels, tinted by Red,
/// Green and Blue, crossing the screen from left to right at Rate x 100 pixels a second.
/// </summary>
public sealed class HudComponent : DrawableGameComponent
{
    /// <summary>
    /// When set, the sprites are renewed on the next Update.
    /// </summary>
    public bool RefreshRequested;
    SpriteStyle style = SpriteStyle.Presets[0];
    Vector2[] sprites = new Vector2[0];
    Random random = new Random();
    SpriteBatch spriteBatch;
    Texture2D texture;

    public HudComponent(Game game)
        : base(game)
    {
    }

    public void SetStyle(SpriteStyle preset)
    {
        style = preset;
        RefreshRequested = true;
    }

    protected override void LoadContent()
    {
        spriteBatch = new SpriteBatch(GraphicsDevice);
        texture = new Texture2D(GraphicsDevice, 1, 1);
        texture.SetData(new Color[] { Color.White });
    }

    public override void Update(GameTime gameTime)
    {
        Viewport viewport = GraphicsDevice.Viewport;
        if (RefreshRequested)
        {
            sprites = new Vector2[(int)style.Count];
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i] = new Vector2(random.Next(viewport.Width), random.Next(viewport.Height));
            }
            RefreshRequested = false;
        }
        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i].X = (sprites[i].X + style.Rate * 100 * (float)gameTime.ElapsedGameTime.TotalSeconds) % viewport.Width;
        }
    }

    public override void Draw(GameTime gameTime)
    {
        int size = (int)(style.Scale * 16);
        Color tint = new Color(new Vector3(style.Red, style.Green, style.Blue));
        spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
        foreach (Vector2 sprite in sprites)
        {
            spriteBatch.Draw(texture, new Rectangle((int)sprite.X, (int)sprite.Y, size, size), tint);
        }
        spriteBatch.End();
    }
}
