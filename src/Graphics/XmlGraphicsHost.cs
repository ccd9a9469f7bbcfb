/*
 * A list of XML drawings that can deep-copy itself and look up a drawing by its Id.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    public class XmlGraphicsHost : List<XmlDrawingBase>, ICloneable
    {
        #region CloneableImplement(List<T>であるが、例外的に実装しておく)
        /// <remarks />
        public object Clone()
        {
            XmlGraphicsHost host = new XmlGraphicsHost();
            foreach (XmlDrawingBase drawing in this)
            {
                host.Add((XmlDrawingBase)drawing.Clone());
            }
            return host;
        }
        #endregion

        #region DrawingInformationImplement
        /// <remarks />
        public XmlDrawingBase this[uint id] { get { return this.Find(delegate(XmlDrawingBase drawing) { return drawing.Id == id; }); } }
        #endregion
    }
}
