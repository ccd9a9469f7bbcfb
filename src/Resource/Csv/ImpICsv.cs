/*
 * Stores one CSV file as its own part in the package and ties it to a CSV XML element. SetCsvData
 * copies a file into a new part, adds a Csv relationship from this wrapper's part, and saves that
 * relationship Id in the element's Source. GetCsvData and DeleteCsv find the part by matching
 * Source against the Id of each Csv relationship. Source holds one Id, and SetCsvData deletes the
 * part it names before linking a new one. Name, Title and Encode read and write the element's
 * attributes.
 */
using System;
using System.Collections.Generic;

namespace Galsavo.Packaging.Hgs.Resource.Csv
{
    /// <summary>
    /// CSV要素インターフェイス実装クラス。
    /// </summary>
    internal class ImpICsv : XmlElementInterfaceBase<XmlCsv, XmlResourceInfo>, ICsv
    {
        /// <summary>
        /// Folder prefix for new CSV part names, taken from the Csv relationship type when the
        /// wrapper is created; SetCsvData appends a Guid and the input's extension.
        /// </summary>
        private string m_csvDir = PackageHelper.GetPartDir(RelationshipType.Csv);

        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        /// <param name="packEntry">パッケージドキュメント</param>
        /// <param name="packagePart">パッケージ機構要素</param>
        /// <param name="resourceInfo">リソース情報要素</param>
        /// <param name="csv">情報ファイル要素</param>
        public ImpICsv(GalsavoPackage packEntry, System.IO.Packaging.PackagePart packagePart, XmlResourceInfo resourceInfo, XmlCsv csv) :
            base(packEntry, packagePart, resourceInfo, csv)
        {
        }

        /// <summary>
        /// CSV埋め込み画像データを取得します。
        /// </summary>
        /// <param name="outputPath">CSV埋め込み画像パス</param>
        public void GetCsvData(string outputPath)
        {
            // Nothing is written when the part, element, Source, matching relationship or target
            // part is missing. In that case the output file is left as it was, or is not created
            // at all.
            if (m_packagePart != null && m_element != null)
            {
                // CSV Relationshipコレクションを取得
                System.IO.Packaging.PackageRelationshipCollection relationshipCollection = m_packagePart.GetRelationshipsByType(PackageHelper.GetRelationshipTypeString(RelationshipType.Csv));
                System.IO.Packaging.PackageRelationship relationshipCsv = null;

                // 参照IDからCSV Part情報Relationshipを取得
                if (m_element.Source != null)
                {
                    // Relationship Ids are matched exactly against Source, and the scan stops at
                    // the first match.
                    foreach (System.IO.Packaging.PackageRelationship val in relationshipCollection)
                    {
                        if (val.Id.Equals(m_element.Source))
                        {
                            relationshipCsv = val;
                            break;
                        }
                    }
                    if (relationshipCsv != null && m_packagePart.Package.PartExists(relationshipCsv.TargetUri))
                    {
                        System.IO.Packaging.PackagePart csvPart = m_packagePart.Package.GetPart(relationshipCsv.TargetUri);

                        // FileMode.Create creates the output file, or truncates an existing one,
                        // before the part's bytes are copied in.
                        using (System.IO.FileStream fs = new System.IO.FileStream(outputPath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                        {
                            using (System.IO.Stream stream = csvPart.GetStream(System.IO.FileMode.Open, System.IO.FileAccess.Read))
                            {
                                stream.CopyTo(fs);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CSV埋め込み画像データを設定します。
        /// </summary>
        /// <param name="inputPath">CSV埋め込み画像パス</param>
        public void SetCsvData(string inputPath)
        {
            // Nothing happens when the part or the element is missing.
            if (m_packagePart != null && m_element != null)
            {
                // The input is opened first, so a path that cannot be read keeps the current CSV.
                System.IO.FileStream fs = new System.IO.FileStream(inputPath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

                // Removes the part and relationship named by the current Source, if any, so the
                // package does not keep the previous CSV.
                DeleteCsv();

                // Part名生成。
                string extension = System.IO.Path.GetExtension(inputPath);
                // A new Guid makes each part name unique. For example, input data.csv gives
                // m_csvDir, then a Guid string, then .csv.
                Uri csvUri = new Uri(m_csvDir + Guid.NewGuid().ToString() + extension, UriKind.Relative);

                // Part生成
                System.IO.Packaging.PackagePart csvPart = m_packagePart.Package.CreatePart(csvUri, PackageHelper.GetContentTypeString(ContentType.Csv));

                // Partにデータを書き込み
                using (fs)
                {
                    // The part is opened in Create mode, and the whole input is copied because fs
                    // was just opened and sits at its start.
                    using (System.IO.Stream stream = csvPart.GetStream(System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    {
                        fs.CopyTo(stream);
                    }
                }

                // ドキュメントPartへRelationship追記。
                System.IO.Packaging.PackageRelationship relationship = m_packagePart.CreateRelationship(csvUri, System.IO.Packaging.TargetMode.Internal, PackageHelper.GetRelationshipTypeString(RelationshipType.Csv));

                // 情報ファイル要素に参照ID作成
                m_element.Source = relationship.Id;

                // Source now holds the new relationship Id, which GetCsvData and DeleteCsv use to
                // find this part.
                Modified();
            }
        }

        /// <summary>
        /// CSV参照名を取得します。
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
        /// CSV用途名を取得、設定します。
        /// </summary>
        public string Title
        {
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
                    Modified();
                }
            }
        }

        /// <summary>
        /// エンコード情報を取得、設定します。
        /// </summary>
        public EncodeType Encode
        {
            get
            {
                if (m_element != null)
                {
                    return m_element.Encode;
                }
                // Name and Title return null when there is no element, and the Title setter then
                // does nothing. Encode instead throws on read but also ignores a write.
                throw new InvalidOperationException();
            }
            set
            {
                if (m_element != null)
                {
                    m_element.Encode = value;
                    Modified();
                }
            }
        }

        /// <summary>
        /// 全てのCSV埋め込み画像データを削除します。
        /// </summary>
        public void DeleteAllBinData()
        {
            DeleteCsv();
        }

        /// <summary>
        /// This method has no null checks of its own; SetCsvData calls it only after checking both
        /// the part and the element. Source is left unchanged, and SetCsvData overwrites it once
        /// the new relationship exists.
        /// </summary>
        private void DeleteCsv()
        {
            // Relationshipコレクションを取得
            System.IO.Packaging.PackageRelationshipCollection relationshipCollection = m_packagePart.GetRelationshipsByType(PackageHelper.GetRelationshipTypeString(RelationshipType.Csv));
            System.IO.Packaging.PackageRelationship relationshipCsv = null;

            // 参照IDからRelationship情報を特定
            if (m_element.Source != null)
            {
                foreach (System.IO.Packaging.PackageRelationship val in relationshipCollection)
                {
                    if (val.Id.Equals(m_element.Source))
                    {
                        relationshipCsv = val;
                        break;
                    }
                }

                // CSV画像のRelationshipの削除とPart削除。
                if (relationshipCsv != null)
                {
                    // The relationship is deleted even when its target part is already gone; the
                    // part itself is deleted only if it exists.
                    if (m_packagePart.Package.PartExists(relationshipCsv.TargetUri))
                    {
                        m_packagePart.Package.DeletePart(relationshipCsv.TargetUri);
                    }
                    m_packagePart.DeleteRelationship(relationshipCsv.Id);

                    // Modified runs only when a matching relationship was found.
                    Modified();
                }
            }
        }
    }

};
