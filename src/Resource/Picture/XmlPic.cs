/*
 * A picture entry for XML serialization: thumbnail relationship ID and extension are attributes,
 * alongside the Name and Source used from the base class.
 */
using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Resource.Picture
{
    /// <summary>
    /// 画像情報をXMLにシリアライズするためのクラス
    /// </summary>
    public class XmlPic : XmlResourceBase
    {
        /// <summary>
        /// サムネイル画像のリレーションシップIDを取得または設定します
        /// </summary>
        [XmlAttribute]
        public string ThumbnailSource
        {
            get;
            set;
        }

        /// <summary>
        /// 画像の拡張子を指定します。
        /// </summary>
        [XmlAttribute]
        public string Extension
        {
            get;
            set;
        }
    }
}
