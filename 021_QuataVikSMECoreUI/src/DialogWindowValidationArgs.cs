/*
 * Holds the result of a dialog validation check: whether the input is valid, the error text to
 * show, and the control to focus when a save is refused.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.Helpers;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.Printing;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using static QuataVik.SME.Core.UI.MetaData.ContextFunctionDialog;
namespace QuataVik.SME.Core.UI;

public class DialogWindowValidationArgs
{
    /// <summary>
    /// Starts as true, so a check that never sets it leaves the input treated as valid.
    /// </summary>
    public bool isValid = true;
    public string ErrorContent;
    public Control SetFocusWhenInvalidSave;
}
