/*
 * Manages the single CSV element held in the resource info's CsvInfo: lookup by reference name,
 * creation from a file, and removal of its stored data. GetCsv and DeleteCsv require the name to
 * equal the current Csv's Name, while GetFirstCsv returns a wrapper without any check. CreateCsv
 * names the new element through CreateName, stores the file through ImpICsv.SetCsvData, and only
 * then puts the element into CsvInfo.
 */
using System;

namespace Galsavo.Packaging.Hgs.Resource.Csv
{
    /// <summary>
    /// CSV情報要素インターフェイス実装クラス。
    /// </summary>
    class ImpICsvInfo: XmlElementInterfaceBase< XmlCsvInfo, XmlResourceInfo >, ICsvInfo
    {
        /// <summary>
        /// Format for generated names: index 0 gives csv_0 and index 1 gives csv_1.
        /// </summary>
        const string m_csvNameFormat = "csv_{0}";

        /// <summary>
        /// インスタンスの初期化を行います。
        /// </summary>
        /// <param name="packEntry">パッケージドキュメント</param>
        /// <param name="packagePart">パッケージ機構要素</param>
        /// <param name="resourceInfo">リソース情報要素</param>
        /// <param name="csvInfo">CSV情報要素</param>
        public ImpICsvInfo(GalsavoPackage packEntry, System.IO.Packaging.PackagePart packagePart, XmlResourceInfo resourceInfo, XmlCsvInfo csvInfo) :
            base(packEntry, packagePart, resourceInfo, csvInfo)
        {
        }

        /// <summary>
        /// CSVインスタンスを取得します。
        /// </summary>
        /// <param name="refName">CSV参照名</param>
        /// <returns>CSVインスタンス。</returns>
        public ICsv GetCsv(string refName)
        {
            // Null and empty names are rejected before the lookup.
            if (refName == null || refName.Length == 0)
            {
                throw new ArgumentException("CSV参照名はnullや空文字以外を指定する必要があります。", "refName");
            }
            else if( m_rootElement.CsvInfo.Csv == null || m_rootElement.CsvInfo.Csv.Name.Equals(refName) == false)
            {
                // With no Csv, or a Name that differs in any character or in case, the name counts
                // as unknown.
                throw new ArgumentException("指定した参照名を持つCSVは存在しません。\nName : " + refName, "refName");
            }
            return new ImpICsv(m_packEntry, m_packagePart, m_rootElement, m_rootElement.CsvInfo.Csv);
        }

        /// <summary>
        /// CSVインスタンスの先頭を取得します。
        /// </summary>
        /// <returns>CSVインスタンスの先頭</returns>
        public ICsv GetFirstCsv()
        {
            // With no Csv the wrapper holds a null element; its Name and Title then return null,
            // and the Encode getter throws InvalidOperationException.
            return new ImpICsv(m_packEntry, m_packagePart, m_rootElement, m_rootElement.CsvInfo.Csv);
        }

        /// <summary>
        /// CSVインスタンスを作成します。
        /// </summary>
        /// <param name="csvPath">外部CSV保存用パス</param>
        /// <returns>作成したCSVインスタンス。</returns>
        public ICsv CreateCsv(string csvPath)
        {
            XmlCsv xmlCsv = new XmlCsv();
            xmlCsv.Name = CreateName();
            // New CSVs default to ANSI encoding. SetCsvData then copies the file, and a file that
            // cannot be opened throws before CsvInfo changes.
            xmlCsv.Encode = EncodeType.ANSI;
            ImpICsv csv = new ImpICsv(m_packEntry, m_packagePart, m_rootElement, xmlCsv);
            csv.SetCsvData(csvPath);

            // Any existing Csv element is replaced once the data is stored. Its package part is
            // not deleted here, since SetCsvData only cleared the new element's empty Source.
            m_rootElement.CsvInfo.Csv = xmlCsv;

            Modified();
            return csv;
        }

        /// <summary>
        /// CSVインスタンスを削除します。
        /// </summary>
        /// <param name="refName">CSV参照名</param>
        public void DeleteCsv(string refName)
        {
            if (refName == null || refName.Length == 0)
            {
                throw new ArgumentException("CSV参照名はnullや空文字以外を指定する必要があります。", "refName");
            }
            else if( m_rootElement.CsvInfo.Csv == null || m_rootElement.CsvInfo.Csv.Name.Equals(refName) == false)
            {
                throw new ArgumentException("指定した参照名を持つCSVは存在しません。\nName : " + refName, "refName");
            }
            // Only the stored part and its relationship are removed. The Csv element stays in
            // CsvInfo, so GetCsv with the same name still finds it afterwards.
            ImpICsv csv = new ImpICsv(m_packEntry, m_packagePart, m_rootElement, m_rootElement.CsvInfo.Csv);
            csv.DeleteAllBinData();
            Modified();
        }

        private string CreateName()
        {
            int index = 0;
            // The result always differs from the current Csv's Name. With no Csv, or a Name other
            // than csv_0, it is csv_0; when the current Name is csv_0 it is csv_1, because index++
            // has already moved index to 1.
            string name = string.Format(m_csvNameFormat, index++);
            if( m_rootElement.CsvInfo.Csv == null)
            {
                return name;
            }
            else if( m_rootElement.CsvInfo.Csv.Name == name )
            {
                name = string.Format(m_csvNameFormat, index++);
            }
            return name;
        }
    }
}
