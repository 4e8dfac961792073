/*
 * Dialog for creating or editing the extension definition of one directory or document type. The
 * constructor builds a type drop-down, a description field and two tabs. One tab holds an
 * ExtensionEdit for user-defined fields. The other holds a grid of the type's system fields, where
 * each field can be marked required and limited to selected users. Choosing a type runs
 * PoType_EditValueChanged, which rebuilds the grid rows from that type's field definitions and
 * prepares the editor. Grid events keep each row's flags consistent. DialogValidation checks for
 * an existing extension, validates the editor and produces DocumentExtensionDefinition, while
 * DocumentValidators exposes the user-added requirements.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Directories;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Services;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Core.UI.Extensions;
using QuataVik.SME.Common.Models.SmartEnums;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ASResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.MetaData.DocumentExtension;

public class DocumentExtensionsWindow : DialogWindow
{
    /// <summary>
    /// Rows shown in the system-fields grid. LoadFields clears and refills this collection, and it
    /// is bound as the grid's ItemsSource.
    /// </summary>
    private readonly ObservableCollection<DocumentValidatorExpressionRow> _fields = [];
    private readonly POTypeSE _poTypeDef;
    private readonly DropDownControl _poType;
    private readonly DocumentGridControl _definitionGrid;
    private readonly ExtensionEdit _extensionEdit;
    public readonly TextEditExt Description;
    /// <summary>
    /// Only rows the user made required beyond the definition's own requirement, copied into a new
    /// list on each read.
    /// </summary>
    public List<DocumentValidatorExpressionRow> DocumentValidators => [.. _fields.Where(p => p.IsRequired && !p.IsSystemRequired)];
    public DocumentExtensionDefinition DocumentExtensionDefinition { get; private set; }

    public DocumentExtensionsWindow(DialogWindowMode mode, POTypeSE poTypeDef, DocumentExtensionModel? documentExtension = null) : base(null)
    {
        _poTypeDef = poTypeDef;
        Mode = mode;
        Caption = _poTypeDef == POTypeSE.Directory ? ASResources.DirectoryExtension : ASResources.DocumentExtension;
        SizeToContent = System.Windows.SizeToContent.Manual;
        Width = 1200;
        Height = 900;
        ResizeMode = ResizeMode.CanResize;
        _poType = AddDropDownControl("POType", ASResources.TypeWord, _poTypeDef == POTypeSE.Directory ? new SmartEnum(typeof(DirectoryTypeSE), null, false, '0') : new DocumentType(), true, false);
        // The handler is attached before the grid and editor exist. Any change raised while Code
        // is set below reaches LoadFields, which returns early while _definitionGrid is null, and
        // the handler's own null checks skip the editor.
        _poType.EditValueChanged += PoType_EditValueChanged;
        if (Mode == DialogWindowMode.EditMode && documentExtension != null)
        {
            _poType.Code = documentExtension.POType.ToString();
            // Document type codes are zero-padded to two characters, so a POType of 5 becomes
            // "05". Directory codes are left unpadded.
            if (documentExtension.POTypeDef == (short)POTypeSE.Document)
                _poType.Code = _poType.Code.PadLeft(2, '0');
            // The type is fixed in edit mode, because the loaded fields and extension belong to
            // that type.
            _poType.IsReadOnly = true;
        }
        Description = AddStringControl("Description", ASResources.Description, 50);
        Description.Text = documentExtension?.Description;
        DXTabControl tabControl = AddTabControl();
        LayoutGroup tabExtension = AddTabedGroup(tabControl, ASResources.ExtensionFields);
        _extensionEdit = new (true, this);
        AddControl(tabExtension, "_extensionEdit", null, _extensionEdit);
        // Stretching the layout item lets the extension editor fill its tab when the window is
        // resized.
        if (Controls.TryGetValue(_extensionEdit.Name, out ControlDescriptor? layoutExtensionEdit))
        {
            layoutExtensionEdit.LayoutItem.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            layoutExtensionEdit.LayoutItem.VerticalAlignment = VerticalAlignment.Stretch;
        }
        if (Mode == DialogWindowMode.EditMode && documentExtension != null)
        {
            // The saved extension XML is parsed and its tabs and elements are loaded into the
            // editor. The grid sources are then refreshed with false, whereas a type change uses
            // true.
            var docDef = new DocumentExtensionDefinition(documentExtension.ExtensionXml, new Environment());
            _extensionEdit.LoadExtensionGrids(docDef.Tabs, docDef.Elements);
            _extensionEdit.UpdateGridSources(documentExtension.POTypeDef, documentExtension.POType, false);
        }
        LayoutGroup tabSysFields = AddTabedGroup(tabControl, ASResources.SystemFields);
        _definitionGrid = AddGridControl(tabSysFields, "SystemFields");
        _definitionGrid.MinHeight = 150;
        _definitionGrid.AllowAdd = false;
        _definitionGrid.AllowDelete = false;
        _definitionGrid.AllowDuplicate = false;
        _definitionGrid.ShowButtons = false;
        _definitionGrid.ShowColHeaderIn2Lines = true;
        var col0 = _definitionGrid.AddStringColumn("FieldCaption", ASResources.Name, 50, true);
        col0.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
        _definitionGrid.AddBooleanColumn("IsRequired", ASResources.IsRequired);
        var col4 = _definitionGrid.AddBooleanColumn("IsSystemRequired", ASResources.System);
        col4.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
        var col1 = _definitionGrid.AddDropDownColumn("UserIds", ASResources.Users, new UsersFiltersByIds() ,true, true, false);
        col1.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
        var col2 = _definitionGrid.AddBooleanColumn("Except", ASResources.ExceptSelectedUsers);
        col2.Width = 180;
        _definitionGrid.ClickDropDown += DefinitionGrid_ClickDropDown;
        _definitionGrid.View.ShowingEditor += View_ShowingEditor;
        _definitionGrid.View.CellValueChanged += View_CellValueChanged;
        // In new mode no rows exist until a type is picked. Otherwise the saved validators are
        // overlaid on the type's field definitions.
        if (Mode != DialogWindowMode.NewMode)
        {
            if (documentExtension?.DocumentValidators != null)
                LoadFields(documentExtension.DocumentValidators);
        }
    }

    /// <summary>
    /// Unchecking IsRequired clears UserIds and Except, since a user restriction only has meaning
    /// on a required row. RefreshRow redraws the cleared cells.
    /// </summary>
    private void View_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
        var row = (DocumentValidatorExpressionRow)e.Row;
        if (e.Column.Name == "IsRequired" && !(bool)e.Value)
        {
            row.UserIds = "";
            row.Except = false;
            _definitionGrid.Grid.RefreshRow(e.RowHandle);
        }
    }

    /// <summary>
    /// Editing is refused on every cell of a row whose field is both required and system-required.
    /// For other rows, Except can be edited only on a required, non-system row. For example, a row
    /// with IsRequired true and IsSystemRequired false can edit Except, but one with IsRequired
    /// false cannot.
    /// </summary>
    private void View_ShowingEditor(object? sender, ShowingEditorEventArgs e)
    {
        var row = e.Row as DocumentValidatorExpressionRow;
        if (row == null)
            return;
        e.Cancel = _fields.Any(p => p.FieldName == row.FieldName && p.IsRequired && p.IsSystemRequired);
        if (!e.Cancel && ((ColumnBase)e.Column).FieldName == "Except")
            e.Cancel = !row.IsRequired || row.IsSystemRequired;
    }

    /// <summary>
    /// The users browser opens only for the UserIds column of a required, non-system row, with the
    /// row's current ids preselected. On confirmation the chosen rows' value members are ordered
    /// and joined with commas into the new cell value.
    /// </summary>
    private void DefinitionGrid_ClickDropDown(object sender, DocumentGridClickDropDownEventArgs e)
    {
        var row = (DocumentValidatorExpressionRow)e.Grid.Grid.GetRow(e.RowHandle);
        if (row.IsRequired && !row.IsSystemRequired && e.Column.Name == "UserIds")
        {
            var convertedView = new UsersFiltersByIds();
            var mb = new ModalBrowser(convertedView)
            {
                MultiSelect = true,
                SelectedRows = GetSelectedList(row.UserIds, out _, convertedView),
                Left = e.Left,
                Top = e.Top,
                Owner = e.Owner
            };
            if (mb.Show())
                e.NewValue = string.Join(",",
                                         mb.SelectedRows.Select(p => mb.DataView.ValueMember(p))
                                           .OrderBy(p => p));
        }
    }
        
    /// <summary>
    /// Maps a comma-separated list of values to their indexes in the view's values list. For
    /// example, with values ["3","7","9"] and input "9, 7,x", the result is [2,1] and errorExists
    /// is true because "x" matched nothing. Blank segments are skipped without setting the error. A
    /// null input gives an empty list, and a repeated value such as "7,7" gives [1,1].
    /// </summary>
    private static List<int> GetSelectedList(string stringRepresentation, out bool errorExists, IDropDownView? idvClickDropDown = null)
    {
        var selectedList = new List<int>();
        errorExists = false;
        var valuesList = idvClickDropDown.ValuesList();
        // Both sides are trimmed, so padding around values or commas does not prevent a match.
        for (var i = 0; i <= valuesList.Count - 1; i++)
            valuesList[i] = valuesList[i].Trim();
        var splitValues = stringRepresentation?.Split(",") ?? [];
        for (var i = 0; i <= splitValues.Length - 1; i++)
        {
            var splitValue = splitValues[i].Trim();
            if (string.IsNullOrWhiteSpace(splitValue)) continue;
            var valueFound = false;
            for (var j = 0; j <= valuesList.Count - 1; j++)
                if (splitValue == valuesList[j])
                {
                    selectedList.Add(j);
                    valueFound = true;
                    break;
                }

            // errorExists stays true once any non-blank segment fails to match.
            errorExists = errorExists || valueFound == false;
        }

        return selectedList;
    }

    /// <summary>
    /// A blank code does nothing. In new mode the type's existing extension, if one is found, seeds
    /// an editable editor. In edit mode the editor is read-only. LoadFields runs without saved
    /// rows, so earlier grid choices are dropped on every type change.
    /// </summary>
    private void PoType_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        if (!string.IsNullOrWhiteSpace(_poType.Code))
        {
            LoadFields();
            if (_extensionEdit != null)
            {
                if (Mode == DialogWindowMode.NewMode)
                {
                    // The padded code converts back to a number, so "05" gives 5.
                    var extensionDef = Settings.ServiceProvider.GetRequiredService<IDocumentExtensionDefinitionService>().Load((short)_poTypeDef, Convert.ToInt16(_poType.Code));
                    if (extensionDef != null)
                        _extensionEdit.LoadExtensionGrids(extensionDef.Tabs, extensionDef.Elements);
                    _extensionEdit.IsReadOnly = false;
                }
                else
                    _extensionEdit.IsReadOnly = true;
            }

            if (_extensionEdit != null && !string.IsNullOrWhiteSpace(_poType.Code))
                _extensionEdit.UpdateGridSources((short)_poTypeDef, short.Parse(_poType.Code), true);
        }
    }

    /// <summary>
    /// Rebuilds _fields from the field definitions of the selected directory or document type,
    /// taking saved values from rows when they are supplied. If the definition cannot be resolved,
    /// or the type category is neither of the two, the grid is left empty. The collection is
    /// rebound to the grid at the end.
    /// </summary>
    private void LoadFields(List<DocumentValidatorExpressionRow>? rows = null)
    {
        if (_definitionGrid != null && !string.IsNullOrWhiteSpace(_poType.Code))
        {
            var poType = Convert.ToInt16(_poType.Code);
            _fields.Clear();
            if (_poTypeDef == POTypeSE.Directory)
            {
                if (DefinitionMappingsService.TryResolveDirectoryDefinition(poType, out var directoryDefinition))
                {
                    LoadTypeFields(directoryDefinition.Fields, rows);
                }
            }

            else if (_poTypeDef == POTypeSE.Document)
            {
                if (DefinitionMappingsService.TryResolveDocumentDefinition(poType, out var docDef))
                {
                    LoadTypeFields(docDef.Fields, rows);
                }
            }

            else
            {
                _fields.Clear();
                _definitionGrid.ItemsSource = _fields;
            }
            _definitionGrid.ItemsSource = _fields;
        }
    }

    /// <summary>
    /// Boolean fields are left out of the grid. A field's definition sets both IsRequired and
    /// IsSystemRequired. A saved row with the same FieldName, taking the first match, then
    /// overrides IsRequired, UserIds and Except.
    /// </summary>
    private void LoadTypeFields(Dictionary<string, FieldDefinition> fields, List<DocumentValidatorExpressionRow>? rows = null)
    {
        foreach (var field in fields)
        {
            if (field.Value is not BoolFieldDefinition)
            {
                var row = rows?.FirstOrDefault(p => p.FieldName == field.Key);

                var expressionRow = new DocumentValidatorExpressionRow
                {
                    FieldName = field.Key,
                    FieldCaption = field.Value.Caption,
                    IsRequired = field.Value.IsRequired,
                    IsSystemRequired = field.Value.IsRequired
                };

                if (row != null)
                {
                    expressionRow.IsRequired = row.IsRequired;
                    expressionRow.UserIds = row.UserIds;
                    expressionRow.Except = row.Except;
                }

                _fields.Add(expressionRow);
            }
        }
    }

    /// <summary>
    /// Steps run in order: in new mode, a check that no extension already exists for this type;
    /// then the editor's validation, which reports its message and focus control; then building the
    /// definition. Any exception goes to the error handler and marks the dialog invalid.
    /// DocumentExtensionDefinition is assigned only when every step succeeds.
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
        }
        catch (Exception exception)
        {
            Settings.ErrorHandler(exception, true);
            args.isValid = false;
        }
    }
}
