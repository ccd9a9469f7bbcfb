using System;
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs
{
    /// <remarks />
    public delegate ulong ProgressEventDelegate(double persentage);

    /// <remarks />
    [ComVisible(true)]
    [Guid("912DCCA2-D754-4669-A5BF-654A250871FB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IProgressEvent
    {
        /// <remarks />
        [DispId(1)]
        ulong OpenProgress(double persentage);
        /// <remarks />
        [DispId(2)]
        ulong SaveProgress(double persentage);
    }
}
