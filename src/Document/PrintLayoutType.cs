/*
 * The three folding layouts read and set through IDocProperties.PrintLayoutType, numbered from
 * zero.
 */
using System;
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Document
{
    [Guid("7186C05C-B9AC-46C9-B974-11F56DA7FAD0"), ComVisible(true)]
    public enum PrintLayoutType
    {
        TwoFolded = 0,
        TwoFolded2up = 1,
        ThreeFolded = 2,
    }
}
