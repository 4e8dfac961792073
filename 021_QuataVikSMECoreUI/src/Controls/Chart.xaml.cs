/*
 * Defines ChartType with short storage; its members take the values 0 to 3 in declaration order.
 */
using System.Windows;

namespace QuataVik.SME.Core.UI.Controls
{
    public enum ChartType : short
    {
        Bars2d,
        Lines,
        Pie3D,
        Pie2D,
    }
}
