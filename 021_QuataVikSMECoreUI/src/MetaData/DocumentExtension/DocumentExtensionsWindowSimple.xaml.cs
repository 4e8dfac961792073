/*
 * Reduced dialog for editing the user-defined fields of one directory or document type that the
 * caller chooses. The type drop-down is filled from the poType argument and locked, and there is
 * no system-fields grid or description. In edit mode the constructor loads the saved extension XML
 * into an ExtensionEditSimple. DialogValidation follows the same steps as the full window: a
 * duplicate check in new mode, the editor's validation, then building DocumentExtensionDefinition.
 * After a successful build it also shows an informational message.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Core.UI.Services;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Common.Models.SmartEnums;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Windows;
using System.Windows.Controls;
using ASResources = QuataVik.SME.Common.Resources;


namespace QuataVik.SME.Core.UI.MetaData.DocumentExtension;

public class DocumentExtensionsWindowSimple : DialogWindow
{
    private readonly POTypeSE _poTypeDef;
    private readonly DropDownControl _poType;
    private readonly ExtensionEditSimple _extensionEdit;
    public DocumentExtensionDefinition DocumentExtensionDefinition { get; private set; }

    /// <summary>
    /// owner is applied only when given. The type comes from poType, not from user selection.
    /// </summary>
    public DocumentExtensionsWindowSimple(DialogWindowMode mode, POTypeSE poTypeDef, short poType, DocumentExtensionModel? documentExtension = null, Window? owner = null) : base(null)
    {
        _poTypeDef = poTypeDef;
        Mode = mode;
        Caption = Common.Resources.CreateUserDefinedFields;
        SizeToContent = System.Windows.SizeToContent.Manual;
        Width = 1100;
        Height = 530;
        if (owner != null)
            Owner = owner;
        ResizeMode = ResizeMode.CanResize;
        _poType = AddDropDownControl("POType", ASResources.TypeWord, _poTypeDef == POTypeSE.Directory ? new SmartEnum(typeof(DirectoryTypeSE), null, false, '0') : new DocumentType(), true, false);
        _poType.Code = poType.ToString();
        // Document codes are padded to two characters, so a poType of 7 becomes "07". Directory
        // codes stay unpadded.
        if (poTypeDef == POTypeSE.Document)
            _poType.Code = _poType.Code.PadLeft(2, '0');
        _poType.IsReadOnly = true;
        _extensionEdit = new ExtensionEditSimple(this);
        // If the editor's name is registered in Controls, its layout item is stretched to fill the
        // window. Otherwise nothing is changed.
        if (Controls.TryGetValue(_extensionEdit.Name, out ControlDescriptor? layoutExtensionEdit))
        {
            layoutExtensionEdit.LayoutItem.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            layoutExtensionEdit.LayoutItem.VerticalAlignment = VerticalAlignment.Stretch;
        }

        // Only the saved tabs and elements are loaded. No grid-source refresh runs here, unlike in
        // the full window.
        if (Mode == DialogWindowMode.EditMode && documentExtension != null)
        {
            var docDef = new DocumentExtensionDefinition(documentExtension.ExtensionXml, new Environment());
            _extensionEdit.LoadExtensionGrids(docDef.Tabs, docDef.Elements);
        }
    }

    /// <summary>
    /// On any exception the error handler runs and the dialog is marked invalid.
    /// DocumentExtensionDefinition is set only after both checks pass.
    /// </summary>
    protected override void DialogValidation(DialogWindowValidationArgs args)
    {
        base.DialogValidation(args);
        try
        {
            if (Mode == DialogWindowMode.NewMode && Settings.ServiceProvider.GetRequiredService<IDocumentExtensionService>().LoadExtensionDescription(new DocumentExtensionRequest((short)_poTypeDef, Convert.ToInt16(_poType.Code))) != null)
                throw new ASException(_poTypeDef == POTypeSE.Directory
                                          ? ASResources.DirectoryExtensionExist
                                          : ASResources.DocumentExtensionExist);
            if (!_extensionEdit.Validate(out var validateResult, out var controlToFocus))
            {
                args.isValid = false;
                args.ErrorContent = validateResult;
                args.SetFocusWhenInvalidSave = controlToFocus;
                return;
            }
            (var dataItems, var tabs, var elements) = _extensionEdit.CreateDocumentExtension();
            DocumentExtensionDefinition = new DocumentExtensionDefinition(string.Empty, new Environment())
            {
                POTypeDef = (short)_poTypeDef,
                POType = Convert.ToInt16(_poType.Code),
                DataItems = dataItems,
                Tabs = tabs,
                Elements = elements
            };
            // This message appears only when the duplicate check, the editor's validation and the
            // build have all completed without an exception.
            MessageBox.Show(Common.Resources.UDFieldsChangeInfo);
        }
        catch (Exception exception)
        {
            Settings.ErrorHandler(exception, true);
            args.isValid = false;
        }
    }
}
