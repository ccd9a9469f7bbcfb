/*
 * Connects a PDF image block to the PDF resources held in the document's resource info. The
 * block's XML reference lists resource refs by name, and GetImageData and SetImageData resolve the
 * first of those names through IPdfInfo to copy PDF data to or from a file path. Clone copies the
 * XML and also duplicates each referenced PDF, repointing the copy's refs at the new names so the
 * two blocks name different resources.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using Galsavo.Packaging.Hgs.Resource;
using Galsavo.Packaging.Hgs.Resource.Pdf;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    internal class ImpIPdfImageBlock<TRoot> : ImpIImageBase<TRoot>, IPdfImageBlock
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="packEntry"></param>
        /// <param name="packagePart"></param>
        /// <param name="rootElement"></param>
        /// <param name="element"></param>
        public ImpIPdfImageBlock(GalsavoPackage packEntry, PackagePart packagePart, TRoot rootElement, XmlPdfImageBlock element) : base(packEntry, packagePart, rootElement, element)
        {
        }
        #region CloneableImplement
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override ImpIDrawingBase<TRoot> Clone()
        {
            if (m_element != null)
            {
                XmlPdfImageBlock cloned = (XmlPdfImageBlock)m_element.Clone();
                IPdfInfo info = this.GetPdfInfo();
                // Each ref in the copy is replaced by the name of a fresh PDF copy, so a block
                // with three refs copies three PDFs.
                foreach (XmlResouceRefBase resourceRef in cloned.Reference.ResourceRefs)
                {
                    resourceRef.Ref = info.CopyPdf(resourceRef.Ref).Name;
                }
                return new ImpIPdfImageBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, cloned);
            }
            else
            {
                throw new InvalidOperationException();
            }
        }
        #endregion

        #region IDrawingBaseImplement
        /// <summary>
        /// 
        /// </summary>
        public override GraphicsType DrawingType { get { return GraphicsType.PdfImageBlock; } }
        #endregion
        #region IImageBaseImplement
        /// <summary>
        /// 
        /// </summary>
        /// <param name="outpath"></param>
        public override void GetImageData(string outpath)
        {
            // A bare file name such as out.pdf also fails here, because Path.GetDirectoryName
            // returns an empty string for it and Directory.Exists reports false.
            if (!Directory.Exists(Path.GetDirectoryName(outpath)))
            {
                throw new DirectoryNotFoundException();
            }

            if (m_element == null)
            {
                throw new InvalidOperationException();
            }

            // Only the first resource ref is used; with none, the method returns without writing a
            // file.
            XmlResouceRefBase resourceRef = ((XmlPdfImageBlock)m_element).Reference.ResourceRefs.FirstOrDefault();
            if (resourceRef == null)
            {
                return;
            }

            // 指定されたファイルに画像データを出力する
            this.GetPdfInfo().GetPdf(resourceRef.Ref).GetPdfData(outpath);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="inpath"></param>
        public override void SetImageData(string inpath)
	    {
            if (!File.Exists(inpath))
            {
                throw new FileNotFoundException();
            }

            if (m_element == null)
            {
                throw new InvalidOperationException();
            }

            // Without a resource ref nothing is written and Modified() is not called.
            XmlResouceRefBase resourceRef = ((XmlPdfImageBlock)m_element).Reference.ResourceRefs.FirstOrDefault();
            if (resourceRef == null)
            {
                return;
            }

            // 指定されたファイルの画像データを設定する
            this.GetPdfInfo().GetPdf(resourceRef.Ref).SetPdfData(inpath);

            // Runs only after SetPdfData returns, so a write that throws leaves the block
            // unmarked.
            Modified();
	    }
        #endregion
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private IPdfInfo GetPdfInfo()
        {
            // The document's resource info is used, as ImpIPdfRef.Ref does.
            return m_packEntry.GetDocument().GetPdfInfo();
        }
    }
}
