/*
 * Store of PDF resources. CreatePdf takes paths of a PDF and its thumbnail, lookup works by
 * reference name or by index alongside PdfCount, and CopyPdf and DeletePdf take the name.
 */
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Resource.Pdf
{
    [Guid("675C48E1-E008-4058-A285-1DF9F66449B3"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IPdfInfo
    {
        IPdf GetPdf([MarshalAs(UnmanagedType.LPWStr)]string refName);
        IPdf GetPdfFromIndex(int index);
        IPdf CreatePdf([MarshalAs(UnmanagedType.LPWStr)]string pdfPath, [MarshalAs(UnmanagedType.LPWStr)]string thumbPath);
        IPdf CopyPdf([MarshalAs(UnmanagedType.LPWStr)]string refName);
        void DeletePdf([MarshalAs(UnmanagedType.LPWStr)]string refName);
        int PdfCount { get; }
    }
}
