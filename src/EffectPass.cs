using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

public sealed partial class EffectPass
{
	private Texture2D texture;
	private Color[] pixels;
	private SpriteBatch spriteBatch;
	private GraphicsDevice device;
	private float time;
	private Effect effect;
	private float offset;
	private int size = 256;



	public EffectPass(Game game, int scale)
	{
		// Overrides the default size of 256 before BuildTexture runs, so BuildTexture sees the passed
		// scale.
		size = scale;
		// Needs the 2DNoise effect in the content project, otherwise loading throws.
		effect = game.Content.Load<Effect>("Shaders/2DNoise");
		spriteBatch = new SpriteBatch(game.GraphicsDevice);
		device = game.GraphicsDevice;
		BuildTexture();
	}

	/// <summary>
	/// Builds the size x size base texture from random grey noise.
	/// </summary>
	private void BuildTexture()
	{
		System.Random random = new System.Random();
		pixels = new Color[size * size];
		for (int i = 0; i < pixels.Length; i++)
		{
			byte value = (byte)random.Next(256);
			pixels[i] = new Color(value, value, value);
		}
		texture = new Texture2D(device, size, size);
		texture.SetData(pixels);
	}
}
