/*
 * Wraps an XmlTextBlock so a bounded text box can be edited through ITextBlock: vertical and
 * horizontal alignment, orientation, text and font style, on top of the bounds and fill from
 * ImpIBoundsBase. Each property reads or writes the element in place and calls Modified() after a
 * write. It is also the base for the address text block, which adds column, prefix and suffix
 * fields.
 */
using System;
using System.IO.Packaging;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    internal class ImpITextBlock<TRoot> : ImpIBoundsBase<TRoot>, ITextBlock
    {

        /// <summary>
        /// 
        /// </summary>
        /// <param name="packEntry"></param>
        /// <param name="packagePart"></param>
        /// <param name="rootElement"></param>
        /// <param name="element"></param>
        public ImpITextBlock(GalsavoPackage packEntry, PackagePart packagePart, TRoot rootElement, XmlTextBlock element) : base(packEntry, packagePart, rootElement, element)
        {
        }
        #region IDrawingBaseImplement
        /// <summary>
        /// 
        /// </summary>
        public override GraphicsType DrawingType { get { return GraphicsType.TextBlock; } }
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
                // Only the element is copied; the new wrapper keeps the same package, part and
                // root.
                return new ImpITextBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, (XmlTextBlock)m_element.Clone());
            }
            // Without an element this returns null rather than throwing, so callers must check the
            // result.
            return null;
        }
        #endregion
        #region ITextBlockImplement
        /// <summary>
        /// 
        /// </summary>
        public VAlignType VerticalTextAlign
        {
            get
            {
                if (m_element != null)
                {
                    // Alignment and orientation are XML attributes that the serializer writes by
                    // enum name, for example VAlignType.Bottom as Bottom.
                    return ((XmlTextBlock)m_element).VerticalTextAlign;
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
                    ((XmlTextBlock)m_element).VerticalTextAlign = value;
                    // Any enum value is accepted here, including a cast number outside
                    // VAlignType's three members.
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
        public HAlignType HorizontalTextAlign
        {
            get
            {
                if (m_element != null)
                {
                    // If the XML has no such attribute, the value stays at the enum default of 0,
                    // which is HAlignType.Left.
                    return ((XmlTextBlock)m_element).HorizontalTextAlign;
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
                    ((XmlTextBlock)m_element).HorizontalTextAlign = value;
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
        public OrientationType TextOrientation
        {
            get
            {
                if (m_element != null)
                {
                    return ((XmlTextBlock)m_element).TextOrientation;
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
                    ((XmlTextBlock)m_element).TextOrientation = value;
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
        public string Text
        {
            get
            {
                if (m_element != null)
                {
                    // Text is held as a single attribute; a null value is stored as given, and the
                    // serializer then leaves the attribute out.
                    return ((XmlTextBlock)m_element).Text;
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
                    ((XmlTextBlock)m_element).Text = value;
                    // The string is stored unchanged, with no trimming or length limit.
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
        public FontStyle FontStyle
        {
            get
            {
                if (m_element != null)
                {
                    // FontStyle is serialized as a child element rather than an attribute and is
                    // returned directly from the element.
                    return ((XmlTextBlock)m_element).FontStyle;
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
                    ((XmlTextBlock)m_element).FontStyle = value;
                    Modified();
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
