/*
 * Adds image handling to the bounds wrapper for elements backed by an XmlImageBlock. Derived
 * classes decide how image bytes move between the package and a file path through GetImageData and
 * SetImageData. This class handles the image origin, stored as point text, and hands out the
 * element's resource reference.
 */
using System;
using System.IO.Packaging;
using Galsavo.Packaging.Hgs.Resource;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    internal abstract class ImpIImageBase<TRoot> : ImpIBoundsBase<TRoot>
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="outpath"></param>
        public abstract void GetImageData(string outpath);
        /// <summary>
        /// 
        /// </summary>
        /// <param name="inpath"></param>
        public abstract void SetImageData(string inpath);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="packEntry"></param>
        /// <param name="packagePart"></param>
        /// <param name="rootElement"></param>
        /// <param name="element"></param>
        public ImpIImageBase(GalsavoPackage packEntry, PackagePart packagePart, TRoot rootElement, XmlImageBlock element) : base(packEntry, packagePart, rootElement, element)
        {
        }
        #region IImageBaseImplement
        /// <summary>
        /// 
        /// </summary>
        public Point ImageOrigin
        {
            get
            {
                if (m_element != null)
                {
                    // The origin text is parsed on every read, so the returned point is not tied
                    // to the element and must be assigned back to change it.
                    return Point.FromString(((XmlImageBlock)m_element).ImageOrigin);
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
            set
            {
                if (m_element != null)
                {
                    ((XmlImageBlock)m_element).ImageOrigin = value.ToString();
                    Modified();
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public IReference GetReference()
        {
            if (m_element != null)
            {
                // Each call makes a new ImpIReference over the element's own Reference object, not
                // over a copy of it.
                return new ImpIReference<TRoot>(m_packEntry, m_packagePart, m_rootElement, ((XmlImageBlock)m_element).Reference);
            }
            else
            {
                throw new InvalidOperationException();
            }
        }
        #endregion
    }
}
