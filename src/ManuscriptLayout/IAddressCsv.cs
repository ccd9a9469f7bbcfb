/*
 * Pairs a read-only uint identifier with an ICsvRef, whose Ref property leads to the ICsv data and
 * its encoding.
 */
using Galsavo.Packaging.Hgs.Graphics;
using Galsavo.Packaging.Hgs.Resource;
using Galsavo.Packaging.Hgs.Resource.Csv;
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.ManuscriptLayout
{
    [Guid("CA296B30-47B9-45AE-9577-BA0502052A4C"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface IAddressCsv
    {
        uint Identifier { get; }
        ICsvRef GetCsvReference();
    }
}
