/*
 * Wraps an XmlAddressImageBlock so callers can read and write its address column through
 * IAddressImageBlock, taking bounds and fill handling from the rectangle wrapper. Clone builds a
 * new wrapper over a copy of the XML element and shares the same package, part and root.
 * AddressColumn reads or writes the element in place. Every member throws
 * InvalidOperationException when no element is held.
 */
using System;
using System.IO.Packaging;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    internal class ImpIAddressImageBlock<TRoot> : ImpIRectangle<TRoot>, IAddressImageBlock
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="packEntry"></param>
        /// <param name="packagePart"></param>
        /// <param name="rootElement"></param>
        /// <param name="element"></param>
        public ImpIAddressImageBlock(GalsavoPackage packEntry, PackagePart packagePart, TRoot rootElement, XmlAddressImageBlock element) : base(packEntry, packagePart, rootElement, element)
        {
        }
        #region IRectangleImplement
        /// <summary>
        /// 
        /// </summary>
        public override GraphicsType DrawingType { get { return GraphicsType.AddressImageBlock; } }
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
                // The cast relies on m_element having come in through this constructor as an
                // XmlAddressImageBlock.
                return new ImpIAddressImageBlock<TRoot>(m_packEntry, m_packagePart, m_rootElement, (XmlAddressImageBlock)m_element.Clone());
            }
            else
            {
                throw new InvalidOperationException();
            }
        }
        #endregion
        #region IAddressImageBlockImplement
        /// <summary>
        /// 
        /// </summary>
        public int AddressColumn
        {
            get
            {
                if (m_element != null)
                {
                    return ((XmlAddressImageBlock)m_element).AddressColumn;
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
                    ((XmlAddressImageBlock)m_element).AddressColumn = value;
                    // Called only after the new column is stored; the column is not range-checked,
                    // so negative numbers are kept as given.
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
