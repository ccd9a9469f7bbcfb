/*
 * Holds a paper kind and its width and height in points, each serialized as an XML attribute.
 * Sequential layout and COM visibility expose the struct to COM clients. Default gives a
 * two-folded postcard in landscape, with the width larger than the height.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Document
{
	/************************************************************************/
	/*  PaperSize structure									                */
	/*  用紙サイズ構造体									                */
	/************************************************************************/
	[StructLayout(LayoutKind.Sequential)]
	[Guid("1F3E6E7D-C978-47A3-B520-5C4A7C7BF5F7")]
	[ComVisible(true)]
	public struct PaperSize
	{
		/********************************************************************/
		/*  Field									                        */
		/********************************************************************/
		[XmlAttribute("Size")]
		public PaperType Size;							//用紙サイズ定義
		/// <summary>
		/// Width and height are stored separately from Size, so a paper kind and explicit
		/// dimensions travel together in the XML.
		/// </summary>
		[XmlAttribute("PaperWidth")]
		public Double PaperWidth;						//用紙サイズ x	[pt]
		[XmlAttribute("PaperHeight")]
		public Double PaperHeight;						//用紙サイズ y	[pt]


		/********************************************************************/
		/*  Property								                        */
		/********************************************************************/
		public static PaperSize Default { get {return new PaperSize() {Size = PaperType.TwoFoldedPostCard, PaperHeight = 561.2598425196851, PaperWidth = 793.7007874015748}; } }
	}
}
