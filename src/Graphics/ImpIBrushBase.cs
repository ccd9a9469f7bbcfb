/*
 * Abstract base for brush wrappers over a brush XML element; subclasses supply BrushType and
 * Clone. IsParent reads and writes the flag on the element itself. Both reading and writing throw
 * InvalidOperationException when no element is wrapped, and each write calls Modified so the
 * document sees the change. BrushBase hands back the wrapped element itself.
 */
namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <summary>
    /// 図形背景設定情報要素インターフェイス実装クラス。
    /// </summary>
    /// <typeparam name="TRoot"></typeparam>
    internal abstract class ImpIBrushBase<TRoot> : XmlElementInterfaceBase<XmlBrushBase, TRoot>, IBrushBase
    {
        /// <summary>
        /// 背景設定の種別を取得します。
        /// </summary>
        public abstract BrushType BrushType { get; }

        /// <summary>
        /// 複製を作成します。
        /// </summary>
        /// <returns>複製インスタンス</returns>
        public abstract ImpIBrushBase<TRoot> Clone();

        /// <summary>
        /// 背景設定要素オブジェクトを取得します。
        /// </summary>
        public XmlBrushBase BrushBase { get { return m_element; } }

        /// <summary>
        /// 親背景であるかを取得、設定します。
        /// </summary>
        public bool IsParent
        {
            get
            {
                // The getter follows the same null rule as the setter, so a wrapper with no
                // element can be neither read nor written.
                if (m_element != null)
                {
                    return m_element.IsParent;
                }
                throw new System.InvalidOperationException();
            }
            set
            {
                if (m_element != null)
                {
                    m_element.IsParent = value;
                    // Modified runs after every assignment, including one that sets the value it
                    // already had.
                    Modified();
                }
                else
                {
                    throw new System.InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        /// <param name="packEntry">パッケージドキュメント</param>
        /// <param name="packagePart">パッケージ機構要素</param>
        /// <param name="rootElement">図形ルート要素</param>
        /// <param name="element">図形背景設定情報要素</param>
        public ImpIBrushBase(GalsavoPackage packEntry, System.IO.Packaging.PackagePart packagePart, TRoot rootElement, XmlBrushBase element) :
            base(packEntry, packagePart, rootElement, element)
        { }
    }
}
