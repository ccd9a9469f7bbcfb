/*
 * Gives access to the manuscript layout part: its list of manuscripts and its address CSV
 * reference. Members call ValidateInstanse before touching the loaded XML instance, except
 * ManuscriptCount, which checks the instance for null itself. Lookups and creation return new
 * ImpIManuscript wrappers over elements held in the instance's Manuscripts list, so edits through
 * them change the part's XML directly.
 */
using System;

namespace Galsavo.Packaging.Hgs.ManuscriptLayout
{
    /// <summary>
    /// 原稿レイアウト情報ルート要素インターフェイス実装クラス。
    /// </summary>
    /// <remarks>
    /// <para>インスタンスファイルの新規作成が可能です。</para>
    /// </remarks>
    internal class ImpIManuscriptLayout : XmlPartsInterfaceBase<XmlManuscriptLayout>, IManuscriptLayout
    {
        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        /// <param name="packEntry">パッケージドキュメント</param>
        /// <param name="packagePart">パッケージ機構要素</param>
        internal ImpIManuscriptLayout(GalsavoPackage packEntry, System.IO.Packaging.PackagePart packagePart) :
            base(packEntry, packagePart)
        { }

        /// <summary>
        /// 原稿レイアウトタイプから原稿情報要素を取得します。
        /// </summary>
        /// <param name="manuscriptLayoutType">原稿レイアウトタイプ</param>
        /// <returns>原稿情報インターフェイス</returns>
        public IManuscript GetManuscript(ManuscriptLayoutType manuscriptLayoutType)
        {
            ValidateInstanse();
            
            // 指定の原稿レイアウトタイプとなるインスタンスを取得                        
            XmlManuscript xmlManuscript = m_xmlInstanse.Manuscripts.Find(o => o.ManuscriptLayoutType == manuscriptLayoutType);

            // Find returns the first manuscript with that type, or null. A missing type is
            // reported as ArgumentException rather than being returned as null.
            if (xmlManuscript == null)
            {
                throw new System.ArgumentException("指定した原稿レイアウトは存在しません。", "manuscriptLayoutType");
            }

            return new ImpIManuscript(m_packEntry, m_packagePart, m_xmlInstanse, xmlManuscript);
        }

        /// <summary>
        /// 原稿情報要素を取得します。
        /// </summary>
        /// <param name="index">設定インデックス</param>
        /// <returns>原稿情報要素</returns>
        public IManuscript GetManuscriptFromIndex(int index)
        {
            ValidateInstanse();

            // index is a list position; a value outside 0 to Count−1 makes the list indexer throw
            // ArgumentOutOfRangeException.
            return new ImpIManuscript(m_packEntry, m_packagePart, m_xmlInstanse, m_xmlInstanse.Manuscripts[index]);
        }

        /// <summary>
        /// 原稿情報要素を生成します。
        /// </summary>
        /// <param name="manuscriptLayoutType">原稿レイアウトタイプ</param>
        /// <returns>生成した原稿情報要素</returns>
        public IManuscript CreateManuscript(ManuscriptLayoutType manuscriptLayoutType)
        {
            ValidateInstanse();

            XmlManuscript xmlManuscript = new XmlManuscript();
            xmlManuscript.ManuscriptLayoutType = manuscriptLayoutType;
            // No check is made for an existing manuscript of the same type, and Id is left at its
            // default of 0. The new element joins the end of the list.
            var newIManuscript = new ImpIManuscript(m_packEntry, m_packagePart, m_xmlInstanse, xmlManuscript);
            m_xmlInstanse.Manuscripts.Add(xmlManuscript);

            Modified();

            return newIManuscript;
        }

        /// <summary>
        /// 住所CSV参照インスタンスを取得します。
        /// </summary>
        /// <returns>住所CSV参照インスタンス</returns>
        public Resource.Csv.ICsvRef GetCsvReference()
        {
            ValidateInstanse();

            // This reads the CsvRef of the layout's AddressCsv element, which a new
            // XmlManuscriptLayout starts with.
            return new Resource.Csv.ImpICsvRef<XmlManuscriptLayout>(m_packEntry, m_packagePart, m_xmlInstanse, m_xmlInstanse.AddressCsv.CsvRef);
        }

        /// <summary>
        /// 原稿情報要素の数を取得します。
        /// </summary>
        public int ManuscriptCount
        {
            get
            {
                // Without an instance this throws InvalidOperationException instead of going
                // through ValidateInstanse.
                if (m_xmlInstanse != null)
                {
                    return m_xmlInstanse.Manuscripts.Count;
                }
                throw new System.InvalidOperationException();
            }
        }
    }
}
