namespace Galsavo.Packaging.Hgs.Resource.Csv
{
    /// <summary>
    /// Xmlデータ。
    /// </summary>
    /// <remarks>
    /// <para>Xmlデータのモデルクラスです。</para>
    /// </remarks>
    public class XmlCsvInfo
    {
        /// <summary>
        /// [XmlElement(“Csv”)]要素の値（任意、0or1)。
        /// </summary>
        [System.Xml.Serialization.XmlElement("Csv")]
        public XmlCsv Csv { get; set; }
    }
};
