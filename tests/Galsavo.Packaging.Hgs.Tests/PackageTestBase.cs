using System;
using System.IO;
using Galsavo.Packaging.Hgs;
using Galsavo.Packaging.Hgs.Document;

namespace Galsavo.Packaging.Hgs.Tests
{
    /// <summary>A temporary folder for each test, and the save-and-open round trip a caller makes.</summary>
    public abstract class PackageTestBase : IDisposable
    {
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "hgs-test-" + Guid.NewGuid().ToString("N"));

        protected PackageTestBase()
        {
            Directory.CreateDirectory(Dir);
        }

        public void Dispose()
        {
            Directory.Delete(Dir, true);
        }

        protected string WriteFile(string name, params byte[] data)
        {
            string path = Path.Combine(Dir, name);
            File.WriteAllBytes(path, data);
            return path;
        }

        protected string PathOf(string name)
        {
            return Path.Combine(Dir, name);
        }

        /// <summary>Saves the package and opens the file with a new GalsavoPackage.</summary>
        protected GalsavoPackage Reopen(GalsavoPackage package)
        {
            string path = PathOf(Guid.NewGuid().ToString("N") + ".hgs");
            package.Save(path);
            GalsavoPackage reopened = new GalsavoPackage();
            reopened.Load(path);
            return reopened;
        }

        /// <summary>A new package with its document.</summary>
        protected static IDocument NewDocument(out GalsavoPackage package)
        {
            package = new GalsavoPackage();
            return package.CreateDocument(AppType.PostCardMakerApp);
        }
    }
}
