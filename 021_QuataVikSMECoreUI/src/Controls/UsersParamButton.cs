/*
 * Lets a user view, and optionally edit, each user's own value of one parameter, using a button
 * placed beside the editor that holds the parameter's general value. The first click loads every
 * user's stored value from the parameters service and keeps the rows in _paramValues for later
 * clicks. Each click copies those rows into typed grid rows shown in a modal dialog. The grid's
 * column type and validation follow the kind of the connected control. When the dialog is
 * confirmed, the grid rows are written back as strings. ChangedParams then reports the rows whose
 * default flag or own value differs from what was loaded.
 */
using QuataVik.SME.Core.UI.Converters;
using QuataVik.SME.Core.UI.DataViews;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Models.Parameter;
using QuataVik.SME.Core.UI.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CommonResources = QuataVik.SME.Common.Resources;

#nullable disable
namespace QuataVik.SME.Core.UI.Controls;

public class UsersParamButton : Button
{
  private readonly short _parameterId;
  private readonly string _parameterCaption;
  /// <summary>
  /// Null until the first click. After that it holds the loaded and edited rows, and a confirmed
  /// dialog rebuilds it in place.
  /// </summary>
  private List<UsersParamButton.UsersParamExtendedRow> _paramValues;
  /// <summary>
  /// One collection is reused as the grid source for every dialog; it is cleared and refilled on
  /// each click.
  /// </summary>
  private readonly ObservableCollection<UsersParamButton.UsersParamGridRow> _valuesForGrid;
  private DocumentGridControl _valuesGrid;
  private TableView _valuesTableView;
  private readonly bool _allowEditingGrid;

  public Control ConnectedControl { get; }

  public IEnumerable<UsersParamButton.UsersParamRow> ChangedParams
  {
    get
    {
      // A row counts as changed when its default flag differs from the loaded flag, or when it is
      // not default and its value differs from the loaded value. A default row's own value is
      // ignored: loaded (false, "5") now (true, "9") is changed, and loaded (true, "5") now (true,
      // "9") is not. Before the first click the result is empty.
      return this._paramValues != null ? this._paramValues.Where<UsersParamButton.UsersParamExtendedRow>((Func<UsersParamButton.UsersParamExtendedRow, bool>) (row => row.DbIsDefault != row.IsDefault || !row.IsDefault && row.DbParamValue != row.ParamValue)).Select<UsersParamButton.UsersParamExtendedRow, UsersParamButton.UsersParamRow>((Func<UsersParamButton.UsersParamExtendedRow, UsersParamButton.UsersParamRow>) (row => (UsersParamButton.UsersParamRow) row)) : Array.Empty<UsersParamButton.UsersParamRow>();
    }
  }

  private string ParamDefaultValue
  {
    // The connected control's current value, as text, stands in for the value of every user whose
    // row is marked default.
    get => Convert.ToString(ControlsHelper.GetControlValue(this.ConnectedControl));
  }

  public UsersParamButton( short parameterId, string parameterCaption, Control connControl, bool allowEditingGrid = false )
  {
    this._parameterId = parameterId;
    this._parameterCaption = parameterCaption;
    this.ConnectedControl = connControl;
    this._allowEditingGrid = allowEditingGrid;
    this._valuesForGrid = new ObservableCollection<UsersParamButton.UsersParamGridRow>();
    Image image = new Image()
    {
      Margin = new Thickness(-10.0, 0.0, -10.0, 0.0)
    };
    this.Margin = new Thickness(15.0, 0.0, 0.0, 0.0);
    this.Content = image;
    // With no path, the converter receives the image's data context and gets this button as its
    // parameter to pick the image.
    Binding binding = new Binding()
    {
      Converter = new GetUsersParamImage(),
      ConverterParameter = this
    };
    image.SetBinding(Image.SourceProperty, binding);
    this.HorizontalAlignment = HorizontalAlignment.Left;
    this.Click += new RoutedEventHandler(this.ClickEventHandler);
  }

  /// <summary>
  /// Turns any cell validation error still present in the grid into an exception during the
  /// dialog's own validation step.
  /// </summary>
  private void WindowValidation( DialogWindow window, DialogWindowValidationArgs args )
  {
    if (this._valuesTableView.HasValidationError)
      throw new ASException(CommonResources.ErrorInSave);
  }

  private void ClickEventHandler( object sender, RoutedEventArgs e )
  {
    // Each click builds a new dialog and grid. The grid and view fields are overwritten so the
    // cell handlers below work on the grid that is currently open.
    DialogWindow dialogWindow = new DialogWindow(null);
    dialogWindow.ResizeMode = ResizeMode.CanResize;
    dialogWindow.MaxHeight = 700.0;
    dialogWindow.Caption = string.Format(CommonResources.ParamValuesByUsers, this._parameterCaption);
    this._valuesGrid = dialogWindow.AddGridControl("UsersParam");
    this._valuesTableView = this._valuesGrid.View;
    this._valuesTableView.AllowEditing = this._allowEditingGrid;
    this._valuesGrid.AllowAdd = false;
    this._valuesGrid.AllowDelete = false;
    this._valuesGrid.AllowDuplicate = false;
    this._valuesGrid.ShowButtons = false;
    ((ColumnBase) this._valuesGrid.AddStringColumn("UserName", CommonResources.UserNameWord, 50, true)).AllowEditing = DefaultBoolean.False;
    ((ColumnBase) this._valuesGrid.AddStringColumn("UserDescription", CommonResources.UserDescription, 50, true)).AllowEditing = DefaultBoolean.False;
    // The value column is chosen by the connected control's type, and its field name must match
    // the one filled in the copy loop below. For PopupCalcEditExt the column width is the mask
    // length without commas, so mask "#,###.##" gives 7. If no branch matches, no value column is
    // added.
    if (this.ConnectedControl is CheckEdit)
      this._valuesGrid.AddBooleanColumn("BoolParamValue", CommonResources.Value);
    else if (this.ConnectedControl is PopupCalcEditExt popupCalcEditExt)
      this._valuesGrid.AddNumberColumn("NumParamValue", CommonResources.Value, Convert.ToInt16(((DevExpress.Xpf.Editors.TextEdit) popupCalcEditExt).Mask.Replace(",", "").Length), Convert.ToInt16(popupCalcEditExt.Precision), popupCalcEditExt.AllowNegativeNumbers);
    else if (this.ConnectedControl is SpinEdit spinEdit)
      this._valuesGrid.AddNumberColumn("NumParamValue", CommonResources.Value, Convert.ToInt16(spinEdit.MaxLength));
    else if (this.ConnectedControl is DevExpress.Xpf.Editors.TextEdit textEdit)
      this._valuesGrid.AddStringColumn("StringParamValue", CommonResources.Value, Convert.ToInt16(textEdit.MaxLength), true);
    else if (this.ConnectedControl is TextEditExt textEditExt)
      this._valuesGrid.AddStringColumn("StringParamValue", CommonResources.Value, Convert.ToInt16(textEditExt.MaxLength), true);
    else if (this.ConnectedControl is DropDownControl dropDownControl)
      ((BaseColumn) this._valuesGrid.AddDropDownColumn("StringParamValue", CommonResources.Value, dropDownControl.DataView)).Width = new GridColumnWidth(50.0);
    else if (this.ConnectedControl is MultiSelectDropDownControl)
      this._valuesGrid.AddStringColumn("StringParamValue", CommonResources.Value, 255, true);
    else if (this.ConnectedControl is ComboBoxEditExt comboBoxEditExt)
      this._valuesGrid.AddStringColumn("StringParamValue", CommonResources.Value, Convert.ToInt16(comboBoxEditExt.MaxLength), true);
    this._valuesGrid.AddBooleanColumn("IsDefault", CommonResources.DefaultValue);
    this._valuesTableView.CellValueChanged += new CellValueChangedEventHandler(new SafeEventHandler<CellValueChangedEventArgs>(new EventHandler<CellValueChangedEventArgs>(this.ValuesTableView_CellValueChanged)).Handler);
    this._valuesTableView.ShowingEditor += new ShowingEditorEventHandler(new SafeEventHandler<ShowingEditorEventArgs>(new EventHandler<ShowingEditorEventArgs>(this.ValuesTableView_ShowingEditor)).Handler);
    this._valuesGrid.ClickDropDown += new DocumentGridControl.ClickDropDownEventHandler(new SafeEventHandler<DocumentGridClickDropDownEventArgs>(new EventHandler<DocumentGridClickDropDownEventArgs>(this.ValuesTableView_ClickDropDown)).Handler);
    this._valuesTableView.ValidateCell += new GridCellValidationEventHandler(new SafeEventHandler<GridCellValidationEventArgs>(new EventHandler<GridCellValidationEventArgs>(this.ValuesTableView_ValidateCell)).Handler);
    this._valuesForGrid.Clear();
    // Loaded only once, so later clicks show the edits confirmed in earlier dialogs rather than
    // the service values.
    if (this._paramValues == null)
      this._paramValues = this.GetUserParamValues();
    foreach (UsersParamButton.UsersParamExtendedRow paramValue in this._paramValues)
    {
      UsersParamButton.UsersParamGridRow usersParamGridRow = new UsersParamButton.UsersParamGridRow()
      {
        UserId = paramValue.UserId,
        UserName = paramValue.UserName,
        UserDescription = paramValue.UserDescription,
        DbIsDefault = paramValue.DbIsDefault
      };
      // When the loaded flag was default, the remembered loaded value becomes the connected
      // control's current value, not the value stored for the user.
      usersParamGridRow.DbParamValue = Convert.ToString(usersParamGridRow.DbIsDefault ? this.ParamDefaultValue : paramValue.DbParamValue);
      usersParamGridRow.IsDefault = paramValue.IsDefault;
      // Default rows display the connected control's value. Other rows convert their own string to
      // the column's type, for example "12.5" to 12.5 for number controls.
      if (this.ConnectedControl is CheckEdit)
        usersParamGridRow.BoolParamValue = Convert.ToBoolean(usersParamGridRow.IsDefault ? this.ParamDefaultValue : paramValue.ParamValue);
      else if (this.ConnectedControl is PopupCalcEditExt || this.ConnectedControl is SpinEdit)
        usersParamGridRow.NumParamValue = Convert.ToDecimal(usersParamGridRow.IsDefault ? this.ParamDefaultValue : paramValue.ParamValue);
      else
        usersParamGridRow.StringParamValue = Convert.ToString(usersParamGridRow.IsDefault ? this.ParamDefaultValue : paramValue.ParamValue);
      this._valuesForGrid.Add(usersParamGridRow);
    }
    this._valuesGrid.ItemsSource = this._valuesForGrid;
    dialogWindow.WindowValidation += new DialogWindow.WindowValidationEventHandler(this.WindowValidation);
    // Cancelling leaves _paramValues exactly as it was, so edits made in a cancelled dialog are
    // lost.
    if (!dialogWindow.ShowDialog().Value)
      return;
    // Rebuilt from the grid rows in the same order, converting typed values back to strings.
    this._paramValues.Clear();
    foreach (UsersParamButton.UsersParamGridRow usersParamGridRow in this._valuesForGrid)
    {
      UsersParamButton.UsersParamExtendedRow usersParamExtendedRow = new UsersParamButton.UsersParamExtendedRow()
      {
        UserId = usersParamGridRow.UserId,
        UserName = usersParamGridRow.UserName,
        UserDescription = usersParamGridRow.UserDescription,
        DbIsDefault = usersParamGridRow.DbIsDefault
      };
      usersParamExtendedRow.DbParamValue = Convert.ToString(usersParamExtendedRow.DbIsDefault ? this.ParamDefaultValue : usersParamGridRow.DbParamValue);
      usersParamExtendedRow.IsDefault = usersParamGridRow.IsDefault;
      if (this.ConnectedControl is CheckEdit)
        usersParamExtendedRow.ParamValue = Convert.ToString(usersParamExtendedRow.IsDefault ? this.ParamDefaultValue : usersParamGridRow.BoolParamValue.ToString());
      else if (this.ConnectedControl is PopupCalcEditExt || this.ConnectedControl is PopupCalcEdit || this.ConnectedControl is SpinEdit)
        usersParamExtendedRow.ParamValue = Convert.ToString(usersParamExtendedRow.IsDefault ? this.ParamDefaultValue : usersParamGridRow.NumParamValue.ToString());
      else
        usersParamExtendedRow.ParamValue = Convert.ToString(usersParamExtendedRow.IsDefault ? this.ParamDefaultValue : usersParamGridRow.StringParamValue);
      this._paramValues.Add(usersParamExtendedRow);
    }
  }

  /// <summary>
  /// When IsDefault is ticked on, the row's value cell is reset to the connected control's value.
  /// Unticking it keeps whatever value the cell already shows.
  /// </summary>
  private void ValuesTableView_CellValueChanged( object sender, CellValueChangedEventArgs e )
  {
    UsersParamButton.UsersParamGridRow usersParamGridRow = (UsersParamButton.UsersParamGridRow) this._valuesGrid.Grid.GetRow(e.RowHandle);
    if (usersParamGridRow == null || !(e.Column.Name == "IsDefault") || !usersParamGridRow.IsDefault)
      return;
    if (this.ConnectedControl is CheckEdit)
      usersParamGridRow.BoolParamValue = Convert.ToBoolean(this.ParamDefaultValue);
    else if (this.ConnectedControl is PopupCalcEditExt || this.ConnectedControl is SpinEdit)
      usersParamGridRow.NumParamValue = Convert.ToDecimal(this.ParamDefaultValue);
    else
      usersParamGridRow.StringParamValue = Convert.ToString(this.ParamDefaultValue);
  }

  /// <summary>
  /// For the drop-down value column of a non-default row, this opens a browser over the connected
  /// DropDownControl's data view at the cell's position, seeded with the cell's value. The chosen
  /// row's value member becomes the new cell value. The cast assumes the connected control is a
  /// DropDownControl.
  /// </summary>
  private void ValuesTableView_ClickDropDown( object sender, DocumentGridClickDropDownEventArgs e )
  {
    UsersParamButton.UsersParamGridRow usersParamGridRow = (UsersParamButton.UsersParamGridRow) this._valuesGrid.Grid.GetRow(e.RowHandle);
    if (usersParamGridRow == null || !(e.Column.Name == "StringParamValue") || usersParamGridRow.IsDefault)
      return;
    ModalBrowser modalBrowser = new ModalBrowser(((DropDownControl) this.ConnectedControl).DataView, false, true)
    {
      LookUpValue = e.Value,
      Owner = e.Owner,
      Left = e.Left,
      Top = e.Top,
      SearchString = e.Value
    };
    if (!modalBrowser.Show(e.UpClick))
      return;
    e.NewValue = modalBrowser.DataView.ValueMember(modalBrowser.SelectedRowIndex);
  }

  /// <summary>
  /// Value cells of rows marked default cannot be opened for editing; only their IsDefault box can
  /// change.
  /// </summary>
  private void ValuesTableView_ShowingEditor( object sender, ShowingEditorEventArgs e )
  {
    UsersParamButton.UsersParamGridRow usersParamGridRow = (UsersParamButton.UsersParamGridRow) e.Row;
    if (usersParamGridRow == null || !e.Column.Name.InList("BoolParamValue", "NumParamValue", "StringParamValue") || !usersParamGridRow.IsDefault)
      return;
    e.Cancel = true;
  }

  /// <summary>
  /// Makes one service call for the parameter. Users not found in the user cache are skipped. The
  /// current fields start equal to the loaded ones, so nothing counts as changed until it is
  /// edited.
  /// </summary>
  private List<UsersParamButton.UsersParamExtendedRow> GetUserParamValues()
  {
    List<UsersParamButton.UsersParamExtendedRow> paramValues = new List<UsersParamButton.UsersParamExtendedRow>();
    foreach (ParameterForUsersResponseModel response in Settings.ParametersService.GetValuesForUsersFromService(this._parameterId))
    {
      UsersCacheRow usersCacheRow = Settings.CoreCacheService.User.GetItem(response.UserId, false);
      if (usersCacheRow != null)
        paramValues.Add(new UsersParamButton.UsersParamExtendedRow()
        {
          UserId = response.UserId,
          UserName = usersCacheRow.Name,
          UserDescription = usersCacheRow.Description,
          DbParamValue = response.Value,
          DbIsDefault = response.IsDefault,
          IsDefault = response.IsDefault,
          ParamValue = response.Value
        });
    }
    return paramValues;
  }

  private void ValuesTableView_ValidateCell( object sender, GridCellValidationEventArgs e )
  {
    UsersParamButton.UsersParamGridRow usersParamGridRow = (UsersParamButton.UsersParamGridRow) this._valuesGrid.Grid.GetRow(e.RowHandle);
    string errors = "";
    string error = "";
    // Only the string and number value cells of non-default rows are checked; the boolean column
    // is never validated.
    if (usersParamGridRow == null || usersParamGridRow.IsDefault || !(e.Column.Name == "StringParamValue") && !(e.Column.Name == "NumParamValue"))
      return;
    if (this.ConnectedControl is DropDownControl dropDownControl)
    {
      if (dropDownControl.DataView.Validate(Convert.ToString(e.Value), ref error, ref errors))
        return;
      e.IsValid = false;
      e.ErrorContent = CommonResources.ValueDoesNotExistInTheList;
    }
    else if (this.ConnectedControl is MultiSelectDropDownControl multiSelectDropDownControl)
    {
      IDropDownView dataView = multiSelectDropDownControl.DataView;
      if (e.Value == null)
        return;
      // The value is treated as a comma-separated list, and each part is checked on its own. For
      // example, with "A,B" where B is not in the list, the cell is marked invalid.
      foreach (string input in Convert.ToString(e.Value).Split(','))
      {
        if (!dataView.Validate(input, ref error, ref errors))
        {
          e.IsValid = false;
          e.ErrorContent = CommonResources.ValueDoesNotExistInTheList;
        }
      }
    }
    else if (this.ConnectedControl is ComboBoxEditExt comboBoxEditExt)
    {
      // The combo box's ItemsSource must be an ArrayList; the cell is valid only if the text
      // matches one of its items.
      if (((ArrayList) comboBoxEditExt.ItemsSource).Contains(Convert.ToString(e.Value)))
        return;
      e.IsValid = false;
      e.ErrorContent = CommonResources.ValueDoesNotExistInTheList;
    }
    else
    {
      // For SpinEdit, a value above MaxValue or below MinValue is invalid, and a bound left null
      // is not checked. With MaxValue 10, the value 12 fails. A null value skips the range test
      // and is marked invalid.
      if (!(this.ConnectedControl is SpinEdit spinEdit))
        return;
      if (e.Value != null)
      {
        Decimal value = Convert.ToDecimal(e.Value);
        Decimal? maxValue = spinEdit.MaxValue;
        if (!(value > maxValue.GetValueOrDefault() & maxValue.HasValue))
        {
          Decimal? minValue = spinEdit.MinValue;
          if (!(value < minValue.GetValueOrDefault() & minValue.HasValue))
            return;
        }
      }
      e.IsValid = false;
      e.ErrorContent = CommonResources.ValueDoesNotExistInTheList;
    }
  }

  /// <summary>
  /// The public shape of each row that ChangedParams returns.
  /// </summary>
  public class UsersParamRow
  {
    public int UserId { get; set; }

    public bool IsDefault { get; set; }

    public string ParamValue { get; set; } = "";
  }

  /// <summary>
  /// Adds the loaded state (the Db fields) and the user's display fields, which ChangedParams
  /// compares against the current state.
  /// </summary>
  private class UsersParamExtendedRow : UsersParamButton.UsersParamRow
  {
    public bool DbIsDefault { get; set; }

    public string UserName { get; set; } = "";

    public string UserDescription { get; set; } = "";

    public string DbParamValue { get; set; } = "";
  }

  /// <summary>
  /// Splits the value into one typed property per grid value column; only the property that matches
  /// the connected control is used.
  /// </summary>
  private class UsersParamGridRow : UsersParamButton.UsersParamExtendedRow
  {
    public Decimal NumParamValue { get; set; }

    public bool BoolParamValue { get; set; }

    public string StringParamValue { get; set; } = "";
  }
}
