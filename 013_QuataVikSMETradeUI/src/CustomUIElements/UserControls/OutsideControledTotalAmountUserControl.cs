/*
 * Declares only a parameterless, void delegate type for notifying that a total sum has changed.
 */
using QuataVik.SME.Trade.UI.Helpers;
using System.Windows.Controls;

namespace QuataVik.SME.Trade.UI.CustomUIElements.UserControls
{
    public delegate void TotalSumChangedForOutsideDelegate();
}
