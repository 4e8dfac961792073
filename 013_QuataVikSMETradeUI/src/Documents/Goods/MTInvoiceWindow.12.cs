/*
 * Specification row for the invoice window: it builds a display caption for the row's deal type
 * from the window's VAT type, and registers its property validators once in a static constructor.
 * Storage is checked only on goods rows, and, when marking is enabled, the marking list count is
 * compared with the quantity. Changes to the environmental fee sum or percent reset that
 * property's force-validation bit.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods;

public partial class MTInvoiceWindow : MTInvoiceBaseWindow<MTInvoice>
{
    public partial class MTInvoiceSpecificationRow : MTInvoiceBaseSpecificationRow
    {
        #region Deal type

        public string DealTypeCaption
        {
            get
            {
                // With no deal type or no owning window there is nothing to look up, so the
                // caption is empty.
                if (string.IsNullOrWhiteSpace(this.DealType) || this.DocWindow is null)
                {
                    return string.Empty;
                }

                // A VAT type of "3" or "4" takes the caption from AccDealTypesSE, and any other
                // value from InvoiceDealTypesSE; both parse DealType with Convert.ToInt16.
                if (Convert.ToString(this.DocWindow.GetControlValue("VATType")).InList("3", "4"))
                {
                    return AccDealTypesSE.FromValue(Convert.ToInt16(this.DealType!)).Caption;
                }

                return InvoiceDealTypesSE.FromValue(Convert.ToInt16(this.DealType!)).Caption;
            }
        }

        #endregion

        #region Object creators

        public MTInvoiceSpecificationRow() : base()
        {
        }

        public MTInvoiceSpecificationRow(MTInvoiceWindow docWindow) : base(docWindow)
        {
        }

        #endregion

        #region Property validators

        /// <summary>
        /// Runs once for the type, so the marking validator is added only if UseMarking is true
        /// when the type is first used.
        /// </summary>
        static MTInvoiceSpecificationRow()
        {
            var validators = GetInvoiceBasePropertyValidators();

            validators.Add( 
                nameof(Storage), 
                (DocumentGridRow row, ErrorInfo info) => { ValidateStorage((MTInvoiceSpecificationRow)row, info); });

            if (ParametersExtensions.UseMarking(QuataVik.SME.Core.UI.Settings.ParametersService))
            {
                validators.Add(nameof(MarkingStatus),
                    (row, info) => { ValidateMarkingListCount((MTInvoiceSpecificationRow)row, info); });
            }

            RegisterPropertyValidators(typeof(MTInvoiceSpecificationRow), true, validators);
        }

        private static void ValidateStorage(MTInvoiceBaseSpecificationRow row, ErrorInfo info)
        {
            // Rows of any other item type pass without a storage check.
            if (row.ItemType == GoodsTypesSE.Good.Value)
            {
                TradePropertyValidator.ValidateStorage(row.Storage, info, CommonResources.Storage, true);
            }
        }

        private static void ValidateMarkingListCount(MTInvoiceSpecificationRow row, ErrorInfo info)
        {
            // Returns at once if a check on this row is already in progress, so a nested
            // validation does not repeat it.
            if (row._isUpdatingMarking)
                return;

            row._isUpdatingMarking = true;
            // Cleared on every run so the flag reflects only the current count and quantity.
            row.MarkingHasMismatch = false;

            var material = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode, false);

            // Example: 5 codes with quantity 3 gives a critical error, and a mismatch if the
            // material has CheckMarking set. 2 codes with quantity 3 gives no error, only that
            // mismatch. Unknown items and weight materials skip the check.
            if (row.IsRowMarkable && material != null &&
                material.IsWeight == false && 
                row.MarkingList.Count != row.Quantity)
            {
                if (row.MarkingList.Count > row.Quantity)
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = CommonResources.GreaterMarkingListCount;
                }

                if (material.CheckMarking)
                {
                    row.MarkingHasMismatch = true;
                }
            }

            row._isUpdatingMarking = false;
        }

        #endregion

        partial void OnEnvFeeSummaChanged(decimal value)
        {
            ResetForceValidationBit(nameof(EnvFeeSumma));
        }

        partial void OnEnvFeePercentChanged(decimal value)
        {
            ResetForceValidationBit(nameof(EnvFeePercent));
        }
    }

    private delegate void DelegateClearInfoPanel();

    private delegate void DelegateSetRowInfoToInfoPanel(MTInvoiceSpecificationRow row);

    protected delegate void RowInfoChangeEventHandler(MTInvoiceSpecificationRow row);
}
