/*
 * Text direction for ITextBlock.TextOrientation. Vertical is zero, so it is the default enum
 * value.
 */
using System;
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Graphics
{
    [Guid("5062FD59-3273-4053-A230-79500722CF9B"), ComVisible(true)]
    public enum OrientationType
    {
        Vertical = 0,
        Horizontal = 1,
    }
}
