/*
 * Provides the dialog for a partner's contract records, with an optional discount or bonus card
 * block. ConstructUI builds the editors and hides the bonus fields unless bonuses are on and the
 * discount server connection is enabled. It binds the bonus editor to either the Bonus field or
 * the Point field, depending on the bonus type. Event handlers keep dependent editors consistent:
 * the partner drives the next contract code, the currency filters price types and gates the bonus
 * card, and two checkboxes unlock and reset their numeric fields. SetControlsReadOnlyInner applies
 * the mode rules and, in edit mode, asks the server whether existing entries forbid changing the
 * currency or the bonus flag.
 */
using System;
using System.Windows;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Directories;
using QuataVik.SME.Core.UI.DropDowns;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.UI;
using Currency = QuataVik.SME.Core.UI.DropDowns.Currency;
using CommonResources = QuataVik.SME.Common.Resources;


namespace QuataVik.SME.Trade.UI.Directory
{
    /// <summary>
    /// Dialog window registered for the contract directory type.
    /// </summary>
    [DirectoryWindowAttribute(Trade.Common.SmartEnums.DirectoryTypeSE.ContractConst)]
    public class ContractDialogWindow : DirectoryDialogWindow<Contract>
    {
        //Controls
        private DropDownControl _partCode;
        private TextEditExt _name;
        private DropDownControl _currCode;
        private DropDownControl _priceType;
        private DateEditControl _contractDate;
        private TextEditExt _description;
        private PopupCalcEditExt _percent;
        private CheckEditExt _controlReceivables;
        private PopupCalcEditExt _receivablesLimit;

        private CheckEditExt _isDefault;

        //Bonus Contract
        private TextEditExt _discountCard;

        private CheckEditExt _isBonusCard;
        private PopupCalcEditExt _bonus;

        private DateEditControl _bonusCardValidPeriodStart;
        private DateEditControl _bonusCardValidPeriodEnd;
        private CheckEditExt _bonusCardCanceled;

        
        public ContractDialogWindow(DialogWindowMode mode, System.Windows.Window owner = null)
            : base(mode, owner)
        { }

        public ContractDialogWindow(Contract directory, DialogWindowMode mode = DialogWindowMode.NewMode, System.Windows.Window owner = null)
            : base(directory, mode, owner)
        { }

        protected override void ConstructUI()
        {
            // Bonus editors are shown only when both parameters are set.
            bool enableBonus = ParametersExtensions.UseBonus(Settings.ParametersService) &&
                               ParametersExtensions.ConnectTob2bquatavikDiscountServer(Settings.ParametersService);

            // When bonuses are on but the discount server connection is off, the user sees a
            // warning that names the parameter caption, and construction continues with the bonus
            // editors hidden.
            if (ParametersExtensions.UseBonus(Settings.ParametersService) && ParametersExtensions.ConnectTob2bquatavikDiscountServer((Settings.ParametersService)) == false)
            {
                Core.UI.MessageBox.Show(string.Format(QuataVik.SME.Trade.Common.Resources.ConnectTob2bquatavikDiscountServerIsFalse, QuataVik.SME.Trade.Common.Parameters.Definitions.ConnectTob2bquatavikDiscountServer.Caption), QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            _partCode = AddDropDownControl(Definition.Fields[nameof(Contract.PartCode)], new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption), true, true, -1);
            // Selecting a partner recomputes the contract code from that partner's cached next
            // contract number.
            _partCode.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(PartCode_EditValueChanged).Handler;

            // _code is the base window's field; its magic button is handled by Code_MagicClick.
            _code = AddButtonEditControl(Definition.Fields[nameof(Contract.Code)], -1, false);
            _code.AllowMagicButton = true;
            _code.MagicToolTip = CommonResources.CodeNextNumbers;
            _code.MagicClick += new SafeEventHandler<MagicClickEventArgs>(Code_MagicClick).Handler;

            _name = AddStringControl(Definition.Fields[nameof(Contract.Name)]);

            _currCode = AddDropDownControl(Definition.Fields[nameof(Contract.CurrCode)], new Currency(), false, true, -1);
            // A currency change resets the price type and may lock the bonus fields.
            _currCode.EditValueChanged += new SafeEventHandler<EditValueChangedEventArgs>(CurrCode_EditValueChanged).Handler;

            _priceType = AddDropDownControl(Definition.Fields[nameof(Contract.PriceType)], new PriceTypes(), false, true, -1);
            _contractDate = AddDateControl(Definition.Fields[nameof(Contract.ContractDate)]);
            _description = AddStringControl(Definition.Fields[nameof(Contract.Description)]);
            _percent = AddNumericControl(Definition.Fields[nameof(Contract.DiscountPercent)], true);
            _controlReceivables = AddBooleanControl(Definition.Fields[nameof(Contract.ControlReceivables)]);
            _controlReceivables.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(ControlReceivables_EditValueChanged).Handler);
            _receivablesLimit = AddNumericControl(Definition.Fields[nameof(Contract.ReceivablesLimit)], true);
            _isDefault = AddBooleanControl(Definition.Fields[nameof(Contract.IsDefault)]);

            // bonus group
            {
                #region Groups
                var mainGroup = AddVerticalLayoutGroup(null, LayoutGroupView.GroupBox, QuataVik.SME.Trade.Common.Resources.CardCapitalLetter);
                mainGroup.HorizontalAlignment = System.Windows.HorizontalAlignment.Right ;
                #endregion

                #region Filling Main Group
                _discountCard = AddStringControl(mainGroup, Definition.Fields[nameof(Contract.DiscountCard)]);

                _isBonusCard = AddBooleanControl(mainGroup, Definition.Fields[nameof(Contract.IsBonusCard)]);
                _isBonusCard.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new SafeEventHandler<EditValueChangedEventArgs>(IsBonusCard_EditValueChanged).Handler);
                ((UIElement)_isBonusCard.Parent).Visibility = enableBonus ? Visibility.Visible : Visibility.Collapsed;

                // With bonus type ByPercent the editor binds to Bonus, otherwise to Point; either
                // way it is stored in _bonus, and the handlers treat it the same.
                if (Settings.ParametersService.BonusType() == BonusTypeSE.ByPercent)
                {
                    _bonus = AddNumericControl(mainGroup, Definition.Fields[nameof(Contract.Bonus)], true);
                }
                else
                {
                    _bonus = AddNumericControl(mainGroup, Definition.Fields[nameof(Contract.Point)], true);
                }

                ((UIElement)_bonus.Parent).Visibility = enableBonus ? Visibility.Visible : Visibility.Collapsed;

                var gr = AddHorizontalLayoutGroup(mainGroup);
                _bonusCardValidPeriodStart = AddDateControl(gr, Definition.Fields[nameof(Contract.BonusCardValidPeriodStart)]);
                _bonusCardValidPeriodEnd = AddDateControl(gr, Definition.Fields[nameof(Contract.BonusCardValidPeriodEnd)]);

                _bonusCardCanceled = AddBooleanControl(mainGroup, Definition.Fields[nameof(Contract.BonusCardCanceled)]);
                #endregion
            }

            if (Mode == DialogWindowMode.NewMode)
            {
                // New contracts open with focus on the name.
                SetFocusOnActivation = _name;
            }
            
            
            // Base construction runs last, after every editor exists.
            base.ConstructUI();
        }

        private void ControlReceivables_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Convert.ToBoolean turns a null IsChecked into false, so an undetermined checkbox
            // also locks the limit; unchecking resets the limit to 0.
            _receivablesLimit.IsReadOnly = !Convert.ToBoolean(_controlReceivables.IsChecked);
            if (!Convert.ToBoolean(_controlReceivables.IsChecked))
            {
                _receivablesLimit.EditValue = (decimal)0;
            }
        }

        private void PartCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            SetNextCode();
        }

        private void IsBonusCard_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // Follows the same rule as receivables: the bonus is editable only while the bonus
            // card flag is on, and it is reset to 0 when the flag goes off.
            _bonus.IsReadOnly = !Convert.ToBoolean(_isBonusCard.IsChecked);
            if (!Convert.ToBoolean(_isBonusCard.IsChecked))
            {
                _bonus.EditValue = (decimal)0;
            }
        }

        private void CurrCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The price type is cleared and its list rebuilt for the chosen currency, then
            // revalidated, so a type from another currency is not kept.
            _priceType.Code = "";
            _priceType.DataView = new PriceTypes(_currCode.Code);
            _priceType.DoValidate();


            // Checks only UseBonus, not the server connection parameter that controls visibility.
            if (Settings.ParametersService.UseBonus())
            {
                // A bonus card is allowed only for currency code "AMD". Any other code locks the
                // flag, unchecks it and zeroes the bonus; for example, switching to "USD" clears a
                // card entered earlier.
                var inArmenia = _currCode.Code == "AMD";
                _isBonusCard.IsReadOnly = !inArmenia;
                _bonus.IsReadOnly = !inArmenia || !Convert.ToBoolean(_isBonusCard.IsChecked);
                if (!inArmenia)
                {
                    _isBonusCard.IsChecked = false;
                    _bonus.EditValue = (decimal)0;
                }
            }
        }

        protected override void SetControlsReadOnlyInner()
        {
            base.SetControlsReadOnlyInner();
            // Partner and code form the row key used in UpdateDataViewPanel, and both are fixed in
            // edit mode.
            _partCode.IsReadOnly = (Mode == DialogWindowMode.EditMode);
            _code.IsReadOnly = Mode == DialogWindowMode.EditMode;
            // In new mode the limit starts locked; in other modes it follows the checkbox.
            _receivablesLimit.IsReadOnly = Mode == DialogWindowMode.NewMode ? true : !(bool)_controlReceivables.IsChecked;
            // A contract already marked as default can't be unmarked in edit mode, but a
            // non-default contract can be made default.
            _isDefault.IsReadOnly = Mode == DialogWindowMode.EditMode && _isDefault.IsChecked.Value;
            // New mode locks the bonus card flag; other modes keep whatever read-only state was
            // set earlier.
            _isBonusCard.IsReadOnly = (Mode == DialogWindowMode.NewMode ? true : _isBonusCard.IsReadOnly);
            _bonus.IsReadOnly = (Mode == DialogWindowMode.NewMode) || !(bool)_isBonusCard.IsChecked;
            _bonusCardCanceled.IsReadOnly = Mode == DialogWindowMode.NewMode;
            if (Mode == DialogWindowMode.EditMode)
            {
                // The partner's Id is needed for the server checks; an unknown partner code skips
                // them and leaves the currency and the bonus flag as set above.
                var partnerRow = TradeSettings.TradeCacheService.Partner.GetItem(_partCode.Code);
                if (partnerRow != null)
                {
                    // The currency is locked when entries already exist for this contract code and
                    // partner.
                    _currCode.IsReadOnly = TradeSettings.CreateTradeClient().CommonServices.CheckEntriesExistenceByContract(Convert.ToString(_code.EditValue), partnerRow.Id);

                    // Existing bonus entries for the contract lock the bonus card flag.
                    if (TradeSettings.CreateTradeClient().CommonServices.CheckEntriesExistenceByBonusContract(_code.Text, partnerRow.Id))
                        _isBonusCard.IsReadOnly = true;
                }
            }
        }

        protected override void UpdateDataViewPanel(DataViewPanel dvp)
        {
            // Saving a default contract refreshes the whole panel; any other contract updates only
            // its row, keyed by partner id and contract code.
            if (Directory.IsDefault)
            {
                dvp.Refresh(false);
            }
            else
            {
                var dataRowKey = new Client.Data.Directories.ContractsDataProvider.DataRow.Key()
                {
                    PartnerId = Directory.PartID,
                    Contract = Directory.Code
                };

                dvp.Update(dataRowKey);
            }
        }

        protected override void SetNextCode()
        {
            // Falls back to "000".NextDocNum(3) when the partner is not in the cache, for example
            // before any partner is chosen.
            var item = TradeSettings.TradeCacheService.Partner.GetItem(_partCode.Code);
            if (item != null)
            {
                _code.EditValue = item.NextContractNumber;
            }
            else
            {
                _code.EditValue = "000".NextDocNum(3);
            }
        }
    }
}
