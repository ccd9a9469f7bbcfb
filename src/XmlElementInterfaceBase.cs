using System.IO.Packaging;

namespace Galsavo.Packaging.Hgs
{
    /// <summary>
    /// Base for wrappers around one element of an XML part: TElement is the wrapped element and
    /// TRoot the root object of the part that holds it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    internal abstract class XmlElementInterfaceBase<TElement, TRoot>
    {
        protected GalsavoPackage m_packEntry;
        protected PackagePart m_packagePart;
        protected TRoot m_rootElement;
        protected TElement m_element;

        internal XmlElementInterfaceBase(GalsavoPackage packEntry, PackagePart packagePart, TRoot rootElement, TElement element)
        {
            this.m_packEntry = packEntry;
            this.m_packagePart = packagePart;
            this.m_rootElement = rootElement;
            this.m_element = element;
        }

        /// <summary>
        /// Marks the whole package as changed, as XmlPartsInterfaceBase.Modified does.
        /// </summary>
        public void Modified()
        {
            m_packEntry.IsModified = true;
        }
    }
}
