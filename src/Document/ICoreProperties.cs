/*
 * Declares the COM-visible descriptive metadata of a document: text fields such as title, subject,
 * creator, language and version, plus two timestamps. Each string crosses the COM boundary as a
 * null-terminated UTF-16 pointer in both directions.
 */
using System;
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Document
{
    [Guid("35E9CE99-A767-4680-B9D5-4F8C97EE5FBB"),
        InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    public interface ICoreProperties
    {
        string Title { [return: MarshalAs(UnmanagedType.LPWStr)]get; [param: MarshalAs(UnmanagedType.LPWStr)]set; }

        string Subject { [return: MarshalAs(UnmanagedType.LPWStr)]get; [param: MarshalAs(UnmanagedType.LPWStr)]set; }

        string Creator { [return: MarshalAs(UnmanagedType.LPWStr)]get; [param: MarshalAs(UnmanagedType.LPWStr)]set; }

        /// <summary>
        /// Created and Modified carry no MarshalAs attribute, so COM clients receive them through
        /// the default DateTime conversion, an OLE Automation DATE.
        /// </summary>
        DateTime Created { get; set; }
        DateTime Modified { get; set; }

        string LastModifiedBy { [return: MarshalAs(UnmanagedType.LPWStr)]get; [param: MarshalAs(UnmanagedType.LPWStr)]set; }

        string Language { [return: MarshalAs(UnmanagedType.LPWStr)]get; [param: MarshalAs(UnmanagedType.LPWStr)]set; }

        string Version { [return: MarshalAs(UnmanagedType.LPWStr)]get; [param: MarshalAs(UnmanagedType.LPWStr)]set; }
    }
}
