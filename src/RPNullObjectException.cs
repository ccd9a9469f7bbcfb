/*
 * An ApplicationException whose message, built from errFormat, names the object that does not
 * exist.
 */
using System;

namespace Galsavo.Packaging.Hgs
{
    /// <summary>必要なオブジェクトが存在しない.
    /// </summary>
    public class RPNullObjectException : System.ApplicationException
    {
        /// <summary>新しいインスタンスを初期化する.
        /// </summary>
        /// <param name="objName">存在しないオブジェクト名.</param>
        public RPNullObjectException(string objName)
            : base(string.Format(errFormat, objName))
        {
        }

        private static string errFormat = "{0} が存在しません。";
    }
}
