/*
 * XML form of a single-color brush, written as a SolidBrush element whose Color attribute holds
 * the color as text. The text goes through WPF's ColorConverter, so red is written as #FFFF0000
 * and can be read back from that form or from a named color.
 */
using System.Xml.Serialization;
using System.Windows.Media;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    [XmlType("SolidBrush")]
    public class XmlSolidBrush : XmlBrushBase
    {
        /// <remarks />
        [XmlAttribute("Color")]
        public string _Color { get { return new ColorConverter().ConvertToString(Color); } set { Color = (Color)ColorConverter.ConvertFromString(value); } }
        /// <remarks />
        [XmlIgnore]
        public Color Color { get; set; }

        #region CloneableImplement
        /// <summary>
        /// 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected override object OnClone(object obj)
        {
            XmlSolidBrush cloned = obj as XmlSolidBrush;
            // Color is a value type, so this assignment copies the value.
            cloned.Color = this.Color;
            return base.OnClone(cloned);
        }
        #endregion
    }
}
