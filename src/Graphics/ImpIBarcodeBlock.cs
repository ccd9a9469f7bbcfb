/*
 * Wraps a barcode drawing element as a rectangle-based drawing whose DrawingType is BarcodeBlock.
 * Clone copies the XML element and wraps the copy with the same package, part and root. The copy
 * is not placed in any drawing list until a caller adds it.
 */
using System;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <summary>
    /// BarCode図形要素インターフェイス実装クラス
    /// </summary>
    internal class ImpIBarcodeBlock<TRoot> : ImpIRectangle<TRoot>, IBarcodeBlock
    {
        /// <summary>
        /// 図形の種別を取得します。
        /// </summary>
        public override GraphicsType DrawingType { get { return GraphicsType.BarcodeBlock; } }

        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        /// <param name="packEntry">パッケージドキュメント</param>
        /// <param name="packagePart">パッケージ機構要素</param>
        /// <param name="rootElement">XML要素</param>
        /// <param name="element">XML要素</param>
        public ImpIBarcodeBlock(GalsavoPackage packEntry, System.IO.Packaging.PackagePart packagePart,TRoot rootElement, XmlBarcodeBlock element) :
            base(packEntry, packagePart, rootElement, element)
        { }

        /// <summary>
        /// 複製を作成します。
        /// </summary>
        /// <returns>IDrawingBase 複製インスタンス</returns>
        public override ImpIDrawingBase<TRoot> Clone()
        {
            if (m_element != null)
            {
                // The constructor only accepts an XmlBarcodeBlock, so the cloned element is cast
                // back to that type.
                return new ImpIBarcodeBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, (XmlBarcodeBlock)m_element.Clone());
            }
            // With no element there is nothing to copy, so the call fails instead of returning an
            // empty drawing.
            throw new InvalidOperationException();
        }
    }
}
