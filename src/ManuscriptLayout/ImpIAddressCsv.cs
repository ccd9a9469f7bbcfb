/*
 * Wraps the address CSV element of a manuscript layout, exposing its Id and a wrapper over its CSV
 * reference element.
 */
using Galsavo.Packaging.Hgs.Document;
using Galsavo.Packaging.Hgs.Resource.Csv;
using System;

namespace Galsavo.Packaging.Hgs.ManuscriptLayout
{
    /// <summary>
    /// 住所CSV要素インターフェイス実装クラス。
    /// </summary>
    internal class ImpIAddressCsv : XmlElementInterfaceBase<XmlAddressCsv, XmlManuscriptLayout>, IAddressCsv
    {
        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        /// <param name="packEntry">パッケージドキュメント</param>
        /// <param name="packagePart">パッケージ機構要素</param>
        /// <param name="manuscriptLayout">原稿レイアウト情報要素</param>
        /// <param name="addressCsv">住所CSV要素 </param>
        public ImpIAddressCsv(GalsavoPackage packEntry, System.IO.Packaging.PackagePart packagePart, XmlManuscriptLayout manuscriptLayout, XmlAddressCsv addressCsv) :
            base(packEntry, packagePart, manuscriptLayout, addressCsv)
        { }

        /// <summary>
        /// 住所CSVの識別子を取得します。
        /// </summary>
        public uint Identifier
        {
            get
            {
                // Id is read without a null check, so with no element this throws
                // NullReferenceException rather than the InvalidOperationException that
                // GetCsvReference uses.
                return m_element.Id;
            }
        }

        /// <summary>
        /// CSV参照インスタンスを取得します。
        /// </summary>
        /// <returns>CSV参照インスタンス</returns>
        public ICsvRef GetCsvReference()
        {
            if (m_element != null)
            {
                // Each call builds a new wrapper over the same CsvRef element, so a change made
                // through any of them lands in this layout's XML.
                return new ImpICsvRef<XmlManuscriptLayout>(m_packEntry, m_packagePart, m_rootElement, m_element.CsvRef);
            }
            throw new System.InvalidOperationException();
        }
    }
}
