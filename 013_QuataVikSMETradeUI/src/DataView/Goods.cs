/*
 * Drives the goods and services directory grid: it binds a data provider to columns, keeps filter
 * values in named parameters, and decides which columns, side panel and context menu entries the
 * user sees. The nested parameters dialog reads those parameters into its controls and writes them
 * back through ApplyParams. ApplyParametersToDataProvider then copies them to the provider before
 * a load, and BeforeLoadData adjusts column visibility. The ShowRems parameter switches the side
 * panel between a barcode and add-item panel and an embedded stock remains view that is refreshed
 * from the focused row. Context functions act on the selected or focused rows to open related
 * views, start new documents prefilled with those goods, export, generate barcodes or add
 * favorites.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.MetaData;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Converters;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.MetaData;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.OtherWindows;
using QuataVik.SME.Trade.UI.Services;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models;
using System.Collections.Generic;
using System;
using System.Windows.Media;
using QuataVik.SME.Trade.Client.Data;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.UI.Helpers;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Common;
using QuataVik.SME.Trade.UI.Cache;
using System.Windows.Input;
using Microsoft.Win32;
using DevExpress.Xpf.Core;
using DevExpress.Data;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using System.ComponentModel.DataAnnotations;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Trade.UI.ReportViewers.Goods;
using QuataVik.SME.Trade.UI.CustomUIElements;
using static QuataVik.SME.Trade.Common.Models.PrintableElements.Label;
using Microsoft.Extensions.DependencyInjection;
using ViewColumn = QuataVik.SME.Core.UI.DataViews.ViewColumn;
using ImageItemTypeSE = QuataVik.SME.Trade.Common.SmartEnums.ImageItemTypeSE;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using GoodsFilter = QuataVik.SME.Trade.UI.DropDown.GoodsFilter;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;
using DocumentStateSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentStateSE;
using DirectoryTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DirectoryTypeSE;
using DataProviderTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DataProviderTypeSE;
using System.Windows.Documents;

namespace QuataVik.SME.Trade.UI.DataView
{
    /// <summary>
    /// The generic arguments fix the row and parameter types that every cast of FocusedRow and
    /// every GetSelectedOrFocusedRows call below relies on.
    /// </summary>
    [DataView(10003)]
    public class Goods : TradeDirectoryDataView<
        QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow,
        QuataVik.SME.Trade.Client.Data.Directories.Goods.Param>
    {
        #region properties

        /// <summary>
        /// Embedded remains view shown in the side panel. Only CreateTransactionsControl creates
        /// it, and only when ShowRems is on; ShowTransactions relies on that call having happened
        /// first.
        /// </summary>
        private GoodsRemains? _goodsRemains;
        /// <summary>
        /// True when the goods directory extension definition has at least one data item. The
        /// dialog uses it to choose between a tabbed layout with a column selection tab and a
        /// single flat layout.
        /// </summary>
        private readonly bool _hasExtension;

        public override short DirectoryType => DirectoryTypeSE.Goods.Value;
        protected override bool IsPOWindow => true;

        /// <summary>
        /// Delegates to the global parameters service on every read, so the answer can change
        /// without this view being rebuilt.
        /// </summary>
        public override bool AllowEditCodeOfDirectories => Settings.ParametersService.AllowEditCodeOfDirectories();

        /// <summary>
        /// Columns the user may choose from: the view's own columns followed by the material cache
        /// columns, built once in the constructor.
        /// </summary>
        private readonly List<ViewColumn> _potentiallyColumns;
        public override List<ViewColumn> PotentiallyColumns => _potentiallyColumns;

        #endregion properties

        /// <summary>
        /// Order matters here. Columns must be filled from the data provider before the ImageExists
        /// converter is replaced and before the column list is copied into _potentiallyColumns.
        /// Each parameter must also be registered before the typed properties further down index
        /// Parameters by the same key.
        /// </summary>
        public Goods()
        {
            IDocumentExtensionDefinitionService documentExtensionDefinitionService = Settings.ServiceProvider.GetRequiredService<IDocumentExtensionDefinitionService>();
            ExtensionDefinitionBase? dataDefinition = documentExtensionDefinitionService.Load(POTypeSE.Directory.Value, DirectoryTypeSE.Goods.Value);
            // The null-conditional chain yields a nullable count, and comparing null with 0 gives
            // false, so a missing definition or item list behaves like an empty one.
            _hasExtension = dataDefinition?.DataItems?.Count > 0;

            DataProvider = new QuataVik.SME.Trade.Client.Data.Directories.Goods(TradeSettings.CreateTradeClient());

            FillColumnsFromDataProvider();
            // Replacing this converter requires the ImageExists column to have been created by
            // FillColumnsFromDataProvider just above.
            Columns["ImageExists"].Converter = new BooleanToImageExists();

            // All filters start empty or false. BeforeLoadData reads that as no type filter, no
            // price type columns and the compact column set.
            AddParameter("ItemType", SME.Common.Resources.Type, string.Empty);
            AddParameter("Group", SME.Common.Resources.Group, string.Empty);
            AddParameter("MTCode", Trade.Common.Resources.MaterialCode, string.Empty);
            // The Show parameter is registered with a SmartEnum descriptor; the dialog's Show
            // dropdown later writes its selected code into it through ShowAs.
            AddParameter("Show", SME.Common.Resources.ShowASInfo, "", "", false, new SmartEnum(typeof(DocumentStateSE), null, false, '0', false));
            AddParameter("PriceType", SME.Common.Resources.PriceListType, string.Empty);
            AddParameter("ShowExtended", SME.Common.Resources.Extended, false);
            AddParameter("ShowRems", Trade.Common.Resources.ShowRems, false);

            _potentiallyColumns = new List<ViewColumn>();
            _potentiallyColumns.AddRange(Columns.ViewList);
            // Appends the material cache's view columns under the MaterialOrService caption, so
            // fields of the cached material can be offered next to the grid's own columns.
            _potentiallyColumns.AddRange(QuataVik.SME.Trade.UI.Cache.MaterialCache.GetDataViewColumns(Trade.Common.Resources.MaterialOrService,
                "", "", false, false, false, true, true, true));
        }

        public override string HelpId => "Purchases_Lists_ProductsandServices";

        public override bool DialogSupported => true;

        /// <summary>
        /// A loading indicator is shown when the view runs as a standalone grid and suppressed when
        /// it is hosted as another view's transactions panel.
        /// </summary>
        public override LoadIndication LoadingIndication => ShowAsTransactionPanel == false ?
        LoadIndication.Always : LoadIndication.None;

        /// <summary>
        /// Remains can be shown to administrators and to users who may view either of the two
        /// availability data providers.
        /// </summary>
        public override bool AllowShowTransactions => Settings.LoginService.IsAdmin ||
            Settings.UserAccessService.GetProviderPermission(
                DataProviderTypeSE.MatRepAvailability.Value).AllowView ||
            Settings.UserAccessService.GetProviderPermission((short)DataProviderTypeSE.MatRepAvailabilityTreeView).AllowView;

        /// <summary>
        /// The side panel opens automatically only when operations are allowed and the user is an
        /// administrator or has ShowRems set.
        /// </summary>
        public override bool ShowTransactionsOnOpen => AllowOperation &&
            (Settings.LoginService.IsAdmin || ShowRems);

        /// <summary>
        /// Overrides the host's default sizes only for the barcode panel: a strip 60 units high
        /// with no right-hand part. With ShowRems the caller's values pass through unchanged.
        /// </summary>
        public override void SetTransactionsPanelsDefaultSize(ref double totalsPanelHeight, ref double totalsPanelRightWidth)
        {
            if (!ShowRems)
            {
                totalsPanelHeight = 60;
                totalsPanelRightWidth = 0;
            }
        }

        /// <summary>
        /// Builds the side panel content. With ShowRems it returns a DataViewPanel around a new
        /// GoodsRemains view flagged as a transactions panel, and keeps that instance in
        /// _goodsRemains for ShowTransactions. Otherwise it returns a scrollable horizontal layout
        /// with two parts: a text and link that start adding a good by barcode, and an options icon
        /// with a link that opens the add-method setting.
        /// </summary>
        public override Control? CreateTransactionsControl()
        {
            if (ShowRems)
            {
                _goodsRemains = new GoodsRemains
                {
                    ShowAsTransactionPanel = true
                };
                // The remains view's own parameters are loaded before it is wrapped, so the panel
                // starts with them in place.
                _goodsRemains.LoadParams();
                return new DataViewPanel(_goodsRemains);
            }

            // The barcode panel is built from here on; the outer group lays the two sub-panels
            // side by side and keeps them left aligned.
            LayoutGroup stackPanel = new() { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Left };

            LayoutGroup? addBarCodePanel = new() { Orientation = Orientation.Horizontal, Margin = new Thickness(30, 10, 0, 0) };
            LayoutItemWithRequired itemAddBarCode = new();
            TextBlock textAddBarCode = new() { TextWrapping = TextWrapping.NoWrap, HorizontalAlignment = HorizontalAlignment.Left };
            textAddBarCode.Inlines.Add(Resources.AddBarCodeAndGetGoodsDataFromB2b);
            itemAddBarCode.Content = textAddBarCode;
            addBarCodePanel.Children.Add(itemAddBarCode);

            // This link starts the barcode-based add flow through NavigateACSUnitedProducts.
            Hyperlink? linkNewGood = new(new Run(Resources.AddNewMT))
            {
                Tag = Resources.AddNewMT,
                Name = "CreateNewGood"
            };
            linkNewGood.Click += new SafeEventHandler<RoutedEventArgs>(NavigateACSUnitedProducts).Handler;

            // itemAddBarCode and textAddBarCode are replaced with new instances for the second
            // item, now wrapping, so the first item keeps its own text block.
            itemAddBarCode = new LayoutItemWithRequired();
            textAddBarCode = new TextBlock { TextWrapping = TextWrapping.Wrap, HorizontalAlignment = HorizontalAlignment.Left };
            textAddBarCode.Inlines.Add(linkNewGood);
            itemAddBarCode.Content = textAddBarCode;
            addBarCodePanel.Children.Add(itemAddBarCode);

            // The second sub-panel is a fixed 250 unit wide group holding a disabled 16 by 16
            // options icon and the add-method link.
            LayoutGroup? createNewGoodsTypePanel = new() { Orientation = Orientation.Horizontal, Margin = new Thickness(50, 10, 0, 0), Width = 250 };

            Hyperlink? linkNewGoodsTypeAdd = new(new Run(Trade.Common.Resources.GoodAddMethod))
            {
                Tag = Resources.AddNewMT,
                Name = "AddNewItemMode"
            };
            linkNewGoodsTypeAdd.Click += new SafeEventHandler<RoutedEventArgs>(NavigateGoodAddMethods).Handler;

            TextBlock textNewGoodsTypeAdd = new() { HorizontalAlignment = HorizontalAlignment.Left };
            textNewGoodsTypeAdd.Inlines.Add(linkNewGoodsTypeAdd);
            createNewGoodsTypePanel.Children.Add(new ImageEdit
            {
                Source = ImageService.GetImage("options_16.svg"),
                IsEnabled = false,
                ShowBorder = false,
                Stretch = Stretch.Fill,
                VerticalAlignment = VerticalAlignment.Top,
                Height = 16,
                Width = 16
            });
            LayoutItemWithRequired itemNewGoodsTypeAdd = new()
            {
                Content = textNewGoodsTypeAdd,
            };
            createNewGoodsTypePanel.Children.Add(itemNewGoodsTypeAdd);


            stackPanel.Children.Add(addBarCodePanel);
            stackPanel.Children.Add(createNewGoodsTypePanel);

            // The ScrollViewer lets the horizontal layout scroll sideways when the panel is
            // narrower than its content.
            LayoutItem item = new() { VerticalAlignment = VerticalAlignment.Stretch };
            ScrollViewer scrollViewer = new()
            {
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                VerticalAlignment = VerticalAlignment.Stretch,
                Content = stackPanel
            };
            item.Content = scrollViewer;
            return item;
        }

        /// <summary>
        /// Shows a small dialog with one checkbox initialised from the GoodAddSimpleMode parameter.
        /// The checkbox is written back only when the dialog is confirmed, so cancelling leaves the
        /// parameter as it was. Any exception goes to the shared error handler.
        /// </summary>
        private void NavigateGoodAddMethods(object sender, RoutedEventArgs e)
        {
            try
            {
                var dialog = new DialogWindow()
                {
                    Name = "AddMethods",
                    Caption = Resources.AddNewMT

                };

                CheckEditExt chkSimpleMode = dialog.AddBooleanControl("SimpleMode", Trade.Common.Resources.GoodAddSimpleMode, false);
                chkSimpleMode.IsChecked = Settings.ParametersService.GoodAddSimpleMode();


                if ((bool)dialog.ShowDialog())
                {
                    Settings.ParametersService.GoodAddSimpleMode_set(chkSimpleMode.IsChecked.Value);
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Click handler for the add-by-barcode link. It routes exceptions from the barcode dialog
        /// and the new-item window to the shared error handler so they do not leave the event.
        /// </summary>
        private void NavigateACSUnitedProducts(object sender, RoutedEventArgs e)
        {
            try
            {
                AddByb2bCloudBarCode();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// With ShowRems, after the base behaviour, this refreshes the embedded remains view. It
        /// copies the focused good's code into the remains filter, keeping the previous MTCode when
        /// no row is focused, then runs the remains view's load sequence and rebinds the hosting
        /// panel. If the current transactions control is not a DataViewPanel, nothing is refreshed.
        /// Without ShowRems it only resets the totals panel height to the 60 used by
        /// SetTransactionsPanelsDefaultSize.
        /// </summary>
        public override void ShowTransactions(bool showAtRight)
        {
            base.ShowTransactions(showAtRight);

            if (ShowRems)
            {
                if (Settings.HostingEnvironment.CurrentViewPanel.TransactionsControl is DataViewPanel transPanel)
                {
                    //refresh GoodsRemains transactions based on selected goods row
                    var goodsRow = (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow?)ParentViewPanel.FocusedRow();
                    if (goodsRow != null)
                    {
                        _goodsRemains!.MTCode = goodsRow.MTCode;
                    }

                    // The steps follow the view load cycle: prepare parameters, load rows, bind
                    // the grid, then update bar buttons and column widths.
                    _goodsRemains!.BeforeLoadData(transPanel);
                    _goodsRemains.LoadData();
                    transPanel.BindData();
                    transPanel.SetBarStates();
                    transPanel.FitColumns();
                }
            }
            else
            {
                Settings.HostingEnvironment.CurrentViewPanel.TotalsPanelHeight = 60;
            }
        }

        /// <summary>
        /// The caption matches the panel content chosen in CreateTransactionsControl.
        /// </summary>
        public override string? TransactionsPanelCaption => ShowRems == false ? SME.Common.Resources.b2bSystem :
                Trade.Common.Resources.GoodsRem;

        /// <summary>
        /// Runs after the base preparation and before rows load, turning columns on or off from the
        /// current parameters. Price columns come in pairs prefixed PD_ and PT_ for each price
        /// type, and only pairs for the selected price types stay visible. For example, if
        /// SplitSelected yields the codes 01 and 03, then PD_01, PT_01, PD_03 and PT_03 are shown
        /// and every other PD_ or PT_ column is hidden.
        /// </summary>
        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);

            List<string> potentiallyPriceTypeColumns = PriceType.SplitSelected().SelectMany(priceType => new[] { $"PD_{priceType}", $"PT_{priceType}" }).ToList();
            foreach (var column in Columns.ViewList)
            {
                if (column.Name.Substring(0, 3) == "PD_" || column.Name.Substring(0, 3) == "PT_")
                {
                    dvp.Set_ColumnVisible(column.Name, potentiallyPriceTypeColumns.Contains(column.Name));
                }
            }

            // A service-only filter is detected by comparing the ItemType parameter with the
            // string form of the Service value. It hides the columns below that are limited to
            // physical goods.
            bool onlyServiceType = ItemType == GoodsTypesSE.Service.Value.ToString();

            // Bonus, Point and IgnoreBonus are hidden first. When bonuses are in use, only the one
            // matching the bonus type is turned back on further down and the other stays hidden.
            dvp.RemoveGrouping();
            dvp.Set_ColumnVisible("Bonus", false);
            dvp.Set_ColumnVisible("Point", false);
            dvp.Set_ColumnVisible("IgnoreBonus", false);

            dvp.Set_ColumnVisible("TypeName", string.IsNullOrWhiteSpace(ItemType));
            dvp.Set_ColumnVisible("ExpenseMethodName", !onlyServiceType);
            dvp.Set_ColumnVisible("IsWeight", !onlyServiceType);
            dvp.Set_ColumnVisible("PLUCode", !onlyServiceType);
            // The marking column needs all three: the extended set, a filter that is not
            // service-only, and the UseMarking parameter.
            dvp.Set_ColumnVisible("CheckMarking", Extended && !onlyServiceType && Settings.ParametersService.UseMarking());
            dvp.Set_ColumnVisible("LabelUnitBrief", Extended);
            dvp.Set_ColumnVisible("LabelCoeff", Extended);
            dvp.Set_ColumnVisible("MainSupplier", Extended);
            dvp.Set_ColumnVisible("Country", Extended);
            dvp.Set_ColumnVisible("CountryName", Extended);
            dvp.Set_ColumnVisible("Producer", Extended);
            dvp.Set_ColumnVisible("ProducerName", Extended);
            dvp.Set_ColumnVisible("Property1", Extended && !onlyServiceType);
            dvp.Set_ColumnVisible("Property2", Extended && !onlyServiceType);
            dvp.Set_ColumnVisible("MinQty", Extended && !onlyServiceType);
            dvp.Set_ColumnVisible("MaxQty", Extended && !onlyServiceType);
            dvp.Set_ColumnVisible("Extra", Extended && !onlyServiceType);
            dvp.Set_ColumnVisible("BarCode", Extended);
            // EcoFeeRate visibility ignores Extended and follows only the environmental fee
            // parameter.
            dvp.Set_ColumnVisible("EcoFeeRate", Settings.ParametersService.EnvironmentalFeePayer());

            // With bonuses on, the percent bonus type shows Bonus and any other type shows Point;
            // either one appears only in the extended set.
            if (Settings.ParametersService.UseBonus())
            {
                if (Settings.ParametersService.BonusType() == BonusTypeSE.ByPercent.Value)
                {
                    dvp.Set_ColumnVisible("Bonus", Extended);
                }
                else
                {
                    dvp.Set_ColumnVisible("Point", Extended);
                }

                dvp.Set_ColumnVisible("IgnoreBonus", Extended);
            }


            dvp.Set_ColumnVisible("Coeff", Extended);
            dvp.Set_ColumnVisible("Discount", Extended);

            if (Settings.ParametersService.EnableSubstituteItems())
            {

                dvp.Set_ColumnVisible("SubstituteItemsGroupCode", Extended);
                dvp.Set_ColumnVisible("SubstituteItemsGroupCaption", Extended);
            }

            dvp.Set_ColumnVisible("ExternalCode", Extended);
            dvp.Set_ColumnVisible("CaptionEN", Extended);
            dvp.Set_ColumnVisible("CaptionRU", Extended);
            dvp.Set_ColumnVisible("AdditionalDescr1", Extended);
            dvp.Set_ColumnVisible("AdditionalDescr2", Extended);
            dvp.Set_ColumnVisible("CreationDate", Extended);
            dvp.Set_ColumnVisible("LastModifyDate", Extended);
            dvp.Set_ColumnVisible("LastModifierName", Extended);
            dvp.Set_ColumnVisible("CreatorName", Extended);

            // Sort default rows
            if (!dvp.IsSorted)
            {
                // MTCode ascending is applied only when the grid has no sort yet, so a sort the
                // user chose is not overwritten on later loads.
                dvp.Set_ColumnSortOrder("MTCode", ColumnSortOrder.Ascending);
            }
        }

        /// <summary>
        /// Links each loaded row to its material cache entry by code, so later code can read cached
        /// material data from the row. Rows without an MTCode keep whatever MaterialRow they had.
        /// The cast assumes the row is a goods DataRow.
        /// </summary>
        protected override void SetCacheRow(ExtendableRow row)
        {
            var customRow = row as Trade.Client.Data.Directories.Goods.DataRow;

            if (customRow!.MTCode != null)
            {
                customRow.MaterialRow = TradeSettings.TradeCacheService.Material.GetItem(customRow.MTCode);
            }
        }

        /// <summary>
        /// Chooses the add flow from the current user's registry. CreateSubKey opens the settings
        /// key and creates it if absent. When the ShowGoodsUnifiedAdditionWindow value exists, true
        /// selects the plain new-good window and false the barcode dialog; when it is absent, the
        /// barcode dialog is used. For example, a stored value of true sets ignoreSimpleMode to
        /// false and opens an empty Good for creation.
        /// </summary>
        public override void Add()
        {
            bool ignoreSimpleMode = true;
            var key = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey);
            if (key != null && key.GetValueNames().Contains("ShowGoodsUnifiedAdditionWindow"))
            {
                ignoreSimpleMode = !Convert.ToBoolean(key.GetValue("ShowGoodsUnifiedAdditionWindow"));
                key.Close();
            }

            if (ignoreSimpleMode)
            {
                AddByb2bCloudBarCode();
            }
            else
            {
                // The new item window is tied to the parent panel's id, or to -1 when there is no
                // parent panel.
                var good = Settings.DirectoryService.Create<Good>((short)DirectoryTypeSE.Goods.Value);
                Settings.DirectoryService.ShowWindow(good, true, WindowViewMode.NewCreate, ParentViewPanel?.Id ?? -1);
            }
        }

        /// <summary>
        /// Opens the barcode lookup dialog and, only if it is confirmed, creates a new Good and
        /// opens it in create mode. A product found in the cloud prefills name, full name, unit,
        /// CPACode, VAT flag, weight flag and barcode. The unit is one of two fixed codes chosen by
        /// IsWeight, and the alternative unit copies it. Without a found product, only the typed
        /// barcode is carried over.
        /// </summary>
        private void AddByb2bCloudBarCode()
        {
            var dialog = new BarcodeFromb2bCloudDialogWindow();
            if ((bool)dialog.ShowDialog())
            {
                var good = (Good)Settings.DirectoryService.Create((short)DirectoryTypeSE.Goods.Value);
                if (dialog.CloudUnitedProduct != null)
                {
                    good.Name = dialog.CloudUnitedProduct.Name;
                    good.FullName = dialog.CloudUnitedProduct.FullName;
                    good.Unit = dialog.CloudUnitedProduct.IsWeight ? "303" : "001";
                    good.AltUnit = good.Unit;
                    good.CPACode = dialog.CloudUnitedProduct.CPACode;
                    good.VAT = dialog.CloudUnitedProduct.IsVatTaxable;
                    good.IsWeight = dialog.CloudUnitedProduct.IsWeight;
                    good.BarCode = dialog.CloudUnitedProduct.Barcode;
                }
                else
                {
                    good.BarCode = dialog.BarCode;
                }

                Settings.DirectoryService.ShowWindow(good, true, WindowViewMode.NewCreate, ParentViewPanel?.Id ?? -1);
            }
        }

        public override bool AllowEditSelected => AllowEdit;

        protected override bool AllowFindRowByMTBarcode => true;

        protected override string MTCodeColumnName => "MTCode";

        #region dialog

        /// <summary>
        /// Every call returns a fresh dialog bound to this view. useParamValues decides whether
        /// controls start from the current parameters or from empty defaults. isRefreshMode leaves
        /// out the ShowRems checkbox and the column selection tab.
        /// </summary>
        public override DataViewParametersDialogWindow? CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }

        /// <summary>
        /// Applies stored values to the parameters without showing anything. It builds a
        /// refresh-mode dialog, lets LoadValues fill its controls, then copies them into the
        /// parameters with ApplyParams. Because the dialog is in refresh mode, ShowRems is not
        /// touched.
        /// </summary>
        public void LoadParams()
        {
            ((DataViewDialog)CreateDialog(false, true)).LoadParams();
        }

        /// <summary>
        /// Parameters dialog for this view. The constructor decides which controls exist, and
        /// ApplyParams must read only the controls created under the same conditions, or it would
        /// dereference unset fields. Group and MTCode exist only when the view is not a
        /// transactions panel, and ShowRems only outside refresh mode.
        /// </summary>
        private class DataViewDialog : QuataVik.SME.Core.UI.DataViews.DataViewParametersDialogWindow
        {
            private readonly Goods _dataView;
            private readonly DropDownControl _itemType;
            private readonly DropDownControl _goodsGroup;
            private readonly MultiSelectDropDownControl _good;
            private readonly DropDownControl _showAs;
            private readonly MultiSelectDropDownControl _priceType;
            private readonly CheckEditExt _extended;
            private readonly CheckEditExt _showRems;

            /// <summary>
            /// Filter object behind the MTCode dropdown; the group and item type change handlers
            /// copy their choices into it.
            /// </summary>
            private readonly GoodsFilter _goods;

            public void LoadParams()
            {
                LoadValues();
                ApplyParams(false, true);
            }

            /// <summary>
            /// The caption comes from the view. The name gets a Panel suffix when the view is
            /// hosted as a transactions panel, so the two uses keep separate names.
            /// </summary>
            public DataViewDialog(Goods dataView, bool useParamValues, bool isRefreshMode) : base(dataView, null)
            {
                _dataView = dataView;
                Caption = _dataView.Caption;
                bool showAsTransactionPanel = _dataView.ShowAsTransactionPanel;
                Name = _dataView.Name + (showAsTransactionPanel ? "Panel" : "");

                _goods = new GoodsFilter(false, "0", "", false, "", true);

                LayoutGroupExt layoutGroup = AddHorizontalLayoutGroup();

                // With an extension definition, the controls go into a General tab of a tab
                // control. Without one, tc and general are null, and only the item type dropdown
                // is explicitly placed in the horizontal group.
                var tc = dataView._hasExtension ? AddTabControl() : null;
                var general = dataView._hasExtension ? AddTabedGroup(tc, SME.Common.Resources.General) : null;

                // The store-values button is offered outside refresh mode, and also in refresh
                // mode when the view is a transactions panel.
                if (!isRefreshMode || showAsTransactionPanel)
                {
                    AddStoreValuesButton(layoutGroup);
                }

                _itemType = AddDropDownControl(dataView._hasExtension ? general : layoutGroup, "ItemType", SME.Common.Resources.TypeWord,
                    new SmartEnum(typeof(GoodsTypesSE)));
                // Each control starts from the view's current parameter when useParamValues is
                // set, and from an empty or default value otherwise.
                _itemType.Code = useParamValues ? _dataView.ItemType : "";
                _itemType.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(ItemType_EditValueChanged).Handler;

                // Group and goods selection exist only for the standalone view; ApplyParams skips
                // them under the same condition.
                if (!showAsTransactionPanel)
                {
                    _goodsGroup = AddDropDownControl(general, "Group", SME.Common.Resources.Group, new GoodsGroups(true, false));
                    _goodsGroup.Code = useParamValues ? _dataView.Group : "";
                    _goodsGroup.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(GoodsGroup_EditValueChanged).Handler;

                    _good = AddMultiSelectDropDownControl(general, "MTCode", Trade.Common.Resources.MaterialOrService, _goods, false, !useParamValues);
                    _good.SelectedString = useParamValues ? _dataView.MtCode : "";
                }

                _showAs = AddDropDownControl(general, "Show", Trade.Common.Resources.Show,
                    new SmartEnum(typeof(PriceListTypeCheckSE)), true);
                // Without parameter values, the Show dropdown defaults to the All value of
                // PriceListTypeCheckSE rather than to empty.
                _showAs.Code = useParamValues ? dataView.ShowAs : QuataVik.SME.Trade.Common.SmartEnums.PriceListTypeCheckSE.All.Value.ToString();

                AddLine(general);
                _priceType = AddMultiSelectDropDownControl(general, "PriceType", SME.Common.Resources.PriceListTypes, new DropDown.PriceTypes(""), false, true);
                _priceType.SelectedString = useParamValues ? _dataView.PriceType : "";

                _extended = AddBooleanControl(general, "ShowExtended", SME.Common.Resources.Extended, true);
                // The checkbox is checked only when useParamValues is set and the stored Extended
                // value is true.
                _extended.IsChecked = useParamValues && _dataView.Extended;

                // ShowRems and the column selection tab are left out in refresh mode, and
                // ApplyParams mirrors this by not reading ShowRems then.
                if (!isRefreshMode)
                {
                    AddLine(general);
                    _showRems = AddBooleanControl(general, "ShowRems", Trade.Common.Resources.ShowRems, true);
                    _showRems.IsChecked = useParamValues && _dataView.ShowRems;

                    if (_dataView._hasExtension)
                    {
                        // tc is non-null here because it was created whenever _hasExtension is
                        // true.
                        AddColumnsSelectionTab(tc!, general, null);
                    }
                }
            }

            /// <summary>
            /// Keeps the goods filter's group in step with the group dropdown, so the MTCode list
            /// is built with the chosen group.
            /// </summary>
            private void GoodsGroup_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                if (e.OldValue != e.NewValue)
                {
                    _goods.Group = (string?)e.NewValue;
                }
            }

            /// <summary>
            /// The new value is parsed as an ItemTypesSE; if it does not parse, the goods filter
            /// keeps its previous item type.
            /// </summary>
            private void ItemType_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
            {
                if (e.OldValue != e.NewValue &&
                    QuataVik.SME.Trade.Common.SmartEnums.ItemTypesSE.TryFromValue((string)e.NewValue, out ItemTypesSE itemType))
                {
                    _goods.ItemType = itemType;
                }
            }

            /// <summary>
            /// Writes the controls back into the view's parameters. Only isRefreshMode is used
            /// here, to skip ShowRems when its checkbox was never created. IsChecked.Value assumes
            /// each checkbox holds a definite true or false.
            /// </summary>
            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                _dataView.ItemType = _itemType.Code;

                if (!_dataView.ShowAsTransactionPanel)
                {
                    _dataView.Group = _goodsGroup.Code;
                    _dataView.MtCode = _good.SelectedString;
                }

                _dataView.ShowAs = _showAs.Code;
                _dataView.PriceType = _priceType.SelectedString;
                _dataView.Extended = _extended.IsChecked.Value;

                if (!isRefreshMode)
                {
                    _dataView.ShowRems = _showRems.IsChecked.Value;
                }

            }
        }

        #endregion dialog

        /// <summary>
        /// Copies every filter parameter into the provider's parameter object; the provider sees
        /// dialog changes only once this has run.
        /// </summary>
        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.ItemType = ItemType;
            ParametersProvider.Group = Group;
            ParametersProvider.MTCode = MtCode;
            ParametersProvider.Show = ShowAs;
            ParametersProvider.PriceType = PriceType;
            ParametersProvider.ShowExtended = Extended;
            ParametersProvider.ShowRems = ShowRems;
        }

        /// <summary>
        /// Adds the goods-specific controls after the base controls; doRefresh keeps whatever value
        /// the base call set.
        /// </summary>
        protected override void AddControlsInEditSelectedDialog(DialogWindow dialog, out bool doRefresh)
        {
            base.AddControlsInEditSelectedDialog(dialog, out doRefresh);
            EditSelectedHelper.AddGoodsControls(dialog);
        }

        #region context functions

        /// <summary>
        /// Typed access to the MTCode parameter registered in the constructor; the cast expects the
        /// stored value to be a string or null.
        /// </summary>
        public string MtCode
        {
            get =>(string)Parameters["MTCode"].Value;
            set => Parameters["MTCode"].Value = value;
        }

        public string ItemType
        {
            get => (string)Parameters["ItemType"].Value;
            set => Parameters["ItemType"].Value = value;
        }

        public string Group
        {
            get => (string)Parameters["Group"].Value;
            set => Parameters["Group"].Value = value;
        }

        public string PriceType
        {
            get => (string)Parameters["PriceType"].Value;
            set => Parameters["PriceType"].Value = value;
        }

        /// <summary>
        /// Convert.ToBoolean turns a null parameter value into false, so an unset flag reads as
        /// off; the same holds for ShowRems.
        /// </summary>
        public bool Extended
        {
            get => Convert.ToBoolean(Parameters["ShowExtended"].Value);
            set => Parameters["ShowExtended"].Value = value;
        }

        public bool ShowRems
        {
            get => Convert.ToBoolean(Parameters["ShowRems"].Value);
            set => Parameters["ShowRems"].Value = value;
        }

        public string ShowAs
        {
            get => (string)Parameters["Show"].Value;
            set => Parameters["Show"].Value = value;
        }

        /// <summary>
        /// Rebuilds the context menu for the focused row. Without a focused row, nothing is added
        /// beyond the base entries. Most entries depend on the user's view or operation rights on
        /// the matching data provider or directory, and the rest are always added. The export group
        /// appears when some rows are selected or the focused row is a good, and the complectation
        /// entry appears only for a focused good.
        /// </summary>
        public override void InitContextFunctions()
        {
            base.InitContextFunctions();

            var goodsRow = (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow?)ParentViewPanel.FocusedRow();
            if (goodsRow == null)
            {
                return;
            }

            // A view right on MTPrices shows the price list, while an operation right on the same
            // provider is needed for price formation.
            if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MTPrices.Value).AllowView)
            {
                ParentViewPanel.AddContextFunction("ContextFunctions", "ShowPrices", SME.Common.Resources.Prices,
                    ShowPrices);
            }

            if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MTPrices.Value).AllowOperation)
            {
                ParentViewPanel.AddContextFunction("ContextFunctions", "ShowPricesFormation", Trade.Common.Resources.PricesFormation, ShowPricesFormation);
            }

            ParentViewPanel.AddContextFunction("ContextFunctions", "DiscountsDeclaration", Trade.Common.Resources.DiscountsDeclaration, DiscountsDeclaration);

            if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MTQntUnits.Value).AllowView)
            {
                ParentViewPanel.AddContextFunction("ContextFunctions", "ShowMTQntUnits", SME.Common.Resources.MeasureUnits,
                    ShowMTQntUnits);
            }

            if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MTBarCodes.Value).AllowView)
            {
                ParentViewPanel.AddContextFunction("ContextFunctions", "ShowMTBarCodes", SME.Common.Resources.BarCodes,
                    ShowMTBarCodes);
            }

            if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.MTComplectsParts.Value).AllowView
                && goodsRow.Type == GoodsTypesSE.Good.Value)
            {
                ParentViewPanel.AddContextFunction("ContextFunctions", "ShowComplectPart", Trade.Common.Resources.MTComplectation,
                        ShowComplectPart);
            }

            ParentViewPanel.AddContextFunction("ContextFunctions", "PrintLabel", Trade.Common.Resources.PrintLabel, PrintLabel);

            // GetSelectedAny lets a multi-row selection reach export even when the focused row is
            // a service; the export methods then keep only goods from the selection.
            if (ParentViewPanel.GetSelectedAny() || goodsRow.Type == GoodsTypesSE.Good.Value)
            {
                ParentViewPanel.AddContextMenuGroup("Export", SME.Common.Resources.Export, "export_16.svg");
                ParentViewPanel.AddContextFunction("Export", "ExportForScale", Trade.Common.Resources.ByScaleFormat, ExportForScale);
                ParentViewPanel.AddContextFunction("Export", "ExportForTerminal", Trade.Common.Resources.ByTerminalFormat, ExportForTerminal);

                ParentViewPanel.AddContextSeparator("Export");

                ParentViewPanel.AddContextFunction("Export", "GroupExportForAll", Trade.Common.Resources.GroupElScalesAndTerminals, GroupExportForAll);
            }

            if (AllowOperation)
            {
                ParentViewPanel.AddContextFunction("ContextFunctions", "CreateDoc", SME.Common.Resources.CreateDoc,
                    CreateDoc, "doc_new_16.svg");
            }

            ParentViewPanel.AddContextSeparator("ContextFunctions");
            ParentViewPanel.AddContextFunction("ContextFunctions", "GoodsReports", SME.Common.Resources.Reports,
                GoodsReports, "report_16.svg", "", true);

            if (AllowOperation)
            {
                ParentViewPanel.AddContextFunction("ContextFunctions", "GenerateNewBarcode", Trade.Common.Resources.GenerateBarcode, GenerateNewBarcode);
            }

            if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.PartnersMT.Value).AllowView)
            {
                ParentViewPanel.AddContextFunction("ContextFunctions", "ShowPartnersMT", SME.Common.Resources.Suppliers,
                ShowPartnersMT);
            }

            if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.OrderMinMax.Value).AllowView)
            {
                ParentViewPanel.AddContextFunction("ContextFunctions", "OrderMinMax", Trade.Common.Resources.MTOrderMinMax,
                OrderMinMax);
            }

            if (Settings.UserAccessService.GetProviderPermission(DataProviderTypeSE.GoodsBySegment.Value).AllowView)
            {
                ParentViewPanel.AddContextFunction("ContextFunctions", "Segments", Trade.Common.Resources.Segments,
                ShowSegments);
            }
            if (Settings.UserAccessService.GetDirectoryPermission(DirectoryTypeSE.Segments.Value).AllowAdd)
            {
                ParentViewPanel.AddContextFunction("ContextFunctions", "ChangeGoodsBySegments", Trade.Common.Resources.AddToSegment,
                ChangeGoodsBySegments);
            }

            ParentViewPanel.AddContextFunction("ContextFunctions", "AddToMTFavoritesDialog", Trade.Common.Resources.AddMTFavToUser,
                AddToMTFavoritesDialog, "", "", true);

            ParentViewPanel.AddContextFunction("ContextFunctions", "ShowMTFavorites", Trade.Common.Resources.MTFavorites,
                ShowMTFavorites, "favorite_16.svg");
        }

        /// <summary>
        /// Collects the codes of the selected or focused rows and opens the prices window for all
        /// of them at once.
        /// </summary>
        private void ShowPrices()
        {
            List<string> codes = new();
            foreach (var row in ParentViewPanel.GetSelectedOrFocusedRows<QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow>())
            {
                codes.Add(row.MTCode);
            }
            Prices prices = new(codes);
            prices.Show();
        }

        /// <summary>
        /// Each chosen good becomes a PricesFormationWindow row carrying id, code, unit and
        /// alternative unit, with 0 as the last argument. The window name is derived from this
        /// view's name.
        /// </summary>
        private void ShowPricesFormation()
        {
            List<PricesFormationWindow.GoodsRow> goodsList = new();
            foreach (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow currentRow in ParentViewPanel.GetSelectedOrFocusedRows<Trade.Client.Data.Directories.Goods.DataRow>())
            {
                goodsList.Add(new PricesFormationWindow.GoodsRow(
                    currentRow.MTID, currentRow.MTCode, currentRow.Unit, currentRow.AltUnit, 0));
            }
            PricesFormationWindow pricesFormationWindow = new(goodsList, "PricesFormation" + Name);
            pricesFormationWindow.Invoke();
        }

        /// <summary>
        /// Only rows with a non-zero Discount are declared. If none remain, an information message
        /// is shown and nothing else happens. Otherwise a dialog asks for the period, defaulting to
        /// the host's current date range, and whether to export. Confirmed input either writes an
        /// Excel export or opens the declaration window with the same rows and dates.
        /// </summary>
        private void DiscountsDeclaration()
        {
            List<QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow> selectedRows = new();

            foreach (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow currentRow in ParentViewPanel.GetSelectedOrFocusedRows<Trade.Client.Data.Directories.Goods.DataRow>())
            {
                if (currentRow.Discount != 0)
                {
                    selectedRows.Add(currentRow);
                }
            }

            if (selectedRows.Count > 0)
            {
                var dialog = new DialogWindow { Caption = Trade.Common.Resources.DiscountsDeclaration };
                dialog.Name = "DiscountsDeclaration";

                var dateGroup = dialog.AddHorizontalLayoutGroup();

                var dateBeginEdit = dialog.AddDateControl(dateGroup, "DateBegin", Trade.Common.Resources.DiscountPeriod);
                dateBeginEdit.EditValue = Settings.HostingEnvironment.DateBegin;

                var dateEndEdit = dialog.AddDateControl(dateGroup, "DateEnd", "");
                dateEndEdit.EditValue = Settings.HostingEnvironment.DateEnd;

                dialog.AddSpecialDateButton(dateGroup, dateBeginEdit, dateEndEdit);

                var exportToExcel = dialog.AddBooleanControl("ExportToExcel", SME.Common.Resources.ExportToExcel, false);

                if (dialog.ShowDialog().Value)
                {
                    // The dialog indexer returns edited values by control name; the casts assume
                    // the date controls hold DateOnly values and the checkbox holds a bool.
                    DateOnly dateBegin = (DateOnly)dialog["DateBegin"];
                    DateOnly dateEnd = (DateOnly)dialog["DateEnd"];

                    if ((bool)dialog["ExportToExcel"])
                    {
                        Reports.ExcelReports.ExportDiscountsDeclarationToExel(dateBegin, dateEnd, selectedRows);
                    }
                    else
                    {
                        new UI.OtherWindows.DiscountsDeclarationWindow(dateBegin, dateEnd, selectedRows).ShowDialog();
                    }
                }
            }
            else
            {
                QuataVik.SME.Core.UI.MessageBox.Show(Trade.Common.Resources.DiscountsForDeclarationNotFound, Trade.Common.Resources.ProgramName,
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }


        }

        /// <summary>
        /// This and the next two viewers open for the focused row only, even when several rows are
        /// selected. They assume a focused row with a code, which held when InitContextFunctions
        /// added their menu entries.
        /// </summary>
        private void ShowMTQntUnits()
        {
            var goods = (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow?)ParentViewPanel.FocusedRow();

            MTQntUnits dataView = new(goods!.MTCode!);
            dataView.Show(false);
        }

        private void ShowMTBarCodes()
        {
            var goods = (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow?)this.ParentViewPanel.FocusedRow();

            MTBarCodes dataView = new()
            {
                MTCode = goods!.MTCode!
            };
            dataView.Show(false);
        }

        private void ShowComplectPart()
        {
            var goods = (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow?)ParentViewPanel.FocusedRow();

            MTComplectsParts dataView = new()
            {
                ComplectCode = goods!.MTCode!
            };
            dataView.Show(false);
        }

        /// <summary>
        /// Builds one label row per chosen good found in the material cache. Goods missing from the
        /// cache are skipped without notice, and the print dialog opens even when the list ends up
        /// empty.
        /// </summary>
        private void PrintLabel()
        {
            List<GoodLabelRow> labelRows = new();

            foreach (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow currentRow in ParentViewPanel.GetSelectedOrFocusedRows<Trade.Client.Data.Directories.Goods.DataRow>())
            {
                var mtCacheRow = TradeSettings.TradeCacheService.Material.GetItem(currentRow.MTCode);
                if (mtCacheRow != null)
                {
                    var laberRow = InitContextFunctionsHelper.BuildLabelGoodRow(mtCacheRow, string.Empty);
                    labelRows.Add(laberRow);
                }
            }

            PrintLabelDialog printLabelDialog = new(selectedGoods: labelRows);
            printLabelDialog.Invoke();
        }

        /// <summary>
        /// Lets the user pick a report from the GoodReports list for the focused good. The selected
        /// row's value member is parsed as a short report type and passed to CreateGoodReport
        /// together with the good's code. Nothing happens without a focused row or when Show
        /// returns false. Parse failures and viewer errors reach the shared error handler.
        /// </summary>
        private void GoodsReports()
        {
            try
            {
                var good = (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow?)ParentViewPanel.FocusedRow();
                if (good != null)
                {
                    var dataView = new GoodReports();
                    var goodReportsDialog = new ModalBrowser(dataView) { Owner = Settings.HostingEnvironment, WindowStartupLocation = WindowStartupLocation.CenterScreen };
                    bool show = goodReportsDialog.Show(false);
                    if (show)
                    {
                        CreateGoodReport(short.Parse(dataView.ValueMember(goodReportsDialog.SelectedRowIndex)), good.MTCode!);
                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Report type identifiers compared against the value chosen in the reports browser; a type
        /// not listed here opens nothing.
        /// </summary>
        private const short GoodsTurnOverReportType = 10041;
        private const short GoodsRetailAvailabilityReportType = 10045;
        private const short GoodsRetailTurnOverReportType = 10048;
        private const short GoodsRemainsReportType = 10049;
        private const short SalesAnalysisReportType = 10057;
        private const short GoodsRetailOperationsJournalReportType = 10059;
        private const short GoodsOperationsJournalReportType = 10067;
        private const short MTAccountReportType = 10085;

        /// <summary>
        /// Opens one report viewer for the given good. Period reports take the host's DateBegin and
        /// DateEnd, while the remains and retail availability reports use its CurrentDate as the
        /// as-of date. The retail operations journal calls Show without arguments, the account
        /// report calls Show with two, and the rest pass true.
        /// </summary>
        private static void CreateGoodReport(short reportType, string mtCode)
        {
            switch (reportType)
            {
                case GoodsTurnOverReportType:
                    GoodsTurnOver goodsTurnOver = new()
                    {
                        Good = mtCode,
                        StartDate = Settings.HostingEnvironment.DateBegin,
                        EndDate = Settings.HostingEnvironment.DateEnd
                    };
                    goodsTurnOver.Show(true);
                    break;
                case GoodsRemainsReportType:
                    GoodsRemains goodsRemains = new()
                    {
                        MTCode = mtCode,
                        RemDate = Settings.HostingEnvironment.CurrentDate
                    };
                    goodsRemains.Show(true);
                    break;
                case GoodsRetailAvailabilityReportType:
                    GoodsRetailAvailability arr = new()
                    {
                        Good = mtCode,
                        AsOfDate = Settings.HostingEnvironment.CurrentDate
                    };
                    arr.Show(true);
                    break;
                case GoodsRetailTurnOverReportType:
                    GoodsRetailTurnOver grt = new()
                    {
                        Good = mtCode,
                        StartDate = Settings.HostingEnvironment.DateBegin,
                        EndDate = Settings.HostingEnvironment.DateEnd
                    };
                    grt.Show(true);
                    break;
                case GoodsRetailOperationsJournalReportType:
                    GoodsRetailOperationsJournal ogrt = new()
                    {
                        GoodCode = mtCode,
                        StartDate = Settings.HostingEnvironment.DateBegin,
                        EndDate = Settings.HostingEnvironment.DateEnd
                    };
                    ogrt.Show();
                    break;
                case SalesAnalysisReportType:
                    SalesAnalysis sa = new()
                    {
                        Good = mtCode,
                        StartDate = Settings.HostingEnvironment.DateBegin,
                        EndDate = Settings.HostingEnvironment.DateEnd
                    };
                    sa.Show(true);
                    break;
                case GoodsOperationsJournalReportType:
                    GoodsOperationsJournal goj = new()
                    {
                        GoodCode = mtCode,
                        StartDate = Settings.HostingEnvironment.DateBegin,
                        EndDate = Settings.HostingEnvironment.DateEnd
                    };
                    goj.Show(true);
                    break;
                case MTAccountReportType:
                    var mta = new MTAccountReportViewer(false)
                    {
                        GoodCode = mtCode,
                        StartDate = Settings.HostingEnvironment.DateBegin,
                        EndDate = Settings.HostingEnvironment.DateEnd
                    };
                    mta.Show(true, true);
                    break;
            }
        }

        /// <summary>
        /// Offers a menu of document types that can start from the chosen goods, leaving out move
        /// with confirmation when that parameter is off, and dispatches to the matching creator. A
        /// result that matches none of the branches creates nothing.
        /// </summary>
        private void CreateDoc()
        {
            var sl = new List<short>()
            {
                DocumentTypeSE.MTMove.Value,
                DocumentTypeSE.MTMoveWithConfirmation.Value,
                DocumentTypeSE.MTMoveOrder.Value,
                DocumentTypeSE.MTIncome.Value,
                DocumentTypeSE.MTIncomeRetail.Value,
                DocumentTypeSE.MTIncomeImport.Value,
                DocumentTypeSE.MTExpense.Value,
                DocumentTypeSE.MTInvoice.Value,
                DocumentTypeSE.MTBill.Value,
                DocumentTypeSE.MTSaleRetail.Value
            };
            if (!Settings.ParametersService.MTMoveWithConfirmation())
                sl.Remove(DocumentTypeSE.MTMoveWithConfirmation.Value);
            var menuItemName = InitContextFunctionsHelper.ChooseDocTypeFromMenu(sl);
            if (menuItemName == DocumentTypeSE.MTIncome)
            {
                CreateNewMTIncomeDoc();
            }
            else if (menuItemName == DocumentTypeSE.MTIncomeRetail)
            {
                CreateNewMTIncomeRetailDoc();
            }
            else if (menuItemName == DocumentTypeSE.MTIncomeImport)
            {
                CreateNewMTIncomeImportDoc();
            }
            else if (menuItemName == DocumentTypeSE.MTInvoice)
            {
                CreateNewMTInvoiceDoc();
            }
            else if (menuItemName == DocumentTypeSE.MTSaleRetail)
            {
                CreateNewMTInvoiceRetailDoc();
            }
            else if (menuItemName == DocumentTypeSE.MTBill)
            {
                CreateNewMTBillDoc();
            }
            else if (menuItemName == DocumentTypeSE.MTExpense)
            {
                CreateNewMTExpensedoc();
            }
            else if (menuItemName == DocumentTypeSE.MTMove)
            {
                CreateNewMTMoveDoc();
            }
            else if (menuItemName == DocumentTypeSE.MTMoveWithConfirmation)
            {
                CreateNewMTMoveWithConfirmationDoc();
            }
            else if (menuItemName == DocumentTypeSE.MTMoveOrder)
            {
                CreateNewMTMoveOrderDoc();
            }
        }

        /// <summary>
        /// Creates an income document, fills it through FillMTIncomeBaseDoc and opens it for
        /// creation. Any failure goes to the error handler and no window opens.
        /// </summary>
        private void CreateNewMTIncomeDoc()
        {
            try
            {
                var doc = Settings.DocumentService.Create<MTIncome>(DocumentTypeSE.MTIncome.Value);
                FillMTIncomeBaseDoc(doc);

                Settings.DocumentService.ShowWindow(doc, WindowViewMode.NewCreate);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Same as the plain income, but passes true so that a retail storage may become the
        /// default storage.
        /// </summary>
        private void CreateNewMTIncomeRetailDoc()
        {
            try
            {
                var doc = Settings.DocumentService.Create<MTIncomeRetail>(DocumentTypeSE.MTIncomeRetail.Value);
                FillMTIncomeBaseDoc(doc, true);

                Settings.DocumentService.ShowWindow(doc, WindowViewMode.NewCreate);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Fills the common income header and lines. The default storage is used only when the
        /// server reports it available, and it is skipped when the cache marks it retail unless the
        /// document is a retail income. A storage code missing from the cache passes the retail
        /// test. The default supplier is set only when its cache row has Customer set, and its
        /// default contract is set when one exists. Only Good rows become lines, numbered 0, 1, 2
        /// in selection order, and MaxRowID ends as the number of lines.
        /// </summary>
        private void FillMTIncomeBaseDoc(MTIncomeBase doc, bool isMTIncomeRetail = false)
        {
            int currentRowID = 0;

            var storageCode = Settings.ParametersService.DefaultStorage();
            doc.DocDate = Settings.HostingEnvironment.CurrentDate;
            if (!string.IsNullOrWhiteSpace(storageCode))
            {
                var storageRow = TradeSettings.TradeCacheService.Storage.GetItem(storageCode);
                if (storageRow is not { Retail: true } || isMTIncomeRetail)
                {
                    if (TradeSettings.CreateTradeClient().CommonServices
                        .IsStorageAvailable(storageCode, -1))
                    {
                        doc.Storage = storageCode;
                    }
                }
            }

            var defaultSupplier = Settings.ParametersService.DefaultSupplier();
            if (!string.IsNullOrWhiteSpace(defaultSupplier))
            {
                var cacheRow = TradeSettings.TradeCacheService.Partner.GetItem(defaultSupplier);
                if (cacheRow is { Customer: true })
                {
                    doc.PartnerContractGroup.PartnerCode = defaultSupplier;
                    var defaultContract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(cacheRow);
                    if (defaultContract != null)
                    {
                        doc.PartnerContractGroup.ContractCode = defaultContract.Contract;
                    }
                }
            }

            doc.PriceType = Settings.ParametersService.DefaultBuyingPrice();

            foreach (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow currentRow in ParentViewPanel.GetSelectedOrFocusedRows<Trade.Client.Data.Directories.Goods.DataRow>())
            {
                if (currentRow.Type == GoodsTypesSE.Good.Value)
                {
                    doc.MTList.Add(CreateMTIncomeMTListRow(doc, currentRow, currentRowID));
                    currentRowID += 1;
                }
            }

            doc.MaxRowID = currentRowID;

            doc.Chief = Settings.ParametersService.ChiefAccountantName();
            // Totals are computed once all lines exist. SummVAT sums each line's VAT for the
            // document's VAT type, rounded to 2 places. Summ adds that VAT to the line sums: for
            // example, lines of 100 and 50 with a VAT total of 30 give a Summ of 180.
            doc.SummVAT = doc.MTList
                .Sum(p => PriceHelper.CalcVATAmountByType(p.Summa, doc.VATType, Convert.ToBoolean(p.VAT))).RoundAs(2);

            doc.Summ = (doc.MTList
                            .Sum(p => p.Summa) + doc.SummVAT)
                       .RoundAs(2);
        }

        /// <summary>
        /// Builds one income line with quantity 1. The unit comes from the server for the
        /// document's price type and today's date. If the server returns nothing, the good's own
        /// unit and short name are used; otherwise the short name is looked up in the unit cache.
        /// The price is requested for that unit in the document's price list and VAT type, with the
        /// literal currency code AMD.
        /// </summary>
        private static MTIncomeBase.MTIncomeSpecificationRow CreateMTIncomeMTListRow(MTIncomeBase doc,
            Trade.Client.Data.Directories.Goods.DataRow currentRow, int rowId)
        {
            var specRow = new MTIncomeBase.MTIncomeSpecificationRow
            {
                RowID = rowId,
                MTID = currentRow.MTID,
                MTCode = currentRow.MTCode,
                MTName = currentRow.Name,
            };

            specRow.UnitCode = TradeSettings.CreateTradeClient().CommonServices
                    .GetMTQntUnitByMTIDPriceTypeAndDocDate(specRow.MTID, doc.PriceType!, Settings.HostingEnvironment.CurrentDate);

            if (string.IsNullOrWhiteSpace(specRow.UnitCode))
            {
                specRow.UnitCode = currentRow.Unit;
                specRow.UnitBrief = currentRow.UnitBrief;
            }
            else
            {
                specRow.UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(specRow.UnitCode, true).Brief;
            }

            specRow.Quantity = 1;
            specRow.Price = TradeSettings.CreateTradeClient().CommonServices
                .GetPriceForGivenPriceListAndVATType(doc.PriceType, doc.VATType, specRow.MTID, specRow.UnitCode, Settings.HostingEnvironment.CurrentDate, "AMD");

            // With discounts on, the good's own discount wins when non-zero, and the document
            // discount fills in otherwise. For example, document 5 and good 0 give 5, document 5
            // and good 10 give 10, and document 0 and good 10 give 10. With discounts off, the
            // line keeps its initial discount.
            if (Settings.ParametersService.DiscountUse())
            {
                specRow.Discount = doc.Discount;
                if (specRow.Discount == 0)
                {
                    specRow.Discount = currentRow.Discount;
                }
                else if (currentRow.Discount != 0)
                {
                    specRow.Discount = currentRow.Discount;
                }
            }

            // Discount price and sum are derived last so they use the final price, discount and
            // quantity.
            specRow.DiscountPrice = PriceHelper.CalculateDiscountPrice(specRow.Price, specRow.Discount);
            specRow.VAT = currentRow.VAT;
            specRow.Country = currentRow.Country;
            specRow.Producer = currentRow.Producer;
            specRow.Summa = PriceHelper.CalculateSum(specRow.DiscountPrice, specRow.Quantity);

            return specRow;
        }

        /// <summary>
        /// Creates an import income from Good rows only. Lines are built inline rather than through
        /// CreateMTIncomeMTListRow. The unit is always the good's own, the price is requested with
        /// the fixed VAT type argument 1, and customs values are derived for each line.
        /// </summary>
        private void CreateNewMTIncomeImportDoc()
        {
            try
            {
                var doc = Settings.DocumentService.Create<MTIncomeImport>(DocumentTypeSE.MTIncomeImport.Value);
                doc.DocDate = Settings.HostingEnvironment.CurrentDate;
                doc.PriceType = Settings.ParametersService.DefaultBuyingPrice();

                int currentRowId = 0;
                decimal vatValue = Settings.ParametersService.VAT();
                decimal vatAmount;

                foreach (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow currentRow in ParentViewPanel.GetSelectedOrFocusedRows<Trade.Client.Data.Directories.Goods.DataRow>())
                {
                    if (currentRow.Type == GoodsTypesSE.Good.Value)
                    {
                        var specRow = new MTIncomeImport.MTIncomeImportSpecificationRow();
                        specRow.RowID = currentRowId;
                        specRow.MTID = currentRow.MTID;
                        specRow.MTCode = currentRow.MTCode;
                        specRow.MTName = currentRow.Name;
                        specRow.UnitCode = currentRow.Unit;
                        specRow.UnitBrief = currentRow.UnitBrief;
                        specRow.Quantity = 1;
                        specRow.Price = TradeSettings.CreateTradeClient().CommonServices
                             .GetPriceForGivenPriceListAndVATType((string)doc.PriceType,
                                 "1", currentRow.MTID,
                                 currentRow.Unit, doc.DocDate,
                                 "AMD");
                        specRow.VAT = currentRow.VAT;
                        specRow.Country = currentRow.Country;
                        specRow.Producer = currentRow.Producer;

                        // A line without VAT uses a rate of 0, so its VATSumma is 0.
                        vatAmount = specRow.VAT ? vatValue : 0;
                        specRow.Summa = PriceHelper.CalculateSum(specRow.Price, specRow.Quantity);
                        // The line sum is converted with the document's exchange rate per base:
                        // for Summa 100, Rate 400 and Base 1, CustomSumma is 40000.00. VATSumma
                        // then applies the VAT rate as a percentage of CustomSumma plus the line's
                        // CustomDuty; with a rate of 20 and no duty that gives 8000.00.
                        specRow.CustomSumma = (specRow.Summa * doc.ExchangeRate.Rate / doc.ExchangeRate.Base).RoundAs(2);
                        specRow.VATSumma = ((specRow.CustomSumma + specRow.CustomDuty) * vatAmount / 100).RoundAs(2);
                        doc.MTList.Add(specRow);
                        currentRowId += 1;
                    }
                }

                doc.MaxRowID = currentRowId;
                doc.SummVAT = doc.MTList
                .Sum(p => PriceHelper.CalcVATAmountByType(p.Summa, doc.VATType, p.VAT)).RoundAs(2);

                // Unlike the plain income, Summ here is only the sum of line amounts, without
                // SummVAT.
                doc.Summ = (doc.MTList
                    .Sum(p => p.Summa)).RoundAs(2);

                Settings.DocumentService.ShowWindow(doc, WindowViewMode.NewCreate);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Creates an expense document with Good rows only, each with quantity 1 and no party
        /// selected. The default storage is used whenever the server reports it available, with no
        /// retail check. Prices and totals are not filled here.
        /// </summary>
        private void CreateNewMTExpensedoc()
        {
            var doc = Settings.DocumentService.Create<MTExpense>(DocumentTypeSE.MTExpense.Value);


            int currentRowId = 0;
            try
            {
                var storageCode = Settings.ParametersService.DefaultStorage();
                doc.DocDate = Settings.HostingEnvironment.CurrentDate;
                if (!string.IsNullOrWhiteSpace(storageCode))
                {
                    if (TradeSettings.CreateTradeClient().CommonServices.IsStorageAvailable(storageCode, -1))
                    {
                        doc.Storage = storageCode;
                    }
                }

                foreach (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow currentRow in ParentViewPanel.GetSelectedOrFocusedRows<Trade.Client.Data.Directories.Goods.DataRow>())
                {
                    if (currentRow.Type == GoodsTypesSE.Good.Value)
                    {
                        doc.MTList.Add(new MTExpense.MTExpenseSpecificationRow
                        {
                            RowID = currentRowId,
                            MTID = currentRow.MTID,
                            MTCode = currentRow.MTCode,
                            MTName = currentRow.Name,
                            IsPartySelected = false,
                            UnitCode = currentRow.Unit,
                            UnitBrief = currentRow.UnitBrief,
                            Quantity = 1
                        });
                        currentRowId += 1;
                    }
                }

                doc.MaxRowID = currentRowId;
                doc.Chief = Settings.ParametersService.ChiefAccountantName();

                Settings.DocumentService.ShowWindow(doc, WindowViewMode.NewCreate);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// The three move creators share FillNewMTMoveBaseDoc. The plain move and the move with
        /// confirmation also set the chief accountant name; the move order does not.
        /// </summary>
        private void CreateNewMTMoveDoc()
        {
            var doc = Settings.DocumentService.Create<MTMove>(DocumentTypeSE.MTMove.Value);

            try
            {
                FillNewMTMoveBaseDoc(doc);
                doc.Chief = Settings.ParametersService.ChiefAccountantName();

                Settings.DocumentService.ShowWindow(doc, WindowViewMode.NewCreate);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        private void CreateNewMTMoveWithConfirmationDoc()
        {
            var doc = Settings.DocumentService.Create<MTMoveWithConfirmation>(DocumentTypeSE.MTMoveWithConfirmation.Value);

            try
            {
                FillNewMTMoveBaseDoc(doc);
                doc.Chief = Settings.ParametersService.ChiefAccountantName();

                Settings.DocumentService.ShowWindow(doc, WindowViewMode.NewCreate);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        private void CreateNewMTMoveOrderDoc()
        {
            var doc = Settings.DocumentService.Create<MTMoveOrder>(DocumentTypeSE.MTMoveOrder.Value);

            try
            {
                FillNewMTMoveBaseDoc(doc);
                Settings.DocumentService.ShowWindow(doc, WindowViewMode.NewCreate);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Sets the date, the default storage when it is available, and one quantity-1 line per
        /// Good row numbered from 0; MaxRowID becomes the line count. No prices or totals are set.
        /// </summary>
        private void FillNewMTMoveBaseDoc(MTMoveBase doc)
        {
            int currentRowId = 0;
            var storageCode = Settings.ParametersService.DefaultStorage();
            doc.DocDate = Settings.HostingEnvironment.CurrentDate;
            if (!string.IsNullOrWhiteSpace(storageCode))
            {
                if (TradeSettings.CreateTradeClient().CommonServices
                    .IsStorageAvailable(storageCode, -1))
                {
                    doc.Storage = storageCode;
                }
            }

            foreach (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow currentRow in ParentViewPanel.GetSelectedOrFocusedRows<Trade.Client.Data.Directories.Goods.DataRow>())
            {
                if (currentRow.Type == GoodsTypesSE.Good.Value)
                {
                    doc.MTList.Add(new MTMoveBase.MTMoveSpecificationRow
                    {
                        RowID = currentRowId,
                        MTID = currentRow.MTID,
                        MTCode = currentRow.MTCode,
                        MTName = currentRow.Name,
                        IsPartySelected = false,
                        UnitCode = currentRow.Unit,
                        UnitBrief = currentRow.UnitBrief,
                        Quantity = 1
                    });
                    currentRowId += 1;
                }
            }

            doc.MaxRowID = currentRowId;
        }

        /// <summary>
        /// Creates an invoice with the company's supplier details. The supplier business address
        /// starts as the company business address and is replaced by the storage address when the
        /// non-retail default storage is available and has an address. The sale price list is set
        /// before FillMTInvoiceBaseDoc so that the lines are priced from it.
        /// </summary>
        private void CreateNewMTInvoiceDoc()
        {
            var doc = Settings.DocumentService.Create<MTInvoice>(DocumentTypeSE.MTInvoice.Value);

            try
            {
                var storageCode = Settings.ParametersService.DefaultStorage();
                doc.SupplierBusinessAddress = Settings.ParametersService.CompanyBusinessAddress();

                if (!string.IsNullOrWhiteSpace(storageCode))
                {
                    var storageRow = TradeSettings.TradeCacheService.Storage.GetItem(storageCode);
                    if (storageRow is not { Retail: true })
                    {
                        if (TradeSettings.CreateTradeClient().CommonServices
                            .IsStorageAvailable(storageCode, -1))
                        {
                            doc.Storage = storageCode;

                            var currentStorageRow = TradeSettings.TradeCacheService.Storage.GetItem(storageCode);
                            if (currentStorageRow is not null && !string.IsNullOrWhiteSpace(currentStorageRow.Address))
                            {
                                doc.SupplierBusinessAddress = currentStorageRow.Address;
                            }
                        }
                    }
                }

                doc.PriceListType = Settings.ParametersService.DefaultSalePrice();
                doc.SupplierName = Settings.ParametersService.CompanyName();
                doc.SupplierLegalAddress = Settings.ParametersService.CompanyAddress();
                doc.SupplierSettlAcc = TradeSettings.TradeCacheService.AccountInBank.GetDefaultSettlementAccount(true);
                doc.SupplierTaxCode = Settings.ParametersService.TaxCode();
                doc.SupplierMngPost = Settings.ParametersService.ManagerPost();
                doc.SupplierMngName = Settings.ParametersService.ManagerName();
                doc.SupplierChiefAccPost = Settings.ParametersService.ChiefAccountantPost();
                doc.SupplierChiefAccName = Settings.ParametersService.ChiefAccountantName();

                FillMTInvoiceBaseDoc(doc, doc.PriceListType);

                Settings.DocumentService.ShowWindow(doc, WindowViewMode.NewCreate);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Shared by the invoice and the bill. It sets the date and sales consultant. When the
        /// default customer is a cached customer, it also sets partner, contract and the contract's
        /// percent as the document discount, which the lines then use. Unlike the income and move
        /// fills, every chosen row becomes a line, services included. Summ is the rounded sum of
        /// line amounts, and SummVAT is computed separately and not added to it.
        /// </summary>
        private void FillMTInvoiceBaseDoc(MTInvoiceBase doc, string? priceListType = null)
        {
            int currentRowId = 0;

            doc.DocDate = Settings.HostingEnvironment.CurrentDate;

            doc.SalesConsultant = Settings.ParametersService.DefaultSalesConsultant();
            var defaultCustomer = Settings.ParametersService.DefaultCustomer();
            if (!string.IsNullOrWhiteSpace(defaultCustomer))
            {
                var cacheRow = TradeSettings.TradeCacheService.Partner.GetItem(defaultCustomer);
                if (cacheRow is { Customer: true })
                {
                    doc.PartnerContractGroup.PartnerCode = defaultCustomer;
                    var defaultContract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(cacheRow);
                    if (defaultContract != null)
                    {
                        doc.PartnerContractGroup.ContractCode = defaultContract.Contract;
                        doc.Discount = defaultContract.Percent;
                    }
                }
            }

            foreach (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow goodsRow in ParentViewPanel.GetSelectedOrFocusedRows<Trade.Client.Data.Directories.Goods.DataRow>())
            {
                doc.MTList.Add(CreateMTInvoiceMTListRow(doc, goodsRow, currentRowId, priceListType));
                currentRowId += 1;
            }

            doc.MaxRowID = currentRowId;
            // A line whose VAT flag is null counts as not taxable.
            doc.SummVAT = doc.MTList
                .Sum(p => PriceHelper.CalcVATAmountByType(p.Summa, doc.VATType, p.VAT.HasValue && p.VAT.Value)).RoundAs(2);

            doc.Summ = (doc.MTList
                            .Sum(p => p.Summa))
                       .RoundAs(2);
        }

        /// <summary>
        /// Creates a bill. The default storage is used when available, without a retail check.
        /// Lines are priced from doc.PriceListType as set on the freshly created document. Once
        /// totals exist, SummaChange is set to Summ.
        /// </summary>
        private void CreateNewMTBillDoc()
        {
            var doc = Settings.DocumentService.Create<MTBill>(DocumentTypeSE.MTBill.Value);
            var checkPriceType = Settings.ParametersService.DefaultMTCheckPriceType();
            var checkDiscountPriceType = Settings.ParametersService.DefaultMTCheckDiscountPriceType();
            string priceCcyCode;
            string vatType;

            try
            {
                // default Storage
                var storageCode = Settings.ParametersService.DefaultStorage();

                if (!string.IsNullOrWhiteSpace(storageCode))
                {
                    if (TradeSettings.CreateTradeClient().CommonServices
                        .IsStorageAvailable(storageCode, -1))
                    {
                        doc.Storage = storageCode;
                    }
                }

                //Discount defaults
                if (Settings.ParametersService.DiscountUse() &&
                    !string.IsNullOrWhiteSpace(checkDiscountPriceType))
                {
                    TradeSettings.CreateTradeClient().CommonServices
                        .GetPriceTypeRoungDgr(checkDiscountPriceType);
                    PriceHelper.GetPriceListRowVATType(checkDiscountPriceType, out priceCcyCode, out vatType);

                    if (vatType != doc.CurrCode && vatType != "AMD")
                    {
                        ExchangeRate xrate;
                        xrate = TradeSettings.CreateTradeClient().CommonServices
                            .GetExchangeRates(vatType, doc.DocDate);
                        _ = xrate.Rate;
                        _ = xrate.Base;
                    }

                }

                //Default Price To Bill
                if (string.IsNullOrWhiteSpace(checkPriceType))
                {
                    TradeSettings.CreateTradeClient().CommonServices
                        .GetPriceTypeRoungDgr(checkPriceType);
                }

                FillMTInvoiceBaseDoc(doc, doc.PriceListType);

                // Summ is filled by FillMTInvoiceBaseDoc, so this step must come after it; the !
                // assumes a value was set.
                doc.SummaChange = doc.Summ!.Value;

                Settings.DocumentService.ShowWindow(doc, WindowViewMode.NewCreate);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Builds one invoice line with quantity 1 from the good's unit and VAT flag, priced from
        /// the given price list at today's date with the literal currency AMD. The discount rule
        /// matches the income line. DiscountPrice is the price less the discount percentage,
        /// rounded to 2: a price of 200 with discount 10 gives 180.00, and Summa is that amount
        /// times the quantity.
        /// </summary>
        private static MTInvoiceBase.MTInvoiceSpecificationRow CreateMTInvoiceMTListRow(MTInvoiceBase doc, Trade.Client.Data.Directories.Goods.DataRow goodsRow, int rowId, string? defaultSalePrice)
        {
            var row = new MTInvoiceBase.MTInvoiceSpecificationRow
            {
                RowID = rowId,
                ItemType = goodsRow.Type,
                Storage = doc.Storage,

                ItemID = goodsRow.MTID,
                ItemCode = goodsRow.MTCode,
                ItemName = goodsRow.Name,
                IsPartySelected = false,
                BarCode = goodsRow.BarCode,
                Quantity = 1
            };

            if (Settings.ParametersService.DiscountUse())
            {
                row.Discount = doc.Discount;
                if (row.Discount == 0)
                {
                    row.Discount = goodsRow.Discount;
                }
                else if (goodsRow.Discount != 0)
                {
                    row.Discount = goodsRow.Discount;
                }
            }

            row.UnitCode = goodsRow.Unit;
            row.UnitBrief = goodsRow.UnitBrief;

            row.VAT = goodsRow.VAT;
            row.Price = TradeSettings.CreateTradeClient().CommonServices
                .GetPriceForGivenPriceListAndVATType(defaultSalePrice, doc.VATType, row.ItemID, row.UnitCode, Settings.HostingEnvironment.CurrentDate, "AMD");

            row.DiscountPrice = (row.Price - row.Price * row.Discount / 100).RoundAs(2);

            row.Summa = (row.DiscountPrice * row.Quantity).RoundAs(2);

            // The environmental fee is added only on documents whose POType is the invoice type,
            // and only when the company pays the fee. Documents of any other POType get no fee,
            // and the amount also needs a non-null VAT flag.
            if (doc.POType == DocumentTypeSE.MTInvoice.Value && Settings.ParametersService.EnvironmentalFeePayer())
            {
                row.EnvFeePercent = goodsRow.EcoFeeRate;
                if (row.VAT != null)
                {
                    row.EnvFeeSumma = Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(row.Summa, row.EnvFeePercent, row.VAT.Value, doc.VATType, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
                }
            }

            return row;
        }

        /// <summary>
        /// Creates a retail invoice. Its default storage is taken only when the cache marks it
        /// retail and the server reports it available. Customer and contract defaults follow the
        /// same rule as FillMTInvoiceBaseDoc. Every chosen row becomes a line priced through
        /// CreateMTInvoiceRetailMTListRow from the default sale price list, and Summ excludes
        /// SummVAT.
        /// </summary>
        private void CreateNewMTInvoiceRetailDoc()
        {
            var doc = Settings.DocumentService.Create<MTInvoiceRetail>(21);

            int currentRowId = 0;
            try
            {
                var storageCode = Settings.ParametersService.DefaultStorage();
                if (!string.IsNullOrWhiteSpace(storageCode))
                {
                    var storageRow = TradeSettings.TradeCacheService.Storage.GetItem(storageCode);
                    if (storageRow is { Retail: true })
                    {
                        if (TradeSettings.CreateTradeClient().CommonServices
                            .IsStorageAvailable(storageCode, -1))
                        {
                            doc.Storage = storageCode;
                        }
                    }
                }

                doc.SalesConsultant = Settings.ParametersService.DefaultSalesConsultant();

                var defaultCustomer = Settings.ParametersService.DefaultCustomer();
                if (!string.IsNullOrWhiteSpace(defaultCustomer))
                {
                    var cacheRow = TradeSettings.TradeCacheService.Partner.GetItem(defaultCustomer);
                    if (cacheRow is { Customer: true })
                    {
                        doc.PartnerContractGroup.PartnerCode = defaultCustomer;
                        var defaultContract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(cacheRow);
                        if (defaultContract != null)
                        {
                            doc.PartnerContractGroup.ContractCode = defaultContract.Contract;
                            doc.Discount = defaultContract.Percent;
                        }
                    }
                }

                string defaultSalePrice = Settings.ParametersService.DefaultSalePrice();

                foreach (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow currentRow in ParentViewPanel.GetSelectedOrFocusedRows<Trade.Client.Data.Directories.Goods.DataRow>())
                {
                    doc.MTList.Add(CreateMTInvoiceRetailMTListRow(doc, currentRow, currentRowId, defaultSalePrice));
                    currentRowId += 1;
                }

                doc.MaxRowID = currentRowId;
                doc.SummVAT = doc.MTList
                    .Sum(p => PriceHelper.CalcVATAmountByType(p.Summa, doc.VATType, p.VAT.HasValue && p.VAT.Value)).RoundAs(2);

                doc.Summ = (doc.MTList
                                .Sum(p => p.Summa))
                           .RoundAs(2);

                Settings.DocumentService.ShowWindow(doc, WindowViewMode.NewCreate);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Builds a retail line. For goods, the price is the first row from the retail quantity and
        /// price provider for the item, unit coefficient, storage and today's date; it stays unset
        /// when the unit is not cached or the provider returns no rows. Services take the sale
        /// price list price when their unit is cached. The discount rule matches the other lines.
        /// </summary>
        private static MTInvoiceBase.MTInvoiceSpecificationRow CreateMTInvoiceRetailMTListRow(MTInvoiceRetail doc, Trade.Client.Data.Directories.Goods.DataRow currentRow, int rowId, string defaultPrice)
        {
            var specRow =
                new MTInvoiceBase.MTInvoiceSpecificationRow
                {
                    RowID = rowId,
                    ItemType = currentRow.Type,
                    Storage = doc.Storage,
                    ItemID = currentRow.MTID,
                    ItemCode = currentRow.MTCode,
                    ItemName = currentRow.Name,
                    UnitCode = currentRow.Unit,
                    UnitBrief = currentRow.UnitBrief,
                    Quantity = 1
                };

            if (specRow.ItemType == GoodsTypesSE.Good.Value)
            {
                specRow.IsPartySelected = false;
                var materialUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(specRow.ItemCode, specRow.UnitCode);
                if (materialUnitRow != null)
                {
                    var param = new MTRetailQtyAndPriceDataProvider.Param
                    {
                        MTCode = specRow.ItemCode,
                        UnitCoef = materialUnitRow.Coef,
                        Storage = doc.Storage,
                        Date = Settings.HostingEnvironment.CurrentDate
                    };
                    var goodsQtyList =
                        new MTRetailQtyAndPriceDataProvider(TradeSettings.CreateTradeClient()).
                            GetRows(param);

                    if (goodsQtyList.Count > 0)
                    {
                        specRow.Price = goodsQtyList[0].Price;
                    }
                }
            }
            else
            {
                specRow.IsPartySelected = null;

                if (TradeSettings.TradeCacheService.Material.GetQntUnit(specRow.ItemCode, specRow.UnitCode) != null)
                {
                    specRow.Price = TradeSettings.CreateTradeClient().CommonServices.GetPriceForGivenPriceListAndVATType
                        (defaultPrice, doc.VATType, specRow.ItemID, specRow.UnitCode, Settings.HostingEnvironment.CurrentDate, "AMD");
                }
            }

            if (Settings.ParametersService.DiscountUse())
            {
                specRow.Discount = doc.Discount;
                if (specRow.Discount == 0)
                {
                    specRow.Discount = currentRow.Discount;
                }
                else if (currentRow.Discount != 0)
                {
                    specRow.Discount = currentRow.Discount;
                }
            }

            // The discount is applied as a fraction: a price of 200 with discount 10 gives 200 ×
            // 0.9 = 180.00, and Summa is quantity times that amount, rounded to 2.
            specRow.DiscountPrice = (specRow.Price * (1 - specRow.Discount / 100)).RoundAs(2);
            specRow.Summa = (specRow.Quantity * specRow.DiscountPrice).RoundAs(2);
            specRow.VAT = currentRow.VAT;
            specRow.IsPartySelected = false;
            // Unlike CreateMTInvoiceMTListRow, the environmental fee here does not depend on the
            // document type.
            if (Settings.ParametersService.EnvironmentalFeePayer())
            {
                specRow.EnvFeePercent = currentRow.EcoFeeRate;
                if (specRow.VAT != null)
                {
                    specRow.EnvFeeSumma = Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(specRow.Summa, specRow.EnvFeePercent, specRow.VAT.Value, doc.VATType, Settings.ParametersService.VAT(), Settings.ParametersService.VATIncluded());
                }
            }

            return specRow;
        }

        /// <summary>
        /// Sends only weighed goods to the scale export. Each chosen row is looked up in the
        /// material cache by code, and rows that are not cached, not of Good type or not weighed
        /// are dropped.
        /// </summary>
        private void ExportForScale()
        {
            List<MaterialCacheRow> selected = new();
            foreach (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow currentRow in ParentViewPanel.GetSelectedOrFocusedRows<Trade.Client.Data.Directories.Goods.DataRow>())
            {
                var materialCacheRow = TradeSettings.TradeCacheService.Material.GetItem(currentRow.MTCode);
                if (materialCacheRow != null && materialCacheRow.Type == Trade.Common.SmartEnums.GoodsTypesSE.Good.Value && materialCacheRow.IsWeight)
                {
                    selected.Add(materialCacheRow);
                }
            }

            ElScaleExportWindow eeScareExportWindow = new(selected);
            eeScareExportWindow.ShowDialog();
        }

        private void ExportForTerminal()
        {
            TerminalExportWindow terminalExportWindow = new(GetSourceList(), true);
            terminalExportWindow.ShowDialog();
        }

        /// <summary>
        /// Terminal rows are made for Good rows only, each with quantity 1 and no barcode.
        /// </summary>
        private List<TerminalRow> GetSourceList()
        {
            int quantity = 1;
            List<TerminalRow> result = new();
            foreach (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow currentRow in ParentViewPanel.GetSelectedOrFocusedRows<Trade.Client.Data.Directories.Goods.DataRow>())
            {
                if (currentRow.Type == Trade.Common.SmartEnums.GoodsTypesSE.Good.Value)
                {
                    result.Add(new TerminalRow()
                    {
                        Id = currentRow.MTID,
                        Code = currentRow.MTCode,
                        Name = currentRow.Name,
                        Unit = currentRow.Unit,
                        AlternativeUnit = currentRow.AltUnit,
                        BarCode = null,
                        Quantity = quantity
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Opens the combined export with both lists computed from the same selection.
        /// </summary>
        private void GroupExportForAll()
        {
            var eeScaleExportWindow = new OtherWindows.GroupElScaleAndTerminalExportWindow(GetSourceListForElScales(), GetSourceListForTerminals());
            eeScaleExportWindow.ShowDialog();
        }

        /// <summary>
        /// Applies the same filter as ExportForScale, except that the cache lookup is by MTID
        /// instead of by code.
        /// </summary>
        private List<MaterialCacheRow> GetSourceListForElScales()
        {
            var result = new List<MaterialCacheRow>();

            foreach (var currentRow in ParentViewPanel.GetSelectedOrFocusedRows<Trade.Client.Data.Directories.Goods.DataRow>())
            {
                var materialCacheRow = TradeSettings.TradeCacheService.Material.GetItemById(currentRow.MTID);
                if (materialCacheRow != null && materialCacheRow.Type == Trade.Common.SmartEnums.GoodsTypesSE.Good.Value && materialCacheRow.IsWeight)
                {
                    result.Add(materialCacheRow);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the same terminal rows as GetSourceList.
        /// </summary>
        private List<TerminalRow> GetSourceListForTerminals()
        {
            var result = new List<TerminalRow>();

            foreach (var currentRow in ParentViewPanel.GetSelectedOrFocusedRows<Trade.Client.Data.Directories.Goods.DataRow>())
            {
                if (currentRow.Type == Trade.Common.SmartEnums.GoodsTypesSE.Good.Value)
                {
                    var resultRow = new TerminalRow()
                    {
                        Id = currentRow.MTID,
                        Code = currentRow.MTCode,
                        Name = currentRow.Name,
                        Unit = currentRow.Unit,
                        AlternativeUnit = currentRow.AltUnit,
                        BarCode = null,
                        Quantity = 1
                    };

                    result.Add(resultRow);
                }
            }

            return result;
        }

        /// <summary>
        /// Assigns internal barcodes to chosen goods that have none and reports how many were
        /// assigned. The InternalBarcodeEANFormat parameter picks the generator for the whole
        /// batch. With one row, errors propagate to the catch here and reach the error handler;
        /// with several, a failing row counts 0 and the rest continue. The wait cursor is cleared
        /// on both the success path and the error path.
        /// </summary>
        private void GenerateNewBarcode()
        {
            int i = 0;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                var rows = this.ParentViewPanel.GetSelectedOrFocusedRows<Trade.Client.Data.Directories.Goods.DataRow>();

                switch (Settings.ParametersService.InternalBarcodeEANFormat())
                {
                    case true:
                        foreach (Trade.Client.Data.Directories.Goods.DataRow currentRow in rows)
                        {
                            i += GenerateNewEANBarcodeForOneRow(currentRow.MTCode!, rows.Count == 1);
                        }
                        break;
                    case false:
                        foreach (Trade.Client.Data.Directories.Goods.DataRow currentRow in rows)
                        {
                            i += GenerateNewBarcodeForOneRow(currentRow.MTCode!, rows.Count == 1);
                        }
                        break;
                }

                Mouse.OverrideCursor = null;
                QuataVik.SME.Core.UI.MessageBox.Show(string.Format(Trade.Common.Resources.GenerateBarcodeCompleted, i), Trade.Common.Resources.ProgramName,
                    MessageBoxButton.OK);
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Reloads the good from the directory. Only when its barcode is empty or whitespace does
        /// it take a barcode from MaterialHelpers.GenerateInnerBarcode, store the good and advance
        /// the stored counter. Returns 1 for an assignment and 0 otherwise.
        /// </summary>
        private int GenerateNewEANBarcodeForOneRow(string goodCode, bool singleRow = false)
        {
            var row =
                Settings.DirectoryService.Load<Good>(DirectoryType, goodCode, false, true);

            try
            {
                if (string.IsNullOrWhiteSpace(row!.BarCode))
                {
                    row.BarCode = MaterialHelpers.GenerateInnerBarcode();
                    Settings.DirectoryService.Store(row, new SME.Common.Models.Directories.DirStoreRequest());

                    // The counter advances only after Store succeeds, so a failed store leaves it
                    // unchanged.
                    Settings.ParametersService.InternalBarcodeNext_set(Settings.ParametersService.InternalBarcodeNext().NextDocNum(10));
                    return 1;
                }
            }
            catch
            {

                if (singleRow)
                {
                    throw;
                }
            }
            return 0;
        }

        /// <summary>
        /// In this sequential variant, the new barcode is the current InternalBarcodeNext value.
        /// After storing, the counter is set to NextDocNum(20) of that barcode, so the next good
        /// without a barcode takes the following value.
        /// </summary>
        private int GenerateNewBarcodeForOneRow(string goodCode, bool singleRow = false)
        {
            var row =
                Settings.DirectoryService.Load<Good>(DirectoryType, goodCode, false, true);
            try
            {
                if (string.IsNullOrWhiteSpace(row!.BarCode))
                {
                    row.BarCode = Settings.ParametersService.InternalBarcodeNext();
                    Settings.DirectoryService.Store(row, new SME.Common.Models.Directories.DirStoreRequest());
                    Settings.ParametersService.InternalBarcodeNext_set(row.BarCode.NextDocNum(20));
                    return 1;
                }
            }
            catch
            {
                if (singleRow)
                {
                    throw;
                }
            }
            return 0;
        }

        /// <summary>
        /// Reads the focused row from the host's current view panel rather than ParentViewPanel,
        /// and does nothing when there is no current panel or no focused row.
        /// </summary>
        private void ShowPartnersMT()
        {
            if (Settings.HostingEnvironment.CurrentViewPanel is null)
            {
                return;
            }

            var goodsRow = (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow?)Settings.HostingEnvironment.CurrentViewPanel.FocusedRow();

            if (goodsRow != null)
            {
                PartnersGoods dataView = new()
                {
                    MaterialCode = goodsRow.MTCode
                };
                dataView.Show(false, false);
            }
        }

        /// <summary>
        /// OrderMinMax and ShowSegments open a view filtered to the focused good and do nothing
        /// without one.
        /// </summary>
        private void OrderMinMax()
        {
            var goodsRow = (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow?)ParentViewPanel.FocusedRow();

            if (goodsRow != null)
            {
                var dataView = new OrderMinMax()
                {
                    MTCode = goodsRow.MTCode
                };
                dataView.Show(false, false);
            }
        }

        private void ShowSegments()
        {
            var goodsRow = (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow?)ParentViewPanel.FocusedRow();

            if (goodsRow != null)
            {
                var dataView = new GoodsBySegments()
                {
                    GoodCode = goodsRow.MTCode
                };

                dataView.Show(false, false);
            }

        }
        /// <summary>
        /// Passes the codes of all chosen goods to the shared segment change helper.
        /// </summary>
        private void ChangeGoodsBySegments()
        {
            InitContextFunctionsHelper.ChangeGoodsBySegments(ParentViewPanel.GetSelectedOrFocusedRows<Trade.Client.Data.Directories.Goods.DataRow>().Select(p => p.MTCode).ToList());
        }
        /// <summary>
        /// Adds the chosen goods to a favorites group of a chosen user. The user dropdown starts at
        /// the logged-in user, the group list starts at that user's groups, and focus goes to the
        /// group. On confirmation, each good is stored as a favorite with its id, code, unit, the
        /// group code and the chosen user's id. A store failing with ASException error code 20005
        /// is skipped and not counted; any other exception ends the loop and goes to the error
        /// handler. The final message depends on whether at least one good was added.
        /// </summary>
        private void AddToMTFavoritesDialog()
        {
            try
            {
                var goodsRow = (QuataVik.SME.Trade.Client.Data.Directories.Goods.DataRow?)ParentViewPanel.FocusedRow();
                if (goodsRow != null)
                {
                    var dialog = new DialogWindow { Caption = Trade.Common.Resources.AddMTFavToUser };

                    var user = dialog.AddDropDownControl("UserName", SME.Common.Resources.User, new UsersFilter(), true);
                    user.Code = Settings.LoginService.UserName;
                    var mtFavGroup = dialog.AddDropDownControl("Group", SME.Common.Resources.Group, new Trade.UI.DropDown.MTFavorites(Settings.LoginService.UserId, false, true, "", default, "", ""), false);
                    dialog.SetFocusOnActivation = mtFavGroup;

                    user.EditValueChanged += new SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(delegate (object s, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
                    {
                        User_EditValueChanged(s, mtFavGroup);
                    }).Handler;

                    if (dialog.ShowDialog().Value)
                    {
                        var rows = ParentViewPanel.GetSelectedOrFocusedRows<Trade.Client.Data.Directories.Goods.DataRow>();
                        var countAdd = 0;

                        foreach (var row in rows)
                        {
                            MTFavoriteMaterial newRow;
                            try
                            {
                                newRow = Settings.DirectoryService.Create<MTFavoriteMaterial>((short)DirectoryTypeSE.MTFavoriteMaterial.Value);
                                newRow.Id = row.MTID;
                                newRow.Code = row.MTCode;
                                newRow.QntUnit = row.Unit;
                                newRow.GroupCode = mtFavGroup.Code;
                                // The user id is resolved from the chosen user name through the
                                // user cache for every row.
                                newRow.UserId = Settings.CoreCacheService.User.GetItemByName(user.Code).UserId;


                                Settings.DirectoryService.Store(newRow, new SME.Common.Models.Directories.DirStoreRequest());
                                countAdd++;
                            }
                            catch (ASException ex) when (ex.ErrorCode == 20005)
                            { }
                        }

                        if (countAdd == 0)
                        {
                            QuataVik.SME.Core.UI.MessageBox.Show(string.Format(Trade.Common.Resources.SelectedMaterialsAlreadyExists, user.Code),
                                            Trade.Common.Resources.ProgramName,
                                            MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                        else
                        {
                            QuataVik.SME.Core.UI.MessageBox.Show(string.Format(Trade.Common.Resources.SelectedMaterialsAddToSelectedUser, user.Code),
                                       Trade.Common.Resources.ProgramName,
                                       MessageBoxButton.OK, MessageBoxImage.Information);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Clears the group and rebinds the group list to the newly chosen user's favorites, so a
        /// group from the previous user cannot stay selected.
        /// </summary>
        private static void User_EditValueChanged(object sender, DropDownControl favGroup)
        {
            favGroup.Code = "";
            var userId = Settings.CoreCacheService.User.GetItemByName(((DropDownControl)sender).Code).UserId;
            favGroup.DataView = new Trade.UI.DropDown.MTFavorites(userId, false, true, "", default, "", "");
        }

        /// <summary>
        /// Opens the logged-in user's favorites view, titled with the user description when there
        /// is one and with the user name otherwise.
        /// </summary>
        private void ShowMTFavorites()
        {
            var dataView = new MTFavorites(Settings.LoginService.UserId)
            {
                UserId = Settings.LoginService.UserId,
                UserName = string.IsNullOrWhiteSpace(Settings.LoginService.UserDescription) ? Settings.LoginService.UserName : Settings.LoginService.UserDescription,
            };
            dataView.Show(false);
        }
        #endregion context functions

        #region DataView Card

        /// <summary>
        /// Card view is always available; the three templates are read from application resources
        /// by key.
        /// </summary>
        public override bool CardViewAllowed()
        {
            return true;
        }

        public override DataTemplate GetCardHeaderTemplate()
        {
            return (DataTemplate)Application.Current.Resources["GoodsCardHeaderTemplate"];
        }

        public override DataTemplate GetCardTemplate()
        {
            return (DataTemplate)Application.Current.Resources["GoodsCardTemplate"];
        }

        public override DataTemplate GetCardPrintTemplate()
        {
            return (DataTemplate)Application.Current.Resources["GoodsCardPrintTemplate"];
        }

        /// <summary>
        /// Builds the image tooltip for a card image whose Tag holds the row. The image is fetched
        /// at most once per row: when ImageExists is set and Image is still null, it is loaded by
        /// the image GUID of the good's unit and kept on the row. A non-empty image gives a 200 by
        /// 200 read-only editor labelled with the good's name; otherwise the tooltip shows the
        /// no-image text. A null Tag returns null.
        /// </summary>
        public override System.Windows.Controls.ToolTip ToolTipContent(object sender)
        {
            var img = (Image)sender;
            var row = (Trade.Client.Data.Directories.Goods.DataRow?)img.Tag;

            if (row == null)
            {
                return null!;
            }
            var mtId = row.MTID;
            if (row.ImageExists && row.Image == null)
            {
                // If the unit lookup returns null, a null GUID string is passed to the image
                // service.
                row.Image = QuataVik.SME.Core.UI.Settings.ImagesService.GetItemImage((short)ImageItemTypeSE.Materials.Value, TradeSettings.TradeCacheService.Material.GetQntUnit(mtId, row.Unit)?.ImageGUID.ToString());
            }
            if (row.Image != null && row.Image.Length > 0)
            {
                var item = new LayoutItemWithRequired()
                {
                    LabelPosition = DevExpress.Xpf.LayoutControl.LayoutItemLabelPosition.Top,
                    Label = row.Name,
                    Content = new ImageEdit()
                    {
                        IsReadOnly = true,
                        ShowLoadDialogOnClickMode = DevExpress.Xpf.Editors.ShowLoadDialogOnClickMode.Default,
                        EditMode = DevExpress.Xpf.Editors.EditMode.InplaceInactive,
                        EditValue = row.Image,
                        Width = 200, Height = 200,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        HorizontalAlignment = HorizontalAlignment.Stretch
                    }
                };
                return new System.Windows.Controls.ToolTip()
                {
                    Content = item
                };
            }

            return new System.Windows.Controls.ToolTip()
            {
                Content = Resources.NoImage
            };
        }

        #endregion DataView Card
    }
}
