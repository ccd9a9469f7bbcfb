/*
 * XML form of a text box, with alignment, orientation and text as attributes and font style as a
 * child element.
 */
using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    public class XmlTextBlock : XmlRectangle
    {
        /// <remarks />
        [XmlAttribute("VerticalTextAlign")]
        public VAlignType VerticalTextAlign { get; set; }
        /// <remarks />
        [XmlAttribute("HorizontalTextAlign")]
        public HAlignType HorizontalTextAlign { get; set; }
        /// <remarks />
        [XmlAttribute("TextOrientation")]
        public OrientationType TextOrientation { get; set; }
        /// <remarks />
        [XmlAttribute("Text")]
        public string Text { get; set; }
        /// <remarks />
        [XmlElement("FontStyle")]
        public FontStyle FontStyle { get; set; }

        #region CloneableImplement
        /// <summary>
        /// 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected override object OnClone(object obj)
        {
            // obj must already be an XmlTextBlock or a subtype; the address text block calls this
            // after setting its own fields.
            XmlTextBlock cloned = obj as XmlTextBlock;
            cloned.VerticalTextAlign = this.VerticalTextAlign;
            cloned.HorizontalTextAlign = this.HorizontalTextAlign;
            cloned.TextOrientation = this.TextOrientation;
            cloned.Text = this.Text;
            // FontStyle is assigned as is, not cloned through its own Clone.
            cloned.FontStyle = this.FontStyle;
            // The base here is XmlRectangle, which inherits XmlBoundsBase.OnClone for bounds and
            // fill.
            return base.OnClone(cloned);
        }
        #endregion
    }
}
