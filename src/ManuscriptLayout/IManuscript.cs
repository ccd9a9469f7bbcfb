/*
 * One manuscript of a layout, identified by a read-only uint and a ManuscriptLayoutType, with a
 * settable PaperSize. GetGraphics returns the IGraphicsHost holding its drawing objects.
 */
using System.Runtime.InteropServices;
using Galsavo.Packaging.Hgs.Document;
using Galsavo.Packaging.Hgs.Graphics;

namespace Galsavo.Packaging.Hgs.ManuscriptLayout
{
    [Guid("0F6879A5-1254-4C1E-BC7C-28DB848EC505"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IManuscript
    {
        uint Identifier { get; }
        ManuscriptLayoutType ManuscriptLayoutType { get; }
        PaperSize PaperSize { get; set; }
        IGraphicsHost GetGraphics();
    }
}
