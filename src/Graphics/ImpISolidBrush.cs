/*
 * Wraps an XmlSolidBrush so its color can be read and set through ISolidBrush, with the color kept
 * as a WPF Color on the XML object. Clone wraps a copy of the XML brush that shares the same
 * package context.
 */
using System;
using System.IO.Packaging;
using System.Windows.Media;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    internal class ImpISolidBrush<TRoot> : ImpIBrushBase<TRoot>, ISolidBrush
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="packEntry"></param>
        /// <param name="packagePart"></param>
        /// <param name="rootElement"></param>
        /// <param name="element"></param>
        public ImpISolidBrush(GalsavoPackage packEntry, PackagePart packagePart, TRoot rootElement, XmlSolidBrush element) : base(packEntry, packagePart, rootElement, element)
        {
        }
        #region IBrushBaseImplement
        /// <summary>
        /// 
        /// </summary>
        public override BrushType BrushType { get { return BrushType.SolidBrush; } }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override ImpIBrushBase<TRoot> Clone()
        {
            if (m_element != null)
            {
                return new ImpISolidBrush<TRoot>(m_packEntry, m_packagePart, m_rootElement, (XmlSolidBrush)m_element.Clone());
            }
            else
            {
                throw new InvalidOperationException();
            }
        }
        #endregion

        #region ISolidBrushImplement
        /// <summary>
        /// 
        /// </summary>
        public Color Color
        {
            get
            {
                if (m_element != null)
                {
                    // Returns the stored Color value; XmlSolidBrush converts it to and from text
                    // only when the XML is read or written.
                    return ((XmlSolidBrush)m_element).Color;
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
                    ((XmlSolidBrush)m_element).Color = value;
                    // A change is reported through Modified() only when the brush has been
                    // attached to an element; a free brush can be recolored without marking
                    // anything.
                    if (this.IsParent)
                    {
                        Modified();
                    }
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }
        #endregion
    }
}
