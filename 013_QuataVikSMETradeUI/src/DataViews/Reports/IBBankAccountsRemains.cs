/*
 * Builds a report view whose only parameter, "Account", holds a multi-select string of bank
 * accounts, and hands that selection to IBBankAccountsRemainsDataProvider. The nested dialog fills
 * its account drop-down only with accounts in internet-banking mode and copies the choice back
 * through the Account property. ApplyParametersToDataProvider then splits the stored string for
 * the provider. Before the dialog accepts input, its validation requires all chosen accounts to
 * belong to one bank and a successful internet-bank login for them.
 */
using System;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.HelpClasses;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.UI.DataViewDataProvider.Reports;
using QuataVik.SME.Trade.UI.DropDown;
using DevExpress.Xpf.LayoutControl;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DataViews.Reports
{
    [DataViewAttribute(22)]
    public class IBBankAccountsRemains : DataView<IBBankAccountsRemainsDataProvider.DataRow,IBBankAccountsRemainsDataProvider.Param>
    {
        public IBBankAccountsRemains()
        {
            DataProvider = new IBBankAccountsRemainsDataProvider();
            // The "Account" key registered here, with an empty default, is the same key the
            // Account property reads and writes.
            AddParameter("Account", CommonResources.Account, "");
            FillColumnsFromDataProvider();
        }
        
        public override string HelpId => "CashBank_OnlineQueries_AccountsRemains";
        public override bool DialogSupported => true;
        public override DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }

        protected override void ApplyParametersToDataProvider()
        {
            // The view keeps the selection as one string, and SplitSelected turns it into the
            // value the provider expects.
            ParametersProvider.Account = Account.SplitSelected();
        }

        public string Account
        {
            get => (string)Parameters["Account"].Value;
            set => Parameters["Account"].Value = value;
        }
        private class DataViewDialog: DataViewParametersDialogWindow
        {
            private readonly IBBankAccountsRemains _dataView;
            private readonly MultiSelectDropDownControl _account;

            /// <summary>
            /// Outside refresh mode a store-values button is added. The drop-down starts from the
            /// saved parameter only when useParamValues is true, and empty otherwise.
            /// </summary>
            public DataViewDialog(IBBankAccountsRemains dataView, bool useParamValues, bool isRefreshMode) : base(dataView) 
            {
                _dataView = dataView;
                Caption = _dataView.Caption;
                LayoutGroupExt groupHorisontal = AddHorizontalLayoutGroup();
                if (!isRefreshMode)
                {
                    AddStoreValuesButton(groupHorisontal);
                }
                
                _account = AddMultiSelectDropDownControl(groupHorisontal,"Account", CommonResources.Account,
                    new AccountInBanks(true, BankingModesSE.InternetBank.Value));
                
                _account.SelectedString = useParamValues ? _dataView.Account : "";
            }

            /// <summary>
            /// Both arguments are ignored; the dialog's current selection always overwrites the
            /// view's Account parameter.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                _dataView.Account = _account.SelectedString;
            }
            
            /// <summary>
            /// The base checks run first, then the bank and login checks. Any exception on the way,
            /// including indexing an empty selection, is sent to Settings.ErrorHandler and marks
            /// the dialog invalid.
            /// </summary>
            protected override void DialogValidation(DialogWindowValidationArgs args)
            {
                try
                {
                    base.DialogValidation(args);
                    var selectedList = _account.SelectedList();
                    SettlementAccountHelper.CheckBelongToSameBank(selectedList);
                    // Only the first account is passed, because CheckBelongToSameBank above
                    // already required the whole selection to share one bank. A blank result from
                    // EnsureLoggedIn rejects the dialog.
                    if (string.IsNullOrWhiteSpace(InternetBankService.EnsureLoggedIn(selectedList[0])))
                    {
                        args.isValid = false;
                    }
                }
                catch (Exception exception)
                {
                    Settings.ErrorHandler(exception);
                    args.isValid = false;
                }
            }
        }
    }
}
