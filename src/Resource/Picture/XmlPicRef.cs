/*
 * A picture reference for XML serialization with no fields beyond its base class.
 */
using System;
using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Resource.Picture
{
    /// <summary>
    /// 画像参照情報をXMLにシリアライズするためのクラス
    /// </summary>
    public class XmlPicRef : XmlResouceRefBase
    {
        #region ICloneable メンバ

        /// <summary>
        /// 実装クラスに固有の複製処理を実装する。
        /// </summary>
        /// <returns></returns>
        protected override object OnClone(object obj)
        {
            // No fields of its own, so cloning is left entirely to the base class.
            return base.OnClone(obj);
        }

        #endregion
    }
}
