/*
 * Wraps a plain XmlRectangle as a drawing that reports GraphicsType.Rectangle and relies on the
 * bounds base for its rectangle and fill. It also serves as the base for the address image block
 * wrapper.
 */
using System;
using System.IO.Packaging;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    internal class ImpIRectangle<TRoot> : ImpIBoundsBase<TRoot>
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="packEntry"></param>
        /// <param name="packagePart"></param>
        /// <param name="rootElement"></param>
        /// <param name="element"></param>
        public ImpIRectangle(GalsavoPackage packEntry, PackagePart packagePart, TRoot rootElement, XmlRectangle element) : base(packEntry, packagePart, rootElement, element)
        {
        }
        #region IDrawingBaseImplement
        /// <summary>
        /// 
        /// </summary>
        public override GraphicsType DrawingType { get { return GraphicsType.Rectangle; } }
        #endregion
        #region CloneableImplement
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override ImpIDrawingBase<TRoot> Clone()
        {
            if (m_element != null)
            {
                // Only the XML element is duplicated, so the copy shares package, part and root
                // with the original; a missing element throws.
                return new ImpIRectangle<TRoot>(m_packEntry, m_packagePart, m_rootElement, (XmlRectangle)m_element.Clone());
            }
            else
            {
                throw new InvalidOperationException();
            }
        }
        #endregion
    }
}
