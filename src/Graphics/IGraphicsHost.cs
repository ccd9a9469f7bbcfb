/*
 * Declares a container of drawing objects reachable from COM. Objects are addressed either by a
 * uint identifier or by an int position, and IndexOfGraphicsObj turns the first into the second.
 * Objects are created by GraphicsType, copied, reordered with MoveGraphics, and deleted by
 * identifier or all at once. Brushes for fills and strokes are created by BrushType or copied.
 */
using Galsavo.Packaging.Hgs.Resource.Pdf;
using Galsavo.Packaging.Hgs.Resource.Picture;
using System.Runtime.InteropServices;
using System.Windows;

namespace Galsavo.Packaging.Hgs.Graphics
{
    [Guid("E965B53F-EBED-47BD-9107-D7A104655A74"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IGraphicsHost
    {
        IDrawingBase GetGraphicsObj(uint id);
        IDrawingBase GetGraphicsObjFromIndex(int index);
        IDrawingBase DrawGraphicsObj(GraphicsType type);
        IDrawingBase DrawCopyGraphicsObj(IDrawingBase obj);
        int IndexOfGraphicsObj(uint id);

        void MoveGraphics(int from, int to);
        void DeleteGraphics(uint id);
        void DeleteAllGraphics();

        IBrushBase CreateBrush(BrushType type);
        IBrushBase CopyBrush(IBrushBase brush);
        int GraphicsObjCount { get; }
    }

    [Guid("7A2C914D-08D8-4D26-97B9-E905802D97F3"), ComVisible(true)]
    public enum BrushType
    {
        SolidBrush = 0,
    }

    //ブラシベースインターフェース
    [Guid("0EF6A500-7953-423B-BE8E-34E36FB878C1"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IBrushBase
    {
        BrushType BrushType { get; }
    }
}
