/*
 * Dash patterns for IDrawingBase.LineDash: continuous, two dashes, two dots and three chains,
 * numbered from zero.
 */
using System;
using System.Runtime.InteropServices;

namespace Galsavo.Packaging.Hgs.Graphics
{
    [Guid("C0020BD9-F063-4655-81CC-C536E472BA24"),
        ComVisible(true)]
    public enum LineDashType
    {
        Continuous = 0,
        Dash1 = 1,
        Dash2 = 2,
        Dot1 = 3,
        Dot2 = 4,
        Chain1 = 5,
        Chain2 = 6,
        Chain3 = 7,
    }
}
