/*
 * XML form of a drawing with a bounding rectangle kept as text and a fill brush nested inside a
 * Fill element.
 */
using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    public class XmlBoundsBase : XmlDrawingBase
    {
        /// <remarks />
        [XmlAttribute("BoundsRect")]
        public string BoundsRect { get; set; }
        /// <remarks />
        [XmlIgnore]
        public XmlBrushBase Fill { get { return _Fill.Brush; } set { _Fill.Brush = value; } }
        /// <remarks />
        [XmlElement("Fill", typeof(XmlBrushHost))]
        public XmlBrushHost _Fill { get; set; }
        #region CloneableImplement
        /// <summary>
        /// 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected override object OnClone(object obj)
        {
            XmlBoundsBase cloned = obj as XmlBoundsBase;
            cloned.BoundsRect = this.BoundsRect;
            // The fill brush is deep-copied so the clone does not share the brush object with the
            // original; a missing fill stays null.
            cloned.Fill = this.Fill != null ? (XmlBrushBase)this.Fill.Clone() : null;
            return base.OnClone(cloned);
        }
        #endregion

        /// <remarks />
        public XmlBoundsBase()
        {
            // The host must exist before Fill is read or written, since Fill forwards to
            // _Fill.Brush.
            _Fill = new XmlBrushHost();
        }
    }
}
