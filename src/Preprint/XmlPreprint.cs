namespace Galsavo.Packaging.Hgs.Preprint
{
    /// <summary>
    /// Xmlデータ。
    /// </summary>
    /// <remarks>
    /// <para>Xmlデータのモデルクラスです。</para>
    /// </remarks>
    public class XmlPreprint : CloneableBase
    {
        /// <summary>
        /// ManuscriptLayoutTypeを表す値
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("ManuscriptLayoutType")]
        public ManuscriptLayoutType ManuscriptLayoutType { get; set; }

        /// <summary>
        /// [XmlElement(“Reference”)]要素の値。
        /// </summary>
        [System.Xml.Serialization.XmlElement("Reference")]
        public Resource.XmlReference Reference { get; set; }

        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        public XmlPreprint()
        { 
            // Reference is created up front so that GetReference and OnClone can dereference it
            // without a null check.
            Reference = new Resource.XmlReference();
        }

        /// <summary>
        /// 指定したオブジェクトのコピー生成を行います。
        /// </summary>
        /// <param name="obj">コピー対象</param>
        /// <returns>コピー結果</returns>
        protected override object OnClone(object obj)
        {
            (obj as XmlPreprint).Reference = (Resource.XmlReference)Reference.Clone();

            // Only Reference is copied here; ManuscriptLayoutType is not.
            return obj;
        }
    }
}
