/*
 * Wraps the resource info part, whose root holds separate PDF, picture and CSV sections. Each
 * getter builds a new wrapper on every call. The wrapper receives both the root and its section,
 * so edits go into the same XmlResourceInfo that flushing writes out. ImpIDocument caches one
 * instance of this class and calls these getters.
 */
using Galsavo.Packaging.Hgs.Resource.Pdf;
using Galsavo.Packaging.Hgs.Resource.Picture;
using Galsavo.Packaging.Hgs.Resource.Csv;


namespace Galsavo.Packaging.Hgs.Resource
{
	/************************************************************************/
	/*	IResourceInfo impletation class											*/
	/************************************************************************/
	internal class ImpIResourceInfo : XmlPartsInterfaceBase<XmlResourceInfo>, IResourceInfo
	{
		/********************************************************************/
		/*	Constructor	(internal)											*/
		/********************************************************************/
		internal ImpIResourceInfo(GalsavoPackage packEntry, System.IO.Packaging.PackagePart packagePart)
			: base(packEntry, packagePart)
		{
		}


		/********************************************************************/
		/*	IPdfInfo GetPdfInfo(void)										*/
		/*	PdfInfo 取得													*/
		/********************************************************************/
		public IPdfInfo GetPdfInfo()
		{
			ValidateInstanse();

			// The root is passed alongside the section so the wrapper can work against the whole
			// part, not only the PdfInfo element.
			return new ImpIPdfInfo(m_packEntry, m_packagePart, m_xmlInstanse, m_xmlInstanse.PdfInfo);
		}


		/********************************************************************/
		/*	IPicInfo GetPicInfo(void)										*/
		/*	PicInfo 取得													*/
		/********************************************************************/
		public IPicInfo GetPicInfo()
		{
			// This builds a new wrapper over the picture section on every call, sharing the same
			// root.
			return new ImpIPicInfo(m_packEntry, m_packagePart, m_xmlInstanse, m_xmlInstanse.PicInfo);
		}


		/********************************************************************/
		/*	ICsvInfo GetCsvInfo(void)										*/
		/*	CsvInfo 取得													*/
		/********************************************************************/
		public ICsvInfo GetCsvInfo()
		{
			return new ImpICsvInfo(m_packEntry, m_packagePart, m_xmlInstanse, m_xmlInstanse.CsvInfo);
		}
	}
}
