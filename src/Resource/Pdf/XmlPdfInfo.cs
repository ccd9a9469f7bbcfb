/*
 * Holds the list of PDF entries, serialized with each item written as a "Pdf" element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Resource.Pdf
{
    /// <summary>
    /// PDF情報を保持するクラス
    /// </summary>
    public class XmlPdfInfo
    {
        #region プロパティ

        /// <summary>
        /// PDFの情報
        /// </summary>
        [XmlArrayItem("Pdf", typeof(XmlPdf))]
        public List<XmlPdf> PdfList
        {
            get;
            set;
        }

        #endregion

        #region 構築

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public XmlPdfInfo()
        {
            // Starts empty, so a new instance can be added to at once.
            PdfList = new List<XmlPdf>();
        }

        #endregion
    }
}
