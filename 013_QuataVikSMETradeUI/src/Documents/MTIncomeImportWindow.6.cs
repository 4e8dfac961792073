/*
 * Recalculates the amounts split between the supplier contract and the customs contract whenever
 * the header edits of the import document change: the exchange rate, the supplier, its contract,
 * the customs partner and its contract. The supplier part is the document total, converted through
 * the exchange rate when a base is set; the customs part is duty plus fee plus VAT. Edit handlers
 * funnel into CalculatePartSumma and CalculateCustomPartSumma and share the window's fields,
 * including the _isAskQuestionConfirmSummChange flag. The nested grid row type holds specification
 * line values and registers per-property validators once, in its static constructor.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Editors;
using System;
using System.Windows;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;

namespace QuataVik.SME.Trade.UI.Documents;

public partial class MTIncomeImportWindow : TradeDocumentWindow<MTIncomeImport>
{
    void CurrExChngRate_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        // Nothing is recalculated or remembered while the rate editor fails validation.
        if (_currExChngRate.DoValidate())
        {
            bool isNeedQuestionConfirmSummChangeAfterCurrencyChange = false;

            // Custom sums are updated instead of the two part sums only when the confirmation flag
            // is on and a currency code is present and valid.
            if (_isAskQuestionConfirmSummChange
                && !string.IsNullOrWhiteSpace(_currCode.Code)
                && _currCode.DoValidate())
            {
                isNeedQuestionConfirmSummChangeAfterCurrencyChange = true;
            }

            if (isNeedQuestionConfirmSummChangeAfterCurrencyChange)
            {
                // In this branch neither CalculatePartSumma nor CalculateCustomPartSumma is called
                // from this handler.
                UpdateCustomSumms();
            }
            else
            {
                CalculatePartSumma();
                CalculateCustomPartSumma();
            }

            // The rate and base are stored as the previous values only for a valid, non-empty
            // currency other than AMD, so choosing AMD leaves the last foreign-currency rate in
            // place.
            if (!string.IsNullOrWhiteSpace(_currCode.Code)
                && _currCode.Code != "AMD"
                && _currCode.DoValidate())
            {
                _oldDocCurrExChngRate = _currExChngRate.Rate;
                _oldDocCurrExChngBase = _currExChngRate.Base;
            }
        }
    }

    void PartnerCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        // Last purchase prices are refreshed only when the goods-cost parameter is on and the
        // window shows those prices; RefreshData then redraws the grid with the new column values.
        if (ParametersExtensions.ShowGoodsCostInReportsAndDocs(Settings.ParametersService)
                    && _showLastPurchasePrices)
        {
            SetLastPurchaseInfoToColumn();
            _mtIncomeImportGrid.Grid.RefreshData();
        }

        // Listeners get the current grid row so they can refresh row info for the new supplier
        // before the supplier part is recalculated.
        RowInfoChange?.Invoke((MTIncomeImportSpecificationRow)_mtIncomeImportTableView.Grid.CurrentItem);
        CalculatePartSumma();
    }

    void PartnerCode_EditAdditionalValueChanged(object sender, EventArgs e)
    {
        CalculatePartSumma();
    }

    void PartnerContractCode_EditValueChanged(object sender, EventArgs e)
    {
        // Contract-driven price-type and currency changes happen only while the confirmation flag
        // is on; the part sum is recalculated in every case.
        if (_isAskQuestionConfirmSummChange)
        {
            // The price type is taken from the contract only if the list has no rows yet or no
            // price type is chosen.
            if (_mtIncomeImportList.Count == 0
            || string.IsNullOrWhiteSpace(_priceListType.Code))
            {
                if (!string.IsNullOrWhiteSpace(_supplierContractContainer.Contract.Code)
                && _supplierContractContainer.Contract.DoValidate())
                {
                    var partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(_supplierContractContainer.PartnerCode.Code);

                    if (partnerCacheRow is not null)
                    {
                        var contract = TradeSettings.TradeCacheService.Partner.GetContract(partnerCacheRow, _supplierContractContainer.Contract.Code);

                        if (contract is not null
                        && !string.IsNullOrWhiteSpace(contract.PriceType))
                        {
                            // The flag is switched off around the assignment, so any handler that
                            // reads it while the price type changes sees it off, and it is
                            // switched back on afterwards.
                            _isAskQuestionConfirmSummChange = false;
                            _priceListType.Code = contract.PriceType;
                            _isAskQuestionConfirmSummChange = true;

                            // The contract currency is copied only when the list already has rows.
                            if (_mtIncomeImportList.Count > 0)
                                _currCode.Code = contract.CurrCode;
                        }
                    }
                }
            }
        }

        CalculatePartSumma();
    }

    void CalculatePartSumma()
    {
        // Example: with base 0 the raw total goes to the contract unchanged; with a non-zero base
        // the total is passed to GetSumNNC with ExchangeRate(base, rate), true and 2.
        var notNDSSumma = _totalSumma.Value;

        if (_currExChngRate.Base != decimal.Zero)
            notNDSSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetSumNNC(_totalSumma.Value, new ExchangeRate(_currExChngRate.Base, _currExChngRate.Rate), true, 2);

        // The supplier contract container receives the computed amount and distributes it.
        _supplierContractContainer.CalculatePartSumma(notNDSSumma);
    }

    void CustomCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
    {
        CalculateCustomPartSumma();
    }

    void CustomCode_EditAdditionalValueChanged(object sender, EventArgs e)
    {
        CalculateCustomPartSumma();
    }

    void CustomContractCode_EditValueChanged(object sender, EventArgs e)
    {
        // The customs contract must be in AMD; a valid, non-empty currency of any other code is
        // rejected.
        if (!string.IsNullOrWhiteSpace(_customContractContainer.ContractCurrCode.Code)
                && _customContractContainer.ContractCurrCode.DoValidate()
                && _customContractContainer.ContractCurrCode.Code != "AMD")
        {
            MessageBox.Show(QuataVik.SME.Trade.Common.Resources.ValidateCustomContrIsAMD, QuataVik.SME.Trade.Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Information);
            // Both codes are cleared, the part sum is set to 0 and the debt remainder is
            // recalculated with false, then the method returns without the customs recalculation.
            _customContractContainer.Contract.Code = "";
            _customContractContainer.ContractCurrCode.Code = "";
            _customContractContainer.CalculatePartSumma(0);
            _customContractContainer.CalculatePartDebtRem(false);
            return;
        }

        CalculateCustomPartSumma();
    }

    void CalculateCustomPartSumma()
    {
        // Nothing is written unless the customs partner code is non-empty and valid.
        if (!string.IsNullOrWhiteSpace(_customContractContainer.PartnerCode.Code)
                && _customContractContainer.PartnerCode.DoValidate())
        {
            // Example: duty 100, fee 20 and VAT 240 give a customs part of 360.
            _customContractContainer.SummaPart.EditValue = _customDuty.Value + _customFee.Value + _vatSumma.Value;
        }
    }

    /// <summary>
    /// The grid mode may always be changed for this document.
    /// </summary>
    protected override bool AllowChangeGridMode() => true;

    public partial class MTIncomeImportSpecificationRow : DocumentGridRow
    {
        /// <summary>
        /// Runs once for the type; each entry maps a property name to its validator, and each
        /// lambda casts the row back to this type before calling it.
        /// </summary>
        static MTIncomeImportSpecificationRow()
        {
            RegisterPropertyValidators(typeof(MTIncomeImportSpecificationRow), true, new()
            {
                { nameof(MTCode), (row, info) => ValidateGoodCode((MTIncomeImportSpecificationRow)row, info) },
                { nameof(UnitCode), (row, info) => ValidateUnitCode((MTIncomeImportSpecificationRow)row, info) },
                { nameof(Quantity), (row, info) => ValidateQuantity((MTIncomeImportSpecificationRow)row, info) },
                { nameof(Summa), (row, info) => ValidateSumma((MTIncomeImportSpecificationRow)row, info) },
                { nameof(CustomSumma), (row, info) => ValidateCustomSumma((MTIncomeImportSpecificationRow)row, info) },
                { nameof(Producer), (row, info) => ValidateProducer((MTIncomeImportSpecificationRow)row, info) },
                { nameof(Property1), (row, info) => ValidateProperty1((MTIncomeImportSpecificationRow)row, info) },
                { nameof(Property2), (row, info) => ValidateProperty2((MTIncomeImportSpecificationRow)row, info) },
                { nameof(Property1Caption), (row, info) => ValidateProperty1Caption((MTIncomeImportSpecificationRow)row, info) },
                { nameof(Property2Caption), (row, info) => ValidateProperty2Caption((MTIncomeImportSpecificationRow)row, info) },
            });
        }

        /// <summary>
        /// A new row starts with ID -1 and empty material and unit codes; the other strings start
        /// as null.
        /// </summary>
        [ObservableProperty] int _mTID = -1;
        [ObservableProperty] string _mTCode = "";
        [ObservableProperty] string _mTName;
        [ObservableProperty] string _unitBrief;
        [ObservableProperty] string _unitCode = "";
        [ObservableProperty] decimal _quantity;
        [ObservableProperty] decimal _price;
        [ObservableProperty] decimal _summa;
        [ObservableProperty] decimal _customSumma;
        [ObservableProperty] decimal _customPercent;
        [ObservableProperty] decimal _customDuty;
        [ObservableProperty] string _vATCodeForConvert;
        [ObservableProperty] bool _vAT;
        [ObservableProperty] decimal _vATSumma;
        [ObservableProperty] DateOnly? _useLife;
        [ObservableProperty] string _country;
        [ObservableProperty] string _producer;
        [ObservableProperty] string _property1;
        [ObservableProperty] string _property2;
        [ObservableProperty] string _fullName;
        [ObservableProperty] string _producerCaption;
        [ObservableProperty] string _property1Caption;
        [ObservableProperty] string _property2Caption;
        [ObservableProperty] string _rowDescription;
        [ObservableProperty] decimal _lastPurchasePrice;
        [ObservableProperty] decimal _variancePercent;
        /// <summary>
        /// RowNum and UpdateRemainsOnInfoPanel are plain fields, so changing them raises no
        /// property-change notification.
        /// </summary>
        public short RowNum;
        [ObservableProperty] int _rowID;
        /// <summary>
        /// True by default, so the info panel remains are updated unless a caller turns this off.
        /// </summary>
        public bool UpdateRemainsOnInfoPanel = true;

        /// <summary>
        /// Creates a row with no owning window.
        /// </summary>
        public MTIncomeImportSpecificationRow() { }

        /// <summary>
        /// Binds the row to its document window through the base class.
        /// </summary>
        public MTIncomeImportSpecificationRow(MTIncomeImportWindow docWindow) : base(docWindow)
        {
        }

        /// <summary>
        /// Each validator reads its column definition from the MTList grid of the MTIncomeImport
        /// document definition and passes it with the error info.
        /// </summary>
        protected static void ValidateGoodCode(MTIncomeImportSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            TradePropertyValidator.ValidateMaterialCode(row.MTCode, info, TradeAllDocDefinitions.MTIncomeImport.Grids["MTList"].Columns["MTCode"]);
        }

        protected static void ValidateUnitCode(MTIncomeImportSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            // The unit code is checked together with the row's material code, so a change of
            // material can make a unit invalid.
            TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.MTCode, info, TradeAllDocDefinitions.MTIncomeImport.Grids["MTList"].Columns["UnitCode"]);
        }

        protected static void ValidateCountry(MTIncomeImportSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            // Optional text fields such as country and producer are validated only when they are
            // non-blank; an empty value produces no error.
            if (!string.IsNullOrWhiteSpace(row.Country))
                TradePropertyValidator.ValidateCountry(row.Country, info, TradeAllDocDefinitions.MTIncomeImport.Grids["MTList"].Columns["Country"]);
        }

        protected static void ValidateProducer(MTIncomeImportSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            if (!string.IsNullOrWhiteSpace(row.Producer))
                TradePropertyValidator.ValidateProducer(row.Producer, info, TradeAllDocDefinitions.MTIncomeImport.Grids["MTList"].Columns["Producer"]);
        }

        protected static void ValidateProperty1(MTIncomeImportSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            // Property1 is validated with the flag true and Property2 with false, each against the
            // row's material code.
            if (!string.IsNullOrWhiteSpace(row.Property1))
                TradePropertyValidator.ValidateProperty(row.Property1, row.MTCode, true, info, TradeAllDocDefinitions.MTIncomeImport.Grids["MTList"].Columns["Property1"]);
        }

        protected static void ValidateProperty2(MTIncomeImportSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            if (!string.IsNullOrWhiteSpace(row.Property2))
                TradePropertyValidator.ValidateProperty(row.Property2, row.MTCode, false, info, TradeAllDocDefinitions.MTIncomeImport.Grids["MTList"].Columns["Property2"]);
        }

        protected static void ValidateProperty1Caption(MTIncomeImportSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            // The caption fields go through ValidatePropertyValue rather than ValidateProperty,
            // again with true for the first property and false for the second.
            if (!string.IsNullOrWhiteSpace(row.Property1Caption))
                TradePropertyValidator.ValidatePropertyValue(row.Property1Caption, row.MTCode, true, info, TradeAllDocDefinitions.MTIncomeImport.Grids["MTList"].Columns["Property1Caption"]);
        }

        protected static void ValidateProperty2Caption(MTIncomeImportSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            if (!string.IsNullOrWhiteSpace(row.Property2Caption))
                TradePropertyValidator.ValidatePropertyValue(row.Property2Caption, row.MTCode, false, info, TradeAllDocDefinitions.MTIncomeImport.Grids["MTList"].Columns["Property2Caption"]);
        }

        static void ValidateQuantity(MTIncomeImportSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            // Quantity, sum and customs sum are all checked with PositiveValidate, each under its
            // own resource caption.
            PropertyValidator.PositiveValidate(row.Quantity, info, QuataVik.SME.Common.Resources.Quantity);
        }

        static void ValidateSumma(MTIncomeImportSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            PropertyValidator.PositiveValidate(row.Summa, info, QuataVik.SME.Common.Resources.Summa);
        }

        static void ValidateCustomSumma(MTIncomeImportSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            PropertyValidator.PositiveValidate(row.CustomSumma, info, QuataVik.SME.Trade.Common.Resources.CustomSumma);
        }
    }
}
