namespace Galsavo.Packaging.Hgs.Resource.Csv
{
    /// <summary>
    /// Xmlデータ。
    /// </summary>
    /// <remarks>
    /// <para>Xmlデータのモデルクラスです。</para>
    /// </remarks>
    public class XmlCsv: XmlResourceBase
    {
        /// <summary>
        /// CSVの用途名を表す値
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string Title { get; set; }

        /// <summary>
        /// ファイルのエンコード情報
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public EncodeType Encode { get; set; }
    }
};
