/*
 * A PDF reference for XML serialization that adds a Page attribute to the base reference and
 * carries it over when cloned.
 */
using System;
using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Resource.Pdf
{
    /// <summary>
    /// PDF参照情報をXMLにシリアライズするためのクラス
    /// </summary>
    public class XmlPdfRef : XmlResouceRefBase
    {
        #region プロパティ

        /// <summary>
        /// PDFページ番号
        /// </summary>
        [XmlAttribute("Page")]
        public ushort Page
        {
            get;
            set;
        }

        #endregion

        #region ICloneable メンバ

        /// <summary>
        /// 実装クラスに固有の複製処理を実装する。
        /// </summary>
        /// <returns></returns>
        protected override object OnClone(object obj)
        {
            // obj must be an XmlPdfRef. Page is copied into it before the base class copies its
            // own fields.
            XmlPdfRef self = obj as XmlPdfRef;
            self.Page = this.Page;
            return base.OnClone(self);
        }

        #endregion
    }
}
