/*
 * Gives access to the preprint info part: a Visible flag and a list of preprint elements, each
 * tagged with a manuscript layout type. Preprints can be fetched by list position or by layout
 * type, created, deleted one by one or all deleted at once, and each change calls Modified.
 * Members call ValidateInstanse before using the loaded instance, except Visible, which checks it
 * for null itself.
 */
using System;
using System.Linq;

namespace Galsavo.Packaging.Hgs.Preprint
{
    /// <summary>
    /// 印刷指示書情報ルート要素インターフェイス実装クラス。
    /// </summary>
    /// <remarks>
    /// <para>インスタンスファイルの新規作成が可能です。</para>
    /// </remarks>
    internal class ImpIPreprintInfo : XmlPartsInterfaceBase<XmlPreprintInfo>, IPreprintInfo
    {
        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        /// <param name="packEntry">パッケージドキュメント</param>
        /// <param name="packagePart">パッケージ機構要素</param>
        internal ImpIPreprintInfo(GalsavoPackage packEntry, System.IO.Packaging.PackagePart packagePart) :
            base(packEntry, packagePart)
        { }

        /// <summary>
        /// インスタンスを取得します。
        /// </summary>
        /// <param name="index">印刷指示書情報要素のインデックス</param>
        /// <returns>印刷指示書情報要素インターフェース</returns>
        public IPreprint GetPreprint(int index)
        {
            ValidateInstanse();
            // index is a list position; outside 0 to Count−1 the list indexer throws
            // ArgumentOutOfRangeException.
            return new ImpIPreprint(m_packEntry, m_packagePart, m_xmlInstanse, m_xmlInstanse.Preprints[index]);
        }
        /// <summary>
        /// インスタンスを取得します。
        /// </summary>
        /// <param name="manuscriptLayoutType">原稿レイアウタイプ</param>
        /// <returns>印刷指示書情報要素インターフェース</returns>
        public IPreprint GetPreprint(ManuscriptLayoutType manuscriptLayoutType)
        {
            ValidateInstanse();
            // First returns the first preprint with that type and throws InvalidOperationException
            // when none has it. The manuscript lookup throws ArgumentException in that case
            // instead.
            XmlPreprint xmlPreprint = m_xmlInstanse.Preprints.First(o => o.ManuscriptLayoutType == manuscriptLayoutType);
            return new ImpIPreprint(m_packEntry, m_packagePart, m_xmlInstanse, xmlPreprint);
        }

        /// <summary>
        /// 印刷指示書情報要素を生成します。
        /// </summary>
        /// <param name="manuscriptLayoutType">原稿レイアウトタイプ</param>
        /// <returns></returns>
        public IPreprint CreatePreprint(ManuscriptLayoutType manuscriptLayoutType)
        {
            ValidateInstanse();

            XmlPreprint xmlPreprint = new XmlPreprint();
            xmlPreprint.ManuscriptLayoutType = manuscriptLayoutType;

            // A layout type may be added more than once; a later lookup by type still returns the
            // earliest entry.
            var newIPreprint = new ImpIPreprint(m_packEntry, m_packagePart, m_xmlInstanse, xmlPreprint);
            m_xmlInstanse.Preprints.Add(xmlPreprint);

            Modified();

            return newIPreprint;
        }

        /// <summary>
        /// 印刷指示書情報要素を削除します。
        /// </summary>
        /// <param name="index">印刷指示書情報要素インデックス</param>
        public void DeletePreprint(int index)
        {
            ValidateInstanse();
            // Removing an entry shifts every later preprint down one position, so indexes that
            // callers still hold now point one entry further on.
            m_xmlInstanse.Preprints.RemoveAt(index);

            Modified();
        }

        /// <summary>
        /// 印刷指示書情報要素をすべて削除します。
        /// </summary>
        public void DeleteAllPreprint()
        {
            ValidateInstanse();
            m_xmlInstanse.Preprints.Clear();

            Modified();
        }

        /// <summary>
        /// 表示の有無を設定します。
        /// </summary>
        public bool Visible
        {
            get
            {
                if (m_xmlInstanse != null)
                {
                    return m_xmlInstanse.Visible;
                }
                throw new System.InvalidOperationException();
            }
            set
            {
                if (m_xmlInstanse != null)
                {
                    m_xmlInstanse.Visible = value;
                    Modified();
                }
                else
                {
                    throw new System.InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// 印刷指示書情報要素の数を取得します。
        /// </summary>
        public int PreprintCount
        {
            get
            {
                // ValidateInstanse runs before the count is read.
                ValidateInstanse();
                return m_xmlInstanse.Preprints.Count;
            }
        }
    }
}
