/*
 * Shows a dialog for viewing or choosing a VAT calculation type, a price type with its read-only
 * rounding degree, and a discount price type. The constructor stores the caller's values and
 * flags, and InnerInitialize builds the controls, then decides from the flags which rows are
 * hidden, required or read-only. Changing the price type may set the VAT type and refreshes the
 * rounding degree from the trade service. Validation writes the codes back into the public
 * properties, converting the VAT code with VATAndRetailVATMapping in the opposite direction to the
 * conversion used for display.
 */
using System;
using System.Windows;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;

namespace QuataVik.SME.Trade.UI.CustomUIElements
{
    /// <summary>
    /// Диалоговое окно, позволяющее ввести/выбрать/отредактировать 
    /// цены (тип цены, тип НДС, округление, тип скидочной цены)
    /// </summary>
    public class PricesDialog : DialogWindow
    {
        #region variables

        private DropDownControl _priceListType;
        private DropDownControl _vatType;
        private TextEditExt _roundDgr;
        private DropDownControl _discountPriceType;
        /// <summary>
        /// These flags are set once in the constructor and read only while the controls are being
        /// built and validated.
        /// </summary>
        private readonly bool _editMode;
        private readonly bool _storageIsRetail;
        private readonly bool _useDiscount;
        private readonly bool _allowChangePriceType;
        private readonly bool _allowChangeDiscountPriceType;
        private readonly bool _allowChangeDiscountPrices;

        #endregion variables

        #region Properties

        /// <summary>
        /// Holds the VAT code in the caller's form. It is converted with VATAndRetailVATMapping(…,
        /// true) for display and converted back without the flag in validation.
        /// </summary>
        public string VATType { get; set; }

        public string PriceListType { get; set; }

        /// <summary>
        /// Holds the rounding degree as text, shown read-only. It is replaced by the service value
        /// whenever a non-blank price type is chosen or saved.
        /// </summary>
        public string PriceListTypeRoundDgr { get; set; }

        public string DiscountPriceListType { get; set; }

        #endregion Properties

        #region construct

        /// <summary>
        /// Конструктор диалогового окна
        /// </summary>
        public PricesDialog(Window Owner,
                            string VATType,
                            string PriceListType,
                            string PriceTypeRoundDgr,
                            string DiscountPriceListType,
                            bool StorageIsRetail,
                            bool UseDiscount,
                            bool AllowChangePriceType,
                            bool AllowChangeDiscountPrices,
                            bool AllowChangeDiscountPriceType,
                            bool EditMode)
        {
            // All values must be stored before InnerInitialize, which builds the controls from
            // them.
            this.Owner = Owner;
            this.VATType = VATType;
            this.PriceListType = PriceListType;
            this.PriceListTypeRoundDgr = PriceTypeRoundDgr;
            this.DiscountPriceListType = DiscountPriceListType;
            _storageIsRetail = StorageIsRetail;
            _useDiscount = UseDiscount;
            _allowChangePriceType = AllowChangePriceType;
            _allowChangeDiscountPriceType = AllowChangeDiscountPriceType;
            _allowChangeDiscountPrices = AllowChangeDiscountPrices;
            _editMode = EditMode;
            InnerInitialize();
        }

        #endregion construct

        #region UI functions

        private void InnerInitialize()
        {
            Caption = QuataVik.SME.Common.Resources.Prices;
            Name = "Prices";

            _vatType = AddDropDownControl("VATType", QuataVik.SME.Common.Resources.VATCalculationType,
                                          new UI.DropDown.VATTypes(false, true, true), true, false, false);
            _priceListType = AddDropDownControl("PriceType", Common.Resources.PriceType,
                                                new UI.DropDown.PriceTypes(), true, false, false);
            _priceListType.EditValueChanged += PriceListType_EditValueChanged;
            _roundDgr = AddStringControl("RoundDgr", QuataVik.SME.Common.Resources.DegreeOfRound, 6, false, false);
            _roundDgr.IsReadOnly = true;
            _roundDgr.Text = PriceListTypeRoundDgr;
            _discountPriceType = AddDropDownControl("DiscountPriceType", Common.Resources.DiscountPriceType,
                                                    new UI.DropDown.PriceTypes(), false, false, false);
            // When discounts are off, the discount row is hidden. Its code is still filled in, but
            // validation does not read it back.
            if (!_useDiscount)
            {
                ((LayoutItemWithRequired)_discountPriceType.Parent).Visibility = Visibility.Collapsed;
            }

            // The price type is assigned before the VAT code, so the caller's VAT code is applied
            // last.
            _priceListType.Code = PriceListType;
            // For retail storage the price type is optional. Without discounts, both the price
            // type row and the rounding row are hidden.
            if (_storageIsRetail)
            {
                _priceListType.IsRequired = false;
                if (!_useDiscount)
                {
                    ((LayoutItemWithRequired)_priceListType.Parent).Visibility = Visibility.Collapsed;
                    ((LayoutItemWithRequired)_roundDgr.Parent).Visibility = Visibility.Collapsed;
                }
            }
            _vatType.Code = Methods.VATAndRetailVATMapping(VATType, true);
            _discountPriceType.Code = DiscountPriceListType;
            // EditMode false locks all three drop-downs and switches to view mode. The rounding
            // field is always read-only.
            if (_editMode == false)
            {
                _vatType.IsReadOnly = true;
                _priceListType.IsReadOnly = true;
                _discountPriceType.IsReadOnly = true;
                Mode = DialogWindowMode.ViewMode;
            }
            else
            {
                // The price type is locked unless the storage is retail and discount price changes
                // are allowed. For example, with retail true and AllowChangeDiscountPrices true,
                // the inner test is false and the price type stays editable.
                if (_allowChangePriceType == false)
                {
                    if (!_storageIsRetail || !_allowChangeDiscountPrices)
                    {
                        _vatType.IsReadOnly = false;
                        _priceListType.IsReadOnly = true;
                    }
                }

                if (_allowChangeDiscountPriceType == false)
                {
                    _discountPriceType.IsReadOnly = true;
                }
            }

            SetFocusOnActivation = _vatType;
            WindowValidation += PricesDialog_WindowValidation;
        }

        #endregion UI functions

        #region Events

        /// <summary>
        /// With a blank price type, the rounding degree keeps its previous value. Without
        /// discounts, DiscountPriceListType keeps the constructor value. Any exception marks the
        /// save invalid and focuses the VAT control.
        /// </summary>
        private void PricesDialog_WindowValidation(object window, DialogWindowValidationArgs e)
        {
            try
            {
                VATType = Methods.VATAndRetailVATMapping(_vatType.Code);
                PriceListType = _priceListType.Code;

                if (!String.IsNullOrWhiteSpace(PriceListType))
                {
                    PriceListTypeRoundDgr = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(PriceListType);
                }

                if (_useDiscount)
                {
                    DiscountPriceListType = _discountPriceType.Code;
                }
            }
            catch (Exception exp)
            {
                Settings.ErrorHandler(exp, true);
                e.isValid = false;
                e.SetFocusWhenInvalidSave = _vatType;
            }
        }

        /// <summary>
        /// When GetPriceListRowVATType returns true, the VAT code is set to "2". A blank price type
        /// leaves the rounding text unchanged.
        /// </summary>
        private void PriceListType_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (PriceHelper.GetPriceListRowVATType(_priceListType.Code, out string finalisVATType, out string VATType))
                _vatType.Code = "2";

            if (!string.IsNullOrWhiteSpace(_priceListType.Code))
                _roundDgr.Text = TradeSettings.CreateTradeClient().CommonServices.GetPriceTypeRoungDgr(_priceListType.Code);
        }

        #endregion Events
    }
}
