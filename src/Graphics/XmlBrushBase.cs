/*
 * Abstract XML brush whose IsParent flag is runtime-only and never serialized; the drawing
 * wrappers use it to track whether an element owns the brush.
 */
using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    public abstract class XmlBrushBase : CloneableBase
    {
        /// <remarks />
        [XmlIgnore]
        public bool IsParent { get; set; }
        #region CloneableImplement
        /// <summary>
        /// 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected override object OnClone(object obj)
        {
            // IsParent is not copied here.
            return obj;
        }
        #endregion

        /// <remarks />
        public XmlBrushBase() { IsParent = false; }
    }
}
