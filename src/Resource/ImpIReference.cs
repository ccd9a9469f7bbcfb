/*
 * Wraps one XmlReference element inside a part whose root is TRoot. PDF, picture and CSV
 * references share one mixed list, so indexes are positions in that shared list. Each get or add
 * returns a new typed wrapper over a list entry, and each change calls Modified. When no element
 * is wrapped, the getters return null, IndexOfRef returns -1, RefCount returns 0, and the deletes
 * do nothing.
 */
using System;
using Galsavo.Packaging.Hgs.Resource.Pdf;
using Galsavo.Packaging.Hgs.Resource.Picture;
using Galsavo.Packaging.Hgs.Resource.Csv;


namespace Galsavo.Packaging.Hgs.Resource
{
	/************************************************************************/
	/*	IReference impletation class											*/
	/************************************************************************/
	internal class ImpIReference<TRoot> : XmlElementInterfaceBase<XmlReference, TRoot>, IReference
	{
		/********************************************************************/
		/*	Constructor	(internal)											*/
		/********************************************************************/
		public ImpIReference(GalsavoPackage packEntry, System.IO.Packaging.PackagePart packagePart, TRoot rootElement, XmlReference element)
			: base(packEntry, packagePart, rootElement, element)
		{
		}


		/********************************************************************/
		/*	IPdfRef GetPdfRef(int)											*/
		/*	PdfRef 取得														*/
		/********************************************************************/
		public IPdfRef GetPdfRef(int index)
		{
			if (m_element != null)
				return new ImpIPdfRef<TRoot>(m_packEntry, m_packagePart, m_rootElement, (XmlPdfRef)m_element.ResourceRefs[index]);

			return null;
		}


		/********************************************************************/
		/*	IPdfRef AddPdfRef(IPdf, UInt16)									*/
		/*	PdfRef 含有														*/
		/********************************************************************/
		public IPdfRef AddPdfRef(IPdf pdf, UInt16 page)
		{
			if (m_element != null)
			{
				// The reference links to the resource by its Name, not by the object, and records
				// the page number.
				XmlPdfRef pdfRef = new XmlPdfRef() { Ref = pdf.Name, Page = page};
				m_element.ResourceRefs.Add(pdfRef);
				Modified();

				return new ImpIPdfRef<TRoot>(m_packEntry, m_packagePart, m_rootElement, pdfRef);
			}

			return null;
		}


		/********************************************************************/
		/*	IPicRef GetPicRef(int)											*/
		/*	PicRef 取得														*/
		/********************************************************************/
		public IPicRef GetPicRef(int index)
		{
			if (m_element != null)
				return new ImpIPicRef<TRoot>(m_packEntry, m_packagePart, m_rootElement, (XmlPicRef)m_element.ResourceRefs[index]);

			return null;
		}


		/********************************************************************/
		/*	IPicRef AddPicRef(IPic)										*/
		/*	PicRef 含有														*/
		/********************************************************************/
		public IPicRef AddPicRef(IPic picture)
		{
			if (m_element != null)
			{
				// A picture reference carries only the Name of the picture resource.
				XmlPicRef picRef = new XmlPicRef() { Ref = picture.Name };
				m_element.ResourceRefs.Add(picRef);
				Modified();

				return new ImpIPicRef<TRoot>(m_packEntry, m_packagePart, m_rootElement, picRef);
			}

			return null;
		}


		/********************************************************************/
		/*	ICsvRef GetCsvRef(int)											*/
		/*	CsvRef 取得														*/
		/********************************************************************/
		public ICsvRef GetCsvRef(int index)
		{
			if (m_element != null)
				return new ImpICsvRef<TRoot>(m_packEntry, m_packagePart, m_rootElement, (XmlCsvRef)m_element.ResourceRefs[index]);

			return null;
		}


		/********************************************************************/
		/*	ICsvRef AddCsvRef(ICsv, UInt16)									*/
		/*	CsvRef 含有														*/
		/********************************************************************/
		public ICsvRef AddCsvRef(ICsv csv, UInt16 column)
		{
			if (m_element != null)
			{
				// The CSV reference links to the resource by its Name.
				XmlCsvRef csvRef = new XmlCsvRef() { Ref = csv.Name };
				m_element.ResourceRefs.Add(csvRef);
				Modified();

				return new ImpICsvRef<TRoot>(m_packEntry, m_packagePart, m_rootElement, csvRef);
			}

			return null;
		}


		/********************************************************************/
		/*	void DeleteRef(int)												*/
		/*	Ref 削除														*/
		/********************************************************************/
		public void DeleteRef(int index)
		{
			if (m_element != null)
			{
				// RemoveAt shifts later entries down by one, so indexes obtained earlier for those
				// entries are off by one afterwards.
				m_element.ResourceRefs.RemoveAt(index);
				Modified();
			}
		}


		/********************************************************************/
		/*	void DeleteAllRef(void)											*/
		/*	Ref 全削除														*/
		/********************************************************************/
		public void DeleteAllRef()
		{
			if (m_element != null)
			{
				m_element.ResourceRefs.Clear();
				Modified();
			}
		}


		/********************************************************************/
		/*	int IndexOfRef(IResourceRef)									*/
		/*	Reference に対するインデックスを取得							*/
		/********************************************************************/
		public int IndexOfRef(IResourceRef resourceRef)
		{
			if (m_element != null)
				return m_element.ResourceRefs.IndexOf(resourceRef.ResourceRef);

			return -1;
		}


		/********************************************************************/
		/*	int RefCount		(readonly)									*/
		/*	保持している ResourcesRef の数を取得							*/
		/********************************************************************/
		public int RefCount
		{
			get
			{
				if (m_element != null)
					return m_element.ResourceRefs.Count;

				return 0;
			}
		}
	}
}
