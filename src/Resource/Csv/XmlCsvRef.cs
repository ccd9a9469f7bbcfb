namespace Galsavo.Packaging.Hgs.Resource.Csv
{
    /// <summary>
    /// Xmlデータ。
    /// </summary>
    /// <remarks>
    /// <para>Xmlデータのモデルクラスです。</para>
    /// </remarks>
    public class XmlCsvRef : XmlResouceRefBase
    {
        /// <summary>
        /// 指定したオブジェクトのコピー生成を行います。
        /// </summary>
        /// <param name="obj">コピー対象</param>
        /// <returns>コピー結果</returns>
        protected override object OnClone(object obj)
        {
            return base.OnClone(obj);
        }
    }
};
