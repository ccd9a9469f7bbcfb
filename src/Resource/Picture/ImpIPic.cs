/*
 * Wraps one XmlPic entry and moves its picture and thumbnail bytes between the package and files
 * on disk. The entry keeps relationship IDs (Source and ThumbnailSource) that name relationships
 * on the owning package part, each pointing at a data part. Setters open the input, remove the old
 * part and relationship, write a GUID-named part, link it and store the new ID. Getters follow the
 * ID to the part and copy it to a file. CopyResource duplicates the picture part so ImpIPicInfo
 * can point a new entry at it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Packaging;

namespace Galsavo.Packaging.Hgs.Resource.Picture
{
    internal class ImpIPic : XmlElementInterfaceBase<XmlPic, XmlResourceInfo>, IPic
    {
        #region メンバ

        /// <summary>
        /// Directory prefixes for new thumbnail and picture parts, each followed by a GUID and an
        /// extension.
        /// </summary>
        string m_thumbnailDir = PackageHelper.GetPartDir(RelationshipType.Picturethumb);
        string m_pictureDir = PackageHelper.GetPartDir(RelationshipType.Picture);

        #endregion

        #region プロパティ

        /// <summary>
        /// 名称を取得します。
        /// 名称は画像リストの参照名と対応付きます。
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
        /// 拡張子を取得または設定します。
        /// </summary>
        public string Extension
        {
            get
            {
                // This stored value is separate from the data methods below, which take extensions
                // from file paths and neither read nor write it.
                if (m_element != null)
                {
                    return m_element.Extension;
                }

                return null;
            }
            set
            {
                if (m_element != null)
                {
                    m_element.Extension = value;
                    this.Modified();
                }
            }
        }

        #endregion

        #region 構築
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public ImpIPic(GalsavoPackage packEntry, PackagePart packagePart, XmlResourceInfo resourceInfo, XmlPic picture)
        : base(packEntry, packagePart, resourceInfo, picture)
        {

        }
        #endregion

        #region パブリックメソッド

        /// <summary>
        /// 自身が参照している画像の複製を作成します。
        /// </summary>
        /// <returns></returns>
        public string CopyResource()
        {
            // Returns null when no copy can be made: no part or entry, no Source, no matching
            // picture relationship, or no target part.
            if (m_packagePart == null || m_element == null)
            {
                return null;
            }

            //元の画像がない場合
            if (m_element.Source == null)
            {
                return null;
            }

            // Source is a relationship ID on the owning part, matched against its picture-type
            // relationships.
            PackageRelationship packageRelationship
                = m_packagePart.GetRelationshipsByType(PackageHelper.GetRelationshipTypeString(RelationshipType.Picture))
                .FirstOrDefault(o => o.Id == m_element.Source);

            //対応画像が見つからない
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
            string extension = Path.GetExtension(packageRelationship.TargetUri.ToString());

            // Keeps the source part's extension. A target ending in ".png" gives a GUID followed
            // by ".png", and the content type is derived from that extension.
            Uri targetUri = new Uri(this.m_pictureDir + Guid.NewGuid().ToString() + extension, UriKind.Relative);
            PackagePart part = m_packagePart.Package.CreatePart(targetUri, PackageHelper.GetContentTypeStringFromExt(extension));

            // The destination stream is closed by the inner using before the source stream is
            // closed.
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
                                        PackageHelper.GetRelationshipTypeString(RelationshipType.Picture));

            //変更通知
            this.Modified();

            // This Id is what CopyPic stores as the new entry's Source; the original picture is
            // left in place.
            return relationship.Id;
        }

        /// <summary>
        /// サムネイルを指定のパスに出力する。
        /// </summary>
        /// <param name="outputPath"></param>
        public void GetThumbnail(string outputPath)
        {
            // Silently does nothing when no part or entry is wrapped.
            if (this.m_packagePart == null || this.m_element == null)
            {
                return;
            }
            //実体を得る
            PackageRelationshipCollection collection = this.m_packagePart.GetRelationshipsByType(
                                            PackageHelper.GetRelationshipTypeString(RelationshipType.Picturethumb));

            PackageRelationship target = null;

            if (this.m_element.ThumbnailSource != null)
            {
                // Linear search of thumbnail-type relationships for the stored Id.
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

                    // Opened only once the thumbnail part exists; any existing file at outputPath
                    // is truncated.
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
            else
            {
                // With no ThumbnailSource this throws InvalidOperationException, whereas an ID
                // with no matching relationship or part returns without writing anything.
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// サムネイルを指定のパスから取得する。
        /// </summary>
        /// <param name="inputPath"></param>
        public void SetThumbnail(string inputPath)
        {
            // A null or non-existent path is ignored, keeping the current thumbnail.
            if (this.m_packagePart == null || this.m_element == null
                || inputPath == null || !File.Exists(inputPath))
            {
                return;
            }
            // Opened before DeleteThumbnail, so a file that cannot be opened throws while the old
            // thumbnail still exists.
            FileStream inputStream = new FileStream(inputPath, FileMode.Open, FileAccess.Read);

            //古いサムネイルを削除
            this.DeleteThumbnail();

            //新規画像追加
            string extension = Path.GetExtension(inputPath);
            // The input's extension is kept in the part name and also selects the content type.
            Uri targetUri = new Uri(this.m_thumbnailDir + Guid.NewGuid().ToString() + extension, UriKind.Relative);

            PackagePart part = this.m_packagePart.Package.CreatePart(targetUri, PackageHelper.GetContentTypeStringFromExt(extension));

            // Disposes the input stream after copying.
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
                                        PackageHelper.GetRelationshipTypeString(RelationshipType.Picturethumb));

            //要素の更新
            this.m_element.ThumbnailSource = relationship.Id;

            //変更
            this.Modified();

        }

        /// <summary>
        /// 画像の実体を指定のパスに出力する。
        /// </summary>
        /// <param name="outputPath"></param>
        public void GetPicData(string outputPath)
        {
            // Mirrors GetThumbnail for the picture relationship, except that a missing Source
            // returns silently instead of throwing.
            if (this.m_packagePart == null || this.m_element == null)
            {
                return;
            }
            //実体を得る
            PackageRelationshipCollection collection = this.m_packagePart.GetRelationshipsByType(
                                            PackageHelper.GetRelationshipTypeString(RelationshipType.Picture));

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

                    // Created only after the picture part is found; an existing file is truncated.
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
        /// 画像を指定のパスから取得する。
        /// </summary>
        /// <param name="inputPath"></param>
        public void SetPicData(string inputPath)
        {
            // inputPath is not checked here, so a null or missing path throws from the FileStream
            // constructor below.
            if (this.m_packagePart == null || this.m_element == null)
            {
                return;
            }
            // The input is opened before DeletePic runs, so a bad path keeps the old picture.
            FileStream inputStream = new FileStream(inputPath, FileMode.Open, FileAccess.Read);

            //古い画像を削除
            this.DeletePic();

            //新規画像追加
            string extension = Path.GetExtension(inputPath);
            // For example "photo.jpg" gives a GUID followed by ".jpg", and the content type is
            // derived from ".jpg".
            Uri targetUri = new Uri(this.m_pictureDir + Guid.NewGuid().ToString() + extension, UriKind.Relative);

            PackagePart part = this.m_packagePart.Package.CreatePart(targetUri, PackageHelper.GetContentTypeStringFromExt(extension));

            // Disposes the stream opened above once its bytes are in the new part.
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
                                        PackageHelper.GetRelationshipTypeString(RelationshipType.Picture));

            //要素の更新
            this.m_element.Source = relationship.Id;

            //変更
            this.Modified();
        }

        /// <summary>
        /// 画像に関わるすべての情報を削除します。
        /// </summary>
        public void DeleteAllBinData()
        {
            // Removes the thumbnail first, then the picture; the entry's Source and
            // ThumbnailSource values are not cleared.
            DeleteThumbnail();
            DeletePic();
        }
        #endregion

        /// <summary>
        /// Needs m_packagePart and m_element to be set. The relationship is removed even if its
        /// part is already gone, and ThumbnailSource stays as it was for the caller to overwrite.
        /// </summary>
        private void DeleteThumbnail()
        {

            PackageRelationshipCollection collection = this.m_packagePart.GetRelationshipsByType(
                                            PackageHelper.GetRelationshipTypeString(RelationshipType.Picturethumb));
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
                        // Deleted only if present; the relationship below is removed regardless.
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
        /// Same steps as DeleteThumbnail for the picture relationship named by Source; without a
        /// match nothing changes and no change is reported.
        /// </summary>
        private void DeletePic()
        {

            PackageRelationshipCollection collection = this.m_packagePart.GetRelationshipsByType(
                                            PackageHelper.GetRelationshipTypeString(RelationshipType.Picture));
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
