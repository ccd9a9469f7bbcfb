using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Resource.Pdf
{
    /// <summary>
    /// A stored PDF with its thumbnail; data moves in and out through file paths.
    /// </summary>
    [Guid("877BF6AA-F7DE-4968-BA95-4B7BDC7BCF0F"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IPdf
    {
        void GetThumbnail([MarshalAs(UnmanagedType.LPWStr)]string outputPath);
        void SetThumbnail([MarshalAs(UnmanagedType.LPWStr)]string inputPath);

        void GetPdfData([MarshalAs(UnmanagedType.LPWStr)]string outputPath);
        void SetPdfData([MarshalAs(UnmanagedType.LPWStr)]string inputPath);
        
        /// <summary>
        /// Read-only; this is the name that IPdfInfo takes as refName.
        /// </summary>
        string Name { [return: MarshalAs(UnmanagedType.LPWStr)]get; }

        string Title { [return: MarshalAs(UnmanagedType.LPWStr)]get; [param: MarshalAs(UnmanagedType.LPWStr)]set; }

        /// <summary>
        /// A stored value that can be set; it is not derived from the PDF data.
        /// </summary>
        int PageCount { get; set; }
    }
}
