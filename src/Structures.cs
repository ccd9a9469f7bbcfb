/*
 * Holds shared value types and lookup tables for the package format. FontStyle and Matrix carry
 * rendering data along with text conversions for XML. Namespaces supplies the XML namespace per
 * root type that PackageXmlSerializer.Serialize writes. PackageHelper maps a RelationshipType to a
 * part folder, a part URI and a relationship type string, and maps content types and extensions to
 * MIME strings and back. XmlPartsInterfaceBase uses the strings from GetRelationshipTypeString to
 * find and delete related parts.
 */
using System;

using System.Runtime.InteropServices;

using System.Xml.Serialization;
using System.Globalization;
using System.Windows.Media;

namespace Galsavo.Packaging.Hgs
{
    /// <summary>属性:パッケージ アセンブリ ファイルのバージョン.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class FileSpecVersionAttribute : Attribute
    {

        //
        // プロパティ
        //

        /// <summary>バージョン.
        /// </summary>
        public string Version
        {
            get;
            set;
        }

        /// <summary>新しいインスタンスを初期化する.
        /// </summary>
        /// <param name="version">バージョン.</param>
        public FileSpecVersionAttribute(string version)
        {
            // The version string is stored as given, with no format check; AttributeUsage limits
            // this attribute to assemblies.
            Version = version;
        }
    }

    /// <summary>フォントスタイル.
    /// </summary>
    [Guid("106A5658-9F50-4F36-9D00-299507BA8C78"), ComVisible(true)]
    [StructLayout(LayoutKind.Sequential)]
    public struct FontStyle
    {
        /// <summary>フォント名.
        /// </summary>
        [XmlAttribute, MarshalAs(UnmanagedType.LPWStr)]
        public string FontFamily;

        /// <summary>フォントサイズ.
        /// </summary>
        [XmlAttribute]
        public double FontSize;

        /// <summary>フォントの色.
        /// </summary>
        [XmlIgnore]
        public Color FontColor;

        /// <summary>fontColorをシリアライズ用にコンバートしたプロパティ.
        /// </summary>
        [XmlAttribute("FontColor"), ComVisible(false)]
        public string _FontColor
        { 
            // The getter formats FontColor through WPF's ColorConverter, for example opaque red as
            // #FFFF0000. This lets the Color, which XmlSerializer skips because of XmlIgnore,
            // travel as this string attribute.
            get { return new ColorConverter().ConvertToString(this.FontColor); }
            // The setter accepts anything ColorConverter can parse, such as a named color or
            // #AARRGGBB text, and throws for text it cannot parse; the cast assumes the result is
            // a Color.
            set { this.FontColor = (Color)ColorConverter.ConvertFromString(value); }
        }

        /// <summary>フォントに太字属性を付加する.
        /// </summary>
        [XmlAttribute, MarshalAs(UnmanagedType.VariantBool)]
        public bool IsBold;

        /// <summary>フォントに斜体属性を付加する.
        /// </summary>
        [XmlAttribute, MarshalAs(UnmanagedType.VariantBool)]
        public bool IsItalic;

        /// <summary>フォントに下線属性を付加する.
        /// </summary>
        [XmlAttribute, MarshalAs(UnmanagedType.VariantBool)]
        public bool IsUnderLine;
    }

    /// <summary>アフィン変換行列.
    /// </summary>
    [Guid("D660CE9C-AA54-4F35-96D1-EC86D3BFFAAA"), ComVisible(true)]
    [StructLayout(LayoutKind.Sequential)]
    public struct Matrix
    {
        /// <summary>行列1行1列の値.
        /// </summary>
        public double A;

        /// <summary>行列の値 B.
        /// </summary>
        public double B;

        /// <summary>行列の値 C.
        /// </summary>
        public double C;

        /// <summary>行列の値 D.
        /// </summary>
        public double D;

        /// <summary>行列の値 E.
        /// </summary>
        public double E;

        /// <summary>行列の値 F.
        /// </summary>
        public double F;

        /// <summary>フィールドを初期化し,新しいインスタンスを初期化する.
        /// </summary>
        /// <param name="_a">行列1行1列の値.</param>
        /// <param name="_b">行列の値 B.</param>
        /// <param name="_c">行列の値 C.</param>
        /// <param name="_d">行列の値 D.</param>
        /// <param name="_e">行列の値 E.</param>
        /// <param name="_f">行列の値 F.</param>
        public Matrix(double _a, double _b, double _c, double _d, double _e, double _f)
        {
            // The six typed parameters are stored in the order given, so unlike FromString there
            // is no count or format check.
            this.A = _a;
            this.B = _b;
            this.C = _c;
            this.D = _d;
            this.E = _e;
            this.F = _f;
        }

        /// <summary>文字列表現.
        /// </summary>
        /// <returns>文字列表現.</returns>
        [ComVisible(false)]
        public override string ToString()
        {
            // Writes the six values in field order A to F, comma separated in the invariant
            // culture, which is exactly the form FromString expects.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}, {4}, {5}", this.A, this.B, this.C, this.D, this.E, this.F);
        }

        /// <summary>文字列から,アフィン変換行列に変換する.
        /// </summary>
        /// <param name="transString">アフィン変換行列の文字列表現.</param>
        /// <returns>アフィン変換行列.</returns>
        [ComVisible(false)]
        public static Matrix FromString(string transString)
        {
            // Splitting on commas must give at least six parts. The first six are read in order A
            // to F and any further parts are ignored, so "1, 0, 0, 1, 10, 20" yields A=1, B=0,
            // C=0, D=1, E=10 and F=20.
            string[] transStr = transString.Split(',');
            if (transStr.Length < 6)
            {
                throw new System.ArgumentException();
            }

            // new Matrix() zeroes every field before each one is overwritten from the text.
            Matrix matrix = new Matrix();
            // Each part is parsed with the invariant culture, so decimals use a period, and a
            // non-numeric part makes Double.Parse throw a FormatException.
            matrix.A = Double.Parse(transStr[0], CultureInfo.InvariantCulture);
            matrix.B = Double.Parse(transStr[1], CultureInfo.InvariantCulture);
            matrix.C = Double.Parse(transStr[2], CultureInfo.InvariantCulture);
            matrix.D = Double.Parse(transStr[3], CultureInfo.InvariantCulture);
            matrix.E = Double.Parse(transStr[4], CultureInfo.InvariantCulture);
            matrix.F = Double.Parse(transStr[5], CultureInfo.InvariantCulture);

            return matrix;
        }
    }

    /// <summary>
    /// Gives the namespace URI for each root type; Serialize registers the matching one with no
    /// prefix when writing that type.
    /// </summary>
    internal class Namespaces
    {
        /// <summary>
        /// These are get-only static properties, so callers cannot reassign the values.
        /// </summary>
        public static string Document
        {
            get { return "http://schemas.galsavo.co.jp/common/2017/03/document"; }
        }

        public static string PreprintInfo
        {
            get { return "http://schemas.galsavo.co.jp/common/2017/03/preprintinfo"; }
        }

        public static string ManuscriptLayout
        {
            get { return "http://schemas.galsavo.co.jp/common/2017/03/manuscriptlayout"; }
        }

        public static string ResourceInfo
        {
            get { return "http://schemas.galsavo.co.jp/common/2017/03/resourceinfo"; }
        }
    }

    /// <summary>
    /// Static lookup tables shared by the part-handling code. Each method switches on one enum or
    /// string and falls back to a default for unlisted values, except GetRelationshipTypeString,
    /// which has no default branch.
    /// </summary>
    internal class PackageHelper
    {
        /// <summary>
        /// Folder prefix for a relationship type, the same folder that GetPartUri puts its parts in.
        /// </summary>
        public static string GetPartDir(RelationshipType type)
        {
            string dir = "";
            // Document parts and any unlisted type live at the package root. Thumbnails, PDFs,
            // pictures and CSV share /resources/, while each XML info type has its own folder.
            switch (type)
            {
                case RelationshipType.Document:
                    dir = "/";
                    break;
                case RelationshipType.PackThumbnail:
                    dir = "/resources/";
                    break;
                case RelationshipType.PreprintInfo:
                    dir = "/preprintinfo/";
                    break;
                case RelationshipType.ManuscriptLayout:
                    dir = "/manuscriptlayout/";
                    break;
                case RelationshipType.ResourceInfo:
                    dir = "/resourceinfo/";
                    break;
                case RelationshipType.Pdf:
                    dir = "/resources/";
                    break;
                case RelationshipType.Pdfthumb:
                    dir = "/resources/";
                    break;
                case RelationshipType.Picture:
                    dir = "/resources/";
                    break;
                case RelationshipType.Picturethumb:
                    dir = "/resources/";
                    break;
                case RelationshipType.Csv:
                    dir = "/resources/";
                    break;
                // Unlisted types fall back to the root folder, matching GetPartUri's default.
                default:
                    dir = "/";
                    break;
            }
            return dir;
        }

        /// <summary>正規化済みパートの分類用URIを取得する.
        /// </summary>
        /// <param name="type">パートの分類.</param>
        /// <param name="partName">ファイル名.</param>
        /// <returns>URI.</returns>
        public static Uri GetPartUri(RelationshipType type, string partName)
        {
            string dir = "";
            // This switch repeats GetPartDir's folder table with the name appended, so a change to
            // one table has to be made to the other. For example, PreprintInfo with a.pi gives
            // /preprintinfo/a.pi.
            switch (type)
            {
                case RelationshipType.Document:
                    dir = "/" + partName;
                    break;
                case RelationshipType.PackThumbnail:
                    dir = "/resources/" + partName;
                    break;
                case RelationshipType.PreprintInfo:
                    dir = "/preprintinfo/" + partName;
                    break;
                case RelationshipType.ManuscriptLayout:
                    dir = "/manuscriptlayout/" + partName;
                    break;
                case RelationshipType.ResourceInfo:
                    dir = "/resourceinfo/" + partName;
                    break;
                case RelationshipType.Pdf:
                    dir = "/resources/" + partName;
                    break;
                case RelationshipType.Pdfthumb:
                    dir = "/resources/" + partName;
                    break;
                case RelationshipType.Csv:
                    dir = "/resources/" + partName;
                    break;
                case RelationshipType.Picture:
                    dir = "/resources/" + partName;
                    break;
                case RelationshipType.Picturethumb:
                    dir = "/resources/" + partName;
                    break;
                // Unlisted types are placed at the root, matching GetPartDir.
                default:
                    dir = "/" + partName;
                    break;
            }
            // The result is a relative URI beginning with a slash; partName is appended as given,
            // without escaping or validation.
            return new Uri(dir, UriKind.Relative);
        }

        /// <summary>パートツリー解析用 RelationshpTypeを取得する.
        /// </summary>
        /// <param name="type">パートの分類.</param>
        /// <returns>パートツリー解析用 RelationshpType.</returns>
        public static string GetRelationshipTypeString(RelationshipType type)
        {
            string relaTypeStr = "";
            // These strings are the keys for GetRelationshipsByType lookups, so renaming one would
            // stop relationships already stored under the old string from being found.
            switch (type)
            {
                case RelationshipType.Document:
                    relaTypeStr = "xml-document";
                    break;
                case RelationshipType.PackThumbnail:
                    relaTypeStr = "bin-packthumb";
                    break;
                case RelationshipType.PreprintInfo:
                    relaTypeStr = "xml-preprintinfo";
                    break;
                case RelationshipType.ManuscriptLayout:
                    relaTypeStr = "xml-manuscriptlayout";
                    break;
                case RelationshipType.ResourceInfo:
                    relaTypeStr = "xml-resourceinfo";
                    break;
                case RelationshipType.Pdf:
                    relaTypeStr = "bin-pdf";
                    break;
                case RelationshipType.Pdfthumb:
                    relaTypeStr = "bin-pdfthumb";
                    break;
                case RelationshipType.Csv:
                    relaTypeStr = "bin-csv";
                    break;
                case RelationshipType.Picture:
                    relaTypeStr = "bin-image";
                    break;
                case RelationshipType.Picturethumb:
                    relaTypeStr = "bin-imagethumb";
                    break;
            }
            // An unlisted type matches no case and returns the value assigned before the switch.
            return relaTypeStr;
        }

        /// <summary>パートの MemeTypeから,ContentTypeを取得する.
        /// </summary>
        /// <param name="contentType">パートの分類.</param>
        /// <returns>ContnentType.</returns>
        public static string GetContentTypeString(ContentType contentType)
        {
            string contentTypeStr = null;
            // Known XML root types get package-specific MIME strings, Pic maps to bin/image, and
            // anything unlisted gets application/octet-stream.
            switch (contentType)
            {
                case ContentType.Document:
                    // Document's MIME string is also what GetContentTypeStringFromExt returns for
                    // .rd, so both lookups agree on it.
                    contentTypeStr = "application/galsavo.commonformats-package.document+xml";
                    break;
                case ContentType.PreprintInfo:
                    contentTypeStr = "application/galsavo.commonformats-package.preprintinfo+xml";
                    break;
                case ContentType.ManuscriptLayout:
                    contentTypeStr = "application/galsavo.commonformats-package.manuscriptlayout+xml";
                    break;
                case ContentType.ResourceInfo:
                    contentTypeStr = "application/galsavo.commonformats-package.resourceinfo+xml";
                    break;
                case ContentType.Pdf:
                    contentTypeStr = "application/pdf";
                    break;
                case ContentType.Bmp:
                    contentTypeStr = "image/bmp";
                    break;
                case ContentType.Jpg:
                    // Jpg and Jpeg are separate enum members with different MIME strings,
                    // image/jpg and image/jpeg.
                    contentTypeStr = "image/jpg";
                    break;
                case ContentType.Jpeg:
                    contentTypeStr = "image/jpeg";
                    break;
                case ContentType.Png:
                    contentTypeStr = "image/png";
                    break;
                case ContentType.Gif:
                    contentTypeStr = "image/gif";
                    break;
                case ContentType.Tiff:
                    contentTypeStr = "image/tiff";
                    break;
                case ContentType.Csv:
                    contentTypeStr = "application/csv";
                    break;
                case ContentType.Pic:
                    contentTypeStr = "bin/image";
                    break;
                default:
                    // Unlisted content types fall back to the generic binary MIME type.
                    contentTypeStr = "application/octet-stream";
                    break;
            }
            return contentTypeStr;
        }

        /// <summary>拡張子から,パートの MimeType,ContentTypeを取得する.
        /// </summary>
        /// <param name="ext">拡張子.</param>
        /// <returns>MimeType,ContentType.</returns>
        public static string GetContentTypeStringFromExt(string ext)
        {
            // A null extension returns null, not the octet-stream default used for unrecognised
            // text.
            if (ext == null)
            {
                return null;
            }

            // ToLower makes the match case-insensitive, so ".PNG" gives image/png. The extension
            // must include its leading dot, because "png" alone falls through to
            // application/octet-stream.
            string extlower = ext.ToLower();
            // The checks run in order and the first exact match wins.
            if (extlower.Equals(".rd"))
            {
                return "application/galsavo.commonformats-package.document+xml";
            }
            else if (extlower.Equals(".pi"))
            {
                return "application/galsavo.commonformats-package.pdfinfo+xml";
            }
            else if (extlower.Equals(".ci"))
            {
                return "application/galsavo.commonformats-package.csvinfo+xml";
            }
            else if (extlower.Equals(".pdf"))
            {
                return "application/pdf";
            }
            else if (extlower.Equals(".bmp"))
            {
                return "image/bmp";
            }
            else if (extlower.Equals(".jpg"))
            {
                return "image/jpg";
            }
            else if (extlower.Equals(".jpeg"))
            {
                return "image/jpeg";
            }
            else if (extlower.Equals(".png"))
            {
                return "image/png";
            }
            else if (extlower.Equals(".gif"))
            {
                return "image/gif";
            }
            else if (extlower.Equals(".tiff"))
            {
                return "image/tiff";
            }
            else if (extlower.Equals(".rm"))
            {
                return "application/galsavo.commonformats-package.mails+xml";
            }
            else if (extlower.Equals(".fl"))
            {
                return "application/galsavo.commonformats-package.formlayout+xml";
            }
            else if (extlower.Equals(".csv"))
            {
                return "application/csv";
            }

            // Any extension not listed above gets the generic octet-stream type.
            return "application/octet-stream";
        }

        /// <summary>パートの分類から,ふさわしい拡張子を取得する.
        /// </summary>
        /// <param name="contentType">パートの分類.</param>
        /// <returns>拡張子文字列.</returns>
        public static string GetContentTypeExtension(ContentType contentType)
        {
            string extStr = null;
            // Each listed ContentType gets a dotted extension matching its MIME mapping above, for
            // example Png gives .png.
            switch (contentType)
            {
                case ContentType.Document:
                    extStr = ".rd";
                    break;
                case ContentType.PreprintInfo:
                    extStr = ".pi";
                    break;
                case ContentType.ManuscriptLayout:
                    extStr = ".ml";
                    break;
                case ContentType.ResourceInfo:
                    extStr = ".ri";
                    break;
                case ContentType.Pdf:
                    extStr = ".pdf";
                    break;
                case ContentType.Bmp:
                    extStr = ".bmp";
                    break;
                case ContentType.Jpg:
                    extStr = ".jpg";
                    break;
                case ContentType.Jpeg:
                    extStr = ".jpeg";
                    break;
                case ContentType.Png:
                    extStr = ".png";
                    break;
                case ContentType.Gif:
                    extStr = ".gif";
                    break;
                case ContentType.Tiff:
                    extStr = ".tiff";
                    break;
                case ContentType.Csv:
                    extStr = ".csv";
                    break;
                // Types without an extension of their own, including Pic, take this branch.
                default:
                    extStr = "";
                    break;
            }
            return extStr;
        }

    }

}
