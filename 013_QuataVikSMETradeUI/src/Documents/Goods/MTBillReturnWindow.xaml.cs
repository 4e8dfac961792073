/*
 * Handles the payment, cash-register and display side of a return-from-customer bill window.
 * `UpdatePaymentStatus` writes only the refund-accepted flag.
 * `ECRPreliminaryChecksAndInitalization` checks the date, the cash desk, the base receipt and the
 * return sums, saves the document if needed and initializes `_ecr`.
 * `UpdateDocAndWindowAfterCheckPrint` writes a check number back to the document and may open a
 * new document. `AutoCalcDiscountAdjustControlsAccessibility` locks editing while a payment is in
 * process. The remaining methods queue row, total and buyer data onto the info panel and the pole
 * display through `Dispatcher.BeginInvoke`, sharing the `_images` and `_availabilityByGoodId`
 * caches across calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.Helpers;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using Resources = QuataVik.SME.Common.Resources;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTBillReturnWindow : TradeDocumentWindow<MTBillReturn>
    {
        
        /// <summary>
        /// Marks the refund as accepted and stores just that one field through `EditFields`, not a
        /// full document save. It then reloads the controls and marks the window unchanged. Any
        /// exception is passed to `Settings.ErrorHandler` rather than rethrown.
        /// </summary>
        private void UpdatePaymentStatus()
        {
            try
            {
                PO.PaymentRefundAccepted = true;

                // The flag is sent as the string produced by `bool.ToString`, so an accepted
                // refund is sent as "True".
                var properties = new List<PropertyWithValue>
                {
                    new("PaymentRefundAccepted", PO.PaymentRefundAccepted.ToString())
                };

                // The request skips grids, validation, access checks and entry regeneration, so
                // only the listed property is written and accounting entries are left as they are.
                var storeRequest = new StoreRequest
                {
                    IsDataChanged = true,
                    LogComment = CommonResources.IsRefunded,
                    WithoutGrids = true,
                    WithoutValidation = true,
                    WithoutAccessCheck = true,
                    RegenerateEntries = false
                };

                // The value `EditFields` returns replaces `PO.TS`, so later stores of this object
                // carry the value the service handed back.
                PO.TS = Settings.DocumentService.EditFields(PO.ISN, properties, storeRequest);
                LoadDataToControls();
                // Cleared after the reload so the window ends up marked unchanged whatever the
                // reload did to the controls.
                IsChanged = false;
                UpdateDataViewPanel(DVPID);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex);
            }
        }

        /// <summary>
        /// Gates an ECR return check. Some failures throw `ASException`: a date other than the
        /// server's current day, no cash row, or no CRN anywhere. Others show a message and return
        /// false. It returns true only after the document is saved where needed and `_ecr` has been
        /// initialized.
        /// </summary>
        private bool ECRPreliminaryChecksAndInitalization(CashCacheRow cashRow, string baseDocECRCRN)
        {
            // Only the date parts are compared, so a bill dated yesterday fails here even a minute
            // after midnight.
            if (_date.EditValue != TradeSettings.CreateTradeClient().CommonServices.GetServerDate().ToDateOnly())
            {
                throw new ASException(CommonResources.DocDateNotCurrent);
            }

            if (cashRow == null)
            {
                throw new ASException(CommonResources.ValidEmptyCash);
            }

            // A return check needs the number of the base receipt it reverses.
            if (string.IsNullOrWhiteSpace(_baseECRCheckNum))
            {
                MessageBox.Show(CommonResources.ValidateEmptyECRNumForBaseDoc, Settings.ProgramName,
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            // `IsValidReturnSums` shows its own message, so nothing more is shown here.
            if (!IsValidReturnSums())
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(cashRow.ECROperator) || string.IsNullOrWhiteSpace(cashRow.ECROperatorPassword))
            {
                MessageBox.Show(string.Format(
                    QuataVik.SME.Trade.Common.Resources.ValidateECROperatorOrECROperatorPin,
                    _cashDesk.Code), CommonResources.ECRReturnCheck,
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            // The operator code must be numeric; a non-numeric one is reported with the same
            // message as a failed ECR initialization.
            if (!cashRow.ECROperator.IsNumeric())
            {
                MessageBox.Show(CommonResources.ECRInitFailed,
                    CommonResources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            // The CRN may come from the base document or from the cash row; this fails only when
            // both are blank.
            if (string.IsNullOrWhiteSpace(baseDocECRCRN) && string.IsNullOrWhiteSpace(cashRow.ECRCrn))
            {
                throw new ASException(string.Format(CommonResources.FieldIsEmpty, CommonResources.ECRCrn));
            }

            if (State == DocumentStateSE.Deleted.Value)
            {
                MessageBox.Show(CommonResources.MustBeSaveDocBeforePrintECRCheck, CommonResources.ECRReturnCheck,
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            // An unsaved, changed or draft document is saved first; if that save fails, no check
            // is started.
            if (!StoredInDb || IsChanged || State == DocumentStateSE.Draft.Value)
            {
                if (!SaveDocument(false)) return false;
            }

            // `InitECR` fills `_ecr` by reference, so the null test below is the only sign that
            // initialization failed.
            ECRHelpers.InitECR(ref _ecr, _cashDesk.Code);

            if (_ecr == null)
            {
                MessageBox.Show(CommonResources.ECRInitFailed, CommonResources.ECRReturnCheck,
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks that the entered refund splits add up exactly to `_summa` and that no channel
        /// exceeds what the base receipt paid that way. Cash is taken net of change. For example,
        /// with a total of 100, card 60, and cash 50 with change 10, the sum is 60 + 40 = 100,
        /// which passes if the base card sum is at least 60 and the base cash sum at least 40.
        /// </summary>
        private bool IsValidReturnSums()
        {
            decimal plCard = _summaPlCard.Value;
            decimal cash = _summaCash.Value - _summaChange.Value;
            decimal prePayment = _summaPrePayment.Value;
            decimal credit = _summaCredit.Value;

            decimal payByBonus = 0.00M;

            // Bonus counts toward the total only when a bonus print type is configured; otherwise
            // it stays 0.
            if (!string.IsNullOrWhiteSpace(ParametersExtensions.ECRCheckPrintBonusType(Settings.ParametersService)))
            {
                payByBonus = _usedBonus;
            }

            // An all-zero split is rejected first with its own message, so a zero total is never
            // accepted even though it would pass the equality tests below.
            if (plCard + cash + payByBonus + credit + prePayment == decimal.Zero)
            {
                MessageBox.Show(QuataVik.SME.Trade.Common.Resources.ReturnSumsNotSet, CommonResources.ECRReturnCheck,
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            // Together with the next test, this requires the payment sum to equal the total
            // exactly.
            if (plCard + cash + payByBonus + credit + prePayment < _summa.Value)
            {
                MessageBox.Show(QuataVik.SME.Trade.Common.Resources.ReturnSumLessThanTotalSum, CommonResources.ECRReturnCheck,
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            if (plCard + cash + payByBonus + credit + prePayment > _summa.Value)
            {
                MessageBox.Show(QuataVik.SME.Trade.Common.Resources.ReturnSumGreaterThanTotalSum, CommonResources.ECRReturnCheck,
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            // Per-channel limits against the base receipt cover card, prepayment, cash and credit;
            // bonus has no such limit.
            if (plCard > _baseECRSummPLCard)
            {
                MessageBox.Show(QuataVik.SME.Trade.Common.Resources.ReturnByCardSumGreaterThanBaseDocByCardSum,
                    CommonResources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            if (prePayment > _baseECRSummPrePayment)
            {
                MessageBox.Show(QuataVik.SME.Trade.Common.Resources.ReturnByPrePaymentSumGreaterThanBaseDocByPrePaymentSum,
                    CommonResources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            if (cash > _baseECRSummCash)
            {
                MessageBox.Show(QuataVik.SME.Trade.Common.Resources.ReturnByCashSumGreaterThanBaseDocByCashSum,
                    CommonResources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            if (credit > _baseECRSummCredit)
            {
                MessageBox.Show(QuataVik.SME.Trade.Common.Resources.ReturnByCreditSumGreaterThanBaseDocByCreditSum,
                    CommonResources.ECRReturnCheck, MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stores a printed check number in the form and in `PO`, then pushes it to the server with
        /// `ChangeDocECRCheckInfo`. With `fillXInBonus`, the prepayment check field is first set to
        /// a fixed placeholder, and `forBonus` decides whether that field or the main check field
        /// gets `checkNumber`. Only the field chosen by `forBonus` is added to the properties sent.
        /// </summary>
        private void UpdateDocAndWindowAfterCheckPrint(string checkNumber, bool forBonus = false, bool fillXInBonus = false)
        {
            if (fillXInBonus)
            {
                _prePaymentECRCheckNum.Text = "XXXXXXXX";
                PO.PrePaymentECRCheckNum = "XXXXXXXX";
            }

            if (forBonus)
            {
                _prePaymentECRCheckNum.Text = checkNumber;
                PO.PrePaymentECRCheckNum = checkNumber;
            }
            else
            {
                _ecrCheckNum.Text = checkNumber;
                PO.ECRCheckNum = checkNumber;
            }

            var properties = new List<PropertyWithValue>();

            if (forBonus)
            {
                properties.Add(new PropertyWithValue("PrePaymentECRCheckNum", PO.PrePaymentECRCheckNum));
            }
            else
            {
                properties.Add(new PropertyWithValue("ECRCheckNum", PO.ECRCheckNum));
            }

            // The returned value replaces `PO.TS`. The controls are then reloaded, marked
            // unchanged and made read-only, since a document with a printed check is locked.
            PO.TS = ECRHelpers.ChangeDocECRCheckInfo(checkNumber, "", POISN(), properties, PO.TS);
            LoadDataToControls();
            IsChanged = false;
            SetControlsReadonly();
            UpdateDataViewPanel(DVPID);

            // With "print check and new" on, "print ECR and product check" off, and no placeholder
            // fill, the window switches to create mode and starts a new document through the base
            // class.
            if (ParametersExtensions.PrintECRCheckAndNew(Settings.ParametersService)
                && !ParametersExtensions.PrintECRAndProductCheck(Settings.ParametersService)
                && !fillXInBonus)
            {
                _viewMode = WindowViewMode.NewCreate;
                base.OnNewAfterSaveUpper();
            }
        }

        /// <summary>
        /// Disables editing while `PaymentIsInProcess` is true. When `onlyGridButtons` is set, it
        /// only updates the increase, decrease, weight, discount, price and favorites buttons.
        /// Otherwise it also sets grid permissions, column read-only flags and header field locks
        /// from the same flag combined with the per-field allow settings.
        /// </summary>
        private void AutoCalcDiscountAdjustControlsAccessibility(bool onlyGridButtons = false)
        {
            bool discountIsBeingCalculated = PaymentIsInProcess();

            _increase.IsEnabled = !discountIsBeingCalculated;
            _decrease.IsEnabled = !discountIsBeingCalculated;

            // Some optional buttons may be null, so each is checked before use.
            if (_weight != null)
            {
                _weight.IsEnabled = !discountIsBeingCalculated;
            }

            if (_discount != null)
            {
                _discount.IsEnabled = !discountIsBeingCalculated;
            }

            if (_prices != null)
            {
                _prices.IsEnabled = !discountIsBeingCalculated;
            }

            if (_mtFavorites != null)
            {
                _mtFavorites.IsEnabled = !discountIsBeingCalculated;
            }

            if (!onlyGridButtons)
            {
                // New and duplicated rows are allowed only when no base document is set, since a
                // return based on a document takes its rows from it.
                _mtBillReturnGrid.AllowAdd = !discountIsBeingCalculated && _isAllowChangeGoodRowInBill &&
                                             string.IsNullOrWhiteSpace(_baseDocument.Text);

                _mtBillReturnGrid.AllowEdit = !discountIsBeingCalculated && _isAllowChangeGoodRowInBill;

                _mtBillReturnGrid.AllowDuplicate = !discountIsBeingCalculated && _isAllowChangeGoodRowInBill &&
                                                   string.IsNullOrWhiteSpace(_baseDocument.Text);

                _mtBillReturnGrid.AllowDelete = !discountIsBeingCalculated;
                _mtBillReturnGrid.AllowMoveUp = !discountIsBeingCalculated;
                _mtBillReturnGrid.AllowMoveDown = !discountIsBeingCalculated;

                // The discount, discount price and sum columns are left out of this pass, so their
                // read-only state is set elsewhere.
                foreach (var column in _mtBillReturnGrid.Grid.Columns.Except([
                             _discountCol, _discountPriceCol, _summaCol
                         ]))
                {
                    column.ReadOnly = discountIsBeingCalculated || !_isAllowChangeGoodRowInBill;
                }

                _date.IsReadOnly = discountIsBeingCalculated || !_allowChangeDate;
                _storage.IsReadOnly = discountIsBeingCalculated || !_isAllowChangeStorageInBill;
                _cashDesk.IsReadOnly = discountIsBeingCalculated || !_isAllowChangeCashInBill;
                // The buyer is also locked once an ECR check number is filled in.
                _partner.IsReadOnly = discountIsBeingCalculated || !_isAllowChangeBuyerInBill ||
                                      !string.IsNullOrWhiteSpace(_ecrCheckNum.Text);
                _salesConsultant.IsReadOnly = discountIsBeingCalculated || !_isAllowChangeSaleConsultantInBill;
                _owner.IsReadOnly = discountIsBeingCalculated;
                // In the full pass, the quick-entry controls and `_increase` are always disabled,
                // overriding the state set at the top.
                _barCodeEnter.IsEnabled = false;
                _codeEnter.IsEnabled = false;
                _mtListLikeName.IsEnabled = false;
                _qtyEnter.IsEnabled = false;
                _increase.IsEnabled = false;

                if (_salePrice != null)
                {
                    _salePrice.IsEnabled = !discountIsBeingCalculated;
                }
            }
        }

        /// <summary>
        /// Passes row changes on only when the info panel or the pole display is in use.
        /// </summary>
        private void OnRowInfoChange(MTRetFromCustSpecificationRow row)
        {
            if (_isShowInfoPanel || _isShowPoleDisplay)
            {
                ChangeRowInfo(row);
            }
        }

        /// <summary>
        /// With no row, clears the info panel and the pole display, then shows totals again if the
        /// bill still has rows. With a row, queues the panel and pole-display updates on the
        /// dispatcher, so they run after the current handler rather than inside it.
        /// </summary>
        private void ChangeRowInfo(MTRetFromCustSpecificationRow row = null)
        {
            if (row == null)
            {
                if (_isShowInfoPanel)
                {
                    Dispatcher.BeginInvoke(new DelegateClearInfoPanel(CleanInfoPanel));
                }

                if (_isShowPoleDisplay && TradeSettings.PoleDisplay != null)
                {
                    // The clear-all argument is true only when no partner code is set.
                    ClearPoleDisplay(string.IsNullOrWhiteSpace(_partCode));

                    if (CalcMTBillReturnListRowCount(false) != 0)
                    {
                        SetTotalInfoToPoleDisplay();
                    }
                }

                return;
            }

            if (_isShowInfoPanel)
            {
                Dispatcher.BeginInvoke(
                    new DelegateSetRowInfoToInfoPanel(SetRowInfoToPanel),
                    row);
            }

            if (_isShowPoleDisplay && TradeSettings.PoleDisplay != null)
            {
                Dispatcher.BeginInvoke(
                    new DelegateSetRowInfoToPoleDisplay(TradeSettings.PoleDisplay.SetRowInfo),
                    row);
            }
        }

        /// <summary>
        /// Fills the info panel for one row. The value of `IsChanged` is saved in `_bIsChanged` and
        /// restored at the end, so filling the display controls does not mark the document as
        /// edited.
        /// </summary>
        private void SetRowInfoToPanel(MTRetFromCustSpecificationRow row)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(row.ItemName))
                {
                    CleanInfoPanel();

                    return;
                }

                _bIsChanged = IsChanged;

                // The line sum is quantity times price, rounded to 2 decimals.
                var summa = (row.Quantity * row.Price).RoundAs(2);

                _infoItemName.Text = row.ItemName.Trim();
                // Decimals are shown only for fractional values: up to 3 for quantity and 2 for
                // price and sum. For example, 2 units at 5.50 show the quantity with no decimals
                // and the price and the sum of 11 as fractional or whole accordingly.
                _infoFormula.Text = $"{
                    row.Quantity.CurrencyFormat(16, row.Quantity == Decimal.Floor(row.Quantity) ? (short)0 : (short)3)} {
                    row.UnitBrief.Trim()} x {
                    row.Price.CurrencyFormat(16, row.Price == decimal.Floor(row.Price) ? (short)0 : (short)2)} = {
                    summa.CurrencyFormat(16, summa == decimal.Floor(summa) ? (short)0 : (short)2)}";

                // The substitution hint is shown only when substitute items are enabled, and its
                // layout group is collapsed when the item has no substitutes.
                if (ParametersExtensions.EnableSubstituteItems(Settings.ParametersService))
                {
                    if (TradeSettings.TradeCacheService.Material.HasSubstitution(row.ItemCode))
                    {
                        _substitutionInfo.Text = QuataVik.SME.Trade.Common.Resources.SubstitutionsExists;
                        ((DevExpress.Xpf.LayoutControl.LayoutGroup)_hintImage.Parent).Visibility = Visibility.Visible;
                    }
                    else
                    {
                        _substitutionInfo.Text = "";
                        ((DevExpress.Xpf.LayoutControl.LayoutGroup)_hintImage.Parent).Visibility = Visibility.Collapsed;
                    }
                }

                if (_isShowStorageAvailabilityOnInfoPanel || _isShowWholeAvailabilityOnInfoPanel)
                {
                    // Availability is not looked up for offline documents.
                    if (!IsOfflineDoc)
                    {
                        SetAvailabilityInfoToPanel(row);
                    }
                }

                SetDescriptionInfoPanel(row);

                if (_isShowItemPictureOnInfoPanel)
                {
                    MaterialCacheRow.QntUnitRow unit =
                        TradeSettings.TradeCacheService.Material.GetQntUnit(row.ItemID, row.UnitCode);

                    if (unit != null && unit.ImageGUID != null)
                    {
                        // Images are cached in `_images` by GUID, so each image is fetched from
                        // the service once per window.
                        if (!_images.TryGetValue(unit.ImageGUID.Value, out var image))
                        {
                            image = Settings.ImagesService.GetItemImage(ImageItemTypeSE.Materials.Value,
                                unit.ImageGUID.ToString());

                            _images.Add(unit.ImageGUID.Value, image);
                        }

                        _itemImage.EditValue = image;
                        _itemImage.UpdateLayout();
                    }
                }

                IsChanged = _bIsChanged;
            }
            catch (Exception exc)
            {
                Settings.ErrorHandler(exc);
            }
        }

        /// <summary>
        /// Shows stock on the panel for goods only; other item types leave the availability
        /// cleared. Storage availability uses the row's storage, and whole availability passes an
        /// empty storage. Both share `_availabilityByGoodId` by reference.
        /// </summary>
        private void SetAvailabilityInfoToPanel(MTRetFromCustSpecificationRow row)
        {
            _infoDisplayControls.ClearInfoAvailability();

            if (string.Equals(row.ItemType, GoodsTypesSE.Good.Value))
            {
                if (_isShowStorageAvailabilityOnInfoPanel)
                {
                    _infoDisplayControls.SetAccBalance(
                        MaterialHelpers.GetGoodRemains(
                            row.UpdateRemainsOnInfoPanel,
                            row.ItemID,
                            row.UnitCode,
                            ref _availabilityByGoodId,
                            row.Storage));

                    _infoDisplayControls.SetAccUnitBrief(row.UnitBrief.Trim());
                }

                if (_isShowWholeAvailabilityOnInfoPanel)
                {
                    _infoDisplayControls.SetWholeBalance(
                        MaterialHelpers.GetGoodRemains(
                            row.UpdateRemainsOnInfoPanel,
                            row.ItemID,
                            row.UnitCode,
                            ref _availabilityByGoodId,
                            ""));

                    _infoDisplayControls.SetWholeUnitBrief(row.UnitBrief.Trim());
                }
            }

            // The row's refresh flag is reset after the lookups, so only the first display after
            // it was set passes true to `GetGoodRemains`.
            row.UpdateRemainsOnInfoPanel = false;
        }

        private void SetDescriptionInfoPanel(MTRetFromCustSpecificationRow row)
        {
            if (ParametersExtensions.ShowDescriptionOnInfoPanel(Settings.ParametersService))
            {
                MaterialCacheRow itemCacheRow = TradeSettings.TradeCacheService.Material.GetItem(row.ItemCode);
                // A row whose item is missing from the cache gets an empty description.
                _infoDescription.Text = itemCacheRow == null ? "" : itemCacheRow.Description.Trim();
            }
        }

        /// <summary>
        /// Some panel controls may be absent, so each optional one is null-checked before clearing.
        /// </summary>
        private void CleanInfoPanel()
        {
            _infoItemName.Text = _infoFormula.Text = "";

            if (_substitutionInfo != null)
            {
                _substitutionInfo.Text = "";
            }

            _infoDisplayControls.ClearInfoAvailability();

            if (_infoDescription != null)
            {
                _infoDescription.Text = "";
            }

            if (_itemImage != null)
            {
                _itemImage.EditValue = null;
                _itemImage.UpdateLayout();
            }
        }

        /// <summary>
        /// The last argument is the change due, computed as the amount paid minus the bill total.
        /// </summary>
        private void SetTotalInfoToPoleDisplay()
        {
            if (TradeSettings.PoleDisplay != null)
            {
                Dispatcher.BeginInvoke(
                    new DelegateSetTotalInfoToPoleDisplay(TradeSettings.PoleDisplay.SetTotalInfo),
                    _summa.Value, _tmpDiscountSumm, _summaCash.Value, _summaPlCard.Value, _summaPayByBonus.Value,
                    _summaPrePayment.Value, _summaCredit.Value, PaidSum() - _summa.Value);
            }
        }

        private void SetRowCountInfoToPoleDisplay(int rowCount = 0)
        {
            if (TradeSettings.PoleDisplay != null)
            {
                Dispatcher.BeginInvoke(
                    new DelegateSetRowCountInfoToPoleDisplay(TradeSettings.PoleDisplay.SetRowCountInfo),
                    rowCount);
            }
        }

        /// <summary>
        /// Creates a new pole display window when none exists or the current one is no longer
        /// attached to a presentation source. Otherwise it shows the totals when editing, or clears
        /// it fully for a new bill. In all cases the window is then shown.
        /// </summary>
        private void InitPoleDisplay(bool onEdit = false)
        {
            if (_isShowPoleDisplay)
            {
                if (TradeSettings.PoleDisplay == null || PresentationSource.FromVisual(TradeSettings.PoleDisplay) == null)
                {
                    TradeSettings.PoleDisplay = new PoleDisplayWindow();
                }
                else if (onEdit)
                {
                    SetTotalInfoToPoleDisplay();
                }
                else
                {
                    ClearPoleDisplay(true);
                }

                TradeSettings.PoleDisplay.Show();
            }
        }

        private void ClearPoleDisplay(bool clearAll)
        {
            if (TradeSettings.PoleDisplay != null)
            {
                Dispatcher.BeginInvoke(new DelegateClearPoleDisplay(TradeSettings.PoleDisplay.ClearScreen), clearAll, "");
            }
        }

        /// <summary>
        /// Sends the partner, contract and bonus figures to the pole display. Bonus values are
        /// filled only when `_storedBonus` is set. The accumulated bonus is the rounded sum over
        /// bill rows. The remaining loyalty balance is read only when a contract is set, either
        /// from the discount server by the contract's card or from the bonus account remainder for
        /// the contract, partner, currency and bill date.
        /// </summary>
        private void SetBuyerInfoToPoleDisplay()
        {
            if (TradeSettings.PoleDisplay == null)
            {
                return;
            }

            decimal accumulatedBonus = 0.00M;
            decimal remainingSumLoyalBon = 0.00M;

            if (_storedBonus)
            {
                accumulatedBonus = _mtBillReturnList.Sum(row => row.AccumulatedBonus).RoundAs(2);

                if (!string.IsNullOrWhiteSpace(_contract))
                {
                    decimal sumLoyalBon = 0.00M;

                    if (_connectTob2bquatavikDiscountServer)
                    {
                        PartnerCacheRow.ContractRow contractRow =
                            TradeSettings.TradeCacheService.Partner.GetContract(_partCode, _contract);

                        if (contractRow != null)
                        {
                            sumLoyalBon = Services.DiscountServerService.GetCardBalance(contractRow.DiscountCard);
                        }
                    }
                    else
                    {
                        TradeSettings.TradeCacheService.Partner.GetContract(_partCode, _contract,
                            out PartnerCacheRow partnerCacheRow);

                        sumLoyalBon = TradeSettings.CreateTradeClient().CommonServices.GetAccRem(
                            QuataVik.SME.Trade.Common.CommonConst.AccountingsTypes.Bonus,
                            _contract,
                            partnerCacheRow.Id,
                            _currCode.Code,
                            _date.EditValue.Value).SummNcc;
                    }

                    remainingSumLoyalBon = sumLoyalBon;
                }
            }

            var buyerCaption = "";

            // The caption stays empty when no partner is set or the partner is not in the cache.
            if (!string.IsNullOrWhiteSpace(_partCode))
            {
                PartnerCacheRow partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(_partCode);

                if (partnerCacheRow != null)
                {
                    buyerCaption = partnerCacheRow.Caption;
                }
            }

            Dispatcher.BeginInvoke(
                new DelegateSetBuyerInfoToPoleDisplay(TradeSettings.PoleDisplay.SetBuyerInfo),
                _partCode,
                buyerCaption,
                _contract,
                accumulatedBonus,
                remainingSumLoyalBon);
        }
    }
}
