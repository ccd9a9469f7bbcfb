/*
 * Connects a picture image block to the picture resources in the document's resource info. The
 * first resource ref named in the block's XML reference is resolved through IPicInfo, and
 * GetImageData or SetImageData copies picture data between that resource and a file. Clone copies
 * the XML, then duplicates each referenced picture and rewrites the copy's refs to the new names,
 * so the original and the clone point at different resource names.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using Galsavo.Packaging.Hgs.Resource;
using Galsavo.Packaging.Hgs.Resource.Picture;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    internal class ImpIPictureImageBlock<TRoot> : ImpIImageBase<TRoot>, IPictureImageBlock
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="packEntry"></param>
        /// <param name="packagePart"></param>
        /// <param name="rootElement"></param>
        /// <param name="element"></param>
        public ImpIPictureImageBlock(GalsavoPackage packEntry, PackagePart packagePart, TRoot rootElement, XmlPictureImageBlock element) : base(packEntry, packagePart, rootElement, element)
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
                XmlPictureImageBlock cloned = (XmlPictureImageBlock)m_element.Clone();
                // The resource info is fetched once and reused for every ref in the loop.
                IPicInfo info = this.GetPictureInfo();
                foreach (XmlResouceRefBase resourceRef in cloned.Reference.ResourceRefs)
                {
                    // CopyPic returns the new resource, and its Name becomes the ref; only the
                    // copy's ref is rewritten, so the original block still names the old resource.
                    resourceRef.Ref = info.CopyPic(resourceRef.Ref).Name;
                }
                return new ImpIPictureImageBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, cloned);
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
        public override GraphicsType DrawingType { get { return GraphicsType.PictureImageBlock; } }
        #endregion
        #region IImageBaseImplement
        /// <summary>
        /// 
        /// </summary>
        /// <param name="outpath"></param>
        public override void GetImageData(string outpath)
        {
            // This check runs before the element check. A path with no directory part, such as
            // pic.png, yields an empty directory name and throws DirectoryNotFoundException.
            if (!Directory.Exists(Path.GetDirectoryName(outpath)))
            {
                throw new DirectoryNotFoundException();
            }
            if (m_element == null)
            {
                throw new InvalidOperationException();
            }

            // Only the first ref counts; with an empty list the call returns quietly and no output
            // file is created.
            XmlResouceRefBase resourceRef = ((XmlPictureImageBlock)m_element).Reference.ResourceRefs.FirstOrDefault();
            if (resourceRef == null)
            {
                return;
            }

            // 指定されたファイルに画像データを出力する
            this.GetPictureInfo().GetPic(resourceRef.Ref).GetPicData(outpath);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="inpath"></param>
        public override void SetImageData(string inpath)
        {
            // The input file must exist before the element or its refs are looked at.
            if (!File.Exists(inpath))
            {
                throw new FileNotFoundException();
            }

            if (m_element == null)
            {
                throw new InvalidOperationException();
            }

            XmlResouceRefBase resourceRef = ((XmlPictureImageBlock)m_element).Reference.ResourceRefs.FirstOrDefault();
            if (resourceRef == null)
            {
                return;
            }

            // 指定されたファイルの画像データを設定する
            this.GetPictureInfo().GetPic(resourceRef.Ref).SetPicData(inpath);

            // Skipped when there is no resource ref, and also when SetPicData throws.
            Modified();
        }
        #endregion
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private IPicInfo GetPictureInfo()
        {
            // The document's resource info is used, as ImpIPicRef.Ref does.
            return m_packEntry.GetDocument().GetPicInfo();
        }
    }
}
