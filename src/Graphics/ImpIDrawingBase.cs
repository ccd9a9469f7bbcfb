/*
 * Forms the common base for wrappers that give interface access to one XmlDrawingBase element
 * inside a package part. Each derived type reports its GraphicsType and supplies Clone, while this
 * class maps the shared fields (identifier, render transform, stroke width, stroke brush and dash
 * style) onto the element. Each accessor first checks that an element is held and throws
 * InvalidOperationException otherwise, and each setter calls Modified() after writing. GetBrush
 * wraps the XML brush already on the element, and assigning a brush moves ownership of it to this
 * element.
 */
using System;
using System.IO.Packaging;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    internal abstract class ImpIDrawingBase<TRoot> : XmlElementInterfaceBase<XmlDrawingBase, TRoot>, IDrawingBase
    {
        /// <summary>
        /// 
        /// </summary>
        public abstract GraphicsType DrawingType { get; }
        /// <summary>
        /// Returns a new wrapper over a copy of the element. The derived wrappers differ on what
        /// happens without an element and on whether linked resources are copied too.
        /// </summary>
        public abstract ImpIDrawingBase<TRoot> Clone();

        /// <summary>
        /// 
        /// </summary>
        public XmlDrawingBase XmlDrawingBase { get { return m_element; } }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="packEntry"></param>
        /// <param name="packagePart"></param>
        /// <param name="rootElement"></param>
        /// <param name="element"></param>
        public ImpIDrawingBase(GalsavoPackage packEntry, PackagePart packagePart, TRoot rootElement, XmlDrawingBase element) : base(packEntry, packagePart, rootElement, element)
        {
        }
        #region IDrawingBaseImplement
        /// <summary>
        /// 
        /// </summary>
        public uint Identifier
        {
            get
            {
                if (m_element != null)
                {
                    // Identifier is the element's Id, which the uint indexer of XmlGraphicsHost
                    // matches on; no uniqueness check is made when it is set.
                    return m_element.Id;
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
                    m_element.Id = value;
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
        public Matrix RenderTransform
        {
            get
            {
                if (m_element != null)
                {
                    // The transform is kept as text on the element, starting from the 1,0,0,1,0,0
                    // values set by XmlDrawingBase, and this getter parses it on every read.
                    return Matrix.FromString(m_element.RenderTransform);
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
                    m_element.RenderTransform = value.ToString();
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
        public double Stroke
        {
            get
            {
                if (m_element != null)
                {
                    return m_element.Stroke;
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
                    // The stroke width is stored as given; no check rejects negative or NaN
                    // values.
                    m_element.Stroke = value;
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
        /// <remarks> 
        /// MEMO:BrushはDocumentに定義されているため、インスタンス化できないようになっている。
        /// Factoryは使用できない。ImpIDrawingInformationの内部コレクションを介さなければ
        /// インスタンス化を行うことができない。<br/>
        /// </remarks>
        public IBrushBase StrokeColor
        {
            get
            {
                if (m_element != null)
                {
                    return GetBrush(m_element.StrokeColor);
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
                    // A non-null brush already marked as parent throws ArgumentException. A free
                    // brush replaces the current one, whose IsParent is cleared, and is then
                    // marked as parent itself. A null value is ignored and leaves the current
                    // brush in place.
                    if (value != null && !((ImpIBrushBase<TRoot>)value).IsParent)
                    {
                        if (m_element.StrokeColor != null)
                        {
                            m_element.StrokeColor.IsParent = false;
                        }
                        m_element.StrokeColor = ((ImpIBrushBase<TRoot>)value).BrushBase;
                        ((ImpIBrushBase<TRoot>)value).IsParent = true;
                        Modified();
                    }
                    else if (value != null)
                    {
                        throw new ArgumentException("指定されたBrushはすでに他の要素で使用されています。", "value");
                    }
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
        public LineDashType LineDash
        {
            get
            {
                if (m_element != null)
                {
                    return m_element.LineDash;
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
                    m_element.LineDash = value;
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
        /// <param name="brush"></param>
        /// <returns></returns>
        protected ImpIBrushBase<TRoot> GetBrush(XmlBrushBase brush)
        {
            // Only XmlSolidBrush is recognised, and any other brush type or a null brush yields
            // null. Each call builds a new wrapper, so two reads of StrokeColor return different
            // objects over the same XML brush.
            ImpIBrushBase<TRoot> retbrush = null;
            if (brush is XmlSolidBrush)
            {
                retbrush = new ImpISolidBrush<TRoot>(m_packEntry, m_packagePart, m_rootElement, (XmlSolidBrush)brush);
            }
            return retbrush;
        }
        #endregion
    }
}
