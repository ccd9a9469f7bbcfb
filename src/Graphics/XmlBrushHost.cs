using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    public class XmlBrushHost
    {
        /// <remarks />
        [XmlElement("SolidBrush", typeof(XmlSolidBrush))]
        public XmlBrushBase Brush { get; set; }
    }
}
