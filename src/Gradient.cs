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
	public Gradient(float num, bool oneSine, params Color[] args)
	{
		colors = args;
		speed = num;
		aq(oneSine);
		ar(nl());
	}
}
