using System;
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs
{
    /// <remarks />
    [ComVisible(true)]
    [Guid("6A22BD19-8700-4C00-950F-8DE91C823EFE")]
    public enum AppType
    {
        /// <remarks />
        PostCardMakerApp = 0
    }
}
