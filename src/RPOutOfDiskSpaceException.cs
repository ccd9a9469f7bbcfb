/*
 * Reports that there is not enough disk space to save, always with the same fixed Japanese message
 * taken from a static field.
 */
using System;

namespace Galsavo.Packaging.Hgs
{
    /// <summary>ディスクの保存領域が足りない.
    /// </summary>
    public class RPOutOfDiskSpaceException : System.ApplicationException
    {
        /// <summary>新しいインスタンスを初期化する.
        /// </summary>
        public RPOutOfDiskSpaceException()
            : base(errFormat)
        {
        }

        private static string errFormat = "保存先のディスク容量が足りません。";
    }    
}
