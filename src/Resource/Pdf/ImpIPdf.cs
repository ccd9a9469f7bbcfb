/*
 * Wraps one XmlPdf entry and moves its PDF and thumbnail bytes between the package and files on
 * disk. The entry stores only relationship IDs (Source and ThumbnailSource). The owning package
 * part holds the relationships, and each relationship points at a data part. Setting data opens
 * the input, deletes the old part and relationship, writes a new GUID-named part, links it from
 * the owning part and stores the new ID in the entry. Getters look the ID up among relationships
 * of the matching type and copy the part to a file. CopyResource duplicates the PDF part so
 * ImpIPdfInfo can point a new entry at it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Packaging;

namespace Galsavo.Packaging.Hgs.Resource.Pdf
{
    internal class ImpIPdf : XmlElementInterfaceBase<XmlPdf, XmlResourceInfo>, IPdf
    {
        #region メンバ
        /// <summary>
        /// Directory prefixes for new thumbnail and PDF parts; a GUID and an extension are appended
        /// to form each part URI.
        /// </summary>
        string m_thumbnailDir = PackageHelper.GetPartDir(RelationshipType.Pdfthumb);
        string m_pdfDir = PackageHelper.GetPartDir(RelationshipType.Pdf);
        #endregion

        #region プロパティ

        /// <summary>
        /// 名称を取得します。
        /// 名称はPDFリストの参照名と対応付きます。
        /// </summary>
        public string Name
        {
            get
            {
                if (m_element != null)
                {
                    return m_element.Name;
                }

                return null;
            }
        }

        /// <summary>
        /// このファイルのタイトルを取得または設定します。
        /// 紙面設計、編集ソフトでのファイル一覧にて、このファイルが選ばれているときに
        /// 紙面設計ソフトの「プロパティ」に表示されているタイトルのエリアに表示されます。
        /// </summary>
        public string Title
        {
            // Without a wrapped entry the getter gives null and the setter does nothing, so no
            // change is reported.
            get
            {
                if (m_element != null)
                {
                    return m_element.Title;
                }
                return null;
            }
            set
            {
                if (m_element != null)
                {
                    m_element.Title = value;
                    this.Modified();
                }
            }
        }

        /// <summary>
        /// PDFページ数を取得または設定します。
        /// 編集ソフトでは使用しない項目
        /// </summary>
        public int PageCount
        {
            // Gives 0 instead of throwing when no entry is wrapped, and the setter is then
            // ignored.
            get
            {
                if (m_element != null)
                {
                    return m_element.PageCount;
                }

                return 0;
            }
            set
            {
                if (m_element != null)
                {
                    m_element.PageCount = value;
                    this.Modified();
                }
            }
        }

        #endregion


        #region 構築
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public ImpIPdf(GalsavoPackage packEntry, PackagePart packagePart, XmlResourceInfo resourceInfo, XmlPdf pdf)
        : base(packEntry, packagePart, resourceInfo, pdf)
        {

        }
        #endregion

        #region パブリックメソッド

        /// <summary>
        /// 自身が参照しているリソースの複製を作成します。
        /// </summary>
        /// <returns></returns>
        public string CopyResource()
        {
            // Each early return yields null, meaning no copy was made. The causes are no part or
            // entry, no Source ID, no PDF relationship with that ID, or a relationship whose
            // target part no longer exists.
            if (m_packagePart == null || m_element == null)
            {
                return null;
            }

            //元のPDFがない場合
            if (m_element.Source == null)
            {
                return null;
            }

            // Source is a relationship ID on the owning part, so the PDF is found by filtering
            // that part's PDF-type relationships for a matching Id.
            PackageRelationship packageRelationship
                = m_packagePart.GetRelationshipsByType(PackageHelper.GetRelationshipTypeString(RelationshipType.Pdf))
                .FirstOrDefault(o => o.Id == m_element.Source);

            //対応PDFが見つからない
            if (packageRelationship == null)
            {
                return null;
            }

            // 参照先が見つからない
            if (!m_packagePart.Package.PartExists(packageRelationship.TargetUri))
            {
                return null;
            }

            //コピー先パスを作成
            Uri targetUri = new Uri(this.m_pdfDir + Guid.NewGuid().ToString() + PackageHelper.GetContentTypeExtension(ContentType.Pdf), UriKind.Relative);
            PackagePart part = m_packagePart.Package.CreatePart(targetUri, PackageHelper.GetContentTypeString(ContentType.Pdf));

            // The destination part already exists when the source is opened; the inner using
            // closes the destination stream before the source stream.
            using (Stream sourceStream = m_packagePart.Package.GetPart(packageRelationship.TargetUri)
                                            .GetStream(FileMode.Open, FileAccess.Read))
            {
                using (Stream destinationStream = part.GetStream(FileMode.Create, FileAccess.Write))
                {
                    sourceStream.CopyTo(destinationStream);
                }
            }

            //リレーションシップを張る
            PackageRelationship relationship = m_packagePart.CreateRelationship(
                                        targetUri,
                                        System.IO.Packaging.TargetMode.Internal,
                                        PackageHelper.GetRelationshipTypeString(RelationshipType.Pdf));

            //変更通知
            this.Modified();

            // The copy has its own relationship from the same owning part, and this Id is what a
            // new entry stores as Source; the original relationship and part stay as they were.
            return relationship.Id;
        }

        /// <summary>
        /// サムネイルを指定のパスに出力する。
        /// </summary>
        /// <param name="outputPath"></param>
        public void GetThumbnail(string outputPath)
        {
            // No output file is created when there is no part or entry, no ThumbnailSource, no
            // relationship with that ID, or no target part.
            if (this.m_packagePart == null || this.m_element == null)
            {
                return;
            }
            //実体を得る
            PackageRelationshipCollection collection = this.m_packagePart.GetRelationshipsByType(
                                            PackageHelper.GetRelationshipTypeString(RelationshipType.Pdfthumb));

            PackageRelationship target = null;

            if (this.m_element.ThumbnailSource != null)
            {
                // Linear search of thumbnail-type relationships by Id; the first match is used.
                foreach (var itr in collection)
                {
                    if (itr.Id.Equals(this.m_element.ThumbnailSource))
                    {
                        target = itr;
                        break;
                    }
                }

                //対応する実体があったら
                if (target != null
                    && this.m_packagePart.Package.PartExists(target.TargetUri))
                {
                    PackagePart packagePart = this.m_packagePart.Package.GetPart(target.TargetUri);

                    // The file is opened only after the target part is confirmed to exist;
                    // FileMode.Create truncates any existing file at outputPath.
                    using (FileStream outputStream = new FileStream(outputPath,
                                    FileMode.Create, FileAccess.Write))
                    {
                        using (Stream inputStream = packagePart.GetStream(FileMode.Open, FileAccess.Read))
                        {
                            inputStream.CopyTo(outputStream);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// サムネイルを指定のパスから取得する。
        /// </summary>
        /// <param name="inputPath"></param>
        public void SetThumbnail(string inputPath)
        {
            // A null or non-existent input path is ignored silently, leaving the current thumbnail
            // in place.
            if (this.m_packagePart == null || this.m_element == null
                || inputPath == null || !File.Exists(inputPath))
            {
                return;
            }
            // Opened before DeleteThumbnail, so a file that cannot be opened throws while the old
            // thumbnail is still intact.
            FileStream inputStream = new FileStream(inputPath, FileMode.Open, FileAccess.Read);

            //古いサムネイルを削除
            this.DeleteThumbnail();

            //新規サムネイル追加
            string extension = Path.GetExtension(inputPath);
            // The part name keeps the input's extension (for example "thumb.jpg" gives a GUID
            // followed by ".jpg"), and the same extension selects the content type below.
            Uri targetUri = new Uri(this.m_thumbnailDir + Guid.NewGuid().ToString() + extension, UriKind.Relative);

            PackagePart part = this.m_packagePart.Package.CreatePart(targetUri, PackageHelper.GetContentTypeStringFromExt(extension));

            // Disposes the stream opened above once its bytes are copied into the new part.
            using (inputStream)
            {
                using (Stream outputStream = part.GetStream(FileMode.Create, FileAccess.Write))
                {
                    inputStream.CopyTo(outputStream);
                }
            }

            //リレーションシップを張る
            PackageRelationship relationship = this.m_packagePart.CreateRelationship(
                                        targetUri,
                                        System.IO.Packaging.TargetMode.Internal,
                                        PackageHelper.GetRelationshipTypeString(RelationshipType.Pdfthumb));

            //要素の更新
            this.m_element.ThumbnailSource = relationship.Id;

            //変更
            this.Modified();

        }

        /// <summary>
        /// PDFの実体を指定のパスに出力する。
        /// </summary>
        /// <param name="outputPath"></param>
        public void GetPdfData(string outputPath)
        {
            // Same lookup as GetThumbnail but with PDF-type relationships and the Source ID; any
            // missing link means no file is written.
            if (this.m_packagePart == null || this.m_element == null)
            {
                return;
            }
            //実体を得る
            PackageRelationshipCollection collection = this.m_packagePart.GetRelationshipsByType(
                                            PackageHelper.GetRelationshipTypeString(RelationshipType.Pdf));

            PackageRelationship target = null;

            if (this.m_element.Source != null)
            {
                foreach (var itr in collection)
                {
                    if (itr.Id.Equals(this.m_element.Source))
                    {
                        target = itr;
                        break;
                    }
                }

                //対応する実体があったら
                if (target != null
                    && this.m_packagePart.Package.PartExists(target.TargetUri))
                {
                    PackagePart packagePart = this.m_packagePart.Package.GetPart(target.TargetUri);

                    // Created only after the PDF part is found; an existing file at outputPath is
                    // truncated and overwritten.
                    using (FileStream outputStream = new FileStream(outputPath,
                                    FileMode.Create, FileAccess.Write))
                    {
                        using (Stream inputStream = packagePart.GetStream(FileMode.Open, FileAccess.Read))
                        {
                            inputStream.CopyTo(outputStream);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// PDFを指定のパスから取得する。
        /// </summary>
        /// <param name="inputPath"></param>
        public void SetPdfData(string inputPath)
        {
            // Unlike SetThumbnail, inputPath is not checked, so a null or missing path throws from
            // the FileStream constructor below.
            if (this.m_packagePart == null || this.m_element == null)
            {
                return;
            }
            // The input is opened before the old PDF is deleted, so a missing file keeps it.
            FileStream inputStream = new FileStream(inputPath, FileMode.Open, FileAccess.Read);

            //古いPDFを削除
            this.DeletePdf();

            //新規PDF追加
            string extension = Path.GetExtension(inputPath);
            // The part URI takes the input file's extension, while the content type on the next
            // line is the PDF type regardless of that extension.
            Uri targetUri = new Uri(this.m_pdfDir + Guid.NewGuid().ToString() + extension, UriKind.Relative);

            PackagePart part = this.m_packagePart.Package.CreatePart(targetUri, PackageHelper.GetContentTypeString(ContentType.Pdf));

            // Disposes the input stream after its bytes are copied into the new part.
            using (inputStream)
            {
                using (Stream outputStream = part.GetStream(FileMode.Create, FileAccess.Write))
                {
                    inputStream.CopyTo(outputStream);
                }
            }

            //リレーションシップを張る
            PackageRelationship relationship = this.m_packagePart.CreateRelationship(
                                        targetUri,
                                        System.IO.Packaging.TargetMode.Internal,
                                        PackageHelper.GetRelationshipTypeString(RelationshipType.Pdf));

            //要素の更新
            this.m_element.Source = relationship.Id;

            //変更
            this.Modified();
        }

        /// <summary>
        /// PDFに関わるすべての情報を削除します。
        /// </summary>
        public void DeleteAllBinData()
        {
            // Removes the thumbnail first, then the PDF. Each step deletes the data part if
            // present and its relationship. The entry's Source and ThumbnailSource values are left
            // unchanged.
            DeleteThumbnail();
            DeletePdf();
        }
        #endregion

        /// <summary>
        /// Needs m_packagePart and m_element to be set. SetThumbnail checks both before calling
        /// this. The entry's ThumbnailSource is not cleared here, so SetThumbnail overwrites it
        /// afterwards.
        /// </summary>
        private void DeleteThumbnail()
        {

            PackageRelationshipCollection collection = this.m_packagePart.GetRelationshipsByType(
                                            PackageHelper.GetRelationshipTypeString(RelationshipType.Pdfthumb));
            PackageRelationship target = null;

            if (this.m_element.ThumbnailSource != null)
            {
                foreach (var itr in collection)
                {
                    if (itr.Id.Equals(this.m_element.ThumbnailSource))
                    {
                        target = itr;
                        break;
                    }
                }

                //対応する実体があったら
                if (target != null)
                {
                    //実体を削除
                    if (this.m_packagePart.Package.PartExists(target.TargetUri))
                    {
                        // Deleted only if present; the relationship is removed below either way,
                        // so a relationship whose part has vanished is still cleared from the
                        // owning part.
                        this.m_packagePart.Package.DeletePart(target.TargetUri);
                    }

                    //リレーションシップを削除
                    this.m_packagePart.DeleteRelationship(target.Id);

                    //変更
                    this.Modified();
                }
            }

        }

        /// <summary>
        /// Same steps as DeleteThumbnail for the PDF-type relationship named by Source. With no
        /// Source or no matching relationship, nothing changes and no change is reported.
        /// </summary>
        private void DeletePdf()
        {
            PackageRelationshipCollection collection = this.m_packagePart.GetRelationshipsByType(
                                            PackageHelper.GetRelationshipTypeString(RelationshipType.Pdf));
            PackageRelationship target = null;

            if (this.m_element.Source != null)
            {
                foreach (var itr in collection)
                {
                    if (itr.Id.Equals(this.m_element.Source))
                    {
                        target = itr;
                        break;
                    }
                }

                //対応する実体があったら
                if (target != null)
                {
                    //実体を削除
                    if (this.m_packagePart.Package.PartExists(target.TargetUri))
                    {
                        this.m_packagePart.Package.DeletePart(target.TargetUri);
                    }

                    //リレーションシップを削除
                    this.m_packagePart.DeleteRelationship(target.Id);

                    //変更
                    this.Modified();
                }
            }

        }
    }



}
