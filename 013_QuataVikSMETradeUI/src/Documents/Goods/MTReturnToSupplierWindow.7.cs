/*
 * Shows stock remains for the selected specification row in an info panel, and defines the grid
 * row and a search-list adapter used by the supplier-return window. SetAvailabilityInfoToPanel
 * makes two remains lookups through MaterialHelpers.GetGoodRemains: one for the document storage
 * and one with an empty storage code. Both pass the window's _availabilityByGoodId by ref and pass
 * the row's UpdateRemainsOnInfoPanel flag, which is cleared afterwards. The row type relies on
 * CommunityToolkit-generated observable properties. Its change hooks refill the derived name and
 * unit brief and reset force-validation bits, and a static constructor registers per-property
 * validators. The window also allows grid-mode switching and printing, including printing a new
 * document.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Documents.Definition;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.UI.CustomUIElements;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using CommunityToolkit.Mvvm.ComponentModel;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Collections.ObjectModel;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    public partial class MTReturnToSupplierWindow
    {
        private void SetAvailabilityInfoToPanel(MTRetToSupSpecificationRow row)
        {
            // A row with no unit code gets "-" placeholders and empty unit briefs. It returns
            // before any remains lookup, so the row's update flag stays as it was.
            if (string.IsNullOrWhiteSpace(row.UnitCode))
            {
                _infoDisplayControls.SetStringAccBalance("-");
                _infoDisplayControls.SetStringAccUnitBrief("");
                _infoDisplayControls.SetStringWholeBalance("-");
                _infoDisplayControls.SetStringWholeUnitBrief("");
                return;
            }

            // With a blank document storage code the storage balance shows 0 and no lookup is
            // made. Otherwise remains are read for that storage code.
            _infoDisplayControls.SetAccBalance(string.IsNullOrWhiteSpace(_storage.Code) ? 0
                : Helpers.MaterialHelpers.GetGoodRemains(row.UpdateRemainsOnInfoPanel, row.MTID, row.UnitCode, ref _availabilityByGoodId, _storage.Code), true);
            _infoDisplayControls.SetAccUnitBrief(row.UnitBrief);
            // This is the same lookup with an empty storage code, used for the whole balance. The
            // shared availability dictionary is passed by ref to both calls.
            _infoDisplayControls.SetWholeBalance(Helpers.MaterialHelpers.GetGoodRemains(row.UpdateRemainsOnInfoPanel, row.MTID, row.UnitCode, ref _availabilityByGoodId, ""), true);
            _infoDisplayControls.SetWholeUnitBrief(row.UnitBrief);
            // The flag is cleared only after both lookups, so later calls for this row pass false
            // to GetGoodRemains until something sets it again.
            row.UpdateRemainsOnInfoPanel = false;
        }

        private void CleanInfoPanel()
        {
            // The changed state is saved before clearing and restored afterwards. Whatever
            // emptying the panel triggers, the document's IsChanged ends the same as before the
            // call.
            _isChanged = IsChanged;
            _infoItemName.Text = "";
            _infoDisplayControls.ClearInfoAvailability();
            IsChanged = _isChanged;
        }

        private void InfoDisplay_Collapsed(object sender, EventArgs e)
        {
            _infoDisplayControls.InfoPanelCollapsed = true;
        }

        public partial class MTRetToSupSpecificationRow : DocumentGridRow
        {
            /// <summary>
            /// Read-only text for the party column, switched by IsPartySelected. It is not an
            /// observable property.
            /// </summary>
            public string PartyMethodName => IsPartySelected ? CommonResources.PartySelected : CommonResources.AutoSelection;

            /// <summary>
            /// [ObservableProperty] generates a public property (Storage, MTCode and so on) plus a
            /// partial On…Changed hook, several of which are implemented below.
            /// </summary>
            [ObservableProperty]
            private string storage;

            [ObservableProperty]
            private string mTCode = string.Empty;

            /// <summary>
            /// Starts at -1 until a good ID is assigned. It is passed as the good ID to the remains
            /// lookups.
            /// </summary>
            [ObservableProperty]
            private int mTID = -1;

            [ObservableProperty]
            private string unitCode = string.Empty;

            [ObservableProperty]
            private string unitBrief;

            [ObservableProperty]
            private decimal quantity;

            [ObservableProperty]
            private decimal discount;

            [ObservableProperty]
            private decimal discountPrice;

            [ObservableProperty]
            private decimal price;

            [ObservableProperty]
            private decimal summa;

            [ObservableProperty]
            private decimal salePrice;

            [ObservableProperty]
            private decimal saleSumma;

            [ObservableProperty]
            private string vatCodeForConvert;

            [ObservableProperty]
            private bool vAT;

            [ObservableProperty]
            private short rowNum;

            [ObservableProperty]
            private int rowID;

            [ObservableProperty]
            private bool isPartySelected;

            [ObservableProperty]
            private string mTName;

            /// <summary>
            /// A plain field, not observable. It starts true so the first info-panel display passes
            /// true to GetGoodRemains, and SetAvailabilityInfoToPanel resets it.
            /// </summary>
            public bool UpdateRemainsOnInfoPanel = true;

            [ObservableProperty]
            private string fullName;

            /// <summary>
            /// Runs once for the type. It maps property names to validators, and each lambda casts
            /// the base DocumentGridRow back to this row type.
            /// </summary>
            static MTRetToSupSpecificationRow()
            {
                RegisterPropertyValidators(typeof(MTRetToSupSpecificationRow), true, new Dictionary<string, Action<DocumentGridRow, ErrorInfo>>
                {
                    { nameof(Storage), (row, info) => ValidateStorage((MTRetToSupSpecificationRow)row, info) },
                    { nameof(MTCode), (row, info) => ValidateGoodCode((MTRetToSupSpecificationRow)row, info) },
                    { nameof(UnitCode), (row, info) => ValidateUnitCode((MTRetToSupSpecificationRow)row, info) },
                    { nameof(Quantity), (row, info) => ValidateQuantity((MTRetToSupSpecificationRow)row, info) },
                    { nameof(Summa), (row, info) => ValidateSumma((MTRetToSupSpecificationRow)row, info) }
                });
            }

            private static void ValidateStorage(MTRetToSupSpecificationRow row, ErrorInfo info)
            {
                // Column metadata comes from the "MTList" grid of the return-to-supplier document
                // definition.
                TradePropertyValidator.ValidateStorage(row.Storage, info, TradeAllDocDefinitions.MTReturnToSupplier.Grids["MTList"].Columns["Storage"]);
            }

            private static void ValidateGoodCode(MTRetToSupSpecificationRow row, ErrorInfo info)
            {
                TradePropertyValidator.ValidateGoodCode(row.MTCode, info, TradeAllDocDefinitions.MTReturnToSupplier.Grids["MTList"].Columns["MTCode"], true, false);
            }

            private static void ValidateUnitCode(MTRetToSupSpecificationRow row, ErrorInfo info)
            {
                // The unit is validated together with the row's MTCode, so whether a unit passes
                // depends on the selected good.
                TradePropertyValidator.ValidateGoodUnitCode(row.UnitCode, row.MTCode, info, TradeAllDocDefinitions.MTReturnToSupplier.Grids["MTList"].Columns["UnitCode"]);
            }

            private static void ValidateQuantity(MTRetToSupSpecificationRow row, ErrorInfo info)
            {
                // Quantity must be strictly positive: 0 and negative values both fail.
                Core.UI.Documents.PropertyValidator.PositiveValidate(row.Quantity, info, CommonResources.Quantity);
            }

            private static void ValidateSumma(MTRetToSupSpecificationRow row, ErrorInfo info)
            {
                // When the purchase parameter allows a zero price, Summa 0 passes and only
                // negatives fail. Otherwise 0 fails as well.
                if (Settings.ParametersService.AllowPurchaseWith0PriceOr100Percent())
                    Core.UI.Documents.PropertyValidator.NonNegativeValidate(row.Summa, info, CommonResources.Summa);
                else
                    Core.UI.Documents.PropertyValidator.PositiveValidate(row.Summa, info, CommonResources.Summa);
            }

            partial void OnStorageChanged(string value)
            {
                ResetForceValidationBit(nameof(Storage), nameof(Storage));
            }

            partial void OnMTCodeChanged(string value)
            {
                ResetForceValidationBit(nameof(MTCode));
                // Looks up the good by code in the trade cache. An unknown code leaves MTName
                // empty, which raises its own change notification.
                var material = TradeSettings.TradeCacheService.Material.GetItem(MTCode);
                MTName = material == null ? string.Empty : material.Caption;
            }

            partial void OnUnitCodeChanged(string value)
            {
                ResetForceValidationBit(nameof(UnitCode));
                // UnitBrief is refreshed from the unit cache and is what the info panel later
                // shows next to the balances. An unknown unit code gives an empty brief.
                var qntUnit = TradeSettings.TradeCacheService.QntUnit.GetItem(UnitCode);
                UnitBrief = qntUnit == null ? string.Empty : qntUnit.Brief;
            }

            partial void OnQuantityChanged(decimal value)
            {
                ResetForceValidationBit(nameof(Quantity));
            }

            partial void OnDiscountPriceChanged(decimal value)
            {
                ResetForceValidationBit(nameof(DiscountPrice));
            }

            partial void OnPriceChanged(decimal value)
            {
                // A price change resets the Summa bit as well as Price.
                ResetForceValidationBit(nameof(Price), nameof(Summa));
            }

            partial void OnSummaChanged(decimal value)
            {
                ResetForceValidationBit(nameof(Summa));
            }
        }

        public partial class MTReturnToSupplierFilteredSearchList : IResultList
        {
            /// <summary>
            /// Keeps the owning window. Rows go into _itemsSource, which starts empty.
            /// </summary>
            private readonly MTReturnToSupplierWindow _doc;
            private readonly ObservableCollection<MTRetToSupSpecificationRow> _itemsSource;

            public MTReturnToSupplierFilteredSearchList(MTReturnToSupplierWindow doc)
            {
                _doc = doc;
                _itemsSource = new ObservableCollection<MTRetToSupSpecificationRow>();
            }

            /// <summary>
            /// A new column list is built on every get. Only the Quantity column is marked
            /// editable, and it uses GetCurrencyFormat(13, 3).
            /// </summary>
            public List<FilteredSearchGridColumn> Columns
            {
                get => new()
                {
                    new FilteredSearchGridColumn { Header = CommonResources.Code, FieldName = nameof(MTRetToSupSpecificationRow.MTCode), CustomWidth = 125 },
                    new FilteredSearchGridColumn { Header = CommonResources.Name, FieldName = nameof(MTRetToSupSpecificationRow.MTName), CustomWidth = 300 },
                    new FilteredSearchGridColumn
                    {
                        Header = CommonResources.Quantity, FieldName = nameof(MTRetToSupSpecificationRow.Quantity), AllowEditing = true,
                        NumericFormat = DecimalExtension.GetCurrencyFormat(13, 3)
                    }
                };
            }

            /// <summary>
            /// Exposes the typed collection as base DocumentGridRow items.
            /// </summary>
            public IEnumerable<DocumentGridRow> ItemsSource => _itemsSource;
        }

        /// <summary>
        /// Grid-mode switching is allowed unconditionally.
        /// </summary>
        protected override bool AllowChangeGridMode() => true;

        /// <summary>
        /// Printing is allowed whatever the document state.
        /// </summary>
        protected override bool AllowPrint() => true;
        /// <summary>
        /// Printing is also allowed while the document is new.
        /// </summary>
        protected override bool AllowPrintOnNew() => true;
    }
}
