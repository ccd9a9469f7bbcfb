/*
 * Holds the paper size and print layout of a document, serialized as XML. The constructor sets
 * defaults that stay in place for any value the XML does not supply.
 */
using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Document
{
	/************************************************************************/
	/*  XmlDocProperties class												*/
	/*  Document プロパティ													*/
	/************************************************************************/
	public class XmlDocProperties
	{
		/********************************************************************/
		/*	Field	class													*/
		/********************************************************************/
		[XmlElementAttribute("PaperSize")]
		public PaperSize PaperSize { get; set; }

		[XmlAttribute("PrintLayoutType")]
		public PrintLayoutType PrintLayoutType { get; set; }


		/********************************************************************/
		/*	Constructor	class												*/
		/********************************************************************/
		public XmlDocProperties()
		{
			// PaperSize is a struct, so the default is copied in. Changes made here do not touch
			// PaperSize.Default.
			PaperSize = PaperSize.Default;
			PrintLayoutType = PrintLayoutType.TwoFolded;
		}
	}
}
