/*
 * A rectangle given by position and size, laid out sequentially for COM. ToString writes "X, Y,
 * Width, Height" with the invariant culture, and FromString parses that text back.
 */
using System;

using System.Runtime.InteropServices;

using System.Globalization;


namespace Galsavo.Packaging.Hgs
{
    /// <summary>2次元平面上における矩形(位置とサイズ).
    /// </summary>
    [Guid("65101FA9-28D8-4A0F-BB35-EADD8C33F24A"), ComVisible(true)]
    [StructLayout(LayoutKind.Sequential)]
    public struct Rect
    {
        /// <summary>X座標.
        /// </summary>
        public double X;

        /// <summary>Y座標.
        /// </summary>
        public double Y;

        /// <summary>幅.
        /// </summary>
        public double Width;

        /// <summary>高さ.
        /// </summary>
        public double Height;

        /// <summary>文字列表現.
        /// </summary>
        /// <returns>文字列表現.</returns>
        [ComVisible(false)]
        public override string ToString()
        {
            // The invariant culture keeps "." as the decimal point; for example X 1.5, Y 2, Width
            // 30.25, Height 40 gives "1.5, 2, 30.25, 40". A comma decimal separator would break
            // the split done by FromString.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}", this.X, this.Y, this.Width, this.Height);
        }

        /// <summary>文字列から,矩形に変換する.
        /// </summary>
        /// <param name="rectString">矩形の文字列表現.</param>
        /// <returns>矩形.</returns>
        [ComVisible(false)]
        public static Rect FromString(string rectString)
        {
            // Needs at least four comma-separated values: "x, y, width, height".
            string[] rectStr = rectString.Split(',');
            // Fewer than four fields throws ArgumentException, and any fields after the fourth are
            // ignored.
            if (rectStr.Length < 4)
            {
                throw new System.ArgumentException();
            }

            Rect rect = new Rect();
            // Double.Parse's default style allows the leading space left after each comma; text
            // that is not a number throws FormatException.
            rect.X = Double.Parse(rectStr[0], CultureInfo.InvariantCulture);
            rect.Y = Double.Parse(rectStr[1], CultureInfo.InvariantCulture);
            rect.Width = Double.Parse(rectStr[2], CultureInfo.InvariantCulture);
            rect.Height = Double.Parse(rectStr[3], CultureInfo.InvariantCulture);

            return rect;
        }
    }
}
