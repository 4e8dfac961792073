/*
 * Dialog for a bank account directory entry. It edits the code, settlement account, name,
 * currency, next payment order number and default flag. In new or copy mode, typing a settlement
 * account fills in the name from the cached bank list. In edit mode, the code is locked, and the
 * currency and default flag are locked when their conditions hold.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Directories;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using System;
using System.Windows;
using Currency = QuataVik.SME.Core.UI.DropDowns.Currency;

namespace QuataVik.SME.Trade.UI.Directory
{
    [DirectoryWindowAttribute(Trade.Common.SmartEnums.DirectoryTypeSE.AccountInBankConst)]
    public class AccountInBankDialogWindow : DirectoryDialogWindow<AccountInBank>
    {
        #region Вспомогательные

        private TextEditExt _settlAccount;
        private TextEditExt _name;
        private DropDownControl _currCode;
        private TextEditExt _nextNum;
        private CheckEditExt _isDefault;

        #endregion

        // Конструктор по умолчанию
        public AccountInBankDialogWindow(DialogWindowMode mode, Window owner = null)
            : base(mode, owner)
        { }


        public AccountInBankDialogWindow(AccountInBank directory, DialogWindowMode mode = DialogWindowMode.NewMode, Window owner = null)
            : base(directory, mode, owner)
        { }
        // ---------------------------------------------------------------------
        protected override void ConstructUI()
        {
            _code = AddButtonEditControl(Definition.Fields["Code"], 1, false);
            _code.AllowMagicButton = true;
            _code.MagicToolTip = SME.Common.Resources.CodeNextNumbers;
            // The magic button next to the code offers the next numbers; the handler is wrapped in
            // a SafeEventHandler like the other subscriptions.
            _code.MagicClick += new ButtonEditExt.MagicClickEventHandler(new SafeEventHandler<MagicClickEventArgs>(Code_MagicClick).Handler);
            _settlAccount = AddStringControl(Definition.Fields["SettlementAccount"], false);
            _name = AddStringControl(Definition.Fields["Name"], false);
            _currCode = AddDropDownControl(Definition.Fields["Curr"], new Currency(), false, true);
            _nextNum = AddStringControl(Definition.Fields["NextPayOrdNumber"], false);
            _isDefault = AddBooleanControl(Definition.Fields["IsDefault"], false);
            _settlAccount.EditValueChanged += new SafeEventHandler<RoutedEventArgs>(SettlAccount_EditValueChanged).Handler;
            // The code is read-only when editing, so focus goes to the name instead.
            if (Mode == DialogWindowMode.EditMode)
            {
                SetFocusOnActivation = _name;
            }
        }
        protected override void SetControlsReadOnlyInner()
        {
            base.SetControlsReadOnlyInner();
            _code.IsReadOnly = (Mode == DialogWindowMode.EditMode);
            // Currency is locked only in edit mode and only when the trade service reports entries
            // for this settlement account. This check makes a service call each time read-only
            // state is applied.
            _currCode.IsReadOnly = Mode == DialogWindowMode.EditMode && TradeSettings.CreateTradeClient().CommonServices.CheckEntriesExistenceByBank((string)_settlAccount.EditValue);
            // An account that is already the default cannot be unchecked here, while a non-default
            // account can still be made default.
            _isDefault.IsReadOnly = Mode == DialogWindowMode.EditMode && Convert.ToBoolean(_isDefault.IsChecked);
        }
        private void SettlAccount_EditValueChanged(object sender, RoutedEventArgs e)
        {
            if (Mode == DialogWindowMode.NewMode || Mode == DialogWindowMode.CreateCopyMode)
            {
                if (!string.IsNullOrWhiteSpace(_settlAccount.Text))
                {
                    // The bank is found from the settlement account. The name is replaced only
                    // when a bank code comes back, so an unknown account leaves any typed name in
                    // place.
                    string name = Settings.CoreCacheService.Bank.GetBankCaptionBySettlementAccount(_settlAccount.Text, out string bankCode);
                    if (!string.IsNullOrWhiteSpace(bankCode))
                    {
                        _name.EditValue = name;
                        // The name is revalidated because it was set in code, not typed.
                        _name.DoValidate();
                    }
                }
            }
        }

        // ---------------------------------------------------------------------
        protected override void UpdateDataViewPanel(DataViewPanel dvp)
        {
            // Saving a default account triggers a full refresh of the panel instead of the base
            // update.
            if (Directory.IsDefault)
            {
                dvp.Refresh();
            }
            else
            {
                base.UpdateDataViewPanel(dvp);
            }
        }

    }

}
