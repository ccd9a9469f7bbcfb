/*
 * An IReference entry pointing at one IPic; unlike IPdfRef, it carries no page number.
 */
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Resource.Picture
{
    [Guid("0B4E8CB5-DF97-4142-A998-DACE2911D97B"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IPicRef
    {
        IPic Ref { get; set; }
    }
}
