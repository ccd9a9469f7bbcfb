/*
 * Declares the kinds of drawing object a graphics host can create and the COM interfaces
 * describing them. IDrawingBase carries the shared kind, identifier, transform and stroke. The
 * other interfaces add members for text, address-bound text and images, PDF and picture images,
 * barcodes and free text. None of them derives from IDrawingBase, so each declares only its extra
 * members.
 */
using Galsavo.Packaging.Hgs.Resource;
using Galsavo.Packaging.Hgs.Resource.Csv;
using Galsavo.Packaging.Hgs.Resource.Pdf;
using Galsavo.Packaging.Hgs.Resource.Picture;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <summary>
    /// These numbers are passed to IGraphicsHost.DrawGraphicsObj and reported back by DrawingType,
    /// so every member must keep its value.
    /// </summary>
    [Guid("BFCE3A3C-F279-4FCC-A5CE-D61F568516A8"), ComVisible(true)]
    public enum GraphicsType
    {
        Line = 0,
        Ellipse = 1,
        Rectangle = 2,
        TextBlock = 3,
        AddressTextBlock = 4,
        AddressImageBlock = 5,
        PdfImageBlock = 6,
        PictureImageBlock = 7,
        BarcodeBlock = 8,
        FreeTextBlock = 9,
    }

    //描画オブジェクトベースインターフェース
    [Guid("6597100E-44B2-4963-B4C0-35139BAC3284"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IDrawingBase
    {
        GraphicsType DrawingType { get; }
        /// <summary>
        /// This settable uint is what GetGraphicsObj, IndexOfGraphicsObj and DeleteGraphics take.
        /// It is separate from the object's position in the host.
        /// </summary>
        uint Identifier { get; set; }
        /// <summary>
        /// A Matrix, so positions and scaling are given as an affine transform rather than as plain
        /// offsets.
        /// </summary>
        Matrix RenderTransform { get; set; }
        double Stroke { get; set; }
        /// <summary>
        /// StrokeColor takes an IBrushBase, such as one returned by IGraphicsHost.CreateBrush or
        /// CopyBrush.
        /// </summary>
        IBrushBase StrokeColor { get; set; }
        LineDashType LineDash { get; set; }
    }

    //テキストブロックインターフェース
    [Guid("6DBE087D-882B-4AF0-ABF9-76FCCD896376"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface ITextBlock
    {
        VAlignType VerticalTextAlign { get; set; }
        HAlignType HorizontalTextAlign { get; set; }
        OrientationType TextOrientation { get; set; }

        /// <summary>
        /// Like every string in this file, Text is marshalled as a null-terminated UTF-16 string.
        /// </summary>
        string Text { [return: MarshalAs(UnmanagedType.LPWStr)]get; [param: MarshalAs(UnmanagedType.LPWStr)]set; }
        FontStyle FontStyle { get; set; }
    }

    //アドレス付きテキストブロックインターフェース
    [Guid("A6101FBB-F3E1-4B33-A868-3B9523B45398"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IAddressTextBlock
    {
        /// <summary>
        /// Both address block interfaces carry an int AddressColumn. Only the text variant adds the
        /// PrefixText and SuffixText strings.
        /// </summary>
        int AddressColumn { get; set; }

        string PrefixText { [return: MarshalAs(UnmanagedType.LPWStr)]get; [param: MarshalAs(UnmanagedType.LPWStr)]set; }

        string SuffixText { [return: MarshalAs(UnmanagedType.LPWStr)]get; [param: MarshalAs(UnmanagedType.LPWStr)]set; }
    }

    //アドレス付きイメージブロックインターフェース
    [Guid("D86EAA1C-6F1D-439F-B517-BAE76A24BE79"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IAddressImageBlock
    {
        int AddressColumn { get; set; }
    }

    //PDFイメージブロックインターフェース
    [Guid("C2EBE117-9D28-4E05-8190-1E8C326A563B"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IPdfImageBlock
    {
        Point ImageOrigin { get; set; }
        /// <summary>
        /// GetReference returns an IReference, the record that can hold IPdfRef entries with a page
        /// number.
        /// </summary>
        IReference GetReference();
        /// <summary>
        /// Image data moves through a file path string; the parameter names mark one call as output
        /// and the other as input.
        /// </summary>
        void GetImageData([MarshalAs(UnmanagedType.LPWStr)]string outpath);
        void SetImageData([MarshalAs(UnmanagedType.LPWStr)]string inpath);
    }

    //イメージブロックインターフェース
    [Guid("82D4D4D3-5A81-4530-9B9A-B92203D20A61"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IPictureImageBlock
    {
        /// <summary>
        /// Same members as IPdfImageBlock; only the GUID differs, so the two are distinct COM
        /// interfaces.
        /// </summary>
        Point ImageOrigin { get; set; }
        IReference GetReference();
        void GetImageData([MarshalAs(UnmanagedType.LPWStr)]string outpath);
        void SetImageData([MarshalAs(UnmanagedType.LPWStr)]string inpath);
    }

    //バーコードブロックインターフェース
    [Guid("F1335E25-B640-4FD6-A686-26F49ECDE7E6"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IBarcodeBlock
    {
    }

    //フリーテキストブロックインターフェース
    [Guid("50949C90-759D-4514-94D2-20691D3D6A62"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IFreeTextBlock
    {
    }
}
