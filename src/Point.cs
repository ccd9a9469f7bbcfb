/*
 * Defines a COM-visible two-dimensional coordinate with sequential layout and a culture-invariant
 * text form. ToString writes "X, Y" and FromString reads that form back, so 1.5 and 2 become "1.5,
 * 2" and parse again to the same pair.
 */
using System;

using System.Runtime.InteropServices;

using System.Xml.Serialization;
using System.Globalization;


namespace Galsavo.Packaging.Hgs
{
    /// <summary>2次元平面上における座標値.
    /// </summary>
    [Guid("B7F7CF7F-A49E-42C6-A489-AF7AD4034986"), ComVisible(true)]
    [StructLayout(LayoutKind.Sequential)]
    public struct Point
    {
        /// <summary>X座標.
        /// </summary>
        public double X;

        /// <summary>Y座標.
        /// </summary>
        public double Y;

        /// <summary>フィールドを初期化し,新しいインスタンスを初期化する.
        /// </summary>
        /// <param name="x">X座標.</param>
        /// <param name="y">Y座標.</param>
        public Point(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }

        /// <summary>文字列表現.
        /// </summary>
        /// <returns>文字列表現.</returns>
        [ComVisible(false)]
        public override string ToString()
        {
            // The invariant culture keeps the decimal mark a period, so a comma can only be the
            // separator.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}", this.X, this.Y);
        }

        /// <summary>文字列から,座標値に変換する.
        /// </summary>
        /// <param name="pointString">座標値の文字列表現.</param>
        /// <returns>座標値.</returns>
        [ComVisible(false)]
        public static Point FromString(string pointString)
        {
            // Parts beyond the first two are ignored. The space left after each comma is accepted,
            // because Double.Parse's default number style allows surrounding whitespace.
            string[] pointStr = pointString.Split(',');
            if (pointStr.Length < 2)
            {
                throw new System.ArgumentException();
            }

            Point pnt = new Point();
            pnt.X = Double.Parse(pointStr[0], CultureInfo.InvariantCulture);
            pnt.Y = Double.Parse(pointStr[1], CultureInfo.InvariantCulture);

            return pnt;
        }
    }
}
