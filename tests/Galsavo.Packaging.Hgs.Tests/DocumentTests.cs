/*
 * Checks that document properties and preprint info survive Reopen. It also checks that calling
 * Create again for a part on an opened document replaces it with an empty one, which is what gets
 * saved, and that getters for parts never created throw RPNullObjectException.
 */
using System;
using Galsavo.Packaging.Hgs;
using Galsavo.Packaging.Hgs.Document;
using Galsavo.Packaging.Hgs.ManuscriptLayout;
using Galsavo.Packaging.Hgs.Preprint;
using Galsavo.Packaging.Hgs.Resource.Pdf;
using Xunit;

namespace Galsavo.Packaging.Hgs.Tests
{
    /// <summary>Document properties, preprint info, and the parts of the document that are created anew.</summary>
    public class DocumentTests : PackageTestBase
    {
        [Fact]
        public void DocProperties_ComeBackAfterSaveAndOpen()
        {
            GalsavoPackage package;
            IDocProperties properties = NewDocument(out package).GetDocProperties();
            PaperSize a4 = new PaperSize { Size = PaperType.A4, PaperWidth = 595.5, PaperHeight = 842.25 };
            properties.PaperSize = a4;
            properties.PrintLayoutType = PrintLayoutType.ThreeFolded;
            // Setting document properties alone marks the package as modified.
            Assert.True(package.IsModified);

            IDocProperties read = Reopen(package).GetDocument().GetDocProperties();
            // PaperSize is compared by value, so width and height must come back exactly,
            // including fractions such as 842.25.
            Assert.Equal(a4, read.PaperSize);
            Assert.Equal(PrintLayoutType.ThreeFolded, read.PrintLayoutType);
        }

        [Fact]
        public void PreprintInfo_KeepsPreprintsAndVisibility()
        {
            GalsavoPackage package;
            IPreprintInfo info = NewDocument(out package).CreatePreprintInfo();
            info.Visible = true;
            info.CreatePreprint(ManuscriptLayoutType.Address);
            info.CreatePreprint(ManuscriptLayoutType.AddressBack);
            info.CreatePreprint(ManuscriptLayoutType.Content1);
            // Deleting index 0 removes the Address preprint, leaving AddressBack and Content1, so
            // two remain.
            info.DeletePreprint(0);

            IPreprintInfo read = Reopen(package).GetDocument().GetPreprintInfo();
            Assert.True(read.Visible);
            Assert.Equal(2, read.PreprintCount);
            // Index 1 is Content1, which was created without any references, so its count is 0.
            Assert.Equal(0, read.GetPreprint(1).GetReference().RefCount);
            read.DeleteAllPreprint();
            Assert.Equal(0, read.PreprintCount);
        }

        [Fact]
        public void CreatingPartsAgain_OnAnOpenedDocument_ReplacesThemWithTheirChildParts()
        {
            GalsavoPackage package;
            IDocument document = NewDocument(out package);
            document.CreatePreprintInfo().CreatePreprint(ManuscriptLayoutType.Address);
            document.CreateManuscriptLayout().CreateManuscript(ManuscriptLayoutType.Address);
            document.CreateResourceInfo().GetPdfInfo().CreatePdf(WriteFile("big.pdf", new byte[4000]), null);

            GalsavoPackage opened = Reopen(package);
            IDocument read = opened.GetDocument();
            // Each Create call on the opened document returns a new, empty part in place of the
            // saved one.
            Assert.Equal(0, read.CreatePreprintInfo().PreprintCount);
            Assert.Equal(0, read.CreateManuscriptLayout().ManuscriptCount);
            Assert.Equal(0, read.CreateResourceInfo().GetPdfInfo().PdfCount);

            // After one more Reopen the empty replacements are still there, and a size under 4000
            // shows that the 4000-byte PDF went away with its resource info.
            GalsavoPackage again = Reopen(opened);
            Assert.Equal(0, again.GetDocument().GetPreprintInfo().PreprintCount);
            Assert.Equal(0, again.GetDocument().GetManuscriptLayout().ManuscriptCount);
            Assert.True(again.GetPackageByteSize() < 4000);
        }

        [Fact]
        public void MissingParts_ThrowRPNullObjectException()
        {
            GalsavoPackage package;
            IDocument document = NewDocument(out package);

            // None of these parts was created on this fresh document; GetPdfInfo throws as well
            // because there is no resource info.
            Assert.Throws<RPNullObjectException>(() => document.GetPreprintInfo());
            Assert.Throws<RPNullObjectException>(() => document.GetManuscriptLayout());
            Assert.Throws<RPNullObjectException>(() => document.GetPdfInfo());
        }
    }
}
