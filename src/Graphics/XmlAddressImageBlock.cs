/*
 * XML form of a rectangle that adds an integer AddressColumn attribute and copies it when cloned.
 */
using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    public class XmlAddressImageBlock : XmlRectangle
    {
        /// <remarks />
        [XmlAttribute("AddressColumn")]
        public int AddressColumn { get; set; }
        #region CloneableImplement
        /// <summary>
        /// 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected override object OnClone(object obj)
        {
            // obj must be an XmlAddressImageBlock; any other type gives null here, and the next
            // line then throws.
            XmlAddressImageBlock cloned = obj as XmlAddressImageBlock;
            cloned.AddressColumn = this.AddressColumn;
            return base.OnClone(cloned);
        }
        #endregion
    }
}
