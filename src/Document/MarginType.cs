/*
 * Three margin modes whose explicit numbers are the values COM code passes and stores.
 */
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Document
{
    [Guid("38F4CEDD-DB6B-4454-9395-B90CACCF8032"), ComVisible(true)]
    public enum MarginType
    {
        AutoScale = 0,
        Inner = 1,
        Outer = 2,
    }
}
