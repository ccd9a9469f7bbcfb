/*
 * Checks that resources and the references to them survive a save and reload. The document's
 * resource info holds three collections: PDFs and pictures, each with data and a thumbnail, and
 * CSV address lists. A preprint's IReference keeps an ordered list of refs pointing into those
 * collections, and the manuscript layout has its own CSV reference. Each test builds resources
 * from small byte files, edits them, saves, reloads, and compares names, properties and
 * written-out bytes. The tests always call CreateResourceInfo before any Get*Info call, and they
 * compare resources by their generated Name.
 */
using System;
using System.IO;
using Galsavo.Packaging.Hgs;
using Galsavo.Packaging.Hgs.Document;
using Galsavo.Packaging.Hgs.ManuscriptLayout;
using Galsavo.Packaging.Hgs.Resource;
using Galsavo.Packaging.Hgs.Resource.Csv;
using Galsavo.Packaging.Hgs.Resource.Pdf;
using Galsavo.Packaging.Hgs.Resource.Picture;
using Xunit;

namespace Galsavo.Packaging.Hgs.Tests
{
    /// <summary>References, and the PDF, picture and CSV resources.</summary>
    public class ResourceTests : PackageTestBase
    {
        [Fact]
        public void References_ComeBackWithTheirTargets()
        {
            GalsavoPackage package;
            IDocument document = NewDocument(out package);
            document.CreateResourceInfo();
            IPdf first = document.GetPdfInfo().CreatePdf(WriteFile("a.pdf", 1), null);
            IPdf second = document.GetPdfInfo().CreatePdf(WriteFile("b.pdf", 2), null);
            IPic pic = document.GetPicInfo().CreatePic(WriteFile("a.png", 3), null);
            ICsv csv = document.GetCsvInfo().CreateCsv(WriteFile("a.csv", 4));
            IReference reference = document.CreatePreprintInfo().CreatePreprint(ManuscriptLayoutType.Address).GetReference();
            // The ref is created for the first PDF at page 3, then retargeted to the second PDF
            // and page 5; only the final target and page should survive.
            IPdfRef pdfRef = reference.AddPdfRef(first, 3);
            pdfRef.Ref = second;
            pdfRef.PageNum = 5;
            reference.AddPdfRef(first, 1);
            reference.AddPicRef(pic);
            ICsvRef csvRef = reference.AddCsvRef(csv, 2);
            // Before the delete the order is: retargeted PDF ref, PDF ref at page 1, picture ref,
            // CSV ref. Removing index 1 moves the picture to 1 and the CSV to 2.
            reference.DeleteRef(1);
            Assert.Equal(2, reference.IndexOfRef((IResourceRef)csvRef));

            IReference read = Reopen(package).GetDocument().GetPreprintInfo().GetPreprint(0).GetReference();
            // Three refs remain, and each target is matched by resource Name after reload.
            Assert.Equal(3, read.RefCount);
            Assert.Equal(second.Name, read.GetPdfRef(0).Ref.Name);
            Assert.Equal(5, read.GetPdfRef(0).PageNum);
            Assert.Equal(pic.Name, read.GetPicRef(1).Ref.Name);
            Assert.Equal(csv.Name, read.GetCsvRef(2).Ref.Name);
            // DeleteAllRef also works on a reference that was loaded from a file.
            read.DeleteAllRef();
            Assert.Equal(0, read.RefCount);
        }

        [Fact]
        public void PdfResources_KeepDataThumbnailAndProperties()
        {
            GalsavoPackage package;
            IDocument document = NewDocument(out package);
            IPdfInfo info = document.CreateResourceInfo().GetPdfInfo();
            IPdf pdf = info.CreatePdf(WriteFile("a.pdf", 1, 1), WriteFile("a.png", 2));
            pdf.Title = "表面";
            pdf.PageCount = 2;
            // The copy is taken before SetPdfData, so it keeps the original bytes 1, 1 and
            // PageCount 2 while the source moves on to byte 3.
            IPdf copy = info.CopyPdf(pdf.Name);
            pdf.SetPdfData(WriteFile("b.pdf", 3));
            // A missing source file throws FileNotFoundException, and the later byte check shows
            // the data set just before is unchanged.
            Assert.Throws<FileNotFoundException>(() => pdf.SetPdfData(PathOf("missing.pdf")));
            pdf.SetThumbnail(WriteFile("b.png", 4));
            // A third PDF is created and deleted at once, so two PDFs are saved: the source at
            // index 0 and the copy at index 1.
            info.DeletePdf(info.CreatePdf(WriteFile("c.pdf", 5), null).Name);

            IPdfInfo read = Reopen(package).GetDocument().GetPdfInfo();
            Assert.Equal(2, read.PdfCount);
            IPdf readPdf = read.GetPdf(pdf.Name);
            Assert.Equal("表面", readPdf.Title);
            Assert.Equal(2, readPdf.PageCount);
            readPdf.GetPdfData(PathOf("pdf.out"));
            readPdf.GetThumbnail(PathOf("thumb.out"));
            read.GetPdfFromIndex(1).GetPdfData(PathOf("copy.out"));
            Assert.Equal(copy.Name, read.GetPdfFromIndex(1).Name);
            Assert.Equal(2, read.GetPdfFromIndex(1).PageCount);
            Assert.Equal(new byte[] { 3 }, File.ReadAllBytes(PathOf("pdf.out")));
            Assert.Equal(new byte[] { 4 }, File.ReadAllBytes(PathOf("thumb.out")));
            Assert.Equal(new byte[] { 1, 1 }, File.ReadAllBytes(PathOf("copy.out")));
        }

        [Fact]
        public void PictureResources_KeepDataThumbnailAndExtension()
        {
            GalsavoPackage package;
            IDocument document = NewDocument(out package);
            document.CreateResourceInfo();
            IPicInfo info = document.GetPicInfo();
            IPic pic = info.CreatePic(WriteFile("a.png", 1), WriteFile("t.png", 2));
            // The extension is set before CopyPic; only the source's extension is checked after
            // reload.
            pic.Extension = ".png";
            IPic copy = info.CopyPic(pic.Name);
            // As with PDFs, the copy keeps byte 1 while the source is replaced with byte 3, and
            // the failed SetPicData with a missing file leaves it as it was.
            pic.SetPicData(WriteFile("b.jpg", 3));
            Assert.Throws<FileNotFoundException>(() => pic.SetPicData(PathOf("missing.jpg")));
            pic.SetThumbnail(WriteFile("u.png", 4));
            // The created-then-deleted picture leaves two pictures, with the copy at index 1.
            info.DeletePic(info.CreatePic(WriteFile("c.png", 5), null).Name);

            IPicInfo read = Reopen(package).GetDocument().GetPicInfo();
            Assert.Equal(2, read.PicCount);
            IPic readPic = read.GetPic(pic.Name);
            Assert.Equal(".png", readPic.Extension);
            readPic.GetPicData(PathOf("pic.out"));
            readPic.GetThumbnail(PathOf("thumb.out"));
            read.GetPicFromIndex(1).GetPicData(PathOf("copy.out"));
            Assert.Equal(copy.Name, read.GetPicFromIndex(1).Name);
            Assert.Equal(new byte[] { 3 }, File.ReadAllBytes(PathOf("pic.out")));
            Assert.Equal(new byte[] { 4 }, File.ReadAllBytes(PathOf("thumb.out")));
            Assert.Equal(new byte[] { 1 }, File.ReadAllBytes(PathOf("copy.out")));
        }

        [Fact]
        public void CsvAddressList_IsKeptAndLinkedToTheLayout()
        {
            GalsavoPackage package;
            IDocument document = NewDocument(out package);
            document.CreateResourceInfo();
            IManuscriptLayout layout = document.CreateManuscriptLayout();
            ICsvInfo info = document.GetCsvInfo();
            ICsv csv = info.CreateCsv(WriteFile("a.csv", 1));
            csv.Title = "住所録";
            csv.SetCsvData(WriteFile("b.csv", 2));
            Assert.Throws<FileNotFoundException>(() => csv.SetCsvData(PathOf("missing.csv")));
            // The layout's CSV reference is pointed at the CSV resource; after reload it must
            // resolve to a CSV with the same Name.
            layout.GetCsvReference().Ref = csv;

            IDocument read = Reopen(package).GetDocument();
            ICsv readCsv = read.GetCsvInfo().GetCsv(csv.Name);
            // Encode is never set here, so ANSI is the value a new CSV gets and keeps through the
            // round trip.
            Assert.Equal(EncodeType.ANSI, readCsv.Encode);
            Assert.Equal("住所録", readCsv.Title);
            Assert.Equal(csv.Name, read.GetManuscriptLayout().GetCsvReference().Ref.Name);
            // With one CSV, GetFirstCsv returns it, holding the bytes from the last SetCsvData
            // call.
            read.GetCsvInfo().GetFirstCsv().GetCsvData(PathOf("csv.out"));
            Assert.Equal(new byte[] { 2 }, File.ReadAllBytes(PathOf("csv.out")));

            read.GetCsvInfo().DeleteCsv(csv.Name);
            // After the only CSV is deleted, the test expects GetFirstCsv and GetCsvData to throw
            // nothing and write no file.
            read.GetCsvInfo().GetFirstCsv().GetCsvData(PathOf("deleted.out"));
            Assert.False(File.Exists(PathOf("deleted.out")));
        }

        [Fact]
        public void NewResourceNames_TakeTheLowestFreeNumber()
        {
            GalsavoPackage package;
            IDocument document = NewDocument(out package);
            IPdfInfo pdfs = document.CreateResourceInfo().GetPdfInfo();
            IPicInfo pics = document.GetPicInfo();
            string pdfPath = WriteFile("a.pdf", 1);
            string picPath = WriteFile("a.png", 1);
            // All three PDFs and pictures reuse one source file; each call still gets its own
            // generated name.
            for (int i = 0; i < 3; i++)
            {
                pdfs.CreatePdf(pdfPath, null);
                pics.CreatePic(picPath, null);
            }
            // Deleting pdf_1 and pic_1 leaves gaps in the numbering, and the next create fills the
            // gap instead of taking a number after the highest one.
            pdfs.DeletePdf("pdf_1");
            pics.DeletePic("pic_1");

            Assert.Equal("pdf_1", pdfs.CreatePdf(pdfPath, null).Name);
            Assert.Equal("pic_1", pics.CreatePic(picPath, null).Name);
        }

        [Fact]
        public void UnknownOrEmptyResourceNames_AreRefused()
        {
            GalsavoPackage package;
            IDocument document = NewDocument(out package);
            document.CreateResourceInfo();
            document.GetPdfInfo().CreatePdf(WriteFile("a.pdf", 1), null);
            document.GetPicInfo().CreatePic(WriteFile("a.png", 1), null);
            document.GetCsvInfo().CreateCsv(WriteFile("a.csv", 1));

            // An empty name and a name no resource has are refused alike, with ArgumentException
            // for both lookup and delete.
            foreach (string name in new[] { "", "missing" })
            {
                Assert.Throws<ArgumentException>(() => document.GetPdfInfo().GetPdf(name));
                Assert.Throws<ArgumentException>(() => document.GetPicInfo().GetPic(name));
                Assert.Throws<ArgumentException>(() => document.GetPdfInfo().DeletePdf(name));
                Assert.Throws<ArgumentException>(() => document.GetPicInfo().DeletePic(name));
                Assert.Throws<ArgumentException>(() => document.GetCsvInfo().DeleteCsv(name));
            }
            // The failed deletes removed nothing, so one PDF and one picture remain.
            Assert.Equal(1, document.GetPdfInfo().PdfCount);
            Assert.Equal(1, document.GetPicInfo().PicCount);
        }
    }
}
