/*
 * A PDF entry for XML serialization: title, page count and thumbnail relationship ID are written
 * as attributes, alongside the Name and Source that ImpIPdf reads from the base class.
 */
using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Resource.Pdf
{
    /// <summary>
    /// PDF情報をXMLにシリアライズするためのクラス
    /// </summary>
    public class XmlPdf : XmlResourceBase
    {
        /// <summary>
        /// PDFのタイトルを取得または設定します。
        /// </summary>
        [XmlAttribute]
        public string Title
        {
            get;
            set;
        }

        /// <summary>
        /// PDFページ数を取得または設定します。
        /// 編集ソフトでは使用しない項目
        /// </summary>
        [XmlAttribute]
        public int PageCount
        {
            get;
            set;
        }

        /// <summary>
        /// サムネイル画像のリレーションシップIDを取得または設定します
        /// </summary>
        [XmlAttribute]
        public string ThumbnailSource
        {
            // A relationship Id on the owning package part, not a path; null means the entry has
            // no thumbnail.
            get;
            set;
        }
    }
}
