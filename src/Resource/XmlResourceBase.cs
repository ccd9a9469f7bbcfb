using System.Xml.Serialization;

namespace Galsavo.Packaging.Hgs.Resource
{
	/// <summary>
	/// The XmlResource class
	/// HGS Resource Info Param XML リソースベースクラス
	/// </summary>
	public abstract class XmlResourceBase
	{
		/// <summary>
		/// リソース名
		/// </summary>
		/// <remarks>
		/// Document内でユニークであり、以下の規約に準拠すること
		/// n	英字、数字、アンダーバー（_）からなる
		/// n	先頭一文字は英字である
		/// n	大文字・小文字を区別する
		/// n	文字数制限なし
		/// n	禁則なし
		/// </remarks>
		[XmlAttributeAttribute()]
		public string Name { get; set; }


		/// <summary>
		/// リソースの実体へのURI
		/// </summary>
		/// <remarks>
		/// リソースの格納先へのリレーション文字列を格納する
		/// 相対パスもしくは絶対パスの記述とする
		/// </remarks>
		[XmlAttributeAttribute()]
		public string Source { get; set; }


		/// <summary>
		/// コンストラクタ
		/// </summary>
		protected XmlResourceBase()
		{
		}
	}
}
