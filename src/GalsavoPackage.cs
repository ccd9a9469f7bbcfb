/*
 * Holds one document as an in-memory System.IO.Packaging package and copies it to or from a file.
 * CreateDocument and Load both replace the working package through NewWorkPackage, and then wrap
 * the Document part in an ImpIDocument. Load finds that part through the package-level Document
 * relationship. Save commits the document, checks free disk space against the summed part sizes,
 * and copies every part and relationship into a new file with CopyPackage, raising SaveProgress or
 * OpenProgress as parts are copied. The thumbnail is a package-level relationship to a part, read
 * by GetThumbnail and replaced by SetThumbnail. m_package and m_document are null until
 * CreateDocument or Load has run.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;

using System.Runtime.InteropServices;

using System.IO;
using System.IO.Packaging;

using Galsavo.Packaging.Hgs.Document;

[assembly: Galsavo.Packaging.Hgs.FileSpecVersion("1.0")]

namespace Galsavo.Packaging.Hgs
{
    /// <summary>パッケージ:ドキュメントを一つのパッケージファイルとして保存,読込する.
    /// </summary>
    /// <remarks>
    /// The open package lives in memory and is never closed or reopened while open, because every
    /// wrapper keeps its PackagePart; Save and Load copy it to and from the file.
    /// </remarks>
    [ComVisible(true)]
    [Guid("4F01CEF4-1146-4530-9149-3682A13EF189")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IProgressEvent))]
    public class GalsavoPackage : IPackage
    {
        /// <summary>作業用パッケージ.
        /// </summary>
        private Package m_package;
        /// <summary>
        /// The wrapper over the Document part, set by CreateDocument or Load, and returned as it
        /// stands by GetDocument.
        /// </summary>
        private ImpIDocument m_document;

        /// <summary>
        /// The error log in XmlPartsInterfaceBase writes Shift_JIS, which needs the code page provider.
        /// </summary>
        static GalsavoPackage()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        /// <remarks />
        public event ProgressEventDelegate OpenProgress;
        /// <remarks />
        public event ProgressEventDelegate SaveProgress;

        #region Action
        /// <summary>ドキュメントを保存する.
        /// </summary>
        /// <param name="filePath">保存先.</param>
        public void Save(string filePath)
        {
            // Commit runs first, so the size check and the copy below both see the document part
            // as it stands after the commit.
            m_document.Commit();

            string fullPath = Path.GetFullPath(filePath);
            // Picks the drive whose root is the longest prefix of the full path. For example,
            // "/home/u/card.hgs" with drives "/" and "/home" gives "/home". Last throws when no
            // drive matches.
            DriveInfo drive = DriveInfo.GetDrives().Where(d => fullPath.StartsWith(d.Name)).OrderBy(d => d.Name.Length).Last();
            // The check compares free space with the summed stream lengths of all parts in memory,
            // as GetPackageByteSize computes them.
            if (drive.AvailableFreeSpace < GetPackageByteSize())
            {
                throw new RPOutOfDiskSpaceException();
            }

            // FileMode.Create overwrites an existing file, and disposing the package at the end of
            // the using block writes it out.
            using (Package file = Package.Open(filePath, FileMode.Create, FileAccess.ReadWrite))
            {
                CopyPackage(m_package, file, SaveProgress);
            }

            // These are set only after the copy has finished, so an exception above leaves the
            // previous path and modified flag in place.
            PackagePath = filePath;
            IsModified = false;
        }

        /// <summary>ドキュメントを読み込む.
        /// </summary>
        /// <param name="filePath">読込元.</param>
        public void Load(string filePath)
        {
            // The file is opened read-only and copied into a new working package, which closes the
            // old one; the document wrapper therefore has to be rebuilt below.
            using (Package file = Package.Open(filePath, FileMode.Open, FileAccess.Read))
            {
                CopyPackage(file, NewWorkPackage(), OpenProgress);
            }

            // First throws InvalidOperationException when the file has no package-level Document
            // relationship.
            PackageRelationship relation = m_package.GetRelationshipsByType(PackageHelper.GetRelationshipTypeString(RelationshipType.Document)).First();
            m_document = new ImpIDocument(this, m_package.GetPart(relation.TargetUri));
            m_document.ParseXML();

            PackagePath = filePath;
            IsModified = false;
            IsPackageOpened = true;
        }

        /// <remarks />
        public IDocument GetDocument()
        {
            // Returns null until CreateDocument or Load has run.
            return m_document;
        }

        /// <summary>新しいドキュメントを作成する.
        /// </summary>
        /// <param name="apptype">対象アプリケーション.</param>
        /// <returns>ドキュメント.</returns>
        public IDocument CreateDocument(AppType apptype)
        {
            // NewWorkPackage closes any earlier working package, so wrappers over the previous
            // document must not be used after this call.
            Package package = NewWorkPackage();
            // The part URI comes from the Document relationship's directory, the name "document"
            // and the content type's extension.
            Uri uri = PackageHelper.GetPartUri(RelationshipType.Document, "document" + PackageHelper.GetContentTypeExtension(ContentType.Document));
            PackagePart part = package.CreatePart(uri, PackageHelper.GetContentTypeString(ContentType.Document));
            package.CreateRelationship(uri, TargetMode.Internal, PackageHelper.GetRelationshipTypeString(RelationshipType.Document));

            m_document = new ImpIDocument(this, part);
            m_document.InitializeXmlInstanse();
            m_document.TargetApp = apptype;

            // IsModified is left as it was; only Save, Load and edits change it.
            IsPackageOpened = true;
            return m_document;
        }

        /// <summary>パッケージのサムネイルを指定のパスに出力する.
        /// </summary>
        /// <param name="outputPath"></param>
        public void GetThumbnail(string outputPath)
        {
            // FirstOrDefault yields null when there is no thumbnail relationship, in which case no
            // output file is created.
            PackageRelationship target = m_package.GetRelationshipsByType(
                                            PackageHelper.GetRelationshipTypeString(RelationshipType.PackThumbnail)).FirstOrDefault();

            //対応する実体があったら
            if (target != null && m_package.PartExists(target.TargetUri))
            {
                // FileMode.Create overwrites any file already at the output path.
                using (FileStream outputStream = new FileStream(outputPath, FileMode.Create, FileAccess.Write))
                {
                    using (Stream inputStream = m_package.GetPart(target.TargetUri).GetStream(FileMode.Open, FileAccess.Read))
                    {
                        inputStream.CopyTo(outputStream);
                    }
                }
            }
        }

        /// <summary>パッケージのサムネイルを指定のパスから取得する.
        /// </summary>
        /// <param name="inputPath"></param>
        public void SetThumbnail(string inputPath)
        {
            // A null or missing path returns quietly, with the old thumbnail kept and IsModified
            // unchanged.
            if (inputPath == null || !File.Exists(inputPath))
            {
                return;
            }

            // The input is opened before any old thumbnail is deleted, so a file that cannot be
            // opened throws while the package is still unchanged; the using block further down
            // disposes it.
            FileStream inputStream = new FileStream(inputPath, FileMode.Open, FileAccess.Read);

            //古いサムネイルを削除
            string relType = PackageHelper.GetRelationshipTypeString(RelationshipType.PackThumbnail);
            // ToList takes a snapshot, because deleting relationships while enumerating the live
            // collection would change it mid-loop; every old thumbnail part and relationship is
            // removed.
            foreach (PackageRelationship old in m_package.GetRelationshipsByType(relType).ToList())
            {
                if (m_package.PartExists(old.TargetUri))
                {
                    m_package.DeletePart(old.TargetUri);
                }
                m_package.DeleteRelationship(old.Id);
            }

            //新規サムネイル追加
            string extension = Path.GetExtension(inputPath);
            // A new GUID is used as the part name, keeping the input's extension, so the name does
            // not reuse the name of a deleted part.
            Uri targetUri = new Uri(PackageHelper.GetPartDir(RelationshipType.PackThumbnail) + Guid.NewGuid().ToString() + extension, UriKind.Relative);
            // The content type is taken from the file extension.
            PackagePart part = m_package.CreatePart(targetUri, PackageHelper.GetContentTypeStringFromExt(extension));

            using (inputStream)
            {
                using (Stream outputStream = part.GetStream(FileMode.Create, FileAccess.Write))
                {
                    inputStream.CopyTo(outputStream);
                }
            }

            //リレーションシップを張る
            m_package.CreateRelationship(targetUri, TargetMode.Internal, relType);

            //変更
            IsModified = true;
        }
        #endregion

        #region Property
        /// <remarks />
        public string PackagePath { get; private set; }

        /// <remarks />
        public bool IsPackageOpened { get; private set; }

        /// <summary>作業用パッケージの全パートのデータサイズ.
        /// </summary>
        public long GetPackageByteSize()
        {
            // Each part's stream length is added, relationship parts included. For example, parts
            // of 4000 and 300 bytes give 4300, whatever size the compressed file may have.
            long size = 0;
            foreach (PackagePart part in m_package.GetParts())
            {
                using (Stream stream = part.GetStream(FileMode.Open, FileAccess.Read))
                {
                    size += stream.Length;
                }
            }
            return size;
        }

        /// <remarks />
        public bool IsModified { get; internal set; }

        /// <summary>アセンブリのファイル規格バージョン.
        /// </summary>
        public string SuportFileSpecVer
        {
            // Reads the assembly-level FileSpecVersion attribute declared at the top of this file.
            get { return typeof(GalsavoPackage).Assembly.GetCustomAttribute<FileSpecVersionAttribute>().Version; }
        }
        #endregion

        /// <summary>
        /// Replaces the working package with a new empty one in memory, read/write.
        /// </summary>
        private Package NewWorkPackage()
        {
            if (m_package != null)
            {
                m_package.Close();
            }
            // A MemoryStream backs the working package, so all edits stay in memory until Save
            // copies them.
            m_package = Package.Open(new MemoryStream(), FileMode.Create, FileAccess.ReadWrite);
            return m_package;
        }

        /// <summary>
        /// Copies every part (URI, content type, compression, data) and every relationship (id,
        /// target, mode, type) from source to dest, raising progress with the percentage of parts
        /// copied. Relationship parts are not copied as parts, since the relationships are.
        /// </summary>
        private static void CopyPackage(Package source, Package dest, ProgressEventDelegate progress)
        {
            // Package-level relationships keep their Id, so anything that refers to a relationship
            // by id still finds it in dest.
            foreach (PackageRelationship rel in source.GetRelationships())
            {
                dest.CreateRelationship(rel.TargetUri, rel.TargetMode, rel.RelationshipType, rel.Id);
            }

            // Relationship parts are left out here, because CreateRelationship in dest writes its
            // own.
            PackagePart[] parts = source.GetParts().Where(p => !PackUriHelper.IsRelationshipPartUri(p.Uri)).ToArray();
            for (int i = 0; i < parts.Length; i++)
            {
                // The part keeps the same URI, content type and compression option as the source.
                PackagePart part = dest.CreatePart(parts[i].Uri, parts[i].ContentType, parts[i].CompressionOption);
                using (Stream inputStream = parts[i].GetStream(FileMode.Open, FileAccess.Read))
                {
                    using (Stream outputStream = part.GetStream(FileMode.Create, FileAccess.Write))
                    {
                        inputStream.CopyTo(outputStream);
                    }
                }
                foreach (PackageRelationship rel in parts[i].GetRelationships())
                {
                    part.CreateRelationship(rel.TargetUri, rel.TargetMode, rel.RelationshipType, rel.Id);
                }

                // The progress value is the percentage of parts copied. With 4 parts it reports
                // 25, 50, 75 and 100; with no parts no event is raised.
                if (progress != null)
                {
                    progress(100.0 * (i + 1) / parts.Length);
                }
            }
        }
    }
}
