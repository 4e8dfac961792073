/*
 * Declares private delegate types whose signatures match info panel and pole display updates: row
 * details, row count, clearing, totals, change and buyer bonus data. The nested row class fills in
 * partial property-change hooks. Most hooks call ResetForceValidationBit with the changed
 * property's name. The IsPartySelected hook sets the PartyMethodName text instead.
 */
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.Common.Models.Documents;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillReturnWindow : TradeDocumentWindow<MTBillReturn>
    {
        /// <summary>
        /// Each delegate fixes a method signature for one update, so a matching method can be held
        /// or invoked through it.
        /// </summary>
        private delegate void DelegateSetRowInfoToInfoPanel(MTRetFromCustSpecificationRow row);

        private delegate void DelegateClearInfoPanel();

        private delegate void DelegateSetRowCountInfoToPoleDisplay(int rowCount);

        private delegate void DelegateSetRowInfoToPoleDisplay(MTRetFromCustSpecificationRow row);

        /// <summary>
        /// clearAll picks the kind of clearing; messageForPoleDisplay is optional and defaults to
        /// an empty string.
        /// </summary>
        private delegate void DelegateClearPoleDisplay(bool clearAll, string messageForPoleDisplay = "");

        /// <summary>
        /// Takes eight decimal amounts in this order, ending with the sum still to pay.
        /// </summary>
        private delegate void DelegateSetTotalInfoToPoleDisplay(decimal total, decimal discountSum, decimal cashSum, decimal nonCashSum, decimal usedBonusSum, decimal fromPrePaySumm, decimal creditSaleSumm, decimal sumForPay);
        private delegate void DelegateSetChangeInfoToPoleDisplay(decimal change);
        private delegate void RowInfoChangeEventHandler(MTRetFromCustSpecificationRow row);
        private delegate void DelegateSetBuyerInfoToPoleDisplay(string buyerCode, string buyerName, string contractCode, decimal currentAccumulatedBonus, decimal currentBonusRemain);


        public partial class MTRetFromCustSpecificationRow : DocumentGridRow, ISaleRow
        {
            /// <summary>
            /// A new item type also passes Storage, so both names are reset in one call.
            /// </summary>
            partial void OnItemTypeChanged(string value)
            {
                ResetForceValidationBit(nameof(ItemType), nameof(Storage));
            }
            partial void OnStorageChanged(string value)
            {
                ResetForceValidationBit(nameof(Storage));
            }
            /// <summary>
            /// A new item code also passes UnitCode, resetting the unit's bit along with the
            /// code's.
            /// </summary>
            partial void OnItemCodeChanged(string value)
            {
                ResetForceValidationBit(nameof(ItemCode), nameof(UnitCode));
            }
            partial void OnUnitCodeChanged(string value)
            {
                ResetForceValidationBit(nameof(UnitCode));
            }
            partial void OnQuantityChanged(decimal value)
            {
                ResetForceValidationBit(nameof(Quantity));
            }
            partial void OnPriceChanged(decimal value)
            {
                ResetForceValidationBit(nameof(BeginPrice));
            }
            partial void OnDiscountPriceChanged(decimal value)
            {
                ResetForceValidationBit(nameof(DiscountPrice));
            }
            partial void OnSummaChanged(decimal value)
            {
                ResetForceValidationBit(nameof(Summa));
            }
            /// <summary>
            /// Three-state mapping: null gives an empty name, true gives the PartySelected resource
            /// text, and false gives the AutoSelection text.
            /// </summary>
            partial void OnIsPartySelectedChanged(bool? value)
            {
                if (value is null)
                {
                    this.PartyMethodName = "";
                    return;
                }
                if (value.Value is true)
                {
                    PartyMethodName = QuataVik.SME.Common.Resources.PartySelected;
                    return;
                }
                PartyMethodName = QuataVik.SME.Common.Resources.AutoSelection;
            }
            partial void OnMarkingStatusChanged(string value)
            {
                ResetForceValidationBit(nameof(MarkingStatus));
            }
        }
    }
}
