/*
 * Event data carrying an owner window and the top and left coordinates supplied with a click.
 */
using System;
using System.Windows;

namespace QuataVik.SME.Core.UI.Controls
{
    public class MagicClickEventArgs : EventArgs
    {
        public double Top { get; set; }
        public double Left { get; set; }
        public Window Owner { get; set; }
        public MagicClickEventArgs(Window owner, double top, double left) 
        {
            Owner = owner;
            Top = top;
            Left = left;
        }
    }
}
