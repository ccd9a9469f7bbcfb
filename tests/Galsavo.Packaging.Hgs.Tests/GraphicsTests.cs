/*
 * Exercises the drawing objects on an address manuscript. The tests cover kinds and shared
 * properties surviving Reopen, order changes by move, delete and copy, refusal of unknown ids and
 * kinds, text and address settings, brush ownership, and image blocks with their PDF and picture
 * resources. Reads always go through a reopened package, so each assertion covers both writing and
 * parsing.
 */
using System;
using System.IO;
using System.Windows.Media;
using Galsavo.Packaging.Hgs;
using Galsavo.Packaging.Hgs.Document;
using Galsavo.Packaging.Hgs.Graphics;
using Galsavo.Packaging.Hgs.ManuscriptLayout;
using Galsavo.Packaging.Hgs.Resource.Pdf;
using Galsavo.Packaging.Hgs.Resource.Picture;
using Xunit;

namespace Galsavo.Packaging.Hgs.Tests
{
    /// <summary>Manuscripts and the drawing objects on them.</summary>
    public class GraphicsTests : PackageTestBase
    {
        /// <summary>
        /// The six kinds the tests draw on one host; GraphicsType.Line is the kind shown to be
        /// refused.
        /// </summary>
        private static readonly GraphicsType[] HostedKinds =
        {
            GraphicsType.AddressImageBlock, GraphicsType.AddressTextBlock, GraphicsType.BarcodeBlock,
            GraphicsType.PdfImageBlock, GraphicsType.PictureImageBlock, GraphicsType.FreeTextBlock,
        };

        /// <summary>
        /// Returns the graphics of a new document's Address manuscript, with package set to the new
        /// package.
        /// </summary>
        private static IGraphicsHost NewGraphics(out GalsavoPackage package)
        {
            return NewDocument(out package).CreateManuscriptLayout().CreateManuscript(ManuscriptLayoutType.Address).GetGraphics();
        }

        /// <summary>
        /// Finds the same Address manuscript in a reopened package; it throws if the layout or that
        /// manuscript is missing.
        /// </summary>
        private static IGraphicsHost GraphicsOf(GalsavoPackage package)
        {
            return package.GetDocument().GetManuscriptLayout().GetManuscript(ManuscriptLayoutType.Address).GetGraphics();
        }

        /// <summary>
        /// Collects the identifiers in index order, which is the drawing order that the assertions
        /// compare.
        /// </summary>
        private static uint[] Ids(IGraphicsHost host)
        {
            uint[] ids = new uint[host.GraphicsObjCount];
            for (int i = 0; i < ids.Length; i++)
            {
                ids[i] = host.GetGraphicsObjFromIndex(i).Identifier;
            }
            return ids;
        }

        [Fact]
        public void Manuscripts_ComeBackWithPaperSizeAndDrawings()
        {
            GalsavoPackage package;
            IManuscriptLayout layout = NewDocument(out package).CreateManuscriptLayout();
            layout.CreateManuscript(ManuscriptLayoutType.Address).GetGraphics().DrawGraphicsObj(GraphicsType.FreeTextBlock);
            IManuscript content = layout.CreateManuscript(ManuscriptLayoutType.Content1);
            PaperSize a4 = new PaperSize { Size = PaperType.A4, PaperWidth = 595, PaperHeight = 842 };
            content.PaperSize = a4;

            IManuscriptLayout read = Reopen(package).GetDocument().GetManuscriptLayout();
            // Manuscripts come back in creation order, so index 0 is the Address manuscript.
            Assert.Equal(2, read.ManuscriptCount);
            IManuscript address = read.GetManuscriptFromIndex(0);
            Assert.Equal(ManuscriptLayoutType.Address, address.ManuscriptLayoutType);
            // The Address manuscript's paper size was never set, and it comes back as
            // PaperSize.Default.
            Assert.Equal(PaperSize.Default, address.PaperSize);
            Assert.Equal(1, address.GetGraphics().GraphicsObjCount);
            Assert.Equal(a4, read.GetManuscript(ManuscriptLayoutType.Content1).PaperSize);
            // Content2 was never created, so looking it up by type throws ArgumentException.
            Assert.Throws<ArgumentException>(() => read.GetManuscript(ManuscriptLayoutType.Content2));
        }

        [Fact]
        public void DrawingObjects_ComeBackWithTheirKindsAndProperties()
        {
            GalsavoPackage package;
            IGraphicsHost graphics = NewGraphics(out package);
            for (int i = 0; i < HostedKinds.Length; i++)
            {
                IDrawingBase drawing = graphics.DrawGraphicsObj(HostedKinds[i]);
                // Identifiers start at 10, so a lookup by id cannot be mistaken for a lookup by
                // index. For example, i 2 is PdfImageBlock with id 12, Stroke 2.5 and BoundsRect X
                // 2.
                drawing.Identifier = (uint)(10 + i);
                drawing.RenderTransform = new Matrix(1, 0, 0, 1, 10.5, i);
                drawing.Stroke = 0.5 + i;
                drawing.LineDash = LineDashType.Chain2;
                ((IBoundsBase)drawing).BoundsRect = new Rect { X = i, Y = 2, Width = 30.25, Height = 40 };
            }

            IGraphicsHost read = GraphicsOf(Reopen(package));
            Assert.Equal(HostedKinds.Length, read.GraphicsObjCount);
            for (int i = 0; i < HostedKinds.Length; i++)
            {
                // Each drawing is found by identifier, and IndexOfGraphicsObj returning i shows
                // that the drawing order was kept.
                IDrawingBase drawing = read.GetGraphicsObj((uint)(10 + i));
                Assert.Equal(HostedKinds[i], drawing.DrawingType);
                Assert.Equal(i, read.IndexOfGraphicsObj(drawing.Identifier));
                Assert.Equal(new Matrix(1, 0, 0, 1, 10.5, i), drawing.RenderTransform);
                Assert.Equal(0.5 + i, drawing.Stroke);
                Assert.Equal(LineDashType.Chain2, drawing.LineDash);
                Assert.Equal(new Rect { X = i, Y = 2, Width = 30.25, Height = 40 }, ((IBoundsBase)drawing).BoundsRect);
            }
        }

        [Fact]
        public void MoveDeleteAndCopy_ChangeTheDrawingOrder()
        {
            GalsavoPackage package;
            IGraphicsHost graphics = NewGraphics(out package);
            // Four barcode blocks get identifiers 1 to 4, in index order 0 to 3.
            for (uint id = 1; id <= 4; id++)
            {
                graphics.DrawGraphicsObj(GraphicsType.BarcodeBlock).Identifier = id;
            }

            // MoveGraphics(0, 2) takes id 1 from index 0 and puts it at index 2, so [1,2,3,4]
            // becomes [2,3,1,4].
            graphics.MoveGraphics(0, 2);
            Assert.Equal(new uint[] { 2, 3, 1, 4 }, Ids(graphics));
            // MoveGraphics(3, 1) takes id 4 from index 3 and puts it at index 1, so [2,3,1,4]
            // becomes [2,4,3,1].
            graphics.MoveGraphics(3, 1);
            Assert.Equal(new uint[] { 2, 4, 3, 1 }, Ids(graphics));
            // DeleteGraphics takes an identifier, not an index: it removes id 3, leaving [2,4,1].
            // Removing index 3 would have dropped id 1 instead.
            graphics.DeleteGraphics(3);
            // The copy keeps the source's identifier 4 and goes at the end; it is renumbered to 5,
            // which is why the saved order reads [2,4,1,5].
            IDrawingBase copy = graphics.DrawCopyGraphicsObj(graphics.GetGraphicsObj(4));
            Assert.Equal(4u, copy.Identifier);
            copy.Identifier = 5;

            IGraphicsHost read = GraphicsOf(Reopen(package));
            Assert.Equal(new uint[] { 2, 4, 1, 5 }, Ids(read));
            // DeleteAllGraphics also works on a host read from a file.
            read.DeleteAllGraphics();
            Assert.Equal(0, read.GraphicsObjCount);
        }

        [Fact]
        public void UnknownIdsAndKinds_AreRefused()
        {
            GalsavoPackage package;
            IGraphicsHost graphics = NewGraphics(out package);
            graphics.DrawGraphicsObj(GraphicsType.BarcodeBlock).Identifier = 1;

            // Line is not a kind a manuscript's host accepts, so drawing it throws.
            Assert.Throws<ArgumentException>(() => graphics.DrawGraphicsObj(GraphicsType.Line));
            // Only identifier 1 exists, so every call given identifier 2 throws ArgumentException.
            Assert.Throws<ArgumentException>(() => graphics.GetGraphicsObj(2));
            Assert.Throws<ArgumentException>(() => graphics.IndexOfGraphicsObj(2));
            Assert.Throws<ArgumentException>(() => graphics.DeleteGraphics(2));
            // The refused calls leave the single drawing in place.
            Assert.Equal(1, graphics.GraphicsObjCount);
        }

        [Fact]
        public void TextAndAddressBlocks_ComeBackWithTheirSettings()
        {
            GalsavoPackage package;
            IGraphicsHost graphics = NewGraphics(out package);
            // A half-transparent font colour is used so that all four ARGB bytes are checked when
            // the FontStyle is compared by value.
            FontStyle font = new FontStyle
            {
                FontFamily = "MS Mincho", FontSize = 12.5, IsBold = true, IsUnderLine = true,
                FontColor = new Color { A = 0x80, R = 0x10, G = 0x20, B = 0x30 },
            };
            IDrawingBase text = graphics.DrawGraphicsObj(GraphicsType.AddressTextBlock);
            ITextBlock block = (ITextBlock)text;
            block.VerticalTextAlign = VAlignType.Bottom;
            block.HorizontalTextAlign = HAlignType.Center;
            block.TextOrientation = OrientationType.Horizontal;
            // The newline inside the text has to survive the save and load unchanged.
            block.Text = "山田\n太郎";
            block.FontStyle = font;
            IAddressTextBlock address = (IAddressTextBlock)text;
            address.AddressColumn = 3;
            address.PrefixText = "〒";
            address.SuffixText = " 様";
            ((IAddressImageBlock)graphics.DrawGraphicsObj(GraphicsType.AddressImageBlock)).AddressColumn = 4;

            IGraphicsHost read = GraphicsOf(Reopen(package));
            // Index 0 is the address text block and index 1 is the address image block, the order
            // in which they were drawn.
            ITextBlock readBlock = (ITextBlock)read.GetGraphicsObjFromIndex(0);
            Assert.Equal(VAlignType.Bottom, readBlock.VerticalTextAlign);
            Assert.Equal(HAlignType.Center, readBlock.HorizontalTextAlign);
            Assert.Equal(OrientationType.Horizontal, readBlock.TextOrientation);
            Assert.Equal("山田\n太郎", readBlock.Text);
            Assert.Equal(font, readBlock.FontStyle);
            IAddressTextBlock readAddress = (IAddressTextBlock)readBlock;
            Assert.Equal(3, readAddress.AddressColumn);
            Assert.Equal("〒", readAddress.PrefixText);
            Assert.Equal(" 様", readAddress.SuffixText);
            Assert.Equal(4, ((IAddressImageBlock)read.GetGraphicsObjFromIndex(1)).AddressColumn);
        }

        [Fact]
        public void Brushes_BelongToOneDrawingAndCopiesAreFree()
        {
            GalsavoPackage package;
            IGraphicsHost graphics = NewGraphics(out package);
            IBoundsBase first = (IBoundsBase)graphics.DrawGraphicsObj(GraphicsType.BarcodeBlock);
            IDrawingBase second = graphics.DrawGraphicsObj(GraphicsType.FreeTextBlock);
            // The brush is created on the host and then given to the first drawing as its Fill.
            IBrushBase red = graphics.CreateBrush(BrushType.SolidBrush);
            ((ISolidBrush)red).Color = new Color { A = 255, R = 255 };
            first.Fill = red;

            // A brush already used by one drawing cannot be given to another; CopyBrush makes a
            // separate brush that can be.
            Assert.Throws<ArgumentException>(() => second.StrokeColor = red);
            IBrushBase copy = graphics.CopyBrush(red);
            second.StrokeColor = copy;
            ((ISolidBrush)copy).Color = new Color { A = 255, B = 255 };

            IGraphicsHost read = GraphicsOf(Reopen(package));
            Assert.Equal(BrushType.SolidBrush, ((IBoundsBase)read.GetGraphicsObjFromIndex(0)).Fill.BrushType);
            // The fill is still red after the copy was changed to blue, and the blue reaches the
            // second drawing's stroke, so the two brushes share no state.
            Assert.Equal(new Color { A = 255, R = 255 }, ((ISolidBrush)((IBoundsBase)read.GetGraphicsObjFromIndex(0)).Fill).Color);
            Assert.Equal(new Color { A = 255, B = 255 }, ((ISolidBrush)read.GetGraphicsObjFromIndex(1).StrokeColor).Color);
        }

        [Fact]
        public void ImageBlocks_ReachTheirResourcesAndCopiesGetTheirOwn()
        {
            GalsavoPackage package;
            IDocument document = NewDocument(out package);
            IGraphicsHost graphics = document.CreateManuscriptLayout().CreateManuscript(ManuscriptLayoutType.Address).GetGraphics();
            // Resource info must exist before GetPdfInfo and GetPicInfo, which throw
            // RPNullObjectException without it.
            document.CreateResourceInfo();
            // The numbers 1 to 4 passed to WriteFile are the file contents that the assertions
            // read back as single bytes.
            IPdf pdf = document.GetPdfInfo().CreatePdf(WriteFile("a.pdf", 1), null);
            IPic pic = document.GetPicInfo().CreatePic(WriteFile("a.png", 2), null);

            IPdfImageBlock pdfBlock = (IPdfImageBlock)graphics.DrawGraphicsObj(GraphicsType.PdfImageBlock);
            pdfBlock.ImageOrigin = new Point(1.5, -2);
            pdfBlock.GetReference().AddPdfRef(pdf, 1);
            // SetImageData replaces this block's PDF data with b.pdf, so it reads back as 3, not
            // the 1 of a.pdf.
            pdfBlock.SetImageData(WriteFile("b.pdf", 3));
            IPictureImageBlock picBlock = (IPictureImageBlock)graphics.DrawGraphicsObj(GraphicsType.PictureImageBlock);
            picBlock.GetReference().AddPicRef(pic);
            // The copy gets its own picture resource, so setting its data to b.png (4) leaves the
            // original block's data at 2.
            IPictureImageBlock picCopy = (IPictureImageBlock)graphics.DrawCopyGraphicsObj((IDrawingBase)picBlock);
            picCopy.SetImageData(WriteFile("b.png", 4));
            // This copy is made after SetImageData, so it carries the 3 but in a PDF resource with
            // a name different from the original's.
            IPdfImageBlock pdfCopy = (IPdfImageBlock)graphics.DrawCopyGraphicsObj((IDrawingBase)pdfBlock);
            Assert.NotEqual(pdf.Name, pdfCopy.GetReference().GetPdfRef(0).Ref.Name);

            IDocument read = Reopen(package).GetDocument();
            IGraphicsHost readGraphics = read.GetManuscriptLayout().GetManuscript(ManuscriptLayoutType.Address).GetGraphics();
            Assert.Equal(new Point(1.5, -2), ((IPdfImageBlock)readGraphics.GetGraphicsObjFromIndex(0)).ImageOrigin);
            ((IPdfImageBlock)readGraphics.GetGraphicsObjFromIndex(0)).GetImageData(PathOf("pdf.out"));
            ((IPictureImageBlock)readGraphics.GetGraphicsObjFromIndex(1)).GetImageData(PathOf("pic.out"));
            ((IPictureImageBlock)readGraphics.GetGraphicsObjFromIndex(2)).GetImageData(PathOf("copy.out"));
            ((IPdfImageBlock)readGraphics.GetGraphicsObjFromIndex(3)).GetImageData(PathOf("pdfcopy.out"));
            // Each block's data is read back from its own resource: the replaced PDF 3, the
            // original picture 2, the picture copy 4, and the PDF copy 3.
            Assert.Equal(new byte[] { 3 }, File.ReadAllBytes(PathOf("pdf.out")));
            Assert.Equal(new byte[] { 2 }, File.ReadAllBytes(PathOf("pic.out")));
            Assert.Equal(new byte[] { 4 }, File.ReadAllBytes(PathOf("copy.out")));
            Assert.Equal(new byte[] { 3 }, File.ReadAllBytes(PathOf("pdfcopy.out")));
            // Two resources of each kind remain, one per original block and one per copy, so
            // SetImageData left no extra resource.
            Assert.Equal(2, read.GetPicInfo().PicCount);
            Assert.Equal(2, read.GetPdfInfo().PdfCount);
        }
    }
}
