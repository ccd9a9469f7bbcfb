using System.Xml.Serialization;

using Galsavo.Packaging.Hgs.Resource.Pdf;
using Galsavo.Packaging.Hgs.Resource.Picture;
using Galsavo.Packaging.Hgs.Resource.Csv;

namespace Galsavo.Packaging.Hgs.Resource
{
	/// <summary>
	/// The XmlResourceInfo class
	/// Resource XMLのルートクラス
	/// </summary>
	[XmlRootAttribute("ResourceInfo", Namespace="http://schemas.hgs-docs.example/common/2017/03/resourceinfo")]
	public class XmlResourceInfo : IXmlRoot
	{
		/// <summary>
		/// PdfInfo
		/// </summary>
		[XmlElementAttribute("PdfInfo")]
		public XmlPdfInfo PdfInfo { get; set; }


		/// <summary>
		/// PicInfo
		/// </summary>
		[XmlElementAttribute("PicInfo")]
		public XmlPicInfo PicInfo { get; set; }


		/// <summary>
		/// CsvInfo
		/// </summary>
		[XmlElementAttribute("CsvInfo")]
		public XmlCsvInfo CsvInfo { get; set; }


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public XmlResourceInfo()
		{
			// The three sub-infos always exist on a new root, so the getters in ImpIResourceInfo
			// do not have to deal with null.
			PdfInfo = new XmlPdfInfo();
			PicInfo = new XmlPicInfo();
			CsvInfo = new XmlCsvInfo();
		}
	}
}
