/*
 * Shows a dialog for entering the credit part of a sale. The constructor stores the sum, the
 * remaining amount, the buyer and contract codes and the edit flag. InnerInitialize builds a
 * hidden partner group, a read-only contract, a discount card field filled from the partner cache
 * and a sum field with a fill button. Changing the contract reloads the card, and the fill button
 * copies the remaining amount into the sum unless the field is read-only. Validation copies the
 * field value into EnteredCreditSum without further checks.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using System;
using System.Windows;
using System.Windows.Controls;
using TradeResources = QuataVik.SME.Trade.Common.Resources;

namespace QuataVik.SME.Trade.UI.CustomUIElements
{
    public class CreditSaleDialog : DialogWindow
    {
        #region Fields

        private PartnerContractGroupControls _buyerContainer;
        private PopupCalcEditExt _creditSum;
        private TextEditExt _discountCard;

        private string _buyerCode;
        private string _contractCode;
        private bool _editMode;
        private decimal _remainSum;
                
        #endregion

        #region Properties

        /// <summary>
        /// Starts as the constructor's creditSum and is overwritten from the sum field on
        /// validation, so -80 is shown as 80 and returned as 80 if unchanged.
        /// </summary>
        public decimal EnteredCreditSum { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Конструктор
        /// </summary>
        public CreditSaleDialog(Window owner, decimal creditSum, decimal remainSum, string buyerCode, string contractCode, bool editMode)
        {
            Owner = owner;
            EnteredCreditSum = creditSum;
            _remainSum = remainSum;
            _buyerCode = buyerCode;
            _contractCode = contractCode;
            _editMode = editMode;           
            InnerInitialize();
        }

        #endregion

        #region Private Mathods

        /// <summary>
        /// Выполняет первоначальную инициализацию интерфейса
        /// </summary>
        private void InnerInitialize()
        {
            Caption = TradeResources.CreditSale;
            Name = "CreditSale";
            LayoutGroupExt vert = AddVerticalLayoutGroup();

            // Контрагент и его договор
            _buyerContainer = new PartnerContractGroupControls(this);
            _buyerContainer.ConstructDlgUI(vert, true, SME.Common.Resources.Buyer, false, true, true, true, "", "", false, true, false, "", true);
            ((UIElement)_buyerContainer.PartnerGroup.Parent).Visibility = Visibility.Collapsed; //movedTobePartnerGroup - Hide
            _discountCard = AddStringControl("DiscountCard", TradeResources.DiscountCardCode, 50, false);
            _discountCard.IsReadOnly = true;
            // No buyer code or no matching contract row leaves the card field empty.
            if (!String.IsNullOrWhiteSpace(_buyerCode))
            {
                PartnerCacheRow.ContractRow contractCacheRow = TradeSettings.TradeCacheService.Partner.GetContract(_buyerCode, _contractCode);
                if (contractCacheRow != null)
                    _discountCard.Text = contractCacheRow.DiscountCard;
            }
            _buyerContainer.PartnerCode.Code = _buyerCode;
            _buyerContainer.Contract.Code = _contractCode;
            _buyerContainer.PartnerCode.IsReadOnly = true;
            // The contract is read-only here in every mode, while IsRequired still depends on the
            // edit flag.
            _buyerContainer.Contract.IsReadOnly = true;
            _buyerContainer.Contract.IsRequired = !_editMode;

            LayoutGroupExt horiz = AddHorizontalLayoutGroup();
            _creditSum = AddNumericControl(horiz, "CreditSum", SME.Common.Resources.Summa, 16, 2, false, true, true);
            _creditSum.EditValue = Math.Abs(EnteredCreditSum);
            var loadButton = AddButton(horiz, "Fill", "fill_left_16.svg", "", "", SME.Common.Resources.ButtonLoad, false, HorizontalAlignment.Left, 16, 16);
            loadButton.Click += AutoFillButton_Click;

            // Edit mode also locks the sum and currency and sets Mode to None; the fill button
            // stays enabled, but SumAutoFill checks IsReadOnly.
            if (_editMode)
            {
                _creditSum.IsReadOnly = true;
                _buyerContainer.PartnerCode.IsReadOnly = true;
                _buyerContainer.Contract.IsReadOnly = true;
                _buyerContainer.ContractCurrCode.IsReadOnly = true;
                Mode = DialogWindowMode.None;
            }

            SetFocusOnActivation = _creditSum;
            WindowValidation += new WindowValidationEventHandler(CreditSaleDialog_WindowValidation);
            // Subscribed last, after the contract code is assigned, so that assignment cannot
            // trigger the handler; the card shown at open comes from the lookup above.
            _buyerContainer.ContractCodeEditValueChanged += new PartnerContractGroupControls.ContractCodeEditValueChangedEventHandler(BuyerContainer_ContractCodeEditValueChanged);
        }

        private void AutoFillButton_Click(object sender, RoutedEventArgs e)
        {
            SumAutoFill();
        }

        private void BuyerContainer_ContractCodeEditValueChanged(object sender, EventArgs e)
        {
            // Uses the original buyer code with the current contract code; a missing row keeps the
            // previous card text.
            PartnerCacheRow.ContractRow contractCacheRow = TradeSettings.TradeCacheService.Partner.GetContract(_buyerCode, _buyerContainer.Contract.Code);
            if (contractCacheRow != null)
                _discountCard.Text = contractCacheRow.DiscountCard;
        }

        /// <summary>
        /// Выполняет валидацию окна диалога
        /// </summary>
        private void CreditSaleDialog_WindowValidation(object sender, DialogWindowValidationArgs e)
        {
            // No range check is made here, so any value in the field becomes the result.
            EnteredCreditSum = _creditSum.Value;
        }

        private void SumAutoFill()
        {
            // Edit mode makes the field read-only, so the fill is skipped there.
            if (!_creditSum.IsReadOnly)
                _creditSum.EditValue = _remainSum;
        }

        #endregion
    }
}
