/*
 * Shows a dialog for entering how much of a buyer's bonus to spend on a payment. The constructor
 * stores the amounts, the buyer and contract codes and the flags, then InnerInitialize builds the
 * buyer/contract group, a read-only discount card field filled from the partner cache, and a sum
 * field with a fill button. Changing the contract reloads the card from the cache. On save, the
 * validation handler copies the entered sum into UsedBonusSumm. It rejects the sum when it exceeds
 * the absolute SummaPartDebt value or, when the percent limit is below 100, the allowed share of
 * the total.
 */
using QuataVik.SME.Common.Extensions;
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
    public class BonusUseDialog : DialogWindow
    {
        #region Fields

        private readonly string _buyerCode;
        private readonly string _contractCode;
        private readonly bool _editMode;
        /// <summary>
        /// Amount passed in as summaForPay: it caps the default and fill values and is shown
        /// unchanged in edit mode.
        /// </summary>
        private readonly decimal _sum;
        /// <summary>
        /// Divisor of the percent check, used only when _bonusUseMaxPercent is below 100.
        /// </summary>
        private readonly decimal _totalSum;
        private readonly decimal _bonusUseMaxPercent;
        private readonly bool _connectTob2bquatavikDiscountServerforBonusSum;

        private PartnerContractGroupControls BuyerContainer;
        private PopupCalcEditExt _usedBonusSumm;
        private TextEditExt _bonusCard;
        private Button _loadSumm;

        #endregion

        #region Properties

        /// <summary>
        /// Filled by the validation handler from the sum field and stays 0 until then.
        /// </summary>
        public decimal UsedBonusSumm { get; set; }

        #endregion

        #region Constructors

        public BonusUseDialog(Window owner
                              , decimal summaForPay
                              , decimal totalSum
                              , string buyerCode
                              , string contractCode
                              , bool editMode
                              , bool connectTob2bquatavikDiscountServer
                              , decimal bonusUseMaxPercent)
        {
            Owner = owner;
            _sum = summaForPay;
            _totalSum = totalSum;
            _buyerCode = buyerCode;
            _contractCode = contractCode;
            _editMode = editMode;
            _connectTob2bquatavikDiscountServerforBonusSum = connectTob2bquatavikDiscountServer;
            _bonusUseMaxPercent = bonusUseMaxPercent;
            InnerInitialize();
        }

        #endregion

        #region Private Mathods

        /// <summary>
        /// Выполняет первоначальную инициализацию интерфейса
        /// </summary>
        private void InnerInitialize()
        {
            Caption = TradeResources.BonusUse;
            Name = "BonusUse";
            LayoutGroupExt vert = AddVerticalLayoutGroup();

            BuyerContainer = new PartnerContractGroupControls(this);
            BuyerContainer.ConstructDlgUI(vert, true, SME.Common.Resources.Buyer, false, true, true, true, "", Common.Resources.AccumulatedBonus, true, false, _connectTob2bquatavikDiscountServerforBonusSum, "");
            ((UIElement)BuyerContainer.PartnerGroup.Parent).Visibility = Visibility.Collapsed; //movedTobePartnerGroup - Hide
            _bonusCard = AddStringControl("DiscountCard", TradeResources.DiscountCardCode, 50, false);
            _bonusCard.IsReadOnly = true;
            // Without a buyer code no cache lookup is made and the card field stays empty; a
            // missing contract row also leaves it empty.
            if (!String.IsNullOrWhiteSpace(_buyerCode))
            {
                PartnerCacheRow.ContractRow contractCacheRow = TradeSettings.TradeCacheService.Partner.GetContract(_buyerCode, _contractCode);
                if (contractCacheRow != null)
                    _bonusCard.Text = contractCacheRow.DiscountCard;
            }
            BuyerContainer.PartnerCode.Code = _buyerCode;
            BuyerContainer.Contract.Code = _contractCode;
            BuyerContainer.PartnerCode.IsReadOnly = true;
            BuyerContainer.Contract.IsRequired = !_editMode;
            // Subscribed after the codes are assigned, so those assignments cannot trigger it; the
            // card shown at open comes from the lookup above.
            BuyerContainer.ContractCodeEditValueChanged += new PartnerContractGroupControls.ContractCodeEditValueChangedEventHandler(BuyerContainer_ContractCodeEditValueChanged);

            LayoutGroupExt horiz = AddHorizontalLayoutGroup();
            _usedBonusSumm = AddNumericControl(horiz, "CreditSum", SME.Common.Resources.Summa, 16, 2, false, true, true);
            // Edit mode shows the stored sum. Otherwise the default is the non-negative
            // SummaPartDebt capped at _sum: 300 with a sum of 200 gives 200, and -50 gives 0.
            if (_editMode)
                _usedBonusSumm.EditValue = _sum;
            else
                _usedBonusSumm.EditValue = Math.Min(BuyerContainer.SummaPartDebt.Value <= 0 ? 0 : BuyerContainer.SummaPartDebt.Value, _sum);
            _loadSumm = AddButton(horiz, "Fill", "fill_left_16.svg", "", "", SME.Common.Resources.ButtonLoad, false, HorizontalAlignment.Left, 16, 16);
            _loadSumm.Click += LoadSumm_Click;

            if (_editMode)
            {
                _usedBonusSumm.IsReadOnly = true;
                BuyerContainer.PartnerCode.IsReadOnly = true;
                BuyerContainer.Contract.IsReadOnly = true;
                BuyerContainer.ContractCurrCode.IsReadOnly = true;
                _loadSumm.IsEnabled = false;
                Mode = DialogWindowMode.None;
            }

            SetFocusOnActivation = _usedBonusSumm;

            WindowValidation += new WindowValidationEventHandler(BonusUseDialog_WindowValidation);
        }

        private void BuyerContainer_ContractCodeEditValueChanged(object sender, EventArgs e)
        {
            // Looks up with the original buyer code and the newly chosen contract; when no row is
            // found, the previous card text is kept.
            PartnerCacheRow.ContractRow contractCacheRow = TradeSettings.TradeCacheService.Partner.GetContract(_buyerCode, BuyerContainer.Contract.Code);
            if (contractCacheRow != null)
                _bonusCard.Text = contractCacheRow.DiscountCard;
        }

        private void LoadSumm_Click(object sender, RoutedEventArgs e)
        {
            // Same formula as the initial default, so the button restores the capped, non-negative
            // SummaPartDebt.
            _usedBonusSumm.EditValue = Math.Min(BuyerContainer.SummaPartDebt.Value <= 0 ? 0 : BuyerContainer.SummaPartDebt.Value, _sum);
        }

        /// <summary>
        /// Выполняет валидацию окна диалога
        /// </summary>
        private void BonusUseDialog_WindowValidation(object sender, DialogWindowValidationArgs e)
        {
            try
            {
                // Unboxes the field value; a null or non-decimal value throws and is handled by
                // the catch below as invalid input.
                UsedBonusSumm = (decimal)_usedBonusSumm.EditValue;
                // The bonus sum must not exceed the absolute SummaPartDebt value, so -120 allows
                // up to 120.
                if (Math.Abs(BuyerContainer.SummaPartDebt.Value) >= UsedBonusSumm)
                {
                    if (_bonusUseMaxPercent < 100)
                    {
                        // The percent of the total is rounded to 2 places: 150 of 1000 is 15.00,
                        // which is rejected when the limit is 10. A zero _totalSum throws and ends
                        // in the catch. When the check passes, the field is reset to 0 while the
                        // accepted value remains in UsedBonusSumm.
                        if ((UsedBonusSumm * 100 / _totalSum).RoundAs(2) > _bonusUseMaxPercent)
                            throw new ASException(String.Format(TradeResources.UsedMaxBonusValidate, _sum));
                        else _usedBonusSumm.EditValue = 0;
                    }
                    else _usedBonusSumm.EditValue = 0;
                }
                else
                    throw new ASException(TradeResources.UsedBonusValidate);
            }
            catch (Exception ex)
            {
                // Any failure, including the thrown ASException, is reported through
                // Settings.ErrorHandler; the save is then marked invalid and focus returns to the
                // sum field.
                Settings.ErrorHandler(ex);
                e.isValid = false;
                e.SetFocusWhenInvalidSave = _usedBonusSumm;
            }
        }

        #endregion
    }
}
