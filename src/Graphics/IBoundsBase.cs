using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <summary>
    /// Bounds and fill for shapes that take up an area, as opposed to lines.
    /// </summary>
    [Guid("BFBC2C3A-80AD-4C76-8655-E0D9B7970E07"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IBoundsBase
    {
        /// <summary>
        /// A Rect, so it holds a position and a size.
        /// </summary>
        Rect BoundsRect { get; set; }
        IBrushBase Fill { get; set; }
    }
}
