using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// The shells' textures, made on the loader thread. Their art is missing, so each is a blank
/// white placeholder.
/// </summary>
public sealed class TextureManager
{
    const int Count = 4;
    Texture2D[] textures = new Texture2D[Count];
    int current = -1;

    public TextureManager()
    {
        Color[] pixels = new Color[64 * 64];
        for (int i = 0; i < pixels.Length; i++)
        {
            pixels[i] = Color.White;
        }
        for (int i = 0; i < Count; i++)
        {
            textures[i] = new Texture2D(MainGame.GraphicsManager.GraphicsDevice, 64, 64);
            textures[i].SetData(pixels);
        }
    }

    /// <summary>
    /// Steps to the next texture, round to the first after the last.
    /// </summary>
    public void NextTexture()
    {
        current = (current + 1) % Count;
    }

    public Texture2D GetTexture()
    {
        return textures[current];
    }
}
