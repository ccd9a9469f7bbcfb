/*
 * Declares a picture resource whose image and thumbnail data move in and out through file paths.
 * Name is read-only and Extension can be set. Unlike IPdf, it has no Title or page count.
 */
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Resource.Picture
{
    [Guid("F8F18373-4B46-4C4B-AEFC-2D3740803B2A"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IPic
    {
        void GetThumbnail([MarshalAs(UnmanagedType.LPWStr)]string outputPath);
        void SetThumbnail([MarshalAs(UnmanagedType.LPWStr)]string inputPath);

        void GetPicData([MarshalAs(UnmanagedType.LPWStr)]string outputPath);
        void SetPicData([MarshalAs(UnmanagedType.LPWStr)]string inputPath);

        string Name { [return: MarshalAs(UnmanagedType.LPWStr)]get; }

        string Extension { [return: MarshalAs(UnmanagedType.LPWStr)]get; [param: MarshalAs(UnmanagedType.LPWStr)]set; }
    }
}
