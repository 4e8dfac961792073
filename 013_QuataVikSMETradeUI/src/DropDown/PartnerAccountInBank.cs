/*
 * Lists partner settlement accounts in banks, for one partner or for all partners when the code is
 * empty. It is registered with DropDownAttribute under the partner-accounts constant. Rows are
 * sorted by IsDefault and then by account number. Picking a row yields the account number, up to
 * 50 characters, as the value and its caption as the comment.
 */
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Trade.Common;
using static QuataVik.SME.Trade.UI.DropDownDataProvider.PartnerAccountsInBankDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown;

/// <summary>
/// Счета контрагентов
/// </summary>
[DropDownAttribute(Trade.Common.SmartEnums.DropDownTypeSE.PartnerAccountInBanksConst)]
public class PartnerAccountInBank : DropDownView<DataRow, Param>
{
    public string PartnerCode { get; set; }

    /// <summary>
    /// True only for an exactly empty code, so a null code also hides the partner columns.
    /// </summary>
    private bool ShowPartColumn => PartnerCode == string.Empty;

    public PartnerAccountInBank(string partnerCode = "")
    {
        PartnerCode = partnerCode;
        DataProvider = new DropDownDataProvider.PartnerAccountsInBankDataProvider();
        FillColumnsFromDataProvider();

        // With a partner code set, every row belongs to that partner, so its code and caption
        // columns would repeat on each row.
        if (!ShowPartColumn)
        {
            Columns["PartCode"].Visible = false;
            Columns["PartCaption"].Visible = false;
        }
        // Sorting by IsDefault is added first, so it takes precedence over sorting by
        // SettlAccount.
        Columns.AddSorting("IsDefault", true);
        Columns.AddSorting("SettlAccount", false);

    }

    public override string HelpId => "Purchases_Lists_Partnerssublists_PartnerSettlementAccounts";

    protected override void ApplyParametersToDataProvider()
    {
        ParametersProvider.PartnerCode = PartnerCode;
    }

    public override ReloadMode ReloadMode => ReloadMode.ReloadAlways;

    public override short ValueMemberLength() => 50;

    public override string ValueMember(int index) => Data[index].SettlAccount;
    public override string CommentMember(int index) => Data[index].Caption;

}
