/*
 * Shows partners' bank accounts, optionally limited to one partner by the PartnerCode parameter.
 * That parameter is passed to PartnerAccountsInBankDataProvider before loading, and it also sets
 * the caption and hides the partner columns. Add and CreateCopy open the account dialog against
 * ParentViewPanel and tell it whether the list is filtered to a partner. A copy is built by the
 * directory service from the focused row's key serialized as JSON.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Directory;
using CommonResources = QuataVik.SME.Common.Resources;
using Resources = QuataVik.SME.Trade.Common.Resources;
using PartnerAccountInBankModel = QuataVik.SME.Trade.Common.Models.Directories.PartnerAccountInBank;

namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// "Банковские счета партнеров - список" View
    /// </summary>
    [DataView(DataProviderTypeSE.PartnerAccountsInBankConst)]
    public class PartnerAccountInBank :
        TradeDirectoryDataView<PartnerAccountsInBankDataProvider.DataRow, PartnerAccountsInBankDataProvider.Param>
    {
        public override short DirectoryType => DirectoryTypeSE.PartnerAccountsInBank;

        public override string HelpId => "Purchases_Lists_Partnerssublists_PartnerSettlementAccounts";

        public PartnerAccountInBank() : base()
        {
            DataProvider = new PartnerAccountsInBankDataProvider(TradeSettings.CreateTradeClient());

            FillColumnsFromDataProvider();

            // Registers the parameter that the PartnerCode property reads and writes by name; the
            // two names must match.
            AddParameter("PartnerCode", CommonResources.Partner, "", "", true);
        }

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.PartnerCode = PartnerCode;
        }

        public override string Caption
        {
            get
            {
                // With a filter, the partner's code and name from the trade cache are appended.
                // For example, code 001 named Alpha gives the title followed by ", 001 - Alpha".
                if (string.IsNullOrWhiteSpace(PartnerCode))
                    return Resources.PartnersAccountsInBank;

                PartnerCacheRow partner = TradeSettings.TradeCacheService.Partner.GetItem(PartnerCode, false);
                return CommonResources.PartnerAccountsInBank + ", " + partner.PartCode + " - " + partner.Caption;
            }
        }

        #region Filter parameters

        public string PartnerCode
        {
            get => (string)Parameters[nameof(PartnerCode)].Value;
            set => Parameters[nameof(PartnerCode)].Value = value;
        }
        #endregion

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);

            // PartID is always hidden; the partner code and name columns are shown only when no
            // partner filter is set.
            dvp.Set_ColumnVisible("PartID", false);

            dvp.Set_ColumnVisible("PartCode", string.IsNullOrWhiteSpace(PartnerCode));
            dvp.Set_ColumnVisible("PartCaption", string.IsNullOrWhiteSpace(PartnerCode));

            // The default sort applies only while the panel is unsorted: by partner code, then the
            // default account first, then by SettlAccount.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("PartCode", DevExpress.Data.ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("IsDefault", DevExpress.Data.ColumnSortOrder.Descending);
                dvp.Set_ColumnSortOrder("SettlAccount", DevExpress.Data.ColumnSortOrder.Ascending);
            }
        }

        public override void Add()
        {
            PartnerAccountsInBankDataProvider.DataRow focusedRow = (PartnerAccountsInBankDataProvider.DataRow)ParentViewPanel.FocusedRow();

            var window = new PartnerAccountInBankDialogWindow(DialogWindowMode.NewMode)
            {
                DVPId = ParentViewPanel.Id,
                IsFilteredPartner = !string.IsNullOrWhiteSpace(PartnerCode)
            };

            // The filter partner takes precedence over the focused row. With no filter and no
            // focused row, the code is empty.
            window.Directory.Code = string.IsNullOrWhiteSpace(PartnerCode) ? (focusedRow?.PartCode ?? "") : PartnerCode;

            window.ShowDialog();
        }

        public override void CreateCopy()
        {
            // The copy source is identified by the directory type together with the focused row's
            // key serialized to JSON.
            PartnerAccountInBankModel doc = DirectoryService.CreateCopy<PartnerAccountInBankModel>(
                DirectoryType, System.Text.Json.JsonSerializer.Serialize(GetKey(ParentViewPanel.FocusedRow()))
            );

            var window = new PartnerAccountInBankDialogWindow(doc, DialogWindowMode.CreateCopyMode)
            {
                DVPId = ParentViewPanel.Id,
                IsFilteredPartner = !string.IsNullOrWhiteSpace(PartnerCode)
            };

            window.ShowDialog();
        }
    }
}
