/*
 * XML form of an image rectangle: an origin point kept as text and a Reference element naming its
 * resources.
 */
using System.Xml.Serialization;
using Galsavo.Packaging.Hgs.Resource;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    public class XmlImageBlock : XmlRectangle
    {
        /// <remarks />
        [XmlAttribute("ImageOrigin")]
        public string ImageOrigin { get; set; }
        /// <remarks />
        [XmlElement("Reference")]
        public XmlReference Reference { get; set; }

        /// <remarks />
        public XmlImageBlock()
        {
            // Created here so that OnClone and the image wrappers can read Reference.ResourceRefs
            // on a new block.
            Reference = new XmlReference();
        }

        #region CloneableImplement
        /// <summary>
        /// 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected override object OnClone(object obj)
        {
            XmlImageBlock cloned = obj as XmlImageBlock;
            // The reference is deep-copied; a null Reference would throw here.
            cloned.Reference = (XmlReference)this.Reference.Clone();
            return base.OnClone(cloned);
        }
        #endregion
    }
}
