/*
 * Contract drop-down that lists one partner's contracts, or, when PartnerCode is blank, contracts
 * of all partners with the partner columns shown. isValueMemberPartner switches the value from the
 * 3-character contract code to the 20-character partner code, with PartCaption as comment.
 * KeyMember returns the PartCode/Contract pair either way. Bonus settings read once at
 * construction decide which of Bonus, Point and ExportedToDiscountServer are hidden. AddNew and
 * Edit open a partner editor and, on confirmation, return the partner code and name. They also
 * clear DataLoadedAtLeastOnce and send bonus-card data to the discount server when that applies.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.UI.Directories;
using QuataVik.SME.Trade.UI.Directory;
using System.Windows;
using QuataVik.SME.Trade.UI.Documents.Goods;
using QuataVik.SME.Trade.UI.Services;

#pragma warning disable S121 // Control structures should use curly braces

namespace QuataVik.SME.Trade.UI.DropDown
{
    public class Contracts : DropDownView<DropDownDataProvider.ContractDataProvider.DataRow, DropDownDataProvider.ContractDataProvider.Param>
    {
        private readonly bool _useBonus;
        private readonly string _bonusType;
        private readonly bool _useDiscountServer;

        /// <summary>
        /// The filter properties and _isValueMemberPartner are set before the column logic below,
        /// because showPartnerColumn reads PartnerCode and the column and sorting decisions read
        /// both.
        /// </summary>
        public Contracts(string partnerCode = "", string currCode = "", bool isExceptCurrCodeNCC = false, bool isFilterBySuppliers = false, bool isFilterByCustomers = false, bool isValueMemberPartner = false, bool showOnlyBonusCards = false)
        {
            PartnerCode = partnerCode;
            CurrCode = currCode;
            IsExceptCurrCodeNCC = isExceptCurrCodeNCC;
            IsFilterBySuppliers = isFilterBySuppliers;
            IsFilterByCustomers = isFilterByCustomers;
            ShowOnlyBonusCards = showOnlyBonusCards;
            _isValueMemberPartner = isValueMemberPartner;
            DataProvider = new DropDownDataProvider.ContractDataProvider();
            FillColumnsFromDataProvider();

            _useBonus = TradeSettings.ParametersService.UseBonus();
            _bonusType = TradeSettings.ParametersService.BonusType();
            // The discount server counts only when bonuses are in use, so _useDiscountServer true
            // implies _useBonus true.
            _useDiscountServer = _useBonus && TradeSettings.ParametersService.ConnectTob2bquatavikDiscountServer();

            // Partner columns stay visible when no partner is fixed or when the partner code is
            // the value. Example: PartnerCode "" keeps them; a set PartnerCode with contract
            // values hides them.
            if (!showPartnerColumn && !isValueMemberPartner) {
                Columns["PartCode"].Visible = false;
                Columns["PartCaption"].Visible = false;
                Columns["PartTaxCode"].Visible = false;
                Columns["PartPhone"].Visible = false;
                Columns["PartGroup"].Visible = false;
                Columns["PartGroupName"].Visible = false;
            }

            if (!_useBonus) {
                Columns["Bonus"].Visible = false;
                Columns["Point"].Visible = false;
                Columns["ExportedToDiscountServer"].Visible = false;
            } else {
                // A percent bonus type hides Point and any other type hides Bonus, so at most one
                // of the two stays visible.
                if (_bonusType == BonusTypeSE.ByPercent.Value) Columns["Point"].Visible = false;
                else Columns["Bonus"].Visible = false;
                if (!_useDiscountServer) Columns["ExportedToDiscountServer"].Visible = false;
            }

            // Resulting sort order: PartCode when partners are listed or keyed, then IsDefault,
            // then Contract unless the partner code is the value.
            if (showPartnerColumn | isValueMemberPartner) {
                Columns.AddSorting("PartCode", false);
            }
            Columns.AddSorting("IsDefault", true);

            if (!_isValueMemberPartner) Columns.AddSorting("Contract", false);
        }

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.PartnerCode = PartnerCode;
            ParametersProvider.CurrCode = CurrCode;
            ParametersProvider.IsExceptCurrCodeNCC = IsExceptCurrCodeNCC;
            ParametersProvider.IsFilterBySuppliers = IsFilterBySuppliers;
            ParametersProvider.IsFilterByCustomers = IsFilterByCustomers;
            ParametersProvider.ShowOnlyBonusCards = ShowOnlyBonusCards;
        }

        public override string Caption
        {
            get
            {
                // With no fixed partner the title is the generic contract caption. Otherwise the
                // partner is looked up in the cache, and a code missing from the cache throws
                // ASException.
                if (showPartnerColumn) return SME.Common.Resources.Contract;
                PartnerCacheRow partnerRow = TradeSettings.TradeCacheService.Partner.GetItem(PartnerCode);
                if (partnerRow == null) throw new ASException(string.Format(Trade.Common.Resources.PartnerIDIsNotExist, PartnerCode));
                return string.Format(Trade.Common.Resources.PartnerContracts, partnerRow.PartCode, partnerRow.Caption);
            }
        }

        /// <summary>
        /// Adding and editing depend on partner directory rights, since both actions open a partner
        /// editor.
        /// </summary>
        public override bool AddNewSupported => TradeSettings.UserAccessService.GetDirectoryPermission(DirectoryTypeSE.Partner).AllowAdd;

        public override bool EditSupported => TradeSettings.UserAccessService.GetDirectoryPermission(DirectoryTypeSE.Partner).AllowEdit;

        public override ReloadMode ReloadMode => ReloadMode.ReloadAlways;

        public string PartnerCode { get; set; } = string.Empty;

        public string CurrCode { get; set; } = string.Empty;

        public bool IsExceptCurrCodeNCC { get; set; }

        public bool IsFilterBySuppliers { get; set; }

        public bool IsFilterByCustomers { get; set; }

        public bool ShowOnlyBonusCards { get; set; }

        /// <summary>
        /// True for a null, empty or whitespace PartnerCode, meaning no single partner filters the
        /// list.
        /// </summary>
        private bool showPartnerColumn => string.IsNullOrWhiteSpace(PartnerCode);

        public override short ValueMemberLength()
        {
            return (short)(_isValueMemberPartner ? 20 : 3);
        }

        public override string ValueMember(int index)
        {
            return _isValueMemberPartner ? Data[index].PartCode : Data[index].Contract;
        }

        public override string CommentMember(int index)
        {
            return _isValueMemberPartner ? Data[index].PartCaption : Data[index].Caption;
        }

        private readonly bool _isValueMemberPartner;

        public override bool KeyMemberSupported => true;

        /// <summary>
        /// Supplies both PartCode and Contract, so a row is identified by the pair whichever of the
        /// two is the visible value.
        /// </summary>
        public override object KeyMember(int index)
        {
            return new DropDownDataProvider.ContractDataProvider.DataRow.Key() { PartCode = Data[index].PartCode, Contract = Data[index].Contract };
        }

        public override bool AddNew(ref string value, ref string comment, Window owner, double top, double left)
        {
            return AddOrEdit(ref value, ref comment, true, owner, top, left);
        }
        public override bool Edit(ref string value, ref string comment, Window owner, double top, double left, object selectedRow)
        {
            return AddOrEdit(ref value, ref comment, false, owner, top, left);
        }

        /// <summary>
        /// Shared by AddNew and Edit. isNew chooses between creating a blank partner and loading
        /// the partner whose code is in value.
        /// </summary>
        private bool AddOrEdit(ref string value, ref string comment, bool isNew, Window owner, double top, double left)
        {
            bool result = false;

            POWindow<Partner> poWindow;
            // A bill window in buyer quick mode gets the short partner form; any other owner gets
            // the full partner document window.
            if (owner is MTBillWindow mtBillWindow && mtBillWindow.UseBuyerAddOrEditQuickMode)
            {
                poWindow = isNew ? new PartnerDocumentQuickModeWindow((Partner)TradeSettings.DirectoryService.Create(DirectoryTypeSE.Partner))
                                 : new PartnerDocumentQuickModeWindow((Partner)TradeSettings.DirectoryService.Load(DirectoryTypeSE.Partner, value, false));
            }
            else
            {
                poWindow = isNew ? (PartnerDocumentWindow)TradeSettings.DirectoryService.CreatePOWindow(DirectoryTypeSE.Partner)
                                 : (PartnerDocumentWindow)TradeSettings.DirectoryService.CreatePOWindow(TradeSettings.DirectoryService.Load(DirectoryTypeSE.Partner, value, false));
            }
            
            poWindow.Owner = owner;
            poWindow.Top = top;
            poWindow.Left = left;
            // The dialog result is read with .Value. When it is not true, value and comment stay
            // untouched and false is returned.
            if (poWindow.ShowDialog(isNew ? WindowViewMode.NewCreate : WindowViewMode.Edit).Value) {
                // Cleared so the list data counts as not yet loaded after the partner was created
                // or changed.
                DataLoadedAtLeastOnce = false;
                result = true;
                value = poWindow.PO.Code;
                comment = poWindow.PO.Name;

                // GetDefaultContract also returns the partner through its out parameter. That
                // partner is used only when the default contract is a bonus card with a non-blank
                // card number and the discount server is in use.
                var cacheRowPartner = TradeSettings.TradeCacheService.Partner.GetDefaultContract(value, out var partner);
                if (cacheRowPartner != null && cacheRowPartner.IsBonusCard && !string.IsNullOrWhiteSpace(cacheRowPartner.DiscountCard) && _useDiscountServer)
                {
                    DiscountServerService.CreateCardInfo(partner, cacheRowPartner);
                    TradeSettings.CreateTradeClient().CommonServices.EditDiscountServerData(partner!.Id, cacheRowPartner.Contract, true);
                }
            }

            return result;
        }
    }
}
