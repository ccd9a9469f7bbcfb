/*
 * Store of CSV resources. A CSV is created from a file path and later found or deleted by a
 * reference name string; GetFirstCsv needs no name.
 */
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Resource.Csv
{
    [Guid("06456203-B784-4CA8-8AC9-71A603DDB1D9"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface ICsvInfo
    {
        ICsv GetCsv([MarshalAs(UnmanagedType.LPWStr)]string refName);
        ICsv GetFirstCsv();
        ICsv CreateCsv([MarshalAs(UnmanagedType.LPWStr)]string csvPath);
        void DeleteCsv([MarshalAs(UnmanagedType.LPWStr)]string refName);
    }
}
