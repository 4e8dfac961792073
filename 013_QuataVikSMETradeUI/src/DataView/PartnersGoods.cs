/*
 * Shows a grid that maps partners' own item records (partner code, item caption, unit) onto
 * internal goods or services, filtered by a partner code and a material code. When a row is
 * focused, context functions let the user link the selected rows to an existing good or service
 * found by code or bar code, create new goods from the partners' captions and link them, or build
 * purchase order documents grouped by partner. Every linking path ends in the private
 * AssignInternalItemCode(row, id, unit), which loads the stored record by the row's serialized
 * key, writes the item fields, stores the record and refreshes that grid row. Filter values go
 * from the parameters dialog into PartCode and MaterialCode, then into the data provider through
 * ApplyParametersToDataProvider before each load. Add, Edit and CreateCopy open the record editor
 * in the matching mode.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Directories;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Client.Data.Reports;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Directories;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using System.Text.Json;
using System.Windows;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using StringExtensions = QuataVik.SME.Common.Extensions.StringExtensions;

namespace QuataVik.SME.Trade.UI.DataView
{
    [DataView(10007)]
    public class PartnersGoods : TradeDirectoryDataView<PartnersGoodsDataProvider.DataRow, PartnersGoodsDataProvider.Param>
    {
        /// <summary>
        /// The records behind this grid are loaded and stored through the PartnersGood directory
        /// type, which Edit and CreateCopy use as well.
        /// </summary>
        public override short DirectoryType { get { return DirectoryTypeSE.PartnersGood; } }

        public PartnersGoods()
            : base()
        {
            // Columns are generated from the provider's row type, so the provider has to be
            // assigned before FillColumnsFromDataProvider runs.
            DataProvider = new PartnersGoodsDataProvider(TradeSettings.CreateTradeClient());
            FillColumnsFromDataProvider();
            // Both filters start as empty strings. Caption and Add treat a blank PartCode as "no
            // partner selected".
            AddParameter("PartCode", QuataVik.SME.Common.Resources.Partner, string.Empty, "", true);
            AddParameter("MaterialCode", Common.Resources.MaterialValue, string.Empty, "", true);
        }

        public override void BeforeLoadData(DataViewPanel dvp)
        {
            base.BeforeLoadData(dvp);

            // The id and unit columns stay hidden but remain on each row, because linking and
            // purchase order creation read ItemID, ItemUnit, PartID and PartItemUnitID from it.
            dvp.Set_ColumnVisible("PartID", false);
            dvp.Set_ColumnVisible("PartItemUnit", false);
            dvp.Set_ColumnVisible("PartItemUnitID", false);

            dvp.Set_ColumnVisible("ItemID", false);
            dvp.Set_ColumnVisible("ItemUnit", false);

            // The default partner-then-item ordering is applied only when the user has not sorted,
            // so a user's sort survives a reload.
            if (!dvp.IsSorted)
            {
                dvp.Set_ColumnSortOrder("PartCode", DevExpress.Data.ColumnSortOrder.Ascending);
                dvp.Set_ColumnSortOrder("ItemCode", DevExpress.Data.ColumnSortOrder.Ascending);
            }
        }

        public override string Caption
        {
            get
            {
                // With no partner filter a generic caption is shown. Otherwise the partner is read
                // from the cache and its code and caption are appended in the form "(code -
                // caption)".
                if (string.IsNullOrWhiteSpace(PartCode))
                {
                    return Common.Resources.PartnersMTAndServices;
                }

                var part = TradeSettings.TradeCacheService.Partner.GetItem(PartCode, false);
                return Common.Resources.PartnersMTDirectory + $" ({part.PartCode} - {part.Caption})";
            }
        }

        public override string HelpId { get { return "Purchases_Lists_ProductsAndServicesSubList_SuppliersMaterials"; } }

        public override void InitContextFunctions()
        {
            base.InitContextFunctions();

            // The three functions are registered only while the grid has a focused row. Each
            // handler reads the current selection from the same view panel.
            if (Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() != null)
            {
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "AssignInternalItemCode",
    QuataVik.SME.Common.Resources.AssignMTOrServCode, AssignInternalItemCode, "", "", false, true);
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "AddNewMTOrFindMT",
                    Common.Resources.AddNewMTOrService, AddNewMTOrFindMT, "", "", false, true);
                Settings.HostingEnvironment.CurrentViewPanel.AddContextSeparator("ContextFunctions");
                Settings.HostingEnvironment.CurrentViewPanel.AddContextFunction("ContextFunctions", "CreateNewMTPurchaseOrderDoc",
                    QuataVik.SME.Common.Resources.CreatePurchaseOrder, CreateNewMTPurchaseOrderDoc, "", "", false, true);
            }
        }

        /// <summary>
        /// Checks the selection and then opens the assigning dialog. Selected rows must all share
        /// one Type. If any of them is already mapped, the user must confirm; the default answer is
        /// No, and No stops here. The dialog kind is chosen from the focused row: the Good value
        /// opens the goods dialog, and any other Type opens the service dialog. The mapping itself
        /// is written by the dialog's validation handler.
        /// </summary>
        private void AssignInternalItemCode()
        {
            PartnersGoodsDataProvider.DataRow? currentRow = null;
            bool existsRowsWithMapping = false;
            if (Settings.HostingEnvironment.CurrentViewPanel.GetSelectedAny())
            {
                foreach (var row in Settings.HostingEnvironment.CurrentViewPanel.GetSelectedRows<PartnersGoodsDataProvider.DataRow>())
                {
                    // Each row is compared with the previous one, so any mix of types in the
                    // selection ends up here.
                    if (currentRow != null && currentRow.Type != row.Type)
                    {
                        throw new ASException(QuataVik.SME.Common.Resources.RowsOfDifferentTypesAreSelected);
                    }
                    // An ItemID of -1 marks a row that has no internal item yet; any other value
                    // counts as an existing mapping.
                    if (!existsRowsWithMapping && row.ItemID != -1)
                    {
                        existsRowsWithMapping = true;
                    }
                    currentRow = row;
                }
                if (existsRowsWithMapping &&
                     MessageBox.Show(QuataVik.SME.Common.Resources.ExistsRowsWithMapping,
                     Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                {
                    return;
                }
            }
            var row2 = Settings.HostingEnvironment.CurrentViewPanel.FocusedRow() as PartnersGoodsDataProvider.DataRow;
            if (row2 != null)
            {
                if (row2.Type == GoodsTypesSE.Good.Value)
                    new InternalCodeAssigningDialog(GoodsTypesSE.Good.Value, this).Invoke();
                else
                    new InternalCodeAssigningDialog(GoodsTypesSE.Service.Value, this).Invoke();
            }
        }

        /// <summary>
        /// Creates or finds internal goods for unmapped rows. The rows come from the selection, or
        /// from the focused row when nothing is selected.
        /// </summary>
        private void AddNewMTOrFindMT()
        {
            var selectedRows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<PartnersGoodsDataProvider.DataRow>();

            // Every row is compared with the first one, so a mix of types throws. On an empty list
            // Any is false and First is never evaluated.
            if (selectedRows.Any(p => p.Type != selectedRows.First().Type))
            {
                throw new ASException(QuataVik.SME.Common.Resources.RowsOfDifferentTypesAreSelected);
            }
            // If every row already has an ItemCode there is nothing to do. An empty list also ends
            // here, because All is true on an empty sequence.
            if (selectedRows.All(p => !string.IsNullOrWhiteSpace(p.ItemCode)))
            {
                throw new ASException(QuataVik.SME.Common.Resources.UnnecessaryMakeThisOperation);
            }

            // The dialog supplies an optional starting code and group. Convert.ToBoolean turns a
            // null dialog result into false, so closing the window counts as cancel.
            var dlg = new AddNewMTCodeDialog(this);
            if (Convert.ToBoolean(dlg.ShowDialog()))
            {
                // mtCode starts empty and is passed by ref. Each created good leaves the next
                // counter code in it for the following row, so only the first new good can take
                // the code typed in the dialog.
                var mtCode = "";
                try
                {
                    // Only rows still lacking an ItemCode are processed. Rows that are already
                    // mapped in the selection are left as they are.
                    foreach (var row in selectedRows.Where(p => string.IsNullOrWhiteSpace(p.ItemCode)))
                        AddNewMTOrFindMTForOneRow(row, ref mtCode, Convert.ToString(dlg["MTCode"]), Convert.ToString(dlg["MTGroup"]));
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Finds or creates one internal good for a partner row and links the row to it. The
        /// partner's unit is resolved to an internal unit code, then materials are searched by
        /// caption and that unit. If one matches it is linked; otherwise a new good is created from
        /// the row, stored, and linked. Errors for this row are handed to Settings.ErrorHandler
        /// here instead of being rethrown to the caller's loop.
        /// </summary>
        private void AddNewMTOrFindMTForOneRow(PartnersGoodsDataProvider.DataRow currentRow, ref string mtNextCode, string mtCode = "", string mtGroup = "")
        {
            TradeSettings.TradeCacheService.QntUnit.GetList();
            var materialRow = TradeSettings.TradeCacheService.Material.GetList();

            // Unit resolution: a cached unit matches on a nonzero PartItemUnitID, or when its
            // Caption or Brief equals the trimmed partner unit name. The first match's Code is
            // used, otherwise "". Example: with PartItemUnitID 0 and name " kg ", a unit whose
            // Brief is "kg" matches.
            var unitCode = TradeSettings.TradeCacheService.QntUnit.GetList().Where(x => (x.UnitID == currentRow.PartItemUnitID && x.UnitID != 0) || (x.Caption == currentRow.PartItemUnitName.Trim() || x.Brief == currentRow.PartItemUnitName.Trim()))?.FirstOrDefault()?.Code ?? "";
            Good good = null;
            int goodID = -1;
            // Rows with a blank partner caption are skipped entirely; no good is created or linked
            // for them.
            if (currentRow.PartItemCaption != null && !string.IsNullOrWhiteSpace(currentRow.PartItemCaption))
            {
                try
                {
                    // The cached caption is trimmed and the partner caption is not. Both
                    // comparisons ignore case under the current culture, and the unit must equal
                    // the resolved unit code, which may be "".
                    var searchResult = materialRow.Where(
                        row => row.Caption.Trim().Equals(currentRow.PartItemCaption,
                                StringComparison.CurrentCultureIgnoreCase) &&
                                row.Unit.Trim().Equals(unitCode,
                                    StringComparison.CurrentCultureIgnoreCase)).Select(p => p.Id)
                        .ToList();
                    // With one or more matches, the first matching id is taken.
                    if (searchResult.Count != 0)
                    {
                        goodID = searchResult![0];

                        // A matched id of -1 is handled like a new item: a good is created and
                        // stored instead of being loaded.
                        if (goodID != -1)
                        {
                            good = Settings.DirectoryService.Load<Good>(DirectoryTypeSE.Goods, goodID, false);
                            // The good loaded from the directory is linked only when its Id is not
                            // -1.
                            if (good.Id != -1)
                                AssignInternalItemCode(currentRow, good.Id, good.Unit);
                        }
                        else
                        {
                            good = Settings.DirectoryService.Create<Good>(DirectoryTypeSE.Goods);
                            // Code precedence is the carried mtNextCode, then the code from the
                            // dialog, then the next material code from DocumentHelpers. Example:
                            // if the first row uses the dialog code and it is stored, later rows
                            // take the code read back from the counter.
                            good.Code = String.IsNullOrWhiteSpace(mtNextCode) ? (string.IsNullOrWhiteSpace(mtCode) ? DocumentHelpers.GetNextMaterialCode() : mtCode) : mtNextCode;
                            good.Name = currentRow.PartItemCaption;
                            good.FullName = good.Name;
                            good.ExpenseMethod = "1";
                            good.Unit = unitCode;
                            good.AltUnit = unitCode;
                            good.Type = currentRow.Type;
                            if (!String.IsNullOrWhiteSpace(mtGroup))
                            {
                                good.Group = mtGroup;
                            }

                            // After storing, the material counter is set to NextDocNum of the code
                            // just used (width 20), and that counter is read back into mtNextCode
                            // for the next row.
                            Settings.DirectoryService.Store(good, new DirStoreRequest() { IsImported = true, LogComment = "Mapping" });
                            Settings.ParametersService.NextMaterial_set(StringExtensions.NextDocNum(good.Code, 20));
                            mtNextCode = Settings.ParametersService.NextMaterial();
                            AssignInternalItemCode(currentRow, good.Id, good.Unit);
                        }
                    }
                    else
                    {
                        // No cached material matches the caption and unit, so a new good is built
                        // from the partner row in the same way as above.
                        good = Settings.DirectoryService.Create<Good>(DirectoryTypeSE.Goods);
                        good.Code = String.IsNullOrWhiteSpace(mtNextCode) ? (string.IsNullOrWhiteSpace(mtCode) ? DocumentHelpers.GetNextMaterialCode() : mtCode) : mtNextCode;
                        good.Name = currentRow.PartItemCaption;
                        good.FullName = good.Name;
                        good.ExpenseMethod = "1";
                        good.Unit = unitCode;
                        good.AltUnit = unitCode;
                        good.Type = currentRow.Type;
                        if (!String.IsNullOrWhiteSpace(mtGroup))
                        {
                            good.Group = mtGroup;
                        }

                        // StoreAndLoad returns the stored record, and its Id is the one that gets
                        // linked to the partner row.
                        good = Settings.DirectoryService.StoreAndLoad(good, new DirStoreRequest() { IsImported = true, LogComment = Common.Resources.AssignMTCode });
                        Settings.ParametersService.NextMaterial_set(StringExtensions.NextDocNum(good.Code, 20));
                        mtNextCode = Settings.ParametersService.NextMaterial();
                        AssignInternalItemCode(currentRow, good.Id, good.Unit);
                    }
                }
                catch (Exception exception)
                {
                    Settings.ErrorHandler(exception);
                }
            }
        }
        public override bool DialogSupported
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Used because DialogSupported returns true; the nested filter dialog edits PartCode and
        /// MaterialCode.
        /// </summary>
        public override QuataVik.SME.Core.UI.DataViews.DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode)
        {
            return new DataViewDialog(this, useParamValues, isRefreshMode);
        }

        protected override void ApplyParametersToDataProvider()
        {
            // Copies the view's filter values into the provider parameters before data is fetched.
            ParametersProvider.MaterialCode = MaterialCode;
            ParametersProvider.PartCode = PartCode;
        }

        /// <summary>
        /// Typed access to the parameter dictionary. The cast requires the stored value to be a
        /// string or null.
        /// </summary>
        public string MaterialCode { get { return (string)this.Parameters["MaterialCode"].Value; } set { this.Parameters["MaterialCode"].Value = value; } }
        public string PartCode { get { return (string)this.Parameters["PartCode"].Value; } set { this.Parameters["PartCode"].Value = value; } }

        /// <summary>
        /// Filter dialog for the view. The drop-downs start from the view's values when
        /// useParamValues is set, and blank otherwise. ApplyParams writes both codes back whatever
        /// its flags are.
        /// </summary>
        private class DataViewDialog : DataViewParametersDialogWindow
        {
            private readonly PartnersGoods _dataView;
            private readonly DropDownControl _materialCode;
            private readonly DropDownControl _partnerCode;

            public DataViewDialog(PartnersGoods dataView, bool useParamValues, bool isRefreshMode)
                : base(dataView)
            {
                _dataView = dataView;
                Caption = Common.Resources.PartnersMTAndServices;

                LayoutGroupExt Filters = AddHorizontalLayoutGroup(null, LayoutGroupView.Group, "", 4);
                // The store-values button is offered only when the dialog is not opened in refresh
                // mode.
                if (!isRefreshMode)
                    AddStoreValuesButton(Filters);

                _partnerCode = AddDropDownControl(Filters, "PartCode", QuataVik.SME.Common.Resources.Supplier, new PartnersFilter(PartnersFilter.ShowPartnersModeType.CodeCaption, "", false));
                _partnerCode.Code = useParamValues ? _dataView.PartCode : string.Empty;

                // Unlike the partner drop-down, this control is added without the Filters group as
                // its container.
                _materialCode = AddDropDownControl("MaterialCode", Common.Resources.MaterialValue, new GoodsFilter(true, "0"));
                _materialCode.Code = useParamValues ? _dataView.MaterialCode : string.Empty;
            }

            public override void ApplyParams(bool useParamValues, bool isRefreshMode)
            {
                _dataView.PartCode = _partnerCode.Code;
                _dataView.MaterialCode = _materialCode.Code;
            }
        }

        /// <summary>
        /// Links one grid row to an internal item. The stored record is found through the row's key
        /// serialized as JSON. ItemID, the item code looked up from the material cache and the unit
        /// are written to it. The *Old fields receive the record's current code, partner item code
        /// and unit values, so the stored record carries matching old and new key values. The
        /// record is then stored and the grid row refreshed by the same key. Errors go to
        /// Settings.ErrorHandler, so callers looping over rows continue.
        /// </summary>
        private void AssignInternalItemCode(PartnersGoodsDataProvider.DataRow row, int mtId, string mtUnit)
        {
            try
            {
                object key = GetKey(row);
                var PartnerGoods = Settings.DirectoryService.Load<PartnersGood>(DirectoryTypeSE.PartnersGood, JsonSerializer.Serialize(key), false, true);
                PartnerGoods.ItemID = mtId;
                PartnerGoods.ItemCode = TradeSettings.TradeCacheService.Material.GetItemById(mtId).MTCode;
                PartnerGoods.ItemUnit = mtUnit;
                PartnerGoods.PartCodeOld = PartnerGoods.Code;
                PartnerGoods.PartItemCodeOld = PartnerGoods.PartItemCode;
                PartnerGoods.PartItemUnitNameOld = PartnerGoods.PartItemUnitName;
                PartnerGoods.PartItemUnitOld = PartnerGoods.PartItemUnit;

                Settings.DirectoryService.Store(PartnerGoods, new DirStoreRequest());
                Settings.HostingEnvironment.CurrentViewPanel.Update(key);
            }
            catch (Exception exception)
            {
                Settings.ErrorHandler(exception);
            }
        }
        /// <summary>
        /// Dialog that links the selected rows to an existing good or service. Its controls are
        /// built in Invoke, because the item type decides which code field and validation handler
        /// are used. The code field and the bar-code field are kept mutually exclusive through
        /// their change handlers.
        /// </summary>
        private class InternalCodeAssigningDialog : QuataVik.SME.Core.UI.DialogWindow
        {
            private readonly string _itemType;
            private readonly PartnersGoods _partnerGoodsDataView;

            private DropDownControl _mtOrServiceCode;
            private DropDownControl _mtBarCode;

            public InternalCodeAssigningDialog(string itemType, PartnersGoods dataView)
                : base()
            {
                _itemType = itemType;
                Caption = QuataVik.SME.Common.Resources.AssignMTOrServCode;
                Name = "AssignMTCode";
                HelpId = dataView.HelpId;
                _partnerGoodsDataView = dataView;
            }

            public void Invoke()
            {
                if (_itemType == GoodsTypesSE.Good.Value)
                {
                    // Goods use the control name "MTCode" and services use "ServiceCode"; the
                    // validation handlers read the values under exactly these names.
                    _mtOrServiceCode = AddDropDownControl("MTCode", Common.Resources.MaterialValue, new GoodsFilter(true, ItemTypesSE.Goods));
                    _mtBarCode = AddDropDownControl("MTBarCode", QuataVik.SME.Common.Resources.BarCode + " (F2)", new DropDown.MTBarCodes(false, true, false, false));
                    WindowValidation += AssignInternalMTCodeValidation;
                }
                else
                {
                    _mtOrServiceCode = AddDropDownControl("ServiceCode", QuataVik.SME.Common.Resources.Service, new GoodsFilter(true, ItemTypesSE.Services));
                    _mtBarCode = AddDropDownControl("MTBarCode", QuataVik.SME.Common.Resources.BarCode + " (F2)", new DropDown.MTBarCodes(false, true, false, false));
                    WindowValidation += AssignInternalServiceCodeValidation;
                }

                // The handlers are attached only after both controls exist, because each one
                // touches the other control.
                _mtBarCode.EditValueChanged += MTBarCode_EditValueChanged;
                _mtOrServiceCode.EditValueChanged += MTOrServiceCode_EditValueChanged;

                ShowDialog();
            }

            /// <summary>
            /// A code being entered locks the bar-code field, and clearing the code unlocks it.
            /// </summary>
            private void MTOrServiceCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
            {
                if (string.IsNullOrWhiteSpace(_mtOrServiceCode.Code))
                {
                    _mtBarCode.IsReadOnly = false;
                    return;
                }
                _mtBarCode.IsReadOnly = true;
            }

            /// <summary>
            /// A bar code being entered locks the code field, and clearing the bar code unlocks it.
            /// </summary>
            private void MTBarCode_EditValueChanged(object sender, EditValueChangedEventArgs e)
            {
                if (string.IsNullOrWhiteSpace(_mtBarCode.Code))
                {
                    _mtOrServiceCode.IsReadOnly = false;
                    return;
                }
                _mtOrServiceCode.IsReadOnly = true;
            }

            /// <summary>
            /// Runs when the goods dialog is confirmed. A code takes priority over a bar code, and
            /// at least one must be filled. Once the good is found, its unit is chosen and every
            /// selected or focused row is linked to it. Any failure marks the dialog invalid and
            /// puts focus back on the code field, so the window stays open.
            /// </summary>
            private void AssignInternalMTCodeValidation(DialogWindow dialog, DialogWindowValidationArgs args)
            {
                try
                {
                    var selectedRows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<PartnersGoodsDataProvider.DataRow>();
                    Good? materialDoc = null;
                    var mtCode = dialog["MTCode"] as string;
                    var mtBarCode = dialog["MTBarCode"] as string;
                    if (string.IsNullOrWhiteSpace(mtCode))
                    {
                        if (string.IsNullOrWhiteSpace(mtBarCode))
                        {
                            throw new ASException(QuataVik.SME.Trade.Common.Resources.CodeOrBarCodeMustBeFIlled);
                        }
                        materialDoc = (Good?)Settings.DirectoryService.LoadByBarCode(DirectoryTypeSE.Goods, mtBarCode!);
                    }
                    else
                    {
                        materialDoc = Settings.DirectoryService.Load<Good>(DirectoryTypeSE.Goods, mtCode!, false, true);
                    }

                    // A null result from either lookup is reported with the typed code, which is
                    // blank when the bar code was used.
                    if (materialDoc == null)
                        throw new ASException(String.Format(Common.Resources.MaterialNotExist, mtCode));

                    var unitCode = "";
                    // If the good has bar codes, the unit comes from the bar-code entry whose
                    // value equals the good's main BarCode. Otherwise the good's base Unit is
                    // used.
                    if (materialDoc.GoodBarCodes.Count > 0)
                    {
                        unitCode = materialDoc.GoodBarCodes.FirstOrDefault(p => p.BarCode == materialDoc.BarCode)!.UnitCode;
                    }
                    else
                    {
                        unitCode = materialDoc.Unit;
                    }

                    // The rows are read again at validation time, so the current selection is the
                    // one that gets linked.
                    foreach (var row in selectedRows)
                    {
                        _partnerGoodsDataView.AssignInternalItemCode(row, materialDoc.Id, unitCode);
                    }
                }
                catch (Exception exception)
                {
                    Settings.ErrorHandler(exception);
                    args.isValid = false;
                    args.SetFocusWhenInvalidSave = dialog.GetUIElement("MTCode");
                }
            }

            /// <summary>
            /// Service version of the validation above. The difference is that filling both the
            /// code and the bar code is rejected with FillOnlyOneField. When both are blank the
            /// error is thrown from inside the row loop; with no rows that loop is skipped, and the
            /// null lookup result then raises MaterialNotExist instead.
            /// </summary>
            private void AssignInternalServiceCodeValidation(DialogWindow dialog, DialogWindowValidationArgs args)
            {
                try
                {
                    var selectedRows = Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<PartnersGoodsDataProvider.DataRow>();
                    var serviceCode = dialog["ServiceCode"] as string;
                    var mtBarCode = dialog["MTBarCode"] as string;

                    Good? serviceDoc = null;
                    if (string.IsNullOrWhiteSpace(serviceCode))
                    {
                        if (string.IsNullOrWhiteSpace(mtBarCode))
                        {
                            foreach (var row in selectedRows)
                            {
                                throw new ASException(QuataVik.SME.Trade.Common.Resources.CodeOrBarCodeMustBeFIlled);
                            }
                        }
                        else
                        {
                            serviceDoc = (Good?)Settings.DirectoryService.LoadByBarCode(DirectoryTypeSE.Goods, mtBarCode!);
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(mtBarCode))
                        {
                            throw new ASException(QuataVik.SME.Trade.Common.Resources.FillOnlyOneField);
                        }
                        serviceDoc = Settings.DirectoryService.Load<Good>(DirectoryTypeSE.Goods, serviceCode!, false, true);
                    }

                    if (serviceDoc == null)
                        throw new ASException(String.Format(Common.Resources.MaterialNotExist, serviceCode));

                    // The unit is chosen with the same rule as for goods: the matching bar-code
                    // entry's unit, or the base Unit when the item has no bar codes.
                    var unitCode = "";
                    if (serviceDoc.GoodBarCodes.Count > 0)
                    {
                        unitCode = serviceDoc.GoodBarCodes.FirstOrDefault(p => p.BarCode == serviceDoc.BarCode)!.UnitCode;
                    }
                    else
                    {
                        unitCode = serviceDoc.Unit;
                    }

                    foreach (var row in selectedRows)
                    {
                        _partnerGoodsDataView.AssignInternalItemCode(row, serviceDoc.Id, unitCode);
                    }
                }
                catch (Exception exception)
                {
                    Settings.ErrorHandler(exception);
                    args.isValid = false;
                    args.SetFocusWhenInvalidSave = dialog.GetUIElement("ServiceCode");
                }
            }

            /// <summary>
            /// Card reader input is treated exactly like scanner input.
            /// </summary>
            public override void OnMagneticCardReader(string mcrData)
            {
                ReadBarCode(mcrData);
            }

            public override void OnScanner(string scannerData)
            {
                ReadBarCode(scannerData);
            }

            /// <summary>
            /// TryGetItemByBarCode takes the bar code by ref, so the value placed in the field is
            /// whatever it leaves there. The item must exist and its Type must equal the dialog's
            /// item type, otherwise BarCodeNotExist is reported through ErrorHandler. On success
            /// the bar-code field is filled and focused.
            /// </summary>
            private void ReadBarCode(string barCode)
            {
                try
                {
                    MaterialCacheRow? item = (DocumentHelpers.TryGetItemByBarCode(ref barCode, out _, out _, out _));

                    if (item == null || _itemType != item.Type)
                        throw new ASException(String.Format(Common.Resources.BarCodeNotExist, barCode));

                    _mtBarCode.Code = barCode;
                    _mtBarCode.SetFocus(true);
                }
                catch (Exception exception)
                {
                    Settings.ErrorHandler(exception);
                }
            }
            /// <summary>
            /// F2 focuses the bar-code field, matching the "(F2)" in its label. The key is marked
            /// handled before the base handler runs.
            /// </summary>
            protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
            {
                if (e.Key == System.Windows.Input.Key.F2)
                {
                    _mtBarCode.SetFocus(true);
                    e.Handled = true;
                }
              
                base.OnPreviewKeyDown(e);
            }
        }

        /// <summary>
        /// Collects an optional starting code (up to 20 characters, the same width NextDocNum uses)
        /// and a group for new goods. AddNewMTOrFindMT reads the values through the "MTCode" and
        /// "MTGroup" names.
        /// </summary>
        public class AddNewMTCodeDialog : DialogWindow
        {
            private readonly PartnersGoods _dataView;
            private readonly TextEditExt _mtCode;
            private readonly DropDownControl _mtGroup;

            public AddNewMTCodeDialog(PartnersGoods dataView)
                : base()
            {
                _dataView = dataView;
                Name = "AddNewMTCode";
                HelpId = dataView.HelpId;
                Caption = QuataVik.SME.Common.Resources.AddAndMap;

                _mtCode = AddStringControl("MTCode", QuataVik.SME.Common.Resources.CodeInitvalue, 20);
                _mtGroup = AddDropDownControl("MTGroup", QuataVik.SME.Common.Resources.Group, new GoodsGroups(true, false), true);

                WindowValidation += AddNewMTCodeDialog_WindowValidation;
            }

            public void AddNewMTCodeDialog_WindowValidation(DialogWindow window, DialogWindowValidationArgs args)
            {
                // Confirming is refused only when both the code and the group are blank.
                if (string.IsNullOrWhiteSpace(Convert.ToString(_mtCode.EditValue)) && string.IsNullOrWhiteSpace(Convert.ToString(_mtGroup.Code)))
                {
                    throw new ASException(QuataVik.SME.Trade.Common.Resources.CodeOrBarCodeMustBeFIlled);
                }
            }
        }

        /// <summary>
        /// Builds purchase orders from the selected or focused rows, one per partner id, kept in
        /// sourceDictionary. Each row's partner is taken from the partner-good cache. A new partner
        /// opens a new order, and an existing one gets the row appended unless that item is already
        /// listed. After the loop the order number counter is saved once, and only orders with at
        /// least one row are stored.
        /// </summary>
        private static void CreateAndSendPOByEmail()
        {
            Dictionary<int, MTPurchaseOrder> sourceDictionary = new Dictionary<int, MTPurchaseOrder>();
            int id = -1;
            int partnerID = -1;
            string entity = Settings.ParametersService.MTPurchaseOrderNumber();
            bool alertMessageAlreadyShowed = false;
            foreach (var sourceRow in Settings.HostingEnvironment.CurrentViewPanel.GetSelectedOrFocusedRows<PartnersGoodsDataProvider.DataRow>())
            {
                // Cache entries match on the row's ItemID, and only while the row's Type is Goods.
                // The first entry's PartID is used. When nothing matches, partnerID keeps its
                // value from the previous row, and it is -1 before the first row.
                var part = TradeSettings.TradeCacheService.PartnerGood.GetList(p => p.MTID == sourceRow.ItemID && sourceRow.Type == ItemTypesSE.Goods.Value);
                if (part.Count > 0)
                {
                    partnerID = part[0].PartID;
                }
                MTPurchaseOrder mtPurchaseOrder;
                if (sourceDictionary.TryGetValue(partnerID, out mtPurchaseOrder))
                {
                    var mtPurchaseOrderListRow = GetCurrentMTPurchaseOrderListRow(sourceRow, id);
                    if (mtPurchaseOrderListRow == null)
                        continue;
                    bool isFounded = false;
                    foreach (MTPurchaseOrder.MTPurchaseOrderSpecificationRow row in mtPurchaseOrder.MTList)
                    {
                        if (row.MTID == mtPurchaseOrderListRow.MTID)
                        {
                            isFounded = true;
                            break;
                        }
                    }
                    if (!isFounded)
                    {
                        mtPurchaseOrder.MTList.Add(mtPurchaseOrderListRow);
                        id = id + 1;
                        mtPurchaseOrder.MaxRowId = id;
                    }
                    else
                    {
                        // A duplicate item prompts once per run, with Yes as the default.
                        // Answering No returns before the counter is saved and before any order is
                        // stored.
                        if (!alertMessageAlreadyShowed && MessageBox.Show(string.Format(Common.Resources.MTCodeRepeatedInList, mtPurchaseOrderListRow.MTCode),
                           Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.No)
                            return;
                        alertMessageAlreadyShowed = true;
                    }
                }
                else
                {
                    mtPurchaseOrder = Settings.DocumentService.Create<MTPurchaseOrder>(DocumentTypeSE.MTPurchaseOrder);
                    // An order with no supplier found gets the EmptySupplier state.
                    if (partnerID == -1)
                    {
                        mtPurchaseOrder.POStates = QuataVik.SME.Common.SmartEnums.POStatesSE.EmptySupplier;
                    }
                    // Row ids restart at 0 for each new order, and MaxRowId follows the id of the
                    // last row added.
                    id = 0;
                    mtPurchaseOrder.DocDate = Settings.HostingEnvironment.CurrentDate;
                    // The order takes the pending number, and the pending number advances with
                    // NextDocNum at width 12. The final value is written back after the loop.
                    mtPurchaseOrder.DocNum = entity;
                    entity = mtPurchaseOrder.DocNum.NextDocNum(12);
                    mtPurchaseOrder.PartnerID = partnerID;
                    var partner = TradeSettings.TradeCacheService.Partner.GetItemById(partnerID);
                    if (partner != null)
                    {
                        mtPurchaseOrder.PartnerContractGroup.PartnerCode = partner.PartCode;
                        mtPurchaseOrder.PartnerName = partner.Caption;
                        mtPurchaseOrder.SupplierEMail = partner.Email;
                    }
                    var mtPurchaseOrderListRow = GetCurrentMTPurchaseOrderListRow(sourceRow, id);
                    if (mtPurchaseOrderListRow != null)
                    {
                        mtPurchaseOrder.MTList.Add(mtPurchaseOrderListRow);
                        id = id + 1;
                        mtPurchaseOrder.MaxRowId = id;
                    }
                    // Orders are keyed by PartnerID, which is the partnerID assigned just above,
                    // so later rows for the same partner find this order.
                    sourceDictionary.Add(mtPurchaseOrder.PartnerID, mtPurchaseOrder);
                    mtPurchaseOrder.Owner = Settings.LoginService.UserName;
                }
            }
            Settings.ParametersService.MTPurchaseOrderNumber_set(entity);
            foreach (var a in sourceDictionary)
            {
                MTPurchaseOrder mtPurchaseOrder = a.Value;
                if (mtPurchaseOrder.MTList.Count > 0)
                    Settings.DocumentService.Store(mtPurchaseOrder, new StoreRequest() { LogComment = QuataVik.SME.Common.Resources.AutoCreatePurchase});
            }
        }
        /// <summary>
        /// After the orders are created, the user is offered the purchase order journal limited to
        /// the current date. The default answer is No.
        /// </summary>
        private void CreateNewMTPurchaseOrderDoc()
        {
            CreateAndSendPOByEmail();
            if (MessageBox.Show(QuataVik.SME.Common.Resources.OpenPOJournal,
                                Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                var dv = new PurchaseOrdersDocumentsJournalDataView();
                dv.StartDate = Settings.HostingEnvironment.CurrentDate;
                dv.EndDate = Settings.HostingEnvironment.CurrentDate;
                dv.Show(true);
            }

        }
      
        /// <summary>
        /// Builds one order line from a mapped row. An unmapped row (ItemID -1) throws, which
        /// aborts the whole order build with nothing stored and the number counter unsaved.
        /// Quantity is the material's MaxQty converted by the row unit's coefficient: MaxQty 10
        /// with Coef 4 gives 2.5, and with Coef 3 gives 3.333 after rounding to 3 decimals. A
        /// coefficient of 0 or 1 keeps MaxQty, and an unknown unit leaves Quantity at its default.
        /// </summary>
        private static MTPurchaseOrder.MTPurchaseOrderSpecificationRow? GetCurrentMTPurchaseOrderListRow(PartnersGoodsDataProvider.DataRow sourceRow, int rowId)
        {
            var part = TradeSettings.TradeCacheService.Partner.GetItemById(sourceRow.PartID);
            if (sourceRow.ItemID == -1)
            {
                throw new ASException(string.Format(Common.Resources.ForPartMTNotExistMap, part.PartCode, sourceRow.ItemCode));
            }
            var mt = TradeSettings.TradeCacheService.Material.GetItem(sourceRow.ItemCode, true);
            MTPurchaseOrder.MTPurchaseOrderSpecificationRow mtPurchaseOrderListRow = new MTPurchaseOrder.MTPurchaseOrderSpecificationRow
            {
                RowID = rowId,
                MTID = sourceRow.ItemID,
                MTCode = mt.MTCode,
                MTName = mt.Caption,
                UnitCode = sourceRow.ItemUnit,
                UnitBrief = mt.UnitRow.Brief
            };
            var mtUnit = TradeSettings.TradeCacheService.Material.GetQntUnit(sourceRow.ItemCode, sourceRow.ItemUnit);
            if (mtUnit != null)
            {
                if (mtUnit.Coef != 1 && mtUnit.Coef != 0)
                {
                    mtPurchaseOrderListRow.Quantity = (mt.MaxQty / mtUnit.Coef).RoundAs(3);
                }
                else
                {
                    mtPurchaseOrderListRow.Quantity = mt.MaxQty;
                }
            }
            return mtPurchaseOrderListRow;
        }

        /// <summary>
        /// Opens the editor for a new record. With a partner filter set, the partner code is preset
        /// and IsFilteredPartner marks the editor as filtered.
        /// </summary>
        public override void Add()
        {
            var dialog = new PartnersGoodsDialogWindow(DialogWindowMode.NewMode, null)
            {
                DVPId = ParentViewPanel.Id,
                IsFilteredPartner = !string.IsNullOrWhiteSpace(PartCode)
            };
            dialog.Directory.Code = PartCode;
            // With a blank filter the TIN is empty. Otherwise it is the focused row's PartTIN, or
            // "" when no row is focused.
            dialog.Directory.PartTIN = string.IsNullOrWhiteSpace(PartCode) ? "" : (ParentViewPanel.FocusedRow() as PartnersGoodsDataProvider.DataRow)?.PartTIN ?? "";
            dialog.ShowDialog();
        }

        public override void Edit()
        {
            // The focused row's key, serialized as JSON, identifies the stored record to load for
            // editing.
            object key = GetKey(ParentViewPanel.FocusedRow());
            var dialog = new PartnersGoodsDialogWindow(Settings.DirectoryService.Load<PartnersGood>(DirectoryType, JsonSerializer.Serialize(key), false, true),
                DialogWindowMode.EditMode, null
            )
            {
                DVPId = ParentViewPanel.Id,
                IsFilteredPartner = !string.IsNullOrWhiteSpace(PartCode)
            };
            dialog.ShowDialog();
        }

        public override void CreateCopy()
        {
            object key = GetKey(ParentViewPanel.FocusedRow());
            // CreateCopy works from the same serialized key and opens the editor in copy mode,
            // carrying the same partner-filter flag.
            var dialog = new PartnersGoodsDialogWindow(Settings.DirectoryService.CreateCopy<PartnersGood>(DirectoryType, JsonSerializer.Serialize(key)),
                DialogWindowMode.CreateCopyMode, null
            )
            {
                DVPId = ParentViewPanel.Id,
                IsFilteredPartner = !string.IsNullOrWhiteSpace(PartCode)
            };
            dialog.ShowDialog();
        }
        
    }
}
