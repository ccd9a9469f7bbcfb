/*
 * Wraps one manuscript element of a manuscript layout. The layout type and paper size are read and
 * written directly on the element, and each write calls Modified. GetGraphics hands out a
 * drawing-host wrapper over the element's own Graphics list, so drawings added there become part
 * of this manuscript. Every member except Identifier throws InvalidOperationException when no
 * element is wrapped.
 */
using Galsavo.Packaging.Hgs.Document;
using Galsavo.Packaging.Hgs.Graphics;

namespace Galsavo.Packaging.Hgs.ManuscriptLayout
{
    /// <summary>
    /// 原稿情報要素インターフェイス実装クラス。
    /// </summary>
    internal class ImpIManuscript : XmlElementInterfaceBase<XmlManuscript, XmlManuscriptLayout>, IManuscript
    {
        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        /// <param name="packEntry">パッケージドキュメント</param>
        /// <param name="packagePart">パッケージ機構要素</param>
        /// <param name="rootElement">ルート要素</param>
        /// <param name="manuscript">原稿情報要素</param>
        public ImpIManuscript(GalsavoPackage packEntry, System.IO.Packaging.PackagePart packagePart, XmlManuscriptLayout rootElement, XmlManuscript manuscript) :
            base(packEntry, packagePart, rootElement, manuscript)
        { }

        /// <summary>
        /// 原稿識別子を取得します。
        /// </summary>
        public uint Identifier
        {
            // There is no null check here, so a missing element gives NullReferenceException.
            get { return m_element.Id; }
        }

        /// <summary>
        /// 原稿レイアウトタイプを取得、設定します。
        /// </summary>
        public ManuscriptLayoutType ManuscriptLayoutType
        {
            get
            {
                if (m_element != null)
                {
                    return m_element.ManuscriptLayoutType;
                }
                throw new System.InvalidOperationException();
            }
            set
            {
                if (m_element != null)
                {
                    // Nothing stops two manuscripts from sharing a type; GetManuscript on the
                    // layout then returns the first of them.
                    m_element.ManuscriptLayoutType = value;
                    Modified();
                }
                else
                {
                    throw new System.InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// 原稿サイズ情報を取得、設定します。
        /// </summary>
        public PaperSize PaperSize
        {
            get
            {
                if (m_element != null)
                {
                    return m_element.PaperSize;
                }
                throw new System.InvalidOperationException();
            }
            set
            {
                if (m_element != null)
                {
                    m_element.PaperSize = value;
                    // The value is stored as given, with no check against the layout type.
                    Modified();
                }
                else
                {
                    throw new System.InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// 描画情報インターフェイスを取得します。
        /// </summary>
        /// <returns>描画情報インターフェイス</returns>
        public IGraphicsHost GetGraphics()
        {
            if (m_element != null)
            {
                // The host wrapper gets the layout root as its TRoot, so the drawings and brushes
                // it creates are typed for XmlManuscriptLayout.
                return new ImpIGraphicsHost<XmlManuscriptLayout>(m_packEntry, m_packagePart, m_rootElement, m_element.Graphics);
            }
            throw new System.InvalidOperationException();
        }
    }
}
