/*
 * Dialog for editing a bank directory entry. It adds three text fields (code, name and SWIFT
 * code), each bound to a field of the directory definition. In edit mode it puts the first focus
 * on the name and locks the code.
 */
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.PersistableObject;
using System.Windows;

namespace QuataVik.SME.Core.UI.Directories;

public class BankBaseDialogWindow<T> : DirectoryDialogWindow<T> where T : BankBase, new()
{
    //----------------------------------------------------------------------------------------------------------------------------
    //
    // Description
    //   BankBase dialog window
    //
    //----------------------------------------------------------------------------------------------------------------------------

    #region Private Controls

    private TextEditExt _code;
    private TextEditExt _name;
    private TextEditExt _swiftCode;

    #endregion Private Controls

    #region Constructors

    public BankBaseDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner) { }
    public BankBaseDialogWindow(T directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window owner = null) : base(directory, mode, owner) { }

    #endregion Constructors

    #region Private Methods

    protected override void ConstructUI()
    {
        // Each control is bound to the field definition found by its key in Definition.Fields.
        _code     = AddStringControl (Definition.Fields["Code"]    , false, "");
        _name     = AddStringControl (Definition.Fields["Name"]    , false, "");
        _swiftCode = AddStringControl (Definition.Fields["SWIFTCODE"], false, "");

        // The code is read-only in edit mode (see SetControlsReadOnlyInner), so focus starts on
        // the name instead.
        if (Mode == DialogWindowMode.EditMode)
            SetFocusOnActivation = _name;
    }
    protected override void SetControlsReadOnlyInner()
    {
        base.SetControlsReadOnlyInner();
        // Runs after the base call, so it overrides whatever the base set for the code. The code
        // is locked only in EditMode and stays editable in the other modes.
        _code.IsReadOnly = Mode == DialogWindowMode.EditMode;
    }

    #endregion Private Methods
}
