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


}
