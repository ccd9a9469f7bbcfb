/*
 * Wraps a free-text drawing element as a text-block drawing whose DrawingType is FreeTextBlock.
 * Clone copies the XML element and wraps the copy with the same package, part and root. The copy
 * belongs to no drawing list until a caller adds it.
 */
using System;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <summary>
    /// FreeText図形要素インターフェイス実装クラス
    /// </summary>
    internal class ImpIFreeTextBlock<TRoot> : ImpITextBlock<TRoot>, IFreeTextBlock
    {
        /// <summary>
        /// 図形の種別を取得します。
        /// </summary>
        public override GraphicsType DrawingType { get { return GraphicsType.FreeTextBlock; } }


        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        /// <param name="packEntry">パッケージドキュメント</param>
        /// <param name="packagePart">パッケージ機構要素</param>
        /// <param name="rootElement">XML要素</param>
        /// <param name="element">XML要素</param>
        public ImpIFreeTextBlock(GalsavoPackage packEntry, System.IO.Packaging.PackagePart packagePart,TRoot rootElement, XmlFreeTextBlock element) :
            base(packEntry, packagePart, rootElement, element)
        { }

        /// <summary>
        /// 複製を作成します。
        /// </summary>
        /// <returns>複製インスタンス</returns>
        public override ImpIDrawingBase<TRoot> Clone()
        {
            if (m_element != null)
            {
                // The constructor only accepts an XmlFreeTextBlock, so the cloned element is cast
                // back to that type.
                return new ImpIFreeTextBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, (XmlFreeTextBlock)m_element.Clone());
            }
            throw new InvalidOperationException();
        }
    }
}
