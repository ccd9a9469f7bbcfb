/*
 * XML root of the manuscript layout part: one address CSV element and a list of manuscripts,
 * serialized as Manuscript items.
 */
using System.Collections.Generic;

namespace Galsavo.Packaging.Hgs.ManuscriptLayout
{
    /// <summary>
    /// Xmlデータ。
    /// </summary>
    /// <remarks>
    /// <para>Xmlデータのモデルクラスです。</para>
    /// </remarks>
    [System.Xml.Serialization.XmlRoot(Namespace = "http://schemas.printmaker.example/common/2017/03/manuscriptlayout", ElementName = "ManuscriptLayout")]
    public class XmlManuscriptLayout : IXmlRoot
    {
        /// <summary>
        /// [AddressCsv]要素の値。
        /// </summary>
        /// <value>XmlAddressCsv</value>
        [System.Xml.Serialization.XmlElement("AddressCsv")]
        public XmlAddressCsv AddressCsv { get; set; }

        /// <summary>
        /// [XmlArrayItem("Manuscript")]要素の値（複数）。
        /// </summary>
        /// <value>List<XmlManuscript></value>
        [System.Xml.Serialization.XmlArrayItem("Manuscript", typeof(XmlManuscript))]
        public List<XmlManuscript> Manuscripts { get; set; }

        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        public XmlManuscriptLayout()
        {
            // Both members start non-null, so a new layout can be filled without creating them
            // first; the list starts empty.
            AddressCsv = new XmlAddressCsv();
            Manuscripts = new List<XmlManuscript>();
        }
    }
}
