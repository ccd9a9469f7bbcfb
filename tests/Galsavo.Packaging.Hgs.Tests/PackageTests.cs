/*
 * Exercises GalsavoPackage from the outside, through the save-to-file and load-from-file round
 * trip. Each test builds a package in memory, saves it under the per-test folder from
 * PackageTestBase, and loads the file into a second GalsavoPackage. It then checks what survives:
 * core properties, progress callbacks, the package thumbnail and byte size, and how a part that
 * cannot be serialized is handled. A document must be created before the package counts as opened,
 * and Save must run before Load reads that path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Galsavo.Packaging.Hgs;
using Galsavo.Packaging.Hgs.Document;
using Galsavo.Packaging.Hgs.ManuscriptLayout;
using Galsavo.Packaging.Hgs.Preprint;
using Galsavo.Packaging.Hgs.Resource;
using Galsavo.Packaging.Hgs.Resource.Pdf;
using Xunit;

namespace Galsavo.Packaging.Hgs.Tests
{
    /// <summary>New document, save, open, package thumbnail, core properties.</summary>
    public class PackageTests : PackageTestBase
    {
        [Fact]
        public void CreateSaveOpen_KeepsDocumentAndCoreProperties()
        {
            // A fresh package has no document, so IsPackageOpened starts false and becomes true
            // only after CreateDocument.
            GalsavoPackage package = new GalsavoPackage();
            Assert.False(package.IsPackageOpened);
            IDocument document = package.CreateDocument(AppType.PostCardMakerApp);
            Assert.True(package.IsPackageOpened);
            Assert.Same(document, package.GetDocument());

            DateTime created = new DateTime(2026, 1, 2, 3, 4, 5);
            ICoreProperties core = document.GetCoreProperties();
            core.Title = "年賀状";
            // The first property change already marks the package modified; a successful Save
            // clears the flag again.
            Assert.True(package.IsModified);
            core.Subject = "subject";
            core.Creator = "creator";
            core.Created = created;
            core.Modified = created.AddDays(1);
            core.LastModifiedBy = "editor";
            core.Language = "ja-JP";
            core.Version = "3";

            string path = PathOf("card.hgs");
            package.Save(path);
            Assert.False(package.IsModified);
            Assert.Equal(path, package.PackagePath);

            // A separate instance is used so every value below must come from the file, not from
            // objects shared with the package that saved it.
            GalsavoPackage reopened = new GalsavoPackage();
            reopened.Load(path);
            Assert.True(reopened.IsPackageOpened);
            Assert.False(reopened.IsModified);
            Assert.Equal(path, reopened.PackagePath);
            IDocument read = reopened.GetDocument();
            Assert.Equal(AppType.PostCardMakerApp, read.TargetApp);
            // FileSpecVer is never set by the test, so "1.0" is the value the package writes by
            // default.
            Assert.Equal("1.0", read.FileSpecVer);
            ICoreProperties readCore = read.GetCoreProperties();
            Assert.Equal("年賀状", readCore.Title);
            Assert.Equal("subject", readCore.Subject);
            Assert.Equal("creator", readCore.Creator);
            Assert.Equal(created, readCore.Created);
            Assert.Equal(created.AddDays(1), readCore.Modified);
            Assert.Equal("editor", readCore.LastModifiedBy);
            Assert.Equal("ja-JP", readCore.Language);
            Assert.Equal("3", readCore.Version);
        }

        [Fact]
        public void SaveAndLoad_RaiseProgressUpTo100()
        {
            GalsavoPackage package = new GalsavoPackage();
            package.CreateDocument(AppType.PostCardMakerApp).CreateManuscriptLayout();
            // The handler records each progress value it receives and returns 0.
            List<double> saved = new List<double>();
            package.SaveProgress += p => { saved.Add(p); return 0; };
            string path = PathOf("progress.hgs");
            package.Save(path);

            GalsavoPackage reopened = new GalsavoPackage();
            List<double> opened = new List<double>();
            reopened.OpenProgress += p => { opened.Add(p); return 0; };
            reopened.Load(path);

            // With one manuscript layout the save reports two steps, the last at 100, and loading
            // reports the identical sequence.
            Assert.Equal(2, saved.Count);
            Assert.Equal(100, saved[saved.Count - 1]);
            Assert.Equal(saved, opened);
        }

        [Fact]
        public void Thumbnail_ComesBackAfterSaveAndOpen()
        {
            // The second SetThumbnail replaces the first, so the saved thumbnail holds 1, 2, 3, 4
            // and not 9, 9.
            GalsavoPackage package = new GalsavoPackage();
            package.CreateDocument(AppType.PostCardMakerApp);
            package.SetThumbnail(WriteFile("old.png", 9, 9));
            package.SetThumbnail(WriteFile("thumb.png", 1, 2, 3, 4));

            // The reopened instance is created before Save, but it only reads the file once Save
            // has written it.
            GalsavoPackage reopened = new GalsavoPackage();
            package.Save(PathOf("thumb.hgs"));
            reopened.Load(PathOf("thumb.hgs"));
            reopened.GetThumbnail(PathOf("out.png"));

            Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(PathOf("out.png")));
            // GetPackageByteSize is compared between the saving and the loading instance, so both
            // must report the same size for the same file.
            Assert.Equal(package.GetPackageByteSize(), reopened.GetPackageByteSize());
        }

        [Fact]
        public void IndexOfRef_FindsTheRefThatAddPdfRefReturned()
        {
            IDocument document = new GalsavoPackage().CreateDocument(AppType.PostCardMakerApp);
            IPdf pdf = document.CreateResourceInfo().GetPdfInfo().CreatePdf(WriteFile("a.pdf", 37), null);
            IReference reference = document.CreatePreprintInfo().CreatePreprint(ManuscriptLayoutType.Address).GetReference();
            reference.AddPdfRef(pdf, 1);
            IPdfRef second = reference.AddPdfRef(pdf, 2);

            // Ref positions are zero-based: the second AddPdfRef call sits at index 1.
            Assert.Equal(1, reference.IndexOfRef((IResourceRef)second));
        }

        [Fact]
        public void UnserializablePart_IsLoggedAndSaveGoesOn()
        {
            // The log sits at a relative path in the working directory, so deleting it first means
            // the later read sees only what this save wrote.
            File.Delete(".\\hgs_serialize_err.txt");
            GalsavoPackage package = new GalsavoPackage();
            IDocument document = package.CreateDocument(AppType.PostCardMakerApp);
            document.GetCoreProperties().Title = "kept";
            IManuscript manuscript = document.CreateManuscriptLayout().CreateManuscript(ManuscriptLayoutType.Address);
            // A paper size of 0 makes the manuscript layout fail to serialize during Save.
            manuscript.PaperSize = new PaperSize { Size = 0 };

            // Save does not stop at the failed part: the core properties are still written and can
            // be read back.
            IDocument read = Reopen(package).GetDocument();

            Assert.Equal("kept", read.GetCoreProperties().Title);
            // The log is read as Shift_JIS and must contain the Japanese failure message for
            // XmlManuscriptLayout, while the reloaded layout holds no manuscripts.
            string log = File.ReadAllText(".\\hgs_serialize_err.txt", Encoding.GetEncoding("Shift_JIS"));
            Assert.Contains("XmlManuscriptLayoutのシリアライズ失敗", log);
            Assert.Equal(0, read.GetManuscriptLayout().ManuscriptCount);
        }

        [Fact]
        public void Load_OfAMissingFile_Throws()
        {
            Assert.Throws<FileNotFoundException>(() => new GalsavoPackage().Load(PathOf("missing.hgs")));
        }
    }
}
