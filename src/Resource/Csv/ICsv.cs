/*
 * Declares a CSV resource of a document and the text encodings it can be given.
 */
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Resource.Csv
{
    [Guid("E98CC43A-311A-4ED3-A50D-96997EBB4A9D"), ComVisible(true)]
    public enum EncodeType
    {
        /// <summary>
        /// The numbers start at 352, not zero, so the default enum value 0 matches no member.
        /// </summary>
        ANSI = 352,
        Unicode = 353,
        UnicodeBigEndian = 354,
        UTF8 = 355,
    }

    [Guid("87157714-B54E-4C6A-ABCF-7105E1E78351"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface ICsv
    {
        /// <summary>
        /// CSV content moves through file paths rather than being returned in memory. Name is
        /// read-only, while Title can be set.
        /// </summary>
        void GetCsvData([MarshalAs(UnmanagedType.LPWStr)]string outputPath);
        void SetCsvData([MarshalAs(UnmanagedType.LPWStr)]string inputPath);

        string Name { [return: MarshalAs(UnmanagedType.LPWStr)]get; }

        string Title { [return: MarshalAs(UnmanagedType.LPWStr)]get; [param: MarshalAs(UnmanagedType.LPWStr)]set; }

        EncodeType Encode { get; set; }
    }
}
