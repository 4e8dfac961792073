/*
 * Edits one user's permission to use one cash desk. The window opens on the row focused in the
 * hosting view panel, taking its caption from that row, shows the cash desk locked and leaves only
 * the Allow flag editable. After saving, the grid row is refreshed by cash desk and user id.
 */
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.UI.DropDown;
using System.Windows;

namespace QuataVik.SME.Trade.UI.Directories
{
  [DirectoryWindow(Trade.Common.SmartEnums.DirectoryTypeSE.UserCashesAccessConst)]
  public class UserCashesAccessDialogWindow : DirectoryDialogWindow<UserCashesAccess>
  {
    private CheckEditExt _allow;
    private DropDownControl _dropDown;

    public UserCashesAccessDialogWindow(DialogWindowMode mode, Window owner = null)
      : base(mode, owner)
    {
    }

    public UserCashesAccessDialogWindow(UserCashesAccess directory, DialogWindowMode mode = DialogWindowMode.EditMode, Window owner = null) :
      base(directory, mode, owner)
    {
    }
    
    protected override void ConstructUI()
    {
      // The currently focused row of the hosting panel is cast to a cash-access row, so this
      // window expects to be opened from that grid.
      UserCashesAccessDataProvider.DataRow dataRow = (UserCashesAccessDataProvider.DataRow)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();
      //передать заголовок
      Caption = dataRow.Caption;

      //Передать режим редактирования
      Mode = Mode;

      //Передать сведения о номере раздела документации
      HelpId = HelpId;
      // Создаём элементы на форме

      _dropDown = AddDropDownControl(Definition.Fields["Code"],
        new Cashes(true, false), true, true);
      // The cash desk identifies the row being edited and stays fixed. Only the Allow flag
      // changes.
      _dropDown.IsReadOnly = true;

      _allow = AddBooleanControl(Definition.Fields["Allow"]);

      SetFocusOnActivation = _allow;

    }

    protected override void UpdateDataViewPanel(DataViewPanel dvp)
    {
      // The key comes from the panel's focused row rather than from the edited record, so that row
      // must still be focused when the update runs.
      UserCashesAccessDataProvider.DataRow dataRow = (UserCashesAccessDataProvider.DataRow)dvp.FocusedRow();
      UserCashesAccessDataProvider.DataRow.UserCashesAccessRowKey key = new UserCashesAccessDataProvider.DataRow.UserCashesAccessRowKey()
      {
        CashDesk=dataRow.CashDesk,
        UserId=dataRow.UserId
      };
      dvp.Update(key);
    }
  }
}
