/*
 * Defines media kinds and paper sizes that COM clients exchange as plain integers.
 */
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Document
{
    [Guid("ECC5F972-91B7-4324-97E0-5446EC033A04"), ComVisible(true)]
    public enum MediaType
    {
        Any = 0,
        Plain = 1,
        IJPaper = 2,
        MattCoated = 3,
        HighQuality = 4,
        LwPaper = 5
    }

    /// <summary>
    /// The PaperType values are sparse and explicit, for example A4 is 9 and the folded cards run
    /// from 192 to 197, so renumbering a member changes what passed or stored values mean.
    /// </summary>
    [Guid("0A2EAC8F-86F9-4DA3-8D70-8088BD28C91B"), ComVisible(true)]
    public enum PaperType
    {
        A4 = 9,
        TwoFoldedPostCard = 192,
        TwoFoldedPostCardAddress = 193,
        TwoFoldedPostCardAddressBack = 194,
        ThreeFoldedPostCard = 195,
        ThreeFoldedPostCardAddress = 196,
        ThreeFoldedPostCardContent = 197,
    }
}
