/*
 * Exposes the address fields of an XmlAddressTextBlock (column, prefix text and suffix text) on
 * top of the text-block wrapper, which supplies alignment, orientation, text and font style. Each
 * property casts the held XmlDrawingBase to XmlAddressTextBlock and reads or writes it in place,
 * calling Modified() after a write. Clone pairs a copy of the element with the same package, part
 * and root. Every member here throws InvalidOperationException when no element is held.
 */
using System;
using System.IO.Packaging;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    internal class ImpIAddressTextBlock<TRoot> : ImpITextBlock<TRoot>, IAddressTextBlock
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="packEntry"></param>
        /// <param name="packagePart"></param>
        /// <param name="rootElement"></param>
        /// <param name="element"></param>
        public ImpIAddressTextBlock(GalsavoPackage packEntry, PackagePart packagePart, TRoot rootElement, XmlAddressTextBlock element) : base(packEntry, packagePart, rootElement, element)
        {
        }
        #region ITextBlockImplement
        /// <summary>
        /// 
        /// </summary>
        public override GraphicsType DrawingType { get { return GraphicsType.AddressTextBlock; } }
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
                // The copy comes from the element's Clone, where XmlAddressTextBlock.OnClone sets
                // column, prefix and suffix before the text-block fields are copied.
                return new ImpIAddressTextBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, (XmlAddressTextBlock)m_element.Clone());
            }
            else
            {
                // ImpITextBlock.Clone returns null in this case, but this override throws, so
                // callers holding an address block get an exception rather than a null.
                throw new InvalidOperationException();
            }
        }
        #endregion
        #region IAddressTextBlockImplement
        /// <summary>
        /// 
        /// </summary>
        public int AddressColumn
        {
            get
            {
                if (m_element != null)
                {
                    return ((XmlAddressTextBlock)m_element).AddressColumn;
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
                    ((XmlAddressTextBlock)m_element).AddressColumn = value;
                    // No range check is made on the column; any int, including a negative one, is
                    // stored as given.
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
        public string PrefixText
        {
            get
            {
                if (m_element != null)
                {
                    // Prefix and suffix are plain strings with no checks, and null is stored as
                    // given.
                    return ((XmlAddressTextBlock)m_element).PrefixText;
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
                    ((XmlAddressTextBlock)m_element).PrefixText = value;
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
        public string SuffixText
        {
            get
            {
                if (m_element != null)
                {
                    return ((XmlAddressTextBlock)m_element).SuffixText;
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
                    ((XmlAddressTextBlock)m_element).SuffixText = value;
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
