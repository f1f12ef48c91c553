using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

public sealed partial class Gradient
{
	private readonly Color[] colors;
	private float phase;
	private readonly float speed;
	private Color currentColor;
	private bool singleWave;
	private int direction = 1;

	/// <summary>
	/// Colours are used in the given order; speed scales how fast the phase advances.
	/// </summary>
	public Gradient(float speed, bool oneSine, params Color[] colors)
	{
		this.colors = colors;
		this.speed = speed;
		SetOneSine(oneSine);
		SetColor(BlendColor());
	}

	/// <summary>
	/// oneSine: the phase runs back and forth over the colours; otherwise it wraps round to the
	/// first.
	/// </summary>
	public void SetOneSine(bool oneSine)
	{
		singleWave = oneSine;
	}

	/// <summary>
	/// The blend of the two colours either side of the phase.
	/// </summary>
	public Color BlendColor()
	{
		int index = (int)phase;
		return Color.Lerp(colors[index % colors.Length], colors[(index + 1) % colors.Length], phase - index);
	}

	public void SetColor(Color color)
	{
		currentColor = color;
	}

	public Color GetColor()
	{
		return currentColor;
	}

	/// <summary>
	/// The phase moves speed hundredths of a colour a second.
	/// </summary>
	public void Update(GameTime gameTime)
	{
		phase += direction * speed * (float)gameTime.ElapsedGameTime.TotalSeconds / 100f;
		if (singleWave)
		{
			int last = colors.Length - 1;
			if (phase >= last)
			{
				phase = last;
				direction = -1;
			}
			else if (phase <= 0)
			{
				phase = 0;
				direction = 1;
			}
		}
		else
		{
			phase %= colors.Length;
		}
		SetColor(BlendColor());
	}
}
