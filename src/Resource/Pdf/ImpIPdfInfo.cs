/*
 * Manages the PDF list in the root resource info's PdfInfo and hands out ImpIPdf wrappers that
 * share this object's package, owning part and root. Create and copy build a new XmlPdf with a
 * generated unused name before adding it to the list. Delete removes the entry's package data
 * first and then the entry itself. Lookups go by reference name or by list index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Packaging;

namespace Galsavo.Packaging.Hgs.Resource.Pdf
{
    internal class ImpIPdfInfo : XmlElementInterfaceBase<XmlPdfInfo, XmlResourceInfo>, IPdfInfo
    {
        #region メンバ
        /// <summary>
        /// Format for generated names; CreateName fills in a counter, giving "pdf_0", "pdf_1" and
        /// so on.
        /// </summary>
        private const string m_pdfNameFormat = "pdf_{0}";
        #endregion

        #region 構築
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public ImpIPdfInfo(GalsavoPackage packEntry, PackagePart packagePart, XmlResourceInfo resourceInfo, XmlPdfInfo pdfInfo)
        : base(packEntry, packagePart, resourceInfo, pdfInfo)
        {

        }
        #endregion


        #region IPdfInfo メンバ

        /// <summary>
        /// PDF情報を名前を指定して取得します。
        /// </summary>
        /// <param name="refName"></param>
        /// <returns></returns>
        public IPdf GetPdf(string refName)
        {
            // Only null is rejected here. Any other string is compared with each entry's Name by
            // ordinal Equals, and a name matching nothing throws ArgumentException.
            if (refName == null)
            {
                throw new ArgumentException("PDF参照名はnullや空文字以外を指定する必要があります。", "refName");
            }

            foreach (var item in this.m_rootElement.PdfInfo.PdfList)
            {
                if (item.Name.Equals(refName))
                {
                    return new ImpIPdf(this.m_packEntry, this.m_packagePart, this.m_rootElement, item);
                }
            }
            throw new ArgumentException("指定した参照名を持つPDFは存在しません。\nName : " + refName, "refName");
        }

        /// <summary>
        /// PDF情報をインデックスを指定して取得します。
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public IPdf GetPdfFromIndex(int index)
        {
            // An index outside the list throws ArgumentOutOfRangeException from the list indexer.
            return new ImpIPdf(this.m_packEntry, this.m_packagePart, this.m_rootElement, this.m_rootElement.PdfInfo.PdfList[index]);
        }

        /// <summary>
        /// 新規にPDF情報を作成します。
        /// </summary>
        /// <returns></returns>
        public IPdf CreatePdf(string pdfPath, string thumbPath)
        {
            XmlPdf newPdf = new XmlPdf();
            newPdf.Name = this.CreateName();
            ImpIPdf ret = new ImpIPdf(this.m_packEntry, this.m_packagePart, this.m_rootElement, newPdf);
            ret.SetPdfData(pdfPath);
            // The entry is added after the data is stored, so a failure in SetPdfData adds none.
            this.m_rootElement.PdfInfo.PdfList.Add(newPdf);
            // A null or missing thumbPath makes SetThumbnail return without change, so the new
            // entry then has no thumbnail.
            ret.SetThumbnail(thumbPath);
            this.Modified();
            return ret;
        }

        /// <summary>
        /// 指定のPDF情報のコピーを作成します。
        /// </summary>
        /// <param name="refName"></param>
        /// <returns></returns>
        public IPdf CopyPdf(string refName)
        {
            // GetPdf throws for an unknown name. The copy gets a new PDF part through CopyResource
            // and the source's PageCount, but not its Title or thumbnail. If CopyResource returns
            // null, the new entry's Source is null.
            ImpIPdf pdf = (ImpIPdf)GetPdf(refName);
            string reference = pdf.CopyResource();
            XmlPdf newPdf = new XmlPdf();
            newPdf.Source = reference;
            newPdf.PageCount = pdf.PageCount;
            newPdf.Name = this.CreateName();
            this.m_rootElement.PdfInfo.PdfList.Add(newPdf);
            ImpIPdf ret = new ImpIPdf(this.m_packEntry, this.m_packagePart, this.m_rootElement, newPdf);
            this.Modified();
            return ret;
        }

        /// <summary>
        /// 指定のPDF情報を削除します。
        /// </summary>
        /// <param name="refName"></param>
        /// <returns></returns>
        public void DeletePdf(string refName)
        {
            // Unlike GetPdf, this also rejects an empty name.
            if (refName == null || refName.Length == 0)
            {
                throw new ArgumentException("PDF参照名はnullや空文字以外を指定する必要があります。", "refName");
            }

            foreach (var item in this.m_rootElement.PdfInfo.PdfList)
            {
                if (item.Name.Equals(refName))
                {
                    ImpIPdf impIPdf = new ImpIPdf(m_packEntry, this.m_packagePart, this.m_rootElement, item);
                    // Binary parts are removed first, while the entry's relationship IDs are still
                    // available to find them.
                    impIPdf.DeleteAllBinData();
                    // Removing during foreach works here because the method returns before the
                    // enumerator advances again.
                    this.m_rootElement.PdfInfo.PdfList.Remove(item);
                    this.Modified();
                    return;
                }
            }

            throw new ArgumentException("指定した参照名を持つPDFは存在しません。\nName : " + refName, "refName");

        }

        /// <summary>
        /// 参照の数を取得します。
        /// </summary>
        public int PdfCount
        {
            get { return this.m_rootElement.PdfInfo.PdfList.Count; }
        }
        #endregion


        /// <summary>
        /// 未使用の名前を生成します。
        /// </summary>
        /// <returns></returns>
        string CreateName()
        {
            // Counts up from 0 until a name no entry uses. With entries "pdf_0" and "pdf_2", it
            // tries pdf_0 (taken), then pdf_1 (free), and returns "pdf_1". Each attempt scans the
            // whole list.
            bool cnt = true;
            int counter = 0;
            string newName = null;
            while (cnt)
            {
                newName = string.Format(m_pdfNameFormat, counter++);
                cnt = this.m_rootElement.PdfInfo.PdfList.Any(o => o.Name == newName);
            }
            return newName;
        }
    }
}
