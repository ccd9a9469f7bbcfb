using Galsavo.Packaging.Hgs.Resource.Csv;

namespace Galsavo.Packaging.Hgs.ManuscriptLayout
{
    /// <summary>
    /// Xmlデータ。
    /// </summary>
    /// <remarks>
    /// <para>Xmlデータのモデルクラスです。</para>
    /// </remarks>
    public class XmlAddressCsv : CloneableBase
    {
        /// <summary>
        /// 住所CSV識別子
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Id")]
        public uint Id { get; set; }

        /// <summary>
        /// [XmlElement(“CsvRef”)]要素の値。
        /// </summary>
        [System.Xml.Serialization.XmlElement("CsvRef")]
        public XmlCsvRef CsvRef { get; set; }

        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        public XmlAddressCsv()
        {
            // CsvRef is created up front so that OnClone and GetCsvReference never see a null
            // CsvRef on a new instance.
            CsvRef = new XmlCsvRef();
        }

        /// <summary>
        /// 指定したオブジェクトのコピー生成を行います。
        /// </summary>
        /// <param name="obj">コピー対象</param>
        /// <returns>コピー結果</returns>
        protected override object OnClone(object obj)
        {
            (obj as XmlAddressCsv).CsvRef = (XmlCsvRef)CsvRef.Clone();
            return obj;
        }
    }
}
