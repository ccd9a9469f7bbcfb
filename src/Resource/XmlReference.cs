/*
 * A reference list whose entries are serialized under PdfRef, PicRef or CsvRef depending on their
 * type, so XmlSerializer rebuilds the right subclass for each entry on read. Clone builds a new
 * list from clones of each entry.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

using Galsavo.Packaging.Hgs.Resource.Pdf;
using Galsavo.Packaging.Hgs.Resource.Picture;
using Galsavo.Packaging.Hgs.Resource.Csv;

namespace Galsavo.Packaging.Hgs.Resource
{
	/// <summary>
	/// The XmlResouceReference class
	/// 原稿マッピングの際に使用するリソース情報を記述するクラス.
	/// </summary>
	public class XmlReference : ICloneable
	{
		/// <summary>
		/// リソース参照リスト
		/// </summary>
		[XmlElementAttribute("PdfRef", typeof(XmlPdfRef))]
		[XmlElementAttribute("PicRef", typeof(XmlPicRef))]
		[XmlElementAttribute("CsvRef", typeof(XmlCsvRef))]
		public List<XmlResouceRefBase> ResourceRefs
		{
			get;
			set;
		}


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public XmlReference()
		{
			// The list is created here, and the XmlSerializer adds deserialized entries to it.
			ResourceRefs = new List<XmlResouceRefBase>();
		}


		/// <summary>
		/// Object クローンメソッド
		/// </summary>
		public object Clone()
		{
			XmlReference retObj = new XmlReference();
			foreach (XmlResouceRefBase resRef in ResourceRefs)
			{
				// Each entry is copied through its own Clone, so the copy shares no reference
				// objects with the original.
				retObj.ResourceRefs.Add(resRef.Clone() as XmlResouceRefBase);
			}

			return retObj;
		}
	}
}
