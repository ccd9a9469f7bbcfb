using System;
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs
{
    /// <remarks />
    [ComVisible(true)]
    [Guid("9EDD64F3-EA4B-41BE-94E3-898694E62593")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPackage
    {
        #region Autorize
        #region Action
        /// <remarks />
        void Save([MarshalAs(UnmanagedType.LPWStr)]string filePath);
        /// <remarks />
        void Load([MarshalAs(UnmanagedType.LPWStr)]string filePath);
        /// <remarks />
        Document.IDocument GetDocument();
        /// <remarks />
        Document.IDocument CreateDocument(AppType apptype);
        /// <remarks />
        void GetThumbnail([MarshalAs(UnmanagedType.LPWStr)]string outputPath);
        /// <remarks />
        void SetThumbnail([MarshalAs(UnmanagedType.LPWStr)]string inputPath);
        #endregion

        #region Property
        /// <remarks />
        string PackagePath { [return: MarshalAs(UnmanagedType.LPWStr)] get; }
        /// <remarks />
        bool IsPackageOpened { get; }
        /// <remarks />
        long GetPackageByteSize();
        /// <remarks />
        bool IsModified { get; }
        /// <remarks />
        string SuportFileSpecVer { [return: MarshalAs(UnmanagedType.LPWStr)] get; }
        #endregion
        #endregion
    }
}
