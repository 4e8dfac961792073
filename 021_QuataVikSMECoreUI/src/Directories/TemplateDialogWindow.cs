/*
 * Dialog for a print or online-report template that is not tied to a directory definition. Its
 * controls are declared with explicit field names and resource captions. The constructor builds
 * the controls, fills them and then applies read-only rules, in that order. In edit and copy modes
 * the values come from the row focused in the current view panel. System templates keep their
 * caption and document type locked in edit mode.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client.Data.Reports;
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Services;
using System;
using System.Windows;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.Directories;

/// <inheritdoc />
public class TemplateDialogWindow : DialogWindow
{

    #region Private Fields

    /// <summary>
    /// Fixed at construction; it decides which smart enum fills the document-type list.
    /// </summary>
    private readonly PrintTemplateTypeSE _templateType;

    #endregion Private Fields

    #region Private Controls

    /// <summary>
    /// Name control
    /// </summary>
    private TextEditExt _name;

    /// <summary>
    /// Caption control
    /// </summary>
    private TextEditExt _caption;

    /// <summary>
    /// DocType control
    /// </summary>
    private DropDownControl _docType;

    /// <summary>
    /// Is Enabled control
    /// </summary>
    private CheckEditExt _isEnabled;

    #endregion Private Controls

    #region Constructors

    /// <summary>
    /// The owner window and mode are set before the UI steps. Loading needs the controls that
    /// ConstructUI creates.
    /// </summary>
    public TemplateDialogWindow(DialogWindowMode mode, PrintTemplateTypeSE templateType, Window owner = null) : base(null)
    {
        Mode = mode;
        Owner = owner;

        _templateType = templateType;

        ConstructUI();
        LoadDataToControls();

        SetControlsReadOnly();
    }

    #endregion Constructors

    #region Private Methods

    private void ConstructUI()
    {
        Caption          = CommonResources.PrintTemplates;
        // The "Name" field is labelled with the Code resource and "Caption" with the Name
        // resource.
        _name            = AddStringControl  ("Name"   , CommonResources.Code, 20, true, false, "", false, "");
        _caption         = AddStringControl  ("Caption", CommonResources.Name, 50, true, false, "", false, "");

        // OnlineReportTemplateTypeSE for OnlineReport templates,
        // PrintTemplateDocumentTypeSE for print templates
        Type enumType = (_templateType == PrintTemplateTypeSE.OnlineReport)
            ? typeof(OnlineReportTemplateTypeSE)
            : typeof(PrintTemplateDocumentTypeSE);

        _docType         = AddDropDownControl("DocType", CommonResources.DocumentType, new SmartEnum(enumType), false, false, false, true, -1, false, "");
        _isEnabled       = AddBooleanControl ("Enabled", CommonResources.TemplateEnabled, false, "", false,"");

        if (this.Mode == DialogWindowMode.EditMode)
            SetFocusOnActivation = _caption;
    }

    private void LoadDataToControls()
    {
        if (Mode == DialogWindowMode.EditMode || Mode == DialogWindowMode.CreateCopyMode)
        {
            // Values come from the row focused in the current view panel, not from an argument. If
            // no row is focused, the controls keep their defaults.
            var templateDate = (TemplatesDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();

            if (templateDate != null)
            {
                // A copy takes everything except the name, which must be entered anew.
                if (Mode == DialogWindowMode.EditMode)
                    _name.EditValue          = templateDate.Name;
                _caption.EditValue           = templateDate.Caption;
                // A DocType of 0 leaves the list empty. Other values are padded to two digits to
                // match the list codes, for example 5 becomes "05" and 12 stays "12".
                if (templateDate.DocType != 0)
                    _docType.Code            = templateDate.DocType.ToString().PadLeft(2, '0');;
                _isEnabled.IsChecked         = templateDate.Enabled;
            }
        }
        else if (Mode == DialogWindowMode.NewMode)
        {
            // New templates start out enabled.
            _isEnabled.IsChecked = true;
        }
    }

    private void SetControlsReadOnly()
    {
        // View mode locks everything. In edit mode, a system template also locks its caption and
        // document type.
        bool isSystem = Mode == DialogWindowMode.ViewMode;
        if (Mode == DialogWindowMode.EditMode)
        {
            var templateDate = (TemplatesDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
            isSystem = isSystem || templateDate.IsSystem;
        }
        // The name can only be set in new and copy modes.
        _name.IsReadOnly                 = Mode == DialogWindowMode.EditMode || Mode == DialogWindowMode.ViewMode;
        _caption.IsReadOnly              = isSystem;
        _docType.IsReadOnly              = isSystem;
        // The enabled flag stays editable even for system templates, except in view mode.
        _isEnabled.IsReadOnly            = Mode == DialogWindowMode.ViewMode;
    }

    #endregion Private Methods

}
