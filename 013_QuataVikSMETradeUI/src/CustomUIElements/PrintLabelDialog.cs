/*
 * Shows a modal dialog that collects label-printing options and passes them, together with the
 * goods to label, to the template print service. The constructor settles the goods. Given a trade
 * document, it turns the document's specification rows into grid rows and looks each code up in
 * the material cache to build the goods list; otherwise it takes the caller's list. Invoke builds
 * a layout that depends on how many goods there are, the document type and where the dialog was
 * opened from, then shows the dialog and calls PrintLabel when it is confirmed. While the dialog
 * is open, event handlers keep the grid rows' inclusion flags, quantities, units and prices in
 * step with the check boxes and the quantity editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Extensions.DependencyInjection;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Models.PrintableElements;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using static QuataVik.SME.Trade.Common.Models.PrintableElements.Label;

namespace QuataVik.SME.Trade.UI.CustomUIElements
{
    /// <summary>
    /// Invoke places controls through the inherited layout helpers (AddDropDownControl,
    /// AddSpinEdit, AddGridControl and others). The controls are kept in fields because PrintLabel
    /// and the event handlers read them after the layout is built.
    /// </summary>
    public class PrintLabelDialog : QuataVik.SME.Core.UI.DialogWindow
    {
        /// <summary>
        /// Owner window, used only to centre the dialog on it. When it is null the dialog gets no
        /// owner.
        /// </summary>
        private Window _owner;
        /// <summary>
        /// Goods printed on labels. With a document it has one entry for each grid row whose code
        /// is found in the material cache, so it can be shorter than _mtList. Its count decides the
        /// header layout and whether grouping is offered.
        /// </summary>
        private List<GoodLabelRow> _selectedGoods;
        /// <summary>
        /// Source document, or null when the dialog is opened with a ready list of goods. When it
        /// is null there is no grid, and the per-row quantity link and the unit repricing do
        /// nothing.
        /// </summary>
        private TradeDocument _doc;

        /// <summary>
        /// The grid and its table view are created only when a document was given. The handlers
        /// that touch them check _doc first.
        /// </summary>
        private DocumentGridControl _mtListGrid;
        private DevExpress.Xpf.Grid.TableView _mtListView;
        private DropDownControl _good;
        private DropDownControl _unit;
        private DropDownControl _altUnit;
        private DateEditControl _date;
        private DropDownControl _priceType;
        private DropDownControl _discountPriceType;
        private DropDownControl _avgPriceType;
        private DropDownControl _template;
        private CheckEditExt _groupByCode;
        private CheckEditExt _forAltUnit;
        private CheckEditExt _printImmediately;
        private DocumentGridColumn _includeCol;
        private DocumentGridColumn _mtCodeCol;
        private DocumentGridColumn _mtNameCol;
        private DocumentGridColumn _priceCol;
        private DocumentGridColumn _quantityCol;
        private DocumentGridColumn _unitCol;
        private DocumentGridColumn _useLifeCol;
        private DocumentGridColumn _countryCol;
        private DocumentGridColumn _producerCol;
        private DocumentGridColumn _property1Col;
        private DocumentGridColumn _property2Col;
        /// <summary>
        /// Created only when a document is given or the dialog comes from goods availability.
        /// PrintLabel and the handlers read it only under those same conditions.
        /// </summary>
        private CheckEditExt _takeRowQty;
        private SpinEditExt _quantity;
        /// <summary>
        /// Grid rows built from the document. Each row keeps the document's unit in UnitFromDoc and
        /// UnitBriefFromDoc so that the alternative-unit switch can restore it. The list stays
        /// empty when there is no document or when the document type has no case in the
        /// constructor.
        /// </summary>
        private List<PrintLabelWindowGridRow> _mtList;
        private bool _isFromGoodsAvailability;
        private bool _isFromSalesAvgPrice;
        /// <summary>
        /// True for MTIncome and MTIncomeRetail documents. It decides whether the grid gets the
        /// party columns and whether PrintLabel passes the document on.
        /// </summary>
        private bool isMTIncomeDoc;
        /// <summary>
        /// Starts true and is cleared in Invoke for anything other than an MTIncomeRetail document.
        /// While it is true the price-type controls are never created, so PrintLabel sends empty
        /// price types instead of reading those controls.
        /// </summary>
        private bool isMTIncomeRetailDoc = true;

        /// <summary>
        /// Only stores the arguments and prepares data. No control exists until Invoke runs.
        /// </summary>
        public PrintLabelDialog(Window ownWindow = null, TradeDocument doc = null, List<GoodLabelRow> selectedGoods = null,
            bool isFromGoodsAvailability = false, bool isFromSalesAvgPrice = false)
        {
            _owner = ownWindow;
            _doc = doc;
            _isFromGoodsAvailability = isFromGoodsAvailability;
            _isFromSalesAvgPrice = isFromSalesAvgPrice;
            _mtList = [];

            if (_doc != null)
            {
                // Each case copies the rows of one document type into grid rows, all marked as
                // included. Only the income and import cases carry price, use-by date, country,
                // producer and the two properties; the other cases leave those at their defaults.
                switch (_doc.POType)
                {
                    // The cast to MTIncomeBase covers both plain and retail income. The price
                    // taken is the row's sale price, which the grid shows only for retail
                    // documents.
                    case short poType when poType == DocumentTypeSE.MTIncome.Value || poType == DocumentTypeSE.MTIncomeRetail.Value:
                        foreach (MTIncomeBase.MTIncomeSpecificationRow row in ((MTIncomeBase)_doc).MTList)
                        {
                            _mtList.Add(new PrintLabelWindowGridRow()
                            {
                                Include = true,
                                MTID = row.MTID,
                                MTCode = row.MTCode,
                                MTName = row.MTName,
                                RowID = row.RowID,
                                Unit = row.UnitCode,
                                UnitBrief = row.UnitBrief,
                                UnitFromDoc = row.UnitCode,
                                UnitBriefFromDoc = row.UnitBrief,
                                Price = row.SalePrice,
                                Quantity = row.Quantity,
                                UseLife = row.UseLife,
                                Country = row.Country,
                                Producer = row.Producer,
                                Property1 = row.Property1,
                                Property1Caption = row.Property1Caption,
                                Property2 = row.Property2,
                                Property2Caption = row.Property2Caption
                            });
                        }
                        break;

                    // Import rows take Price rather than SalePrice; otherwise they are mapped like
                    // income rows.
                    case short poType when poType == DocumentTypeSE.MTIncomeImport.Value:
                        foreach (MTIncomeImport.MTIncomeImportSpecificationRow row in ((MTIncomeImport)_doc).MTList)
                        {
                            _mtList.Add(new PrintLabelWindowGridRow()
                            {
                                Include = true,
                                MTID = row.MTID,
                                MTCode = row.MTCode,
                                MTName = row.MTName,
                                RowID = row.RowID,
                                Unit = row.UnitCode,
                                UnitBrief = row.UnitBrief,
                                UnitFromDoc = row.UnitCode,
                                UnitBriefFromDoc = row.UnitBrief,
                                Price = row.Price,
                                Quantity = row.Quantity,
                                UseLife = row.UseLife,
                                Country = row.Country,
                                Producer = row.Producer,
                                Property1 = row.Property1,
                                Property1Caption = row.Property1Caption,
                                Property2 = row.Property2,
                                Property2Caption = row.Property2Caption
                            });
                        }
                        break;

                    case short poType when poType == DocumentTypeSE.MTMove.Value:
                        foreach (MTMove.MTMoveSpecificationRow row in ((MTMove)_doc).MTList)
                        {
                            _mtList.Add(new PrintLabelWindowGridRow()
                            {
                                Include = true,
                                MTID = row.MTID,
                                MTCode = row.MTCode,
                                MTName = row.MTName,
                                RowID = row.RowID,
                                Unit = row.UnitCode,
                                UnitBrief = row.UnitBrief,
                                UnitFromDoc = row.UnitCode,
                                UnitBriefFromDoc = row.UnitBrief,
                                Quantity = row.Quantity
                            });
                        }
                        break;

                    // Invoice rows expose the same values under Item* names. Deleted rows and gift
                    // rows are left out of the grid.
                    case short poType when poType == DocumentTypeSE.MTInvoice.Value || poType == DocumentTypeSE.InvoiceForPay.Value:
                        foreach (MTInvoiceBase.MTInvoiceSpecificationRow row in ((MTInvoiceBase)_doc).MTList)
                        {
                            if (!row.IsDeleted && !row.IsGift)
                            {
                                // The quantity is cast to int, which drops any fraction: a row
                                // quantity of 2.75 becomes 2 labels.
                                _mtList.Add(new PrintLabelWindowGridRow()
                                {
                                    Include = true,
                                    MTID = row.ItemID,
                                    MTCode = row.ItemCode,
                                    MTName = row.ItemName,
                                    RowID = row.RowID,
                                    Unit = row.UnitCode,
                                    UnitBrief = row.UnitBrief,
                                    UnitFromDoc = row.UnitCode,
                                    UnitBriefFromDoc = row.UnitBrief,
                                    Quantity = (int)row.Quantity,
                                });
                            }
                        }
                        break;

                    // These rows hold nullable values read through .Value, so a row whose ID, row
                    // ID, quantity or deleted flag is null throws InvalidOperationException here.
                    case short poType when poType == DocumentTypeSE.MTReturnFromCustomer.Value:
                        foreach (MTReturnFromCustomer.MTRetFromCustSpecificationRow row in ((MTReturnFromCustomer)_doc).MTList)
                        {
                            // Rows flagged as deleted are skipped.
                            if (!row.IsDeleted.Value)
                            {
                                _mtList.Add(new PrintLabelWindowGridRow()
                                {
                                    Include = true,
                                    MTID = row.ItemID.Value,
                                    RowID = row.RowID.Value,
                                    MTCode = row.ItemCode,
                                    MTName = row.ItemName,
                                    Unit = row.UnitCode,
                                    UnitBrief = row.UnitBrief,
                                    UnitFromDoc = row.UnitCode,
                                    UnitBriefFromDoc = row.UnitBrief,
                                    Quantity = row.Quantity.Value
                                });
                            }
                        }
                        break;

                    case short poType when poType == DocumentTypeSE.MTRevaluationRetail.Value:
                        foreach (MTRevaluationRetail.MTRevaluationRetailSpecificationRow row in ((MTRevaluationRetail)_doc).MTList)
                        {
                            _mtList.Add(new PrintLabelWindowGridRow()
                            {
                                Include = true,
                                MTID = row.MTID,
                                MTCode = row.MTCode,
                                MTName = row.MTName,
                                RowID = row.RowID,
                                Unit = row.UnitCode,
                                UnitBrief = row.UnitBrief,
                                UnitFromDoc = row.UnitCode,
                                UnitBriefFromDoc = row.UnitBrief,
                                Quantity = row.Quantity
                            });
                        }
                        break;

                    case short poType when poType == DocumentTypeSE.MTMoveOrder.Value:
                        foreach (MTMoveOrder.MTMoveSpecificationRow row in ((MTMoveOrder)_doc).MTList)
                        {
                            _mtList.Add(new PrintLabelWindowGridRow()
                            {
                                Include = true,
                                MTID = row.MTID,
                                MTCode = row.MTCode,
                                MTName = row.MTName,
                                RowID = row.RowID,
                                Unit = row.UnitCode,
                                UnitBrief = row.UnitBrief,
                                UnitFromDoc = row.UnitCode,
                                UnitBriefFromDoc = row.UnitBrief,
                                Quantity = row.Quantity
                            });
                        }
                        break;

                    // No row is filtered out in this case. The nullable quantity is read through
                    // .Value and truncated to int, so 3.9 becomes 3.
                    case short poType when poType == DocumentTypeSE.MTBillReturn.Value:
                        foreach (MTBillReturn.MTRetFromCustSpecificationRow row in ((MTBillReturn)_doc).MTList)
                        {
                            _mtList.Add(new PrintLabelWindowGridRow()
                            {
                                Include = true,
                                MTID = row.ItemID.Value,
                                RowID = row.RowID.Value,
                                MTCode = row.ItemCode,
                                MTName = row.ItemName,
                                Unit = row.UnitCode,
                                UnitBrief = row.UnitBrief,
                                UnitFromDoc = row.UnitCode,
                                UnitBriefFromDoc = row.UnitBrief,
                                Quantity = (int)row.Quantity.Value
                            });
                        }
                        break;
                }

                // With a document the goods list is rebuilt from the grid rows by code, so the
                // caller's selectedGoods argument is ignored.
                _selectedGoods = [];
                Trade.Common.Models.Caches.MaterialCacheRow mtItem;
                foreach (PrintLabelWindowGridRow row in _mtList)
                {
                    // A row whose code is missing from the material cache, or for which
                    // BuildLabelGoodRow returns null, gets no goods entry but stays in the grid. A
                    // code that appears on two rows gives two entries.
                    mtItem = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode);
                    if (mtItem != null)
                    {
                        GoodLabelRow newRow = Helpers.InitContextFunctionsHelper.BuildLabelGoodRow(mtItem, "", "", "", "");
                        if (newRow != null)
                        {
                            _selectedGoods.Add(newRow);
                        }
                    }
                }
            }
            else
            {
                // Without a document the caller's list is used as it is. Invoke reads its Count
                // straight away, so the caller must pass a list here.
                _selectedGoods = selectedGoods;
            }
        }

        /// <summary>
        /// Builds the controls, shows the dialog modally and prints when it is confirmed. The order
        /// of the Add calls sets the order of the controls on the form. It relies on _selectedGoods
        /// and _mtList as the constructor left them.
        /// </summary>
        internal void Invoke()
        {
            Caption = Common.Resources.PrintLabel;
            Name = "DlgPrintLabel";

            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            if (_owner != null)
            {
                this.Owner = _owner;
            }

            DevExpress.Xpf.LayoutControl.LayoutGroup layoutGroupHeader1 = AddHorizontalLayoutGroup();
            // With exactly one good, its code, unit and alternative unit are shown read-only and
            // the quantity editor follows them. With no goods or several goods, only the quantity
            // editor goes into the header group. Both branches assign _quantity, which the code
            // below always uses.
            if (_selectedGoods.Count == 1)
            {
                GoodLabelRow selectedGood = _selectedGoods[0];

                _good = AddDropDownControl(layoutGroupHeader1, "Code", SME.Common.Resources.Code, new DropDown.GoodsFilter(), true, false, false, true, 8, "", DevExpress.Xpf.LayoutControl.LayoutItemLabelPosition.Left);
                _good.Code = selectedGood.MaterialeRow.MTCode;
                _good.IsReadOnly = true;

                _unit = AddDropDownControl("Unit", Common.Resources.QntUnit, new DropDown.MTQntUnits(selectedGood.MaterialeRow.MTCode));
                _unit.Code = selectedGood.MaterialeRow.Unit;
                _unit.IsReadOnly = true;

                _altUnit = AddDropDownControl("AltUnit", Common.Resources.ALTQUNIT, new DropDown.MTQntUnits(selectedGood.MaterialeRow.MTCode));
                _altUnit.Code = selectedGood.MaterialeRow.AltUnit;
                _altUnit.IsReadOnly = true;

                // The label count is limited to 1 to 999 and starts at 1 once Value is set below.
                _quantity = AddSpinEdit("Qty", SME.Common.Resources.Quantity, 1, 999, 50);
            }
            if (_selectedGoods.Count != 1)
            {
                _quantity = AddSpinEdit(layoutGroupHeader1, "Qty", SME.Common.Resources.Quantity, 1, 999, 50);
            }
            AddStoreValuesButton(layoutGroupHeader1);
            _quantity.Value = 1;

            _date = AddDateControl("Date", SME.Common.Resources.DateWord, false, true);
            _date.EditValue = Core.UI.Settings.HostingEnvironment.CurrentDate;
            // Price-type selectors are omitted for retail income documents, whose rows already
            // carry a sale price. Clearing the flag here leaves it true only for that document
            // type; an MTMove document, for example, gets the selectors and a false flag.
            if (_doc == null || _doc.POType != DocumentTypeSE.MTIncomeRetail)
            {
                isMTIncomeRetailDoc = false;
                _priceType = AddDropDownControl("PriceType", Common.Resources.PriceType, new DropDown.PriceTypes(""));
                _priceType.Code = ParametersExtensions.DefaultSalePrice(Core.UI.Settings.ParametersService);
                _discountPriceType = AddDropDownControl("DiscountPriceType", Common.Resources.DicountPriceType, new DropDown.PriceTypes(""));
                _avgPriceType = AddDropDownControl("AvgPriceType", Common.Resources.AvgPriceType, new DropDown.PriceTypes(""));
            }
            // The template list is filtered to the label print-document type. The chosen code goes
            // into the Label and is also passed to the print service.
            _template = AddDropDownControl("Template", SME.Common.Resources.PrintTemplate,
                new Core.UI.DropDowns.Template(short.Parse(Common.SmartEnums.PrintTemplateDocumentTypeSE.Label)));

            AddLine();
            // The grouping option appears only for several goods. When it is absent, PrintLabel
            // sends true.
            if (_selectedGoods.Count > 1)
            {
                _groupByCode = AddBooleanControl("GroupByCode", SME.Common.Resources.Grouping, true);
            }
            // Toggling the alternative-unit box rewrites the units and prices of the grid rows
            // through ChangePricesForUnit. Without a document the handler changes nothing.
            _forAltUnit = AddBooleanControl("PrintAltUnit", Common.Resources.PrintForAltUnit, true);
            _forAltUnit.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new Core.UI.SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(ForAltUnit_EditValueChanged).Handler);
            _printImmediately = AddBooleanControl("PrintImmediately", SME.Common.Resources.PrintImmediately, true);
            if (!_isFromSalesAvgPrice)
            {
                AddLine();
            }

            // The per-row quantity option exists only where the goods carry quantities of their
            // own: a document grid or a goods-availability list.
            if (_doc != null || _isFromGoodsAvailability)
            {
                _takeRowQty = AddBooleanControl("TakeRowQty", Common.Resources.TakeRowQty, true);
                _takeRowQty.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new Core.UI.SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(TakeRowQty_EditValueChanged).Handler);
            }
            // Collapsing the option for sales-average-price calls reads _takeRowQty's parent. This
            // expects the caller to have also passed a document or set isFromGoodsAvailability, so
            // that the control was created above.
            if (_isFromSalesAvgPrice)
            {
                ((Core.UI.Controls.LayoutItemWithRequired)_takeRowQty.Parent).Visibility = System.Windows.Visibility.Collapsed;
            }

            if (_doc != null)
            {
                isMTIncomeDoc = _doc.POType == DocumentTypeSE.MTIncome || _doc.POType == DocumentTypeSE.MTIncomeRetail;
                // The grid starts read-only with every column locked. TakeRowQty_EditValueChanged
                // unlocks only the Include and Quantity columns.
                _mtListGrid = AddGridControl("MTList");
                _mtListGrid.AllowAdd = false;
                _mtListGrid.AllowDelete = false;
                _mtListGrid.AllowDuplicate = false;
                _mtListGrid.AllowDrop = false;
                _mtListGrid.ShowButtons = false;
                _mtListGrid.AllowEdit = true;
                _mtListGrid.IsReadOnly = true;
                _mtListGrid.View.Height = 150;
                _mtListGrid.View.AutoWidth = true;
                _mtListGrid.Width = 700;
                _mtListView = _mtListGrid.View;
                _mtListView.AllowMoveColumnToDropArea = false;
                _mtListView.IsColumnMenuEnabled = false;
                _mtListView.AllowColumnMoving = true;
                // Header clicks are intercepted so that the Include header can toggle every row at
                // once.
                _mtListView.ColumnHeaderClick += new DevExpress.Xpf.Grid.ColumnHeaderClickEventHandler(new Core.UI.SafeEventHandler<DevExpress.Xpf.Grid.ColumnHeaderClickEventArgs>(MTListView_ColumnHeaderClick).Handler);

                _includeCol = _mtListGrid.AddBooleanColumn("Include", "");
                _includeCol.Width = 50;
                _includeCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                _includeCol.AllowSorting = DevExpress.Utils.DefaultBoolean.True;

                _mtCodeCol = _mtListGrid.AddStringColumn("MTCode", SME.Common.Resources.Code, 20, true);
                _mtCodeCol.Width = 125;
                _mtCodeCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;

                _mtNameCol = _mtListGrid.AddStringColumn("MTName", SME.Common.Resources.Name, 200, true);
                _mtNameCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                _priceCol = _mtListGrid.AddNumberColumn("Price", SME.Common.Resources.MTTAccSalePrice, 16, 2, false, false, true, false);
                _priceCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                // The price column is visible only for retail income documents, the only type
                // whose row prices are kept in step with the unit.
                _priceCol.Visible = isMTIncomeRetailDoc;
                _quantityCol = _mtListGrid.AddNumberColumn("Quantity", SME.Common.Resources.Quantity, 13, 3, false, false, true, false);
                _quantityCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                _unitCol = _mtListGrid.AddStringColumn("UnitBrief", SME.Common.Resources.Unit, 6, true);
                _unitCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                // The party columns appear only for income documents, and each one is shown or
                // hidden by its own parameter.
                if (isMTIncomeDoc)
                {
                    _useLifeCol = _mtListGrid.AddDateColumn("UseLife", Trade.Common.Resources.UseLife, false);
                    _useLifeCol.Visible = ParametersExtensions.ShowPartyUSEABLEDATE(Core.UI.Settings.ParametersService);
                    _useLifeCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                    _countryCol = _mtListGrid.AddDropDownColumn("Country", SME.Common.Resources.Country, new DropDown.Countries());
                    _countryCol.Visible = ParametersExtensions.ShowPartyCountry(Core.UI.Settings.ParametersService);
                    _countryCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                    _producerCol = _mtListGrid.AddDropDownColumn("Producer", SME.Common.Resources.Producer, new DropDown.Producer());
                    _producerCol.Width = SizeCalculator.WidthForString(5);
                    _producerCol.Visible = ParametersExtensions.ShowPartyProducer(Core.UI.Settings.ParametersService);
                    _producerCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                    _property1Col = _mtListGrid.AddDropDownColumn("Property1Caption", Common.Resources.Attribute1, new DropDown.PropertyList(""));
                    _property1Col.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                    _property1Col.Width = SizeCalculator.WidthForString(12);
                    _property1Col.Visible = ParametersExtensions.ShowPartyProperty1(Core.UI.Settings.ParametersService);
                    _property2Col = _mtListGrid.AddDropDownColumn("Property2Caption", Common.Resources.Attribute2, new DropDown.PropertyList(""));
                    _property2Col.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                    _property2Col.Width = SizeCalculator.WidthForString(12);
                    _property2Col.Visible = ParametersExtensions.ShowPartyProperty2(Core.UI.Settings.ParametersService);
                }
                // The grid is bound directly to _mtList. The handlers change the row objects
                // themselves and then call RefreshData to show the changes.
                _mtListGrid.ItemsSource = _mtList;
                // The quantity handler is hooked only when there is a document, because it writes
                // into grid rows.
                _quantity.EditValueChanged += new DevExpress.Xpf.Editors.EditValueChangedEventHandler(new Core.UI.SafeEventHandler<DevExpress.Xpf.Editors.EditValueChangedEventArgs>(Quantity_EditValueChanged).Handler);
            }
            SetFocusOnActivation = _quantity;

            // Nothing is printed if the dialog is cancelled.
            if (this.ShowDialog().Value)
            {
                if (_isFromGoodsAvailability)
                {
                    // From goods availability with per-row quantities on, goods without a positive
                    // quantity are dropped before printing. For example, quantities 3, 0 and 2
                    // leave two goods in the Label.
                    if (_takeRowQty.IsChecked.Value)
                    {
                        _selectedGoods = _selectedGoods.Where(p => p.Quantity > 0).ToList();
                    }
                }
                PrintLabel();
            }
        }

        /// <summary>
        /// Packs the dialog's choices into a Label object and sends it to the template substitution
        /// service with the label printer's name. The PrintImmediately box decides between direct
        /// printing and a preview.
        /// </summary>
        private void PrintLabel()
        {
            // Each conditional matches a creation condition in Invoke, so a control that was never
            // built is never read: price types only when not retail income, grouping only for
            // several goods, TakeRowQty only with a document or goods availability. GoodsList
            // carries the grid rows, with their Include flags, quantities, units and prices, only
            // when there is a document. Doc is set only for income documents.
            var labelPanel = new Label()
            {
                Caption = Common.Resources.PrintLabel,
                SelectedGoods = _selectedGoods,
                Qty = (int)_quantity.Value,
                Date = _date.EditValue.Value,
                PriceType = isMTIncomeRetailDoc ? string.Empty : _priceType.Code,
                DiscountPriceType = isMTIncomeRetailDoc ? string.Empty : _discountPriceType.Code,
                AvgPriceType = isMTIncomeRetailDoc ? string.Empty : _avgPriceType.Code,
                TemplateName = _template.Code,
                PrintAltUnit = _forAltUnit.IsChecked.Value,
                GroupByCode = _selectedGoods.Count > 1 ? _groupByCode.IsChecked.Value : true,
                TakeRowQty = _doc != null || _isFromGoodsAvailability ? _takeRowQty.IsChecked.Value : false,
                GoodsList = _doc != null ? _mtList : null,
                Doc = isMTIncomeDoc ? _doc : null
            };
            // The two branches differ only in the PrintMode they pass.
            if (_printImmediately.IsChecked.Value)
            {
                Core.UI.Settings.ServiceProvider.GetRequiredService<Core.UI.Services.ITemplateSubstitutionService>().PrintPreview(labelPanel, PrintMode.PrintDirect, _template.Code,
                    UserControls.LabelPrinterInfo.GetInstance().LabelPrinterName);
            }
            else
            {
                Core.UI.Settings.ServiceProvider.GetRequiredService<Core.UI.Services.ITemplateSubstitutionService>().PrintPreview(labelPanel, PrintMode.PrintPreview, _template.Code,
                    UserControls.LabelPrinterInfo.GetInstance().LabelPrinterName);
            }
        }

        /// <summary>
        /// A click on the Include header toggles every row and is marked handled, so the grid does
        /// not process it further. With no visible rows the click is left to the grid's default
        /// handling.
        /// </summary>
        private void MTListView_ColumnHeaderClick(object sender, DevExpress.Xpf.Grid.ColumnHeaderClickEventArgs e)
        {
            if (e.Column == _includeCol)
            {
                if (_mtListGrid.Grid.VisibleRowCount != 0)
                {
                    SelectDeselect();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Does nothing while the Include column is locked, which is whenever per-row quantities
        /// are off. The decision is based on every row of _mtList, but only the visible rows are
        /// changed.
        /// </summary>
        private void SelectDeselect()
        {
            if (_includeCol.AllowEditing != DevExpress.Utils.DefaultBoolean.False)
            {
                int handle;
                PrintLabelWindowGridRow row;

                // mark stays true only if every row is included. For three rows with one excluded
                // it becomes false, so all three get included; the next click finds all included
                // and clears them. An empty list keeps mark true, but there are then no rows to
                // change.
                bool mark = true;
                foreach (PrintLabelWindowGridRow row1 in _mtList)
                {
                    if (!row1.Include)
                    {
                        mark = false;
                        break;
                    }
                }
                // Each visible index is mapped to a row handle and then to its row object. Handles
                // for which GetRow returns null are skipped.
                for (int i = 0; i <= _mtListGrid.Grid.VisibleRowCount - 1; i++)
                {
                    handle = _mtListGrid.Grid.GetRowHandleByVisibleIndex(i);
                    row = (PrintLabelWindowGridRow)_mtListGrid.Grid.GetRow(handle);
                    if (row != null)
                    {
                        if (mark)
                        {
                            row.Include = false;
                        }
                        else
                        {
                            row.Include = true;
                        }
                    }
                }
                _mtListGrid.Grid.RefreshData();
            }
        }

        /// <summary>
        /// When the box is checked and there is a document, the grid is unlocked so the user can
        /// pick rows and edit quantities, and the grid receives focus. Without a document (goods
        /// availability), the spin editor is fixed at 1 and disabled, because each good's own
        /// quantity is used. Unchecking relocks the grid or re-enables the editor; the editor is
        /// reset to 1 in both non-document branches.
        /// </summary>
        private void TakeRowQty_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (_takeRowQty.IsChecked.Value)
            {
                if (_doc != null)
                {
                    _mtListGrid.IsReadOnly = false;
                    _includeCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                    _quantityCol.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
                    _mtListView.Grid.Focus();
                }
                else
                {
                    _quantity.Value = 1;
                    _quantity.IsEnabled = false;
                }
            }
            else
            {
                if (_doc != null)
                {
                    _mtListGrid.IsReadOnly = true;
                    _includeCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                    _quantityCol.AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                }
                else
                {
                    _quantity.Value = 1;
                    _quantity.IsEnabled = true;
                }
            }
        }

        private void ForAltUnit_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            ChangePricesForUnit();
        }

        /// <summary>
        /// Switches each grid row between its document unit and the material's alternative unit.
        /// For retail income documents it also rescales the sale price by the ratio of the two
        /// units' coefficients.
        /// </summary>
        private void ChangePricesForUnit()
        {
            if (_doc != null)
            {
                // Convert.ToBoolean treats a null check state as false.
                bool forAltUnit = Convert.ToBoolean(_forAltUnit.IsChecked);
                Trade.Common.Models.Caches.MaterialCacheRow.QntUnitRow qntUnitRow, qntUnitRowAlt;
                Trade.Common.Models.Caches.MaterialCacheRow mtRow;
                foreach (PrintLabelWindowGridRow row in _mtList)
                {
                    mtRow = TradeSettings.TradeCacheService.Material.GetItem(row.MTCode);
                    if (mtRow != null)
                    {
                        // The coefficient row is looked up for the row's current unit before that
                        // unit changes, so it is the source side of the conversion.
                        qntUnitRow = TradeSettings.TradeCacheService.Material.GetQntUnit(row.MTCode, row.Unit);
                        if (forAltUnit)
                        {
                            // Rows already in the alternative unit are left alone, so repeated
                            // calls do not rescale a price twice.
                            if (row.Unit != mtRow.AltUnit)
                            {
                                row.Unit = mtRow.AltUnit;
                                row.UnitBrief = mtRow.AltUnitRow.Brief;
                                if (_doc.POType == DocumentTypeSE.MTIncomeRetail)
                                {
                                    qntUnitRowAlt = TradeSettings.TradeCacheService.Material.GetQntUnit(row.MTCode, mtRow.AltUnit);
                                    if (qntUnitRow != null && qntUnitRowAlt != null)
                                    {
                                        // For example, a price of 10.00 in a unit with coefficient
                                        // 1, with an alternative unit of coefficient 12, gives 12
                                        // * 10.00 / 1 = 120.00. If either coefficient row is
                                        // missing, the unit still changes but the price stays as
                                        // it was.
                                        row.Price = (qntUnitRowAlt.Coef * row.Price / qntUnitRow.Coef).RoundAs(2);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Going back uses the saved document unit and the same formula with
                            // the roles swapped: 1 * 120.00 / 12 = 10.00. Because each switch
                            // rounds to two places, a round trip can change the price: 10.00 with
                            // coefficients 3 and 1 gives 3.33, and 3 * 3.33 gives 9.99.
                            if (row.Unit != row.UnitFromDoc)
                            {
                                row.Unit = row.UnitFromDoc;
                                row.UnitBrief = row.UnitBriefFromDoc;
                                if (_doc.POType == DocumentTypeSE.MTIncomeRetail)
                                {
                                    qntUnitRowAlt = TradeSettings.TradeCacheService.Material.GetQntUnit(row.MTCode, row.UnitFromDoc);
                                    if (qntUnitRow != null && qntUnitRowAlt != null)
                                    {
                                        row.Price = (qntUnitRowAlt.Coef * row.Price / qntUnitRow.Coef).RoundAs(2);
                                    }
                                }
                            }
                        }
                    }
                }
                // Redraws the grid with the new units and prices.
                _mtListView.Grid.RefreshData();
            }
        }

        /// <summary>
        /// With a document and per-row quantities on, the spin value is copied into every included
        /// row; excluded rows keep their own quantity. Setting 5 with row A included and row B
        /// excluded makes A's quantity 5 and leaves B's unchanged.
        /// </summary>
        private void Quantity_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (_doc != null)
            {
                // _takeRowQty always exists here, because it is created whenever a document is
                // given.
                if (_takeRowQty.IsChecked.Value)
                {
                    foreach (PrintLabelWindowGridRow row in _mtList)
                    {
                        if (row.Include)
                        {
                            row.Quantity = _quantity.Value;
                        }
                    }
                    _mtListGrid.Grid.RefreshData();
                }
            }
        }
    }
}
