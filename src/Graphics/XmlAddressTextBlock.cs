/*
 * XML form of a text block that adds an address column plus prefix and suffix strings, all stored
 * as attributes.
 */
using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    public class XmlAddressTextBlock : XmlTextBlock
    {
        /// <remarks />
        [XmlAttribute("AddressColumn")]
        public int AddressColumn { get; set; }
        /// <remarks />
        [XmlAttribute("PrefixText")]
        public string PrefixText { get; set; }
        /// <remarks />
        [XmlAttribute("SuffixText")]
        public string SuffixText { get; set; }
        #region CloneableImplement
        /// <summary>
        /// 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected override object OnClone(object obj)
        {
            XmlAddressTextBlock cloned = obj as XmlAddressTextBlock;
            cloned.AddressColumn = this.AddressColumn;
            cloned.PrefixText = this.PrefixText;
            cloned.SuffixText = this.SuffixText;
            // This class's own fields are set first, then XmlTextBlock.OnClone fills in the text
            // fields and passes the object on up the chain.
            return base.OnClone(cloned);
        }
        #endregion
    }
}
