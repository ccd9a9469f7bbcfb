/*
 * Wraps a CSV reference element held under any root type. Reading Ref ignores the name stored in
 * the element and returns the first CSV of the package document's CSV info. Writing Ref stores the
 * given CSV's Name in the element and calls Modified.
 */
namespace Galsavo.Packaging.Hgs.Resource.Csv
{
    /// <summary>
    /// CSV参照要素インターフェイス実装クラス。
    /// </summary>
    /// <typeparam name="TRoot"></typeparam>
    internal class ImpICsvRef<TRoot> : XmlElementInterfaceBase<XmlCsvRef, TRoot>, ICsvRef, IResourceRef
    {
        /// <summary>
        /// CSV参照要素オブジェクトを取得します。
        /// </summary>
        /// <value>CSV参照要素オブジェクト。</value>
        public XmlCsvRef CsvRef { get { return m_element; } }

        /// <summary>
        /// IndexOfRef用の参照要素を取得します。
        /// </summary>
        public XmlResouceRefBase ResourceRef { get { return m_element; } }

        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        /// <param name="packEntry">パッケージドキュメント</param>
        /// <param name="packagePart">パッケージ機構要素</param>
        /// <param name="root">原稿レイアウト情報要素</param>
        /// <param name="csv">CSV参照要素</param>
        public ImpICsvRef(GalsavoPackage packEntry, System.IO.Packaging.PackagePart packagePart, TRoot root, XmlCsvRef csv) :
            base(packEntry, packagePart, root, csv)
        {
        }

        /// <summary>
        /// CSV要素を取得・設定します。
        /// </summary>
        public ICsv Ref
        {
            get
            {
                if (m_element != null)
                {
                    //ドキュメントから取るように
                    ICsvInfo csvInfo = m_packEntry.GetDocument().GetCsvInfo();

                    if (csvInfo != null)
                    {
                        // The element's stored Ref name plays no part in choosing the CSV returned
                        // here.
                        return csvInfo.GetFirstCsv();
                    }
                }
                // null is returned when there is no element or the document has no CSV info.
                return null;
            }
            set
            {
                if (m_element != null)
                {
                    // value must be non-null because its Name is read; with no element the
                    // assignment does nothing.
                    m_element.Ref = value.Name;
                    Modified();
                }
            }
        }
    }
}
