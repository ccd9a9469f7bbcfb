/*
 * Exposes the core-properties element of a package's XML document through ICoreProperties. The
 * constructor hands the base class the document root and that root's CoreProperties child. Every
 * property then reads or writes the matching member of m_element. Any getter or setter called
 * while m_element is null throws InvalidOperationException. Each successful set calls the base
 * Modified() method to record the change.
 */
using System;

using System.IO.Packaging;

namespace Galsavo.Packaging.Hgs.Document
{
    class ImpICoreProperties : XmlElementInterfaceBase<XmlCoreProperties, XmlDocument>, ICoreProperties
    {
        public ImpICoreProperties(GalsavoPackage packEntry, PackagePart packagePart, XmlDocument rootElement)
            : base(packEntry, packagePart, rootElement, rootElement.CoreProperties)
        {

        }

        /// <summary>
        /// Both accessors check m_element first, so reads and writes fail alike while it is null
        /// rather than returning a default value.
        /// </summary>
        public string Title
        {
            get
            {
                if (m_element != null)
                {
                    return m_element.Title;
                }
                throw new InvalidOperationException();
            }
            set
            {
                if (m_element != null)
                {
                    m_element.Title = value;
                    // The explicit base. prefix is required: the DateTime property named Modified
                    // declared below hides the inherited Modified() method for simple-name lookup
                    // inside this class, so a bare Modified() would not compile.
                    base.Modified();
                    return;
                }
                throw new InvalidOperationException();
            }
        }
        public string Subject
        {
            get
            {
                if (m_element != null)
                {
                    return m_element.Subject;
                }
                throw new InvalidOperationException();
            }
            set
            {
                if (m_element != null)
                {
                    m_element.Subject = value;
                    base.Modified();
                    return;
                }
                throw new InvalidOperationException();
            }
        }

        public string Creator
        {
            get
            {
                if (m_element != null)
                {
                    return m_element.Creator;
                }
                throw new InvalidOperationException();
            }
            set
            {
                if (m_element != null)
                {
                    m_element.Creator = value;
                    base.Modified();
                    return;
                }
                throw new InvalidOperationException();
            }
        }

        public DateTime Created
        {
            get
            {
                if (m_element != null)
                {
                    return m_element.Created;
                }
                throw new InvalidOperationException();
            }
            set
            {
                if (m_element != null)
                {
                    m_element.Created = value;
                    base.Modified();
                    return;
                }
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// The stored timestamp is whatever the caller passes; none of the other setters here fills
        /// it in when they change their own values.
        /// </summary>
        public DateTime Modified
        {
            get
            {
                if (m_element != null)
                {
                    return m_element.Modified;
                }
                throw new InvalidOperationException();
            }
            set
            {
                if (m_element != null)
                {
                    m_element.Modified = value;
                    // Assigning the timestamp and recording the change are separate steps, so
                    // setting this property also counts as a modification.
                    base.Modified();
                    return;
                }
                throw new InvalidOperationException();
            }
        }

        public string LastModifiedBy
        {
            get
            {
                if (m_element != null)
                {
                    return m_element.LastModifiedBy;
                }
                throw new InvalidOperationException();
            }
            set
            {
                if (m_element != null)
                {
                    m_element.LastModifiedBy = value;
                    base.Modified();
                    return;
                }
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Stored as a plain string with no format check on the language value.
        /// </summary>
        public string Language
        {
            get
            {
                if (m_element != null)
                {
                    return m_element.Language;
                }
                throw new InvalidOperationException();
            }
            set
            {
                if (m_element != null)
                {
                    m_element.Language = value;
                    base.Modified();
                    return;
                }
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Also a plain string passed straight to the element; nothing here validates or compares
        /// version values.
        /// </summary>
        public string Version
        {
            get
            {
                if (m_element != null)
                {
                    return m_element.Version;
                }
                throw new InvalidOperationException();
            }
            set
            {
                if (m_element != null)
                {
                    m_element.Version = value;
                    base.Modified();
                    return;
                }
                throw new InvalidOperationException();
            }
        }
    }
}
