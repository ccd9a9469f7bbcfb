/*
 * Declares the record listing which resources a drawing block or preprint uses, and the entry
 * point to the resource stores. IReference holds PDF references with a page number, picture
 * references, and CSV references with a column. All of them are counted by one RefCount and
 * removed through one DeleteRef index, and IndexOfRef maps an entry back to its position.
 * IResourceInfo returns the PDF, picture and CSV stores.
 */
using System.Runtime.InteropServices;
using Galsavo.Packaging.Hgs.Resource.Pdf;
using Galsavo.Packaging.Hgs.Resource.Picture;
using Galsavo.Packaging.Hgs.Resource.Csv;
using System;

namespace Galsavo.Packaging.Hgs.Resource
{
    /// <summary>
    /// リソース情報のレコード
    /// </summary>
    [Guid("E0A06750-5B29-4AC2-95C1-CF387B736F8B"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IReference
    {
        IPdfRef GetPdfRef(int index);
        /// <summary>
        /// The page and column parameters are ushort, which limits them to 0 to 65535.
        /// </summary>
        IPdfRef AddPdfRef(IPdf pdf, ushort page);

        IPicRef GetPicRef(int index);
        IPicRef AddPicRef(IPic picture);

        ICsvRef GetCsvRef(int index);
        ICsvRef AddCsvRef(ICsv csv, ushort column);

        void DeleteRef(int index);
        void DeleteAllRef();
        int IndexOfRef(IResourceRef resourceRef);

        int RefCount { get; }
    }

    /// <summary>
    /// A PDF, picture or CSV reference of an IReference; IndexOfRef looks it up by its element.
    /// </summary>
    [Guid("978FEE0C-F1E1-45CF-830A-4283CE6EEDA3"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IResourceRef
    {
        XmlResouceRefBase ResourceRef { get; }
    }

    [Guid("DB6F66C4-3417-47EA-8FBE-5C3D79BEF556"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IResourceInfo
    {
        IPdfInfo GetPdfInfo();
        IPicInfo GetPicInfo();
        ICsvInfo GetCsvInfo();
    }
}
