/*
 * Adds a bounding rectangle and a fill brush to the drawing wrapper for shapes backed by an
 * XmlBoundsBase element. The rectangle travels as text: the getter parses the stored attribute
 * with Rect.FromString and the setter writes value.ToString(), so the two forms must round-trip.
 * The fill follows the same single-owner rule as StrokeColor in ImpIDrawingBase, so a brush can be
 * attached to only one element at a time, tracked through IsParent.
 */
using System;
using System.IO.Packaging;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    internal abstract class ImpIBoundsBase<TRoot> : ImpIDrawingBase<TRoot>, IBoundsBase
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="packEntry"></param>
        /// <param name="packagePart"></param>
        /// <param name="rootElement"></param>
        /// <param name="element"></param>
        public ImpIBoundsBase(GalsavoPackage packEntry, PackagePart packagePart, TRoot rootElement, XmlBoundsBase element) : base(packEntry, packagePart, rootElement, element)
        {
        }
        #region IBoundsBaseImplement
        /// <summary>
        /// 
        /// </summary>
        public Rect BoundsRect
        {
            get
            {
                if (m_element != null)
                {
                    // The rectangle is parsed from the stored text on every read, so the returned
                    // value is not linked to the element until it is assigned back.
                    return Rect.FromString(((XmlBoundsBase)m_element).BoundsRect);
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
                    ((XmlBoundsBase)m_element).BoundsRect = value.ToString();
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
        public IBrushBase Fill
        {
            get
            {
                if (m_element != null)
                {
                    return GetBrush(((XmlBoundsBase)m_element).Fill);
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
                    // The value must be an ImpIBrushBase<TRoot> or the cast throws. A brush
                    // already marked as parent is rejected below, and a null value falls through
                    // both branches and leaves the current fill unchanged.
                    if (value != null && !((ImpIBrushBase<TRoot>)value).IsParent)
                    {
                        // The outgoing fill has its IsParent cleared first, so it can later be
                        // attached to another element.
                        if (((XmlBoundsBase)m_element).Fill != null)
                        {
                            ((XmlBoundsBase)m_element).Fill.IsParent = false;
                        }
                        ((XmlBoundsBase)m_element).Fill = ((ImpIBrushBase<TRoot>)value).BrushBase;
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
        #endregion
    }
}
