using System;
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs
{
    /// <remarks />
    [ComVisible(true)]
    [Guid("FE68DD01-88F3-45FA-8E8F-3508022157A2")]
    public enum VAlignType
    {
        /// <remarks />
        Top,
        /// <remarks />
        Center,
        /// <remarks />
        Bottom
    }
}
