/*
 * Wraps an XmlPdfRef held under a root of any type and exposes it both as a PDF reference and as a
 * generic resource reference. The referenced PDF is resolved by name through the package
 * document's PdfInfo, and the page number selects a page within it. Setters report changes through
 * Modified.
 */
using System.IO.Packaging;

namespace Galsavo.Packaging.Hgs.Resource.Pdf
{
    internal class ImpIPdfRef<TRoot> : XmlElementInterfaceBase<XmlPdfRef, TRoot>, IPdfRef, IResourceRef
    {
        #region プロパティ

        /// <summary>
        /// PDF参照要素を取得します。
        /// </summary>
        public XmlPdfRef PdfRef
        {
            get
            {
                return this.m_element;
            }
        }

        /// <summary>
        /// IndexOfRef用の参照要素を取得します。
        /// </summary>
        public XmlResouceRefBase ResourceRef
        {
            // The same element typed as XmlResouceRefBase, so IResourceRef users can treat PDF and
            // picture references alike.
            get
            {
                return this.m_element;
            }
        }

        #endregion

        #region 構築

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public ImpIPdfRef(GalsavoPackage packEntry, PackagePart packagePart, TRoot root, XmlPdfRef pdf)
        : base(packEntry, packagePart, root, pdf)
        {

        }
        #endregion


        #region IPdfRef メンバ

        /// <summary>
        /// 参照しているPDFを取得します。
        /// NullReferenceExceptionになることはハンドリングすること。
        /// </summary>
        /// <value></value>
        public IPdf Ref
        {
            get
            {
                // Resolved by name on every read. A missing element or PdfInfo gives null, while a
                // name that matches no entry makes GetPdf throw ArgumentException.
                if (this.m_element != null)
                {
                    IPdfInfo info = this.m_packEntry.GetDocument().GetPdfInfo();
                    if (info != null)
                    {
                        return info.GetPdf(this.m_element.Ref);
                    }
                }
                return null;
            }
            set
            {
                if (this.m_element != null)
                {
                    // Only the name is stored, so value must be non-null; the reference follows
                    // whichever entry carries that name when it is later read.
                    this.m_element.Ref = value.Name;
                    this.Modified();
                }
            }
        }



        /// <summary>
        /// 参照するPDFのページ番号を取得または設定します。
        /// </summary>
        /// <value></value>
        public ushort PageNum
        {
            get
            {
                if (this.m_element != null)
                {
                    // Gives 0 when no element is wrapped; the stored page number ranges over
                    // ushort, 0 to 65535.
                    return this.m_element.Page;
                }
                return 0;
            }
            set
            {
                if (this.m_element != null)
                {
                    this.m_element.Page = value;
                    this.Modified();
                }
            }
        }

        

        #endregion


    }
}
