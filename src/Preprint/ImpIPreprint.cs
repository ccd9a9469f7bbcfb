/*
 * Wraps one preprint element of the preprint info root and hands out a reference wrapper over its
 * Reference element.
 */
using Galsavo.Packaging.Hgs.Resource;

namespace Galsavo.Packaging.Hgs.Preprint
{
    /// <summary>
    /// 印刷指示書情報要素インターフェイス実装クラス。
    /// </summary>
    internal class ImpIPreprint : XmlElementInterfaceBase<XmlPreprint, XmlPreprintInfo>, IPreprint
    {
        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        /// <param name="packEntry">パッケージドキュメント</param>
        /// <param name="packagePart">パッケージ機構要素</param>
        /// <param name="preprintInfo">原稿レイアウト情報要素</param>
        /// <param name="preprint">印刷指示書情報要素</param>
        public ImpIPreprint(GalsavoPackage packEntry, System.IO.Packaging.PackagePart packagePart, XmlPreprintInfo preprintInfo, XmlPreprint preprint) :
            base(packEntry, packagePart, preprintInfo, preprint)
        { }

        /// <summary>
        /// 参照を取得します。
        /// </summary>
        /// <returns>参照インスタンス</returns>
        public IReference GetReference()
        {
            if (m_element != null)
            {
                // Each call makes a new wrapper over the same Reference element, typed with the
                // preprint info root. A missing element gives InvalidOperationException.
                return new ImpIReference<XmlPreprintInfo>(m_packEntry, m_packagePart, m_rootElement, m_element.Reference);
            }
            throw new System.InvalidOperationException();
        }
    }
}
