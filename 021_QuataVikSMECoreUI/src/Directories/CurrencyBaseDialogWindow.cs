/*
 * Dialog for currency directory entries with code, name, unit name and cent name text fields. The
 * DirectoryWindow attribute ties the class to directory type 232. When editing, the code is locked
 * and the first focus goes to the name. All four controls take their settings from the directory
 * definition's fields.
 */
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.PersistableObject;
using System.Windows;

namespace QuataVik.SME.Core.UI.Directories;

///=============================================================================================================================
/// <summary>
/// Currency base dialog window
/// </summary>
///=============================================================================================================================
[DirectoryWindow(232)]
public class CurrencyBaseDialogWindow<T> : DirectoryDialogWindow<T> where T : CurrencyBase, new()
{
    #region Private Controls
    
    TextEditExt _curr;
    TextEditExt _name;
    TextEditExt _unitName;
    TextEditExt _centName;

    #endregion Private Controls

    #region Constructors

    public CurrencyBaseDialogWindow(DialogWindowMode mode, Window owner = null) : base(mode, owner) { }
    public CurrencyBaseDialogWindow(T directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window owner = null) : base(directory, mode, owner) { }

    #endregion Constructors

    #region Private Methods

    /// <summary>
    /// Столка конструирования пользовательского интерфейса
    /// </summary>
    protected override void ConstructUI()
    {
        // The currency code control is bound to the definition field "Code"; the other three use
        // their own field keys.
        _curr     = AddStringControl(Definition.Fields["Code"], false, "");
        _name     = AddStringControl(Definition.Fields["Name"], false, "");
        _unitName = AddStringControl(Definition.Fields["UnitName"], false, "");
        _centName = AddStringControl(Definition.Fields["CentName"], false, "");

        // In edit mode the code cannot be changed, so the name gets the initial focus.
        if (Mode == DialogWindowMode.EditMode)
            SetFocusOnActivation = _name;
    }
    /// <summary>
    /// Метод по установке режима "Отображение" для элементов UI
    /// </summary>
    protected override void SetControlsReadOnlyInner()
    {
        base.SetControlsReadOnlyInner();
        // The currency code is read-only only in EditMode, overriding what the base call just set.
        _curr.IsReadOnly = Mode == DialogWindowMode.EditMode;
    }
    #endregion Private Methods
}
