/*
 * Holds the shared logic of a material-income document window: a grid row type for the
 * specification lines, and handlers for the storage field, the document-wide discount percent and
 * the opening of editors in the property columns. Each row's fields are checked by validators that
 * the static constructor registers once, keyed by property name. A discount change goes through
 * CalculateDiscount, which rewrites the discounted price and sum of every row in _mtIncomeList.
 * The totals are then recalculated and the grid is refreshed. The handlers share window fields
 * such as _storage, _discountPercent, _mtIncomeList and the property and unit columns.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Trade.Common.Constants;
using QuataVik.SME.Trade.Common.Documents;
using System.Collections.ObjectModel;
using QuataVik.SME.Common.Constants;

namespace QuataVik.SME.Trade.UI.Documents
{
    public partial class MTIncomeBaseWindow<T> : TradeDocumentWindow<T> where T : MTIncomeBase, new()
    {
        public partial class MTIncomeSpecificationRow : DocumentGridRow
        {
            /// <summary>
            /// Starts at -1. MTIncomeTableView_ShowingEditor looks up the material by this ID and
            /// cancels property editing when the cache finds no material.
            /// </summary>
            [ObservableProperty]
            private int mTID = -1;
            [ObservableProperty]
            private string mTCode = string.Empty;
            [ObservableProperty]
            private string mTName;
            [ObservableProperty]
            private string unitCode = string.Empty;
            [ObservableProperty]
            private string unitBrief;
            [ObservableProperty]
            private decimal quantity;
            [ObservableProperty]
            private decimal price;
            /// <summary>
            /// Per-row discount percent. CalculateDiscount overwrites it with the document discount
            /// when gDiscount is true and reads it as it stands when gDiscount is false.
            /// </summary>
            [ObservableProperty]
            private decimal discount;
            /// <summary>
            /// Derived value: Price * (1 - Discount / 100), rounded to two places by
            /// CalculateDiscount.
            /// </summary>
            [ObservableProperty]
            private decimal discountPrice;
            /// <summary>
            /// Derived value: Quantity * DiscountPrice, rounded to two places. ValidateSumma checks
            /// it as non-negative or positive, depending on a parameter.
            /// </summary>
            [ObservableProperty]
            private decimal summa;
            [ObservableProperty]
            private decimal extraPercent;
            [ObservableProperty]
            private decimal salePrice;
            [ObservableProperty]
            private decimal saleSumma;
            [ObservableProperty]
            private string vATCodeForConvert;
            [ObservableProperty]
            private bool vAT;
            [ObservableProperty]
            private string rowDescription;
            [ObservableProperty]
            private DateOnly? useLife;
            [ObservableProperty]
            private string country;
            [ObservableProperty]
            private string producer;
            [ObservableProperty]
            private string property1;
            [ObservableProperty]
            private string property1Caption;
            [ObservableProperty]
            private string property2;
            [ObservableProperty]
            private string property2Caption;
            /// <summary>
            /// Plain public field rather than an observable property, so changing it raises no
            /// change notification.
            /// </summary>
            public bool UpdateRemainsOnInfoPanel = true;
            [ObservableProperty]
            private string fullName;
            [ObservableProperty]
            private string producerCaption;
            [ObservableProperty]
            private decimal lastPurchasePrice;
            [ObservableProperty]
            private decimal variancePercent;
            [ObservableProperty]
            private int rowID;
            /// <summary>
            /// Plain field, not observable, so the grid is not notified when it changes.
            /// </summary>
            public short RowNum;

            public MTIncomeSpecificationRow() : base()
            {}

            public MTIncomeSpecificationRow(MTIncomeBaseWindow<T> docWindow) : base(docWindow)
            {}

            /// <summary>
            /// Runs once for the type, not once per row. The dictionary keys must match the
            /// property names that the ObservableProperty generator creates from the fields, for
            /// example MTCode from mTCode. Renaming a field without updating its key leaves that
            /// validator unattached.
            /// </summary>
            static MTIncomeSpecificationRow()
            {
                RegisterPropertyValidators(typeof(MTIncomeSpecificationRow), true, new Dictionary<string, Action<DocumentGridRow, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo>>
                    {
                        {"MTCode", (row, info) => ValidateGoodCode((MTIncomeSpecificationRow)row, info)},
                        {"UnitCode", (row, info) => ValidateUnitCode((MTIncomeSpecificationRow)row, info)},
                        {"Quantity", (row, info) => ValidateQuantity((MTIncomeSpecificationRow)row, info)},
                        {"Summa", (row, info) => ValidateSumma((MTIncomeSpecificationRow)row, info)},
                        {"Country", (row, info) => ValidateCountry((MTIncomeSpecificationRow)row, info)},
                        {"Producer", (row, info) => ValidateProducer((MTIncomeSpecificationRow)row, info)},
                        {"Property1", (row, info) => ValidateProperty1((MTIncomeSpecificationRow)row, info)},
                        {"Property2", (row, info) => ValidateProperty2((MTIncomeSpecificationRow)row, info)},
                        {"Property1Caption", (row, info) => ValidateProperty1Caption((MTIncomeSpecificationRow)row, info)},
                        {"Property2Caption", (row, info) => ValidateProperty2Caption((MTIncomeSpecificationRow)row, info)}
                    });
            }

            /// <summary>
            /// Column settings always come from the MTIncome definition's MTList grid, whatever
            /// document type T is.
            /// </summary>
            protected static void ValidateGoodCode(MTIncomeSpecificationRow row,
                DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                TradePropertyValidator.ValidateMaterialCode(row.MTCode, info,
                    TradeAllDocDefinitions.MTIncome.Grids["MTList"].Columns["MTCode"]);
            }

            /// <summary>
            /// The unit is checked together with the row's MTCode, so a valid unit code can become
            /// invalid after the material changes.
            /// </summary>
            protected static void ValidateUnitCode(MTIncomeSpecificationRow row,
                DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.MTCode, info,
                    TradeAllDocDefinitions.MTIncome.Grids["MTList"].Columns["UnitCode"]);
            }

            /// <summary>
            /// Zero and negative quantities are both rejected.
            /// </summary>
            private static void ValidateQuantity(MTIncomeSpecificationRow row,
                DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                PropertyValidator.PositiveValidate(row.Quantity, info, QuataVik.SME.Common.Resources.Quantity);
            }

            /// <summary>
            /// A zero sum is accepted only when the purchase-with-zero-price parameter allows it.
            /// Without that parameter the sum must be strictly positive.
            /// </summary>
            private static void ValidateSumma(MTIncomeSpecificationRow row,
                DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                if (Settings.ParametersService.AllowPurchaseWith0PriceOr100Percent())
                    PropertyValidator.NonNegativeValidate(row.Summa, info, QuataVik.SME.Common.Resources.Summa);
                else
                    PropertyValidator.PositiveValidate(row.Summa, info, QuataVik.SME.Common.Resources.Summa);
            }
            /// <summary>
            /// Blank or whitespace country is optional and skips validation, so no error is
            /// reported for it.
            /// </summary>
            protected static void ValidateCountry(MTIncomeSpecificationRow row,
                DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                if (!string.IsNullOrWhiteSpace(row.Country))
                    TradePropertyValidator.ValidateCountry(row.Country, info,
                        TradeAllDocDefinitions.MTIncome.Grids["MTList"].Columns["Country"]);
            }

            /// <summary>
            /// As with country, a blank producer is not validated.
            /// </summary>
            protected static void ValidateProducer(MTIncomeSpecificationRow row,
                DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                if (!string.IsNullOrWhiteSpace(row.Producer))
                    TradePropertyValidator.ValidateProducer(row.Producer, info,
                        TradeAllDocDefinitions.MTIncome.Grids["MTList"].Columns["Producer"]);
            }

            /// <summary>
            /// The boolean passed to ValidateProperty is true for the first property slot and false
            /// for the second, matching ValidateProperty2.
            /// </summary>
            protected static void ValidateProperty1(MTIncomeSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                if (!string.IsNullOrWhiteSpace(row.Property1))
                    TradePropertyValidator.ValidateProperty(row.Property1, row.MTCode, true, info, TradeAllDocDefinitions.MTIncome.Grids["MTList"].Columns["Property1"]);
            }

            protected static void ValidateProperty2(MTIncomeSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                if (!string.IsNullOrWhiteSpace(row.Property2))
                    TradePropertyValidator.ValidateProperty(row.Property2, row.MTCode, false, info, TradeAllDocDefinitions.MTIncome.Grids["MTList"].Columns["Property2"]);
            }

            /// <summary>
            /// Captions are checked with ValidatePropertyValue against the row's material, using
            /// the same true/false slot flag as the property validators.
            /// </summary>
            protected static void ValidateProperty1Caption(MTIncomeSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                if (!string.IsNullOrWhiteSpace(row.Property1Caption))
                    TradePropertyValidator.ValidatePropertyValue(row.Property1Caption, row.MTCode, true, info, TradeAllDocDefinitions.MTIncome.Grids["MTList"].Columns["Property1Caption"]);
            }

            protected static void ValidateProperty2Caption(MTIncomeSpecificationRow row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
            {
                if (!string.IsNullOrWhiteSpace(row.Property2Caption))
                    TradePropertyValidator.ValidatePropertyValue(row.Property2Caption, row.MTCode, false, info, TradeAllDocDefinitions.MTIncome.Grids["MTList"].Columns["Property2Caption"]);
            }
        }

        /// <summary>
        /// Only visible property columns are guarded. Editing is cancelled when the row's material
        /// cannot be found, or when that material has no name defined for the matching property
        /// slot. A null row leaves the editor allowed.
        /// </summary>
        protected void MTIncomeTableView_ShowingEditor(object sender, ShowingEditorEventArgs e)
        {
            if ((_property1Col.Visible && e.Column == _property1Col) || (_property2Col.Visible && e.Column == _property2Col))
            {
                if (e.Row != null)
                {
                    var row = (MTIncomeSpecificationRow)e.Row;
                    var material = TradeSettings.TradeCacheService.Material.GetItemById(row.MTID, false);
                    if (material != null)
                    {
                        if ((string.IsNullOrWhiteSpace(material.Property1) && e.Column == _property1Col)
                            || (string.IsNullOrWhiteSpace(material.Property2) && e.Column == _property2Col))
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        e.Cancel = true; 
                    }
                }
            }
        }
        
        /// <summary>
        /// Replaces the unit column's drop-down source with the units of the given material, so the
        /// choices follow the selected material.
        /// </summary>
        protected void ChangeColumnAdditonalView(string mtCode)
        {
            _unitCodeCol.DataView = new MTQntUnits(mtCode);
        }

        /// <summary>
        /// Validation is skipped when the storage editor is read-only, the new value is blank, or
        /// the code is not in the storage cache. Otherwise the server is asked whether the user may
        /// use that storage. A refusal restores the old code and shows a warning. Acceptance copies
        /// the storage's Response into _response. The info-panel callback runs in every case with
        /// the current grid row, which may be null.
        /// </summary>
        protected void Storage_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (!_storage.IsReadOnly)
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(e.NewValue)))
                {
                    var storageCache = TradeSettings.TradeCacheService.Storage.GetItem(Convert.ToString(e.NewValue), false);
                    if (storageCache != null)
                    {
                        if (!TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(Convert.ToString(e.NewValue)))
                        {
                            e.Handled = true;
                            _storage.Code = Convert.ToString(e.OldValue);
                            MessageBox.Show(string.Format(QuataVik.SME.Trade.Common.Resources.StorageNotAvailForUser,
                                                          Settings.LoginService.UserName, Convert.ToString(e.NewValue)), Settings.ProgramName,
                                                          System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                        }
                        else
                            _response.Text = storageCache.Response;
                    }
                }
            }
            RowInfoChangeHandler?.Invoke((MTIncomeSpecificationRow?)_mtIncomeTableView.Grid.CurrentItem);
        }

        /// <summary>
        /// A null new value does nothing. Example: old 0, new 10, with rows present and no row
        /// priced differently from its discounted price, means no confirmation and the new 10% is
        /// applied. With old 5, the user must confirm, and answering No restores 5 and revalidates
        /// the editor.
        /// </summary>
        protected void DiscountPercent_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                if (Convert.ToDecimal(e.NewValue.ToString()) != Convert.ToDecimal(e.OldValue.ToString()) && _mtIncomeList.Count > 0)
                {
                    // Confirmation is needed only when existing discounts would be overwritten:
                    // either the previous document discount was non-zero or some row already has
                    // DiscountPrice different from Price.
                    if (Convert.ToDecimal(e.OldValue) != 0 || GetDiscountUse())
                    {
                        if (MessageBox.Show(string.Format(QuataVik.SME.Common.Resources.ComfirmDiscountChange), Settings.ProgramName, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question, System.Windows.MessageBoxResult.No) != System.Windows.MessageBoxResult.Yes)
                        {
                            _discountPercent.EditValue = Convert.ToDecimal(e.OldValue);
                            _discountPercent.DoValidate();
                            return;
                        }
                    }

                    // The new percent is written to every row, then the document totals are
                    // recalculated from the updated sums.
                    CalculateDiscount(ref _mtIncomeList, Convert.ToDecimal(e.NewValue));
                    CalcSummAndSummVAT();
                    // Cost-related values are refreshed only when the parameter to show goods cost
                    // is on. If last purchase prices are already shown, only variance percents are
                    // recalculated. Otherwise they are computed for the current row and put on the
                    // panel.
                    if (Settings.ParametersService.ShowGoodsCostInReportsAndDocs())
                    {
                        if (ShowLastPurchasePrices)
                            CalcVariancePercent(null);
                        else
                            CalcLastPurchasePricesAndVariancePercentAndSetToPanel((MTIncomeSpecificationRow)_mtIncomeGrid.Grid.CurrentItem);
                    }
                }
                else
                {
                    // Reached when the value is unchanged or the list is empty. Rows are still
                    // recomputed with the same percent and totals recalculated, with no prompt.
                    CalculateDiscount(ref _mtIncomeList, Convert.ToDecimal(e.NewValue));
                    CalcSummAndSummVAT();
                }

                // Refreshes the grid so that the rewritten prices and sums appear in it.
                _mtIncomeGrid.Grid.RefreshData();
            }
        }

        /// <summary>
        /// Returns false for an empty list. Returns true as soon as any row's DiscountPrice differs
        /// from its Price.
        /// </summary>
        protected bool GetDiscountUse()
        {
            return _mtIncomeList.Any(row => row.Price != row.DiscountPrice);
        }

        /// <summary>
        /// With gDiscount true, the given percent is stamped on every row. With false, each row
        /// keeps its own Discount and only the derived values are rebuilt. Example: Price 19.99,
        /// Discount 15 gives 19.99 * 0.85 = 16.9915, rounded to 16.99. With Quantity 3 the sum is
        /// 50.97. Rounding the price first means the sum is computed from the rounded price.
        /// </summary>
        protected  void CalculateDiscount(ref ObservableCollection<MTIncomeSpecificationRow> MTList, decimal Discount, bool gDiscount = true)
        {
            if (gDiscount)
            {
                foreach (MTIncomeSpecificationRow R in MTList)
                {
                    R.Discount = Discount;
                    // Discount / 100 is decimal division, so 15 becomes 0.15 with no integer
                    // truncation.
                    R.DiscountPrice = (R.Price * (1 - Discount / 100)).RoundAs(2);
                    R.Summa = (R.Quantity * R.DiscountPrice).RoundAs(2);
                }
            }
            else
            {
                foreach (MTIncomeSpecificationRow R in MTList)
                {
                    R.DiscountPrice = (R.Price * (1 - R.Discount / 100)).RoundAs(2);
                    R.Summa = (R.Quantity * R.DiscountPrice).RoundAs(2);
                }
            }
        }
    }
}
