/*
 * Bank-account drop-down whose value is either the account code or the settlement account,
 * depending on IsKeySettlAccount. Each constructor passes that same flag to the provider before
 * filling columns, so the provider, the column setup and ValueMember, ValueMemberLength and
 * CommentMember agree. Setting the property later changes only those three methods, not the
 * provider or the columns. ApplyParametersToDataProvider copies CurrCode and BankingMode into the
 * provider parameters, and ReloadMode is ReloadAlways.
 */
using System.Windows;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Client.Data.Directories;

namespace QuataVik.SME.Trade.UI.DropDown {
    [DropDownAttribute((short)1)]
    public class AccountInBanks : DropDownView<DropDownDataProvider.AccountInBankDataProvider.DataRow,DropDownDataProvider.AccountInBankDataProvider.Param> {
        /// <summary>
        /// Keys on Code and sorts by IsDefault, then Code.
        /// </summary>
        public AccountInBanks() {
            IsKeySettlAccount = false;
            BankingMode = "";
            DataProvider = new DropDownDataProvider.AccountInBankDataProvider(IsKeySettlAccount);
            FillColumnsFromDataProvider();
            Columns.AddSorting("IsDefault", true);
            Columns.AddSorting("Code", false);
        }

        /// <summary>
        /// Delegates with IsKeySettlAccount true, so a call that passes a banking mode keys on the
        /// settlement account. A call with no arguments binds to the parameterless constructor
        /// instead, which keys on Code.
        /// </summary>
        public AccountInBanks(string bankigMode = "") : this(true, bankigMode)
        {

        }

        public AccountInBanks(bool isKeySettlAccount, string bankigMode = "") {
            IsKeySettlAccount = isKeySettlAccount;
            BankingMode = bankigMode;
            DataProvider = new DropDownDataProvider.AccountInBankDataProvider(isKeySettlAccount);
            FillColumnsFromDataProvider();
            // Only in settlement-account mode are the columns moved, and the second sort key
            // follows the same choice.
            if (IsKeySettlAccount) Columns.Move("Code", "SettlAccount");
            Columns.AddSorting("IsDefault", true);
            Columns.AddSorting(IsKeySettlAccount ? "SettlAccount" : "Code", false);
        }

        public bool IsKeySettlAccount { get; set; }

        public string CurrCode { get; set; } = string.Empty;
        public string BankingMode { get; set; } = string.Empty;


        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.CurrCode = CurrCode;
            ParametersProvider.BankingMode = BankingMode;
        }

        public override ReloadMode ReloadMode => ReloadMode.ReloadAlways;

        public override short ValueMemberLength()
        {
            // 22 characters for a settlement account, 8 for a code.
            return IsKeySettlAccount ? (short)22 : (short)8;
        }

        public override string ValueMember(int index)
        {
            return IsKeySettlAccount ? Data[index].SettlAccount : Data[index].Code;
        }

        public override string CommentMember(int index)
        {
            // In settlement-account mode the comment repeats the value instead of showing the
            // caption.
            return IsKeySettlAccount ? Data[index].SettlAccount : Data[index].Caption;
        }
    }
}
