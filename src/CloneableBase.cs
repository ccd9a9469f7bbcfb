using System;

namespace Galsavo.Packaging.Hgs
{
    /// <summary>
    /// Base of the Xml* element classes: Clone makes a new instance of the object's own type and
    /// each level of OnClone copies its own fields into it before handing it to its base.
    /// </summary>
    public abstract class CloneableBase : ICloneable
    {
        /// <remarks />
        public object Clone()
        {
            return OnClone(Activator.CreateInstance(GetType()));
        }

        /// <summary>
        /// 指定したオブジェクトに自身の値をコピーします。
        /// </summary>
        /// <param name="obj">コピー先(自身と同じ型の新しいインスタンス)</param>
        /// <returns>コピー結果</returns>
        protected abstract object OnClone(object obj);
    }
}
