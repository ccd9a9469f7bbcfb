using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Document
{
	/// <summary>
	/// The XmlDocument class
	/// HGS Document XMLのルートクラス
	/// </summary>
	[XmlRootAttribute("Document", Namespace="http://schemas.hgs-docs.example/common/2017/03/document")]
	public class XmlDocument : IXmlRoot
	{
		/// <summary>
		/// TargetApp
		/// </summary>
		[XmlAttribute("TargetApp")]
		public AppType TargetApp { set; get; }


		/// <summary>
		/// FileSpecVer
		/// </summary>
		[XmlAttribute("FileSpecVer")]
		public string FileSpecVer
		{
			// The marshalling attributes only affect COM or interop callers; XML serialization
			// ignores them.
			[return: MarshalAs(UnmanagedType.LPWStr)]
			get;
			[param: MarshalAs(UnmanagedType.LPWStr)]
			set;
		}


		/// <summary>
		/// CoreProperties
		/// </summary>
		[XmlElement("CoreProperties")]
		public XmlCoreProperties CoreProperties { get; set; }


		/// <summary>
		/// DocProperties
		/// </summary>
		[XmlElement("DocProperties")]
		public XmlDocProperties DocProperties { get; set; }


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public XmlDocument()
		{
            // Child objects are created up front so that new documents serialize with both
            // elements; the deserializer replaces them when the elements are present.
            CoreProperties = new XmlCoreProperties();
			DocProperties = new XmlDocProperties();
		}
    }
}
