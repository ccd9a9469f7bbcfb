/*
 * Holds document metadata serialized as XML attributes. The two timestamps are kept as
 * invariant-culture strings in public fields that XmlSerializer writes. Typed DateTime properties
 * marked XmlIgnore convert to and from those strings.
 */
using System;
using System.Xml.Serialization;
using System.Globalization;

namespace Galsavo.Packaging.Hgs.Document
{
	/************************************************************************/
	/*  XmlCoreProperties	class											*/
	/*  Core プロパティ														*/
	/************************************************************************/
	public class XmlCoreProperties
	{
		[XmlAttribute("Title")]
		public string Title { get; set; }

		[XmlAttribute("Subject")]
		public string Subject { get; set; }

		[XmlAttribute("Creator")]
		public string Creator { get; set; }

		/// <summary>
		/// This is a public field because XmlSerializer serializes public fields. Created reads and
		/// writes it, so it always holds the serialized form.
		/// </summary>
		[XmlAttribute("Created")]
		public string _Created;				//データ作成日時

		[XmlIgnoreAttribute()]
		public DateTime Created
		{
			// The getter throws if the string is null or not a date that parses under the
			// invariant culture.
			get{ return DateTime.Parse(_Created, CultureInfo.InvariantCulture); }
			// The invariant general format keeps whole seconds only and drops the DateTimeKind, so
			// a value read back loses its fraction of a second and its Local kind.
			set{ _Created = value.ToString(CultureInfo.InvariantCulture); }
		}


		[XmlAttribute("Modified")]
		public string _Modified;			//データ更新日時

		[XmlIgnoreAttribute()]
		public DateTime Modified
		{
			get{ return DateTime.Parse(_Modified, CultureInfo.InvariantCulture); }
			set{ _Modified = value.ToString(CultureInfo.InvariantCulture); }
		}


		[XmlAttribute("LastModifiedBy")]
		public string LastModifiedBy { get; set; }

		[XmlAttribute("Language")]
		public string Language { get; set; }

		[XmlAttribute("Version")]
		public string Version { get; set; }

		/********************************************************************/
		/*	Constructor	class												*/
		/********************************************************************/
		public XmlCoreProperties()
		{
			// Both stamps start at construction. XmlSerializer replaces them with the stored
			// attributes when they are present.
			Created = DateTime.Now;
			Modified = DateTime.Now;
		}
	}
}
