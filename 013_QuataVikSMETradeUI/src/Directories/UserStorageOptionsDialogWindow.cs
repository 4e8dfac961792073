/*
 * Edits one user's rights on one storage through four flags that form a chain. Negative expense is
 * editable only while operations are allowed, and zero-cost sales only while negative expense is
 * allowed. Clearing an upper flag also clears the flag below it. Initial states come from the grid
 * row focused in the hosting view panel, and after saving, that panel's row is refreshed by
 * storage and user id.
 */
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.UI.DropDown;
using System;
using System.Windows;

namespace QuataVik.SME.Trade.UI.Directories
{
  [DirectoryWindow(Trade.Common.SmartEnums.DirectoryTypeSE.UserStorageOptionsConst)]
  public class UserStorageOptionsDialogWindow : DirectoryDialogWindow<UserStorageOptions>
  {
    private CheckEditExt _allowOper;
    private CheckEditExt _allowView;
    private CheckEditExt _allowNegExp;
    private CheckEditExt _salesWithZeroCost;

    public UserStorageOptionsDialogWindow(DialogWindowMode mode, Window owner = null)
      : base(mode, owner)
    {
    }

    public UserStorageOptionsDialogWindow(UserStorageOptions directory, DialogWindowMode mode = DialogWindowMode.EditMode, Window owner = null) :
      base(directory, mode, owner)
    {
    }

    protected override void ConstructUI()
    {
      // The focused row is cast to a storage-options row, and its Caption becomes the window
      // title.
      UserStorageOptionsDataProvider.DataRow dataRow = (UserStorageOptionsDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
      //передать заголовок
      Caption = dataRow.Caption;

      //Передать режим редактирования
      Mode = Mode;

      //Передать сведения о номере раздела документации
      HelpId = HelpId;

      // Создаём элементы на форме
      DropDownControl storage = AddDropDownControl(Definition.Fields["Code"],
        new Storages(), false, true);
      // The storage identifies the row being edited, so it stays fixed.
      storage.IsReadOnly = true;

      _allowOper = AddBooleanControl(Definition.Fields["AllowOper"]);
      _allowOper.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(Allow_EditValueChanged);

      _allowView = AddBooleanControl(Definition.Fields["AllowReportView"]);

      _allowNegExp = AddBooleanControl(Definition.Fields["AllowNegExp"]);
      // Both lower flags start read-only. The handlers below are the only code here that unlocks
      // them.
      _allowNegExp.IsReadOnly = true;
      _allowNegExp.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(AllowNegExp_EditValueChanged);

      _salesWithZeroCost = AddBooleanControl(Definition.Fields["SalesWithZeroCost"]);
      _salesWithZeroCost.IsReadOnly = true;

      // выполнить зачитку из DataRow если нужно
      if (dataRow != null)
      {
        // Check states are copied from the grid row, replacing whatever the base loaded for these
        // fields.
        _allowOper.IsChecked = dataRow.AllowOper;
        _allowView.IsChecked = dataRow.AllowReportView;
        _allowNegExp.IsChecked = dataRow.AllowNegativExp;
        _salesWithZeroCost.IsChecked = dataRow.SalesWithZeroCost;
      }

      SetFocusOnActivation = _allowOper;

    }

    private void Allow_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
      try
      {
        // Unchecking operations locks and clears negative expense, and checking it unlocks that
        // flag again. IsChecked.Value throws when the state is null, and any exception goes to
        // Settings.ErrorHandler instead of leaving the handler.
        _allowNegExp.IsReadOnly = !_allowOper.IsChecked.Value;
        if (_allowNegExp.IsReadOnly)
          _allowNegExp.IsChecked = false;
      }
      catch (Exception ex)
      {
        Settings.ErrorHandler(ex, true);
      }
    }

    private void AllowNegExp_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
    {
      try
      {
        // Clearing is done before the lock is recomputed, so with negative expense off, zero-cost
        // sales ends up both unchecked and locked. With it on, zero-cost sales becomes editable
        // and keeps its value.
        if (_allowNegExp.IsChecked.Value == false)
          _salesWithZeroCost.IsChecked = false;
        _salesWithZeroCost.IsReadOnly = !_allowNegExp.IsChecked.Value;
      }
      catch (Exception ex)
      {
        Settings.ErrorHandler(ex, true);
      }
    }

    protected override void UpdateDataViewPanel(DataViewPanel dvp)
    {
      // The key is built from the panel's focused row, so that row must still be the edited one
      // when the update runs.
      UserStorageOptionsDataProvider.DataRow dataRow = (UserStorageOptionsDataProvider.DataRow)dvp.FocusedRow();
      UserStorageOptionsDataProvider.DataRow.UserStorageOptionsRowKey key = new UserStorageOptionsDataProvider.DataRow.UserStorageOptionsRowKey()
      {
        Storage = dataRow.Storage,
        UserId = dataRow.UserId
      };
      dvp.Update(key);
    }
  }
}
