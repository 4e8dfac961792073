/*
 * Lists saved dialog value templates with the Id, UserId and Body columns hidden. The focused
 * template or the selected templates can be deleted through the dialog service. The focused
 * template can also be copied to other users through a nested dialog. After each change the panel
 * is updated with the affected template ids, so only those rows are reloaded.
 */
using System.Windows;
using System.Windows.Input;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Common;

namespace QuataVik.SME.Core.UI.DataViews.MetaData;

[DataView(Common.SmartEnums.DataProviderTypeSE.DialogValueTemplatesConst)]
public class DialogValuesTemplates : DataView<DialogValueTemplatesDataProvider.DataRow,
  DialogValueTemplatesDataProvider.Param>
{
  public DialogValuesTemplates()
  {
    DataProvider = new DialogValueTemplatesDataProvider(Settings.CreateApiClient());
    FillColumnsFromDataProvider();
    Columns["Id"].Visible = false;
    Columns["UserId"].Visible = false;
    Columns["Body"].Visible = false;
  }

  public override LoadIndication LoadingIndication => LoadIndication.Always;
  /// <summary>
  /// Single delete and copy follow AllowOperation, while deleting a selection is always allowed.
  /// </summary>
  public override bool AllowDelete => AllowOperation;
  public override bool AllowCreateCopy => AllowOperation;
  public override bool AllowDeleteSelected => true;

  public override void CreateCopy()
  {
    var createCopyDialog = new CopyDialog();
    // The copy runs only when the dialog closes with a true result; cancelling leaves everything
    // unchanged.
    if (createCopyDialog.ShowDialog()!.Value)
    {
      createCopyDialog.CopyValues();
    }
  }

  public override void Delete()
  {
    // With no focused row, the method returns without deleting anything.
    var currentRow = (DialogValueTemplatesDataProvider.DataRow?)Settings.HostingEnvironment.CurrentViewPanel!.FocusedRow();
    if (currentRow == null)
    {
      return;
    }

    Settings.DialogService.DeleteTemplate(currentRow.Id);
    // The deleted row's id is passed to the panel so that it can update that row after the
    // removal.
    Settings.HostingEnvironment.CurrentViewPanel.Update(currentRow.Id);
  }

  public override void DeleteSelected()
  {
    // The ids of all selected rows are sent to the service as one batch and then passed to the
    // panel as a list of keys.
    var nums = Settings.HostingEnvironment.CurrentViewPanel!.GetSelectedRows<DialogValueTemplatesDataProvider.DataRow>().Select(r => r.Id);
    Settings.DialogService.DeleteTemplates(nums);
    Settings.HostingEnvironment.CurrentViewPanel.Update(nums.Cast<object>().ToList());
  }

  /// <summary>
  /// Reads the focused row when it is built, so it must be created while a template row is focused.
  /// The dialog, user and template names are shown read-only, and only the user multi-select can be
  /// edited.
  /// </summary>
  private sealed class CopyDialog : DialogWindow
  {
    private readonly TextEditExt _dialogNameControl;
    private readonly TextEditExt _userNameControl;
    private readonly TextEditExt _templateNameControl;
    private readonly MultiSelectDropDownControl _userNames;
    private readonly DialogValueTemplatesDataProvider.DataRow _currentRow;

    public CopyDialog()
      : base()
    {
      Mode = DialogWindowMode.CreateCopyMode;
      Caption = Common.Resources.DialogValuesGroup;
      _currentRow = (DialogValueTemplatesDataProvider.DataRow?)Settings.HostingEnvironment.CurrentViewPanel!.FocusedRow();
      _dialogNameControl = AddStringControl("_dialogNameControl", Common.Resources.DialogName, 30, false, false);
      _dialogNameControl.EditValue = _currentRow.Group;
      _dialogNameControl.IsReadOnly = true;
      _userNameControl = AddStringControl("_userNameControl", Common.Resources.User, 50, false, false);
      _userNameControl.EditValue = _currentRow.UserName;
      _userNameControl.IsReadOnly = true;
      _templateNameControl = AddStringControl("_templateNameControl", Common.Resources.ValuesGroupName, 100, true, false);
      _templateNameControl.EditValue = _currentRow.Caption;
      _templateNameControl.IsReadOnly = true;
      _userNames = AddMultiSelectDropDownControl("_userNames", Common.Resources.Users, new UsersFilter(), true, false);
    }

    internal void CopyValues()
    {
      Mouse.OverrideCursor = Cursors.Wait;
      // The selection string is split on commas, for example "u1,u2" becomes two user names passed
      // to the copy call.
      var userNames = _userNames.SelectedString.Split(',');
      var agruments = Settings.DialogService.CopyTemplate(_currentRow.Id, userNames);
      // The panel is updated only with the values the copy call returned, and only when it
      // returned any.
      if (agruments.Count > 0)
      {
        Settings.HostingEnvironment.CurrentViewPanel!.Update(agruments.Cast<object>().ToList());
      }
      Mouse.OverrideCursor = null;
    }
  }
}
