/*
 * Store of picture resources shaped like IPdfInfo. A picture is created from an image path and a
 * thumbnail path, found by reference name or index, copied or deleted by name, and counted by
 * PicCount.
 */
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Resource.Picture
{
    [Guid("4D2E6A93-ED15-4B6F-A313-73789C9B2953"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IPicInfo
    {
        IPic GetPic([MarshalAs(UnmanagedType.LPWStr)]string refName);
        IPic GetPicFromIndex(int index);
        IPic CreatePic([MarshalAs(UnmanagedType.LPWStr)]string picturePath, [MarshalAs(UnmanagedType.LPWStr)]string thumbPath);
        IPic CopyPic([MarshalAs(UnmanagedType.LPWStr)]string refName);
        void DeletePic([MarshalAs(UnmanagedType.LPWStr)]string refName);
        int PicCount { get; }
    }
}
