using System;
using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Resource
{
	/// <summary>
	/// The XmlResouceRefBase class
	/// HGS Resource Reference XMLの基底クラス.
	/// </summary>
	public abstract class XmlResouceRefBase : CloneableBase
	{
		/// <summary>
		/// 参照リソース名
		/// </summary>
		[XmlAttribute("Ref")]
		public string Ref { get; set; }


		/// <summary>
		/// Object クローンメソッド
		/// </summary>
		protected override object OnClone(object obj)
		{
			(obj as XmlResouceRefBase).Ref = Ref;

			// Only Ref is copied here; subclasses are expected to copy their own fields.
			return obj;
		}


		/// <summary>
		/// コンストラクタ
		/// </summary>
		protected XmlResouceRefBase()
		{
		}
	}
}
