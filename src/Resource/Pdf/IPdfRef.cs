/*
 * An IReference entry pointing at one IPdf plus a ushort page number; both can be changed after
 * creation.
 */
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Resource.Pdf
{
    [Guid("2E8E6964-CA01-4967-9FC2-FB659EFF5404"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IPdfRef
    {
        IPdf Ref { get; set; }
        ushort PageNum { get; set; }
    }
}
