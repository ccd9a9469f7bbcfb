/*
 * Exposes the WPF colour of a solid brush, the only brush kind listed in BrushType.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Media;

namespace Galsavo.Packaging.Hgs.Graphics
{
    [Guid("4925B1FD-9296-434E-A54E-0592FB3E3850"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface ISolidBrush
    {
        Color Color { get; set; }
    }
}
