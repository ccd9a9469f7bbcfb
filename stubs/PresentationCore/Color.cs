// Stand-in for WPF (PresentationCore): only the two System.Windows.Media types that the library uses,
// Color and ColorConverter, with the members it calls. WPF does not exist on this platform.
using System;
using System.Globalization;

namespace System.Windows.Media
{
    /// <summary>An ARGB colour.
    /// </summary>
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
    }

    /// <summary>Converts a Color to and from its "#AARRGGBB" text.
    /// </summary>
    public class ColorConverter
    {
        public string ConvertToString(object value)
        {
            Color c = (Color)value;
            return string.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}", c.A, c.R, c.G, c.B);
        }

        /// <summary>Reads "#AARRGGBB", or "#RRGGBB" as opaque, into a boxed Color.
        /// </summary>
        public static object ConvertFromString(string value)
        {
            if (value == null || !value.StartsWith("#") || (value.Length != 7 && value.Length != 9))
            {
                throw new FormatException("Unrecognised colour: " + value);
            }
            uint argb = uint.Parse(value.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
            if (value.Length == 7)
            {
                argb |= 0xFF000000;
            }
            return new Color { A = (byte)(argb >> 24), R = (byte)(argb >> 16), G = (byte)(argb >> 8), B = (byte)argb };
        }
    }
}
