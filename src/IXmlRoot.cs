namespace Galsavo.Packaging.Hgs
{
    /// <summary>
    /// Marker of the four XML part roots (Document, PreprintInfo, ManuscriptLayout, ResourceInfo)
    /// that PackageXmlSerializer reads and writes.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IXmlRoot
    {
    }
}
