/*
 * Dialog for CPA code directory entries, with code, name, type and date fields. It builds on the
 * base UI and adds the four field controls. When loading, it defaults the type for new entries and
 * blanks the code for copies. In edit mode it locks the code and the type.
 */
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Services;
using System.Windows;

namespace QuataVik.SME.Core.UI.Directories;

///=============================================================================================================================
/// <summary>
/// Dialog window for CPA codes directory entries.
/// </summary>
///=============================================================================================================================
public class CPACodesBaseDialogWindow<T> : DirectoryDialogWindow<T> where T : CPACodesBase, new()
{
    #region Private Controls

    private TextEditExt _code;
    private TextEditExt _name;
    private DropDownControl _type;
    private DateEditControl _date;

    #endregion Private Controls

    #region Constructors

    public CPACodesBaseDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner) { }
    public CPACodesBaseDialogWindow(T directory, DialogWindowMode mode, Window owner = null) : base(directory, mode, owner) { }

    #endregion Constructors

    #region Private Methods

    /// <summary>
    /// Constructs dialog user interface.
    /// </summary>
    protected override void ConstructUI()
    {
        // The base UI is built first, so these four controls are added after whatever the base
        // constructs.
        base.ConstructUI();

        _code     = AddStringControl(Definition.Fields["Code"], false, "");
        _name     = AddStringControl(Definition.Fields["Name"], false, "");
        // The type list is filled from a smart enum and bound to the definition's "Type" field.
        _type     = AddSmartEnumDropDownControl(Definition.Fields["Type"], false, true, -1, false, "");
        // The date control is bound to the definition field "MarkInitDate", not to a field named
        // "Date".
        _date = AddDateControl(Definition.Fields["MarkInitDate"], false, false, "");

        if (Mode == DialogWindowMode.EditMode)
            SetFocusOnActivation = _name;
    }
    /// <summary>
    /// Loads data to dialog window controls.
    /// </summary>
    protected override void LoadDataToControls()
    {
        base.LoadDataToControls();

        // A new entry starts with type CNFEA; this runs after the base load, so it replaces any
        // loaded type.
        if (Mode == DialogWindowMode.NewMode)
            _type.Code = CPACodesTypeSE.CNFEA.Value;

        // A copy keeps every loaded value except the code, which is emptied so a distinct code
        // must be entered before saving.
        if (Mode == DialogWindowMode.CreateCopyMode)
            _code.EditValue = "";
    }
    /// <summary>
    /// Sets read-only mode to dialog window controls.
    /// </summary>
    protected override void SetControlsReadOnlyInner()
    {
        base.SetControlsReadOnlyInner();

        // Code and type identify a stored entry, so they are fixed only when editing. In new and
        // copy modes both stay editable.
        _code.IsReadOnly      = Mode == DialogWindowMode.EditMode; //not editable only if Edit Mode
        _type.IsReadOnly      = Mode == DialogWindowMode.EditMode; //not editable only if Edit Mode
    }
    #endregion Private Methods
}
