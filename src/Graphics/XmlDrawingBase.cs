/*
 * XML form shared by the drawing types: id, transform text, stroke width, dash style and a stroke
 * brush nested in a StrokeColor element. Cloning copies these fields and deep-copies the brush.
 */
using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    public abstract class XmlDrawingBase : CloneableBase
    {
        /// <remarks />
        [XmlAttribute("Id")]
        public uint Id { get; set; }
        /// <remarks />
        [XmlAttribute("RenderTransform")]
        public string RenderTransform { get; set; }
        /// <remarks />
        [XmlAttribute("Stroke")]
        public double Stroke { get; set; }
        /// <remarks />
        [XmlAttribute("LineDash")]
        public LineDashType LineDash { get; set; }
        /// <remarks />
        [XmlIgnore]
        public XmlBrushBase StrokeColor { get { return _StrokeColor.Brush; } set { _StrokeColor.Brush = value; } }
        /// <remarks />
        [XmlElement("StrokeColor", typeof(XmlBrushHost))]
        public XmlBrushHost _StrokeColor { get; set; }

        #region CloneableImplement
        /// <summary>
        /// 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected override object OnClone(object obj)
        {
            XmlDrawingBase cloned = obj as XmlDrawingBase;
            cloned.Id = this.Id;
            cloned.RenderTransform = this.RenderTransform;
            cloned.Stroke = this.Stroke;
            cloned.LineDash = this.LineDash;
            cloned.StrokeColor = this.StrokeColor != null ? (XmlBrushBase)this.StrokeColor.Clone() : null;
            // The clone chain ends at this level, which returns the object without calling
            // base.OnClone.
            return cloned;
        }
        #endregion

        /// <remarks />
        public XmlDrawingBase()
        {
            // Created first so that StrokeColor, which forwards to _StrokeColor.Brush, has a
            // target.
            _StrokeColor = new XmlBrushHost();

            // The default transform sets A and D to 1 and B, C, E and F to 0, the identity in the
            // usual a–f affine layout, so a new drawing is neither moved nor scaled.
            Matrix m = new Matrix();
            m.A = 1;
            m.B = 0;
            m.C = 0;
            m.D = 1;
            m.E = 0;
            m.F = 0;
            RenderTransform = m.ToString();
        }
    }
}
