/*
 * XML model of one manuscript: an Id, a layout type, a paper size and its list of drawings,
 * serialized with one element name per drawing type. A new instance starts with the default paper
 * size and an empty drawing list. OnClone fills the copy with the layout type, its own PaperSize
 * and a drawing list obtained from Graphics.Clone.
 */
namespace Galsavo.Packaging.Hgs.ManuscriptLayout
{
    /// <summary>
    /// Xmlデータ。
    /// </summary>
    /// <remarks>
    /// <para>Xmlデータのモデルクラスです。</para>
    /// </remarks>
    public class XmlManuscript : CloneableBase
    {
        /// <summary>
        /// 原稿識別子
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Id")]
        public uint Id { get; set; }

        /// <summary>
        /// レイアウトタイプを表す値
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public ManuscriptLayoutType ManuscriptLayoutType { get; set; }

        /// <summary>
        /// [XmlElement(“PaperSize”)]要素の値（任意）。
        /// </summary>
        [System.Xml.Serialization.XmlElement("PaperSize")]
        public Document.PaperSize PaperSize { get; set; }

        /// <summary>
        /// [XmlArrayItem("AddressImageBlock", typeof(XmlAddressImageBlock))]
        /// [XmlArrayItem("AddressTextBlock", typeof(XmlAddressTextBlock))]
        /// [XmlArrayItem("FreeTextBlock", typeof(XmlFreeTextBlock))]
        /// [XmlArrayItem("BarcodeBlock", typeof(XmlBarcodeBlock))]
        /// [XmlArrayItem("PdfImageBlock", typeof(XmlPdfImageBlock))]
        /// [XmlArrayItem("PictureImageBlock", typeof(XmlPictureImageBlock))]
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("AddressImageBlock", typeof(Graphics.XmlAddressImageBlock))]
        [System.Xml.Serialization.XmlArrayItem("AddressTextBlock", typeof(Graphics.XmlAddressTextBlock))]
        [System.Xml.Serialization.XmlArrayItem("FreeTextBlock", typeof(Graphics.XmlFreeTextBlock))]
        [System.Xml.Serialization.XmlArrayItem("BarcodeBlock", typeof(Graphics.XmlBarcodeBlock))]
        [System.Xml.Serialization.XmlArrayItem("PdfImageBlock", typeof(Graphics.XmlPdfImageBlock))]
        [System.Xml.Serialization.XmlArrayItem("PictureImageBlock", typeof(Graphics.XmlPictureImageBlock))]
        public Galsavo.Packaging.Hgs.Graphics.XmlGraphicsHost Graphics { get; set; }

        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        public XmlManuscript()
        {
            // Both members start non-null, so a new manuscript can be used before anything is set.
            PaperSize = Document.PaperSize.Default;
            Graphics = new Graphics.XmlGraphicsHost();
        }

        /// <summary>
        /// 指定したオブジェクトのコピー生成を行います。
        /// </summary>
        /// <param name="obj">コピー対象</param>
        /// <returns>コピー結果</returns>
        protected override object OnClone(object obj)
        {
            // obj is the copy being filled. The as cast gives null for any other type, and the
            // first assignment would then throw NullReferenceException.
            var manuscript = obj as XmlManuscript;

            // 原稿レイアウタイプのコピー
            manuscript.ManuscriptLayoutType = this.ManuscriptLayoutType;

            // 原稿サイズのコピー
            manuscript.PaperSize = new Document.PaperSize()
            {
                Size = PaperSize.Size,
                PaperHeight = PaperSize.PaperHeight,
                PaperWidth = PaperSize.PaperWidth
            };

            // 図形リストをクローンで取得・設定
            manuscript.Graphics = (Graphics.XmlGraphicsHost)Graphics.Clone();

            // The copy's PaperSize is built from Size, PaperHeight and PaperWidth only. Any other
            // PaperSize member keeps what the parameterless constructor gives it.
            return manuscript;
        }
    }
}
