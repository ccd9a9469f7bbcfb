/*
 * Exposes two settable print settings of a document to COM clients: a PaperSize value and the
 * PrintLayoutType folding layout.
 */
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Document
{
    [Guid("B133E5A5-84FE-4C0E-AB4F-9273E01A84D9"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IDocProperties
    {
        PaperSize PaperSize { get; set; }
        PrintLayoutType PrintLayoutType { get; set; }
    }
}
