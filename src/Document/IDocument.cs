/*
 * Root COM interface of a document. It returns objects for core and print properties, preprints,
 * the manuscript layout and the PDF, picture and CSV stores. Preprint info and manuscript layout
 * also have Create methods, and CreateResourceInfo returns one object that groups the three
 * resource stores.
 */
using Galsavo.Packaging.Hgs.ManuscriptLayout;
using Galsavo.Packaging.Hgs.Preprint;
using Galsavo.Packaging.Hgs.Resource;
using Galsavo.Packaging.Hgs.Resource.Csv;
using Galsavo.Packaging.Hgs.Resource.Pdf;
using Galsavo.Packaging.Hgs.Resource.Picture;
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Document
{
    [Guid("9CB9ABF0-2BF7-466E-AF06-0BDC4249F0C9"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IDocument
    {
        ICoreProperties GetCoreProperties();
        IDocProperties GetDocProperties();
        IPreprintInfo GetPreprintInfo();
        IManuscriptLayout GetManuscriptLayout();
        IPdfInfo GetPdfInfo();
        IPicInfo GetPicInfo();
        ICsvInfo GetCsvInfo();

        IPreprintInfo CreatePreprintInfo();
        IManuscriptLayout CreateManuscriptLayout();
        IResourceInfo CreateResourceInfo();

        AppType TargetApp { get; }

        /// <summary>
        /// Read-only, and returned to COM as a null-terminated UTF-16 string.
        /// </summary>
        string FileSpecVer { [return: MarshalAs(UnmanagedType.LPWStr)]get; }
    }
}
