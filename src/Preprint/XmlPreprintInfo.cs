/*
 * XML root of the preprint info part: a Visible attribute and a list of Preprint items.
 */
using System.Collections.Generic;

namespace Galsavo.Packaging.Hgs.Preprint
{
    /// <summary>
    /// Xmlデータ。
    /// </summary>
    /// <remarks>
    /// <para>Xmlデータのモデルクラスです。</para>
    /// </remarks>
    [System.Xml.Serialization.XmlRoot(Namespace = "http://schemas.printmaker.example/common/2017/03/preprintinfo", ElementName = "PreprintInfo")]
    public class XmlPreprintInfo : IXmlRoot
    {
        /// <summary>
        /// 表示の有無を表す値
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Visible")]
        public bool Visible { get; set; }

        /// <summary>
        /// [XmlArrayItem("Preprint")]要素の値（複数設定可）。
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("Preprint", typeof(XmlPreprint))]
        public List<XmlPreprint> Preprints { get; set; }

        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        public XmlPreprintInfo()
        {
            // The list starts empty and non-null; Visible keeps its default of false until it is
            // set.
            Preprints = new List<XmlPreprint>();
        }
    }
}
