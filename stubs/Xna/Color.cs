// Stand-in for XNA 3.1's Color, written for this screensaver; it is not the XNA framework.
// The named colours take their values from System.Drawing's colours of the same names.
using System.Runtime.CompilerServices;

namespace Microsoft.Xna.Framework.Graphics
{
    public struct Color
    {
        public Color(byte r, byte g, byte b)
            : this(r, g, b, 255)
        {
        }

        public Color(byte r, byte g, byte b, byte a)
            : this()
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }

        /// <summary>Each of X, Y and Z runs from 0 to 1 for R, G and B; outside that it is clamped.</summary>
        public Color(Vector3 vector)
            : this(ToByte(vector.X), ToByte(vector.Y), ToByte(vector.Z))
        {
        }

        /// <summary>
        /// In this stub R, G, B and A can be set only by the constructors, while XNA 3.1's Color
        /// lets callers set each channel.
        /// </summary>
        public byte R { get; private set; }
        public byte G { get; private set; }
        public byte B { get; private set; }
        public byte A { get; private set; }

        public static Color Lerp(Color value1, Color value2, float amount)
        {
            return new Color(Lerp(value1.R, value2.R, amount), Lerp(value1.G, value2.G, amount),
                Lerp(value1.B, value2.B, amount), Lerp(value1.A, value2.A, amount));
        }

        /// <summary>
        /// XNA's Color has no conversion to System.Drawing.Color; this internal member exists only
        /// in this stub.
        /// </summary>
        internal System.Drawing.Color ToDrawing()
        {
            return System.Drawing.Color.FromArgb(A, R, G, B);
        }

        private static byte Lerp(byte value1, byte value2, float amount)
        {
            return (byte)(value1 + (value2 - value1) * MathHelper.Clamp(amount, 0, 1) + 0.5f);
        }

        private static byte ToByte(float value)
        {
            return (byte)(MathHelper.Clamp(value, 0, 1) * 255 + 0.5f);
        }

        /// <summary>
        /// In this stub, every read of a named colour looks up System.Drawing's colour whose name
        /// is the calling property's name, passed in through CallerMemberName, and keeps only its
        /// R, G and B, with alpha 255.
        /// </summary>
        private static Color Named([CallerMemberName] string name = null)
        {
            System.Drawing.Color color = System.Drawing.Color.FromName(name);
            return new Color(color.R, color.G, color.B);
        }

        public static Color AliceBlue { get { return Named(); } }
        public static Color AntiqueWhite { get { return Named(); } }
        public static Color Aqua { get { return Named(); } }
        public static Color Aquamarine { get { return Named(); } }
        public static Color Azure { get { return Named(); } }
        public static Color Beige { get { return Named(); } }
        public static Color Bisque { get { return Named(); } }
        public static Color Black { get { return Named(); } }
        public static Color BlanchedAlmond { get { return Named(); } }
        public static Color Blue { get { return Named(); } }
        public static Color BlueViolet { get { return Named(); } }
        public static Color Brown { get { return Named(); } }
        public static Color BurlyWood { get { return Named(); } }
        public static Color CadetBlue { get { return Named(); } }
        public static Color Chartreuse { get { return Named(); } }
        public static Color Chocolate { get { return Named(); } }
        public static Color Coral { get { return Named(); } }
        public static Color CornflowerBlue { get { return Named(); } }
        public static Color Cornsilk { get { return Named(); } }
        public static Color Crimson { get { return Named(); } }
        public static Color Cyan { get { return Named(); } }
        public static Color DarkBlue { get { return Named(); } }
        public static Color DarkCyan { get { return Named(); } }
        public static Color DarkGoldenrod { get { return Named(); } }
        public static Color DarkGray { get { return Named(); } }
        public static Color DarkGreen { get { return Named(); } }
        public static Color DarkKhaki { get { return Named(); } }
        public static Color DarkMagenta { get { return Named(); } }
        public static Color DarkOliveGreen { get { return Named(); } }
        public static Color DarkOrange { get { return Named(); } }
        public static Color DarkOrchid { get { return Named(); } }
        public static Color DarkRed { get { return Named(); } }
        public static Color DarkSalmon { get { return Named(); } }
        public static Color DarkSeaGreen { get { return Named(); } }
        public static Color DarkSlateBlue { get { return Named(); } }
        public static Color DarkSlateGray { get { return Named(); } }
        public static Color DarkTurquoise { get { return Named(); } }
        public static Color DarkViolet { get { return Named(); } }
        public static Color DeepPink { get { return Named(); } }
        public static Color DeepSkyBlue { get { return Named(); } }
        public static Color DimGray { get { return Named(); } }
        public static Color DodgerBlue { get { return Named(); } }
        public static Color Firebrick { get { return Named(); } }
        public static Color FloralWhite { get { return Named(); } }
        public static Color ForestGreen { get { return Named(); } }
        public static Color Fuchsia { get { return Named(); } }
        public static Color Gainsboro { get { return Named(); } }
        public static Color GhostWhite { get { return Named(); } }
        public static Color Gold { get { return Named(); } }
        public static Color Goldenrod { get { return Named(); } }
        public static Color Gray { get { return Named(); } }
        public static Color Green { get { return Named(); } }
        public static Color GreenYellow { get { return Named(); } }
        public static Color Honeydew { get { return Named(); } }
        public static Color HotPink { get { return Named(); } }
        public static Color IndianRed { get { return Named(); } }
        public static Color Indigo { get { return Named(); } }
        public static Color Ivory { get { return Named(); } }
        public static Color Khaki { get { return Named(); } }
        public static Color Lavender { get { return Named(); } }
        public static Color LavenderBlush { get { return Named(); } }
        public static Color LawnGreen { get { return Named(); } }
        public static Color LemonChiffon { get { return Named(); } }
        public static Color LightBlue { get { return Named(); } }
        public static Color LightCoral { get { return Named(); } }
        public static Color LightCyan { get { return Named(); } }
        public static Color LightGoldenrodYellow { get { return Named(); } }
        public static Color LightGreen { get { return Named(); } }
        public static Color LightGray { get { return Named(); } }
        public static Color LightPink { get { return Named(); } }
        public static Color LightSalmon { get { return Named(); } }
        public static Color LightSeaGreen { get { return Named(); } }
        public static Color LightSkyBlue { get { return Named(); } }
        public static Color LightSlateGray { get { return Named(); } }
        public static Color LightSteelBlue { get { return Named(); } }
        public static Color LightYellow { get { return Named(); } }
        public static Color Lime { get { return Named(); } }
        public static Color LimeGreen { get { return Named(); } }
        public static Color Linen { get { return Named(); } }
        public static Color Magenta { get { return Named(); } }
        public static Color Maroon { get { return Named(); } }
        public static Color MediumAquamarine { get { return Named(); } }
        public static Color MediumBlue { get { return Named(); } }
        public static Color MediumOrchid { get { return Named(); } }
        public static Color MediumPurple { get { return Named(); } }
        public static Color MediumSeaGreen { get { return Named(); } }
        public static Color MediumSlateBlue { get { return Named(); } }
        public static Color MediumSpringGreen { get { return Named(); } }
        public static Color MediumTurquoise { get { return Named(); } }
        public static Color MediumVioletRed { get { return Named(); } }
        public static Color MidnightBlue { get { return Named(); } }
        public static Color MintCream { get { return Named(); } }
        public static Color MistyRose { get { return Named(); } }
        public static Color Moccasin { get { return Named(); } }
        public static Color NavajoWhite { get { return Named(); } }
        public static Color Navy { get { return Named(); } }
        public static Color OldLace { get { return Named(); } }
        public static Color Olive { get { return Named(); } }
        public static Color OliveDrab { get { return Named(); } }
        public static Color Orange { get { return Named(); } }
        public static Color OrangeRed { get { return Named(); } }
        public static Color Orchid { get { return Named(); } }
        public static Color PaleGoldenrod { get { return Named(); } }
        public static Color PaleGreen { get { return Named(); } }
        public static Color PaleTurquoise { get { return Named(); } }
        public static Color PaleVioletRed { get { return Named(); } }
        public static Color PapayaWhip { get { return Named(); } }
        public static Color PeachPuff { get { return Named(); } }
        public static Color Peru { get { return Named(); } }
        public static Color Pink { get { return Named(); } }
        public static Color Plum { get { return Named(); } }
        public static Color PowderBlue { get { return Named(); } }
        public static Color Purple { get { return Named(); } }
        public static Color Red { get { return Named(); } }
        public static Color RosyBrown { get { return Named(); } }
        public static Color RoyalBlue { get { return Named(); } }
        public static Color SaddleBrown { get { return Named(); } }
        public static Color Salmon { get { return Named(); } }
        public static Color SandyBrown { get { return Named(); } }
        public static Color SeaGreen { get { return Named(); } }
        public static Color SeaShell { get { return Named(); } }
        public static Color Sienna { get { return Named(); } }
        public static Color Silver { get { return Named(); } }
        public static Color SkyBlue { get { return Named(); } }
        public static Color SlateBlue { get { return Named(); } }
        public static Color SlateGray { get { return Named(); } }
        public static Color Snow { get { return Named(); } }
        public static Color SpringGreen { get { return Named(); } }
        public static Color SteelBlue { get { return Named(); } }
        public static Color Tan { get { return Named(); } }
        public static Color Teal { get { return Named(); } }
        public static Color Thistle { get { return Named(); } }
        public static Color Tomato { get { return Named(); } }
        public static Color Turquoise { get { return Named(); } }
        public static Color Violet { get { return Named(); } }
        public static Color Wheat { get { return Named(); } }
        public static Color White { get { return Named(); } }
        public static Color WhiteSmoke { get { return Named(); } }
        public static Color Yellow { get { return Named(); } }
        public static Color YellowGreen { get { return Named(); } }
    }
}
