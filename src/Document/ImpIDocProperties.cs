/*
 * Wraps the document's DocProperties element so callers can read and set paper size and print
 * layout through IDocProperties, with the constructor passing the root and that child to the base
 * class. Both properties throw InvalidOperationException while m_element is null, and each set
 * calls Modified() to record the change.
 */
using System;

using System.IO.Packaging;

namespace Galsavo.Packaging.Hgs.Document
{
    class ImpIDocProperties : XmlElementInterfaceBase<XmlDocProperties, XmlDocument>, IDocProperties
    {
        public ImpIDocProperties(GalsavoPackage packEntry, PackagePart packagePart, XmlDocument rootElement)
            : base(packEntry, packagePart, rootElement, rootElement.DocProperties)
        {

        }

        public PaperSize PaperSize
        {
            get
            {
                if (m_element != null)
                {
                    return m_element.PaperSize;
                }
                throw new InvalidOperationException();
            }
            set
            {
                if (m_element != null)
                {
                    m_element.PaperSize = value;
                    // This class has no member named Modified, unlike the core-properties wrapper,
                    // so the inherited method is reachable through this.
                    this.Modified();
                    return;
                }
                throw new InvalidOperationException();
            }
        }

        public PrintLayoutType PrintLayoutType
        {
            get
            {
                if (m_element != null)
                {
                    return m_element.PrintLayoutType;
                }
                throw new InvalidOperationException();
            }
            set
            {
                if (m_element != null)
                {
                    m_element.PrintLayoutType = value;
                    this.Modified();
                    return;
                }
                throw new InvalidOperationException();
            }
        }
    }
}
