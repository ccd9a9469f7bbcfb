using System.Xml.Serialization;
using System.Collections.Generic;

namespace Galsavo.Packaging.Hgs.Resource.Picture
{
	/// <summary>
	/// The XmlPicInfo class
	/// PicInfo XMLのルートクラス
	/// </summary>
	public class XmlPicInfo
	{
		/// <summary>
		/// PicInfo の XML データ
		/// </summary>
		[XmlArrayItemAttribute("Pic", typeof(XmlPic))]
		public List<XmlPic> PicList { get; set; }


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public XmlPicInfo()
		{
			// Starts empty, so a new PicInfo serializes with no Pic items and is never null.
			PicList = new List<XmlPic>();
		}
	}
}
