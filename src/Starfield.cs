using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

public sealed class Starfield
{
	bool active = true;
	float angle;
	/// <summary>
	/// Defaults used until changed; the starfield starts active but not visible.
	/// </summary>
	int width = 1024, height = 512;
	Texture2D starTexture;

	public bool Visible = false;

	List<Vector2> stars;
	int index = 0;
	int offsetX = 0;
	int offsetY = 0;

	Random random;
	List<System.Drawing.Color> palette = new List<System.Drawing.Color>();


	public Starfield()
	{
		// Seeded from the clock, so each run gives a different starfield.
		random = new Random((int)DateTime.Now.Ticks);
	}

	/// <summary>
	/// argb is the stars' colour as System.Drawing.Color.ToArgb() text; "-1" is white.
	/// </summary>
	public void SetColor(string argb)
	{
		palette.Clear();
		palette.Add(System.Drawing.Color.FromArgb(int.Parse(argb)));
	}

	/// <summary>
	/// Makes a new texture of stars scattered at random on black, in the palette's colours, and
	/// ends the Reload phase.
	/// </summary>
	public void NewTexture()
	{
		Color[] pixels = new Color[width * height];
		for (int i = 0; i < pixels.Length; i++)
		{
			pixels[i] = Color.Black;
		}
		stars = new List<Vector2>();
		for (index = 0; index < pixels.Length / 200; index++)
		{
			Vector2 star = new Vector2(random.Next(width), random.Next(height));
			System.Drawing.Color color = palette[random.Next(palette.Count)];
			stars.Add(star);
			pixels[(int)star.Y * width + (int)star.X] = new Color(color.R, color.G, color.B);
		}
		starTexture = new Texture2D(MainGame.GraphicsManager.GraphicsDevice, width, height);
		starTexture.SetData(pixels);
		MainGame.Phase = MainGame.TransitionPhase.FadeIn;
	}

	public Texture2D GetTexture()
	{
		return starTexture;
	}
}
