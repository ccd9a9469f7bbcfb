/*
 * Settable pointer to an ICsv, as returned by IReference.AddCsvRef and GetCsvRef.
 */
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Resource.Csv
{
    [Guid("E12C220C-A41A-4169-A1DB-282A7D0084CA"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface ICsvRef
    {
        ICsv Ref { get; set; }
    }
}
