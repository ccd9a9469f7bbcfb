/*
 * An ApplicationException saying that an instance's type is not valid as the allowed type; the
 * message is built from errFormat.
 */
using System;

namespace Galsavo.Packaging.Hgs
{
    /// <summary>インスタンスが初期化されていない,または解放済み.
    /// </summary>
    public class RPInvalidInstanseException : System.ApplicationException
    {
        /// <summary>新しいインスタンスを初期化する.
        /// </summary>
        /// <param name="allowedTypeName">許可されたタイプ名.</param>
        /// <param name="typeName">インスタンスのタイプ名.</param>
        public RPInvalidInstanseException(string allowedTypeName, string typeName)
            : base(string.Format(errFormat, typeName, allowedTypeName))
        {
        }

        /// <summary>
        /// {0} receives typeName and {1} receives allowedTypeName, the reverse of the constructor's
        /// parameter order.
        /// </summary>
        private static string errFormat = "{0} のインスタンスは {1} として有効ではありません。";
    }
}
