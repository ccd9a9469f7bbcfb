/*
 * XML form of a PDF image block; cloning adds nothing beyond the image block's own fields.
 */
using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Graphics
{
    /// <remarks />
    public class XmlPdfImageBlock : XmlImageBlock
    {
        #region CloneableImplement
        /// <summary>
        /// 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected override object OnClone(object obj)
        {
            return base.OnClone(obj);
        }
        #endregion
    }
}
