/// <summary>
/// Immutable named set of six values: a rate, a count, a scale and red, green and blue values,
/// fixed at construction.
/// </summary>
public sealed class SpriteStyle
{
    public readonly string Name;
    public readonly float Rate;
    public readonly float Count;
    public readonly float Scale;
    public readonly float Red;
    public readonly float Green;
    public readonly float Blue;
    public SpriteStyle(string name, float rate, float count, float scale, float red, float green, float blue)
    {
        Name = name;
        Rate = rate;
        Count = count;
        Scale = scale;
        Red = red;
        Green = green;
        Blue = blue;
    }

    /// <summary>
    /// Seven fixed styles picked by array position; the first has all six values zero.
    /// </summary>
    public static SpriteStyle[] Presets =
	{
		new SpriteStyle("Моделька", 0,0,0,0,0,0),
		new SpriteStyle("Бадяга", 0.25f, 4, 1.25f, 1, 1,1),
	    new SpriteStyle("Спирт", 0, 3, 1, 1, 1,1),
		new SpriteStyle("gud wine", 0.5f, 8, 2, 1, 0,1),
		new SpriteStyle("Портер", 0.25f, 4, 2, 1, 2,0),
		new SpriteStyle("Тормозное пиво", 0, 2, 1, 0.1f, 1, 1),
		new SpriteStyle("Пиво", 0.5f, 2, 1, 1,1,1)
	};
}
