using System;
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs
{
    /// <remarks />
    [ComVisible(true)]
    [Guid("EFB1AF11-FE30-4A3E-B108-57E38A32657E")]
    public enum HAlignType
    {
        /// <remarks />
        Left,
        /// <remarks />
        Center,
        /// <remarks />
        Right
    }
}
