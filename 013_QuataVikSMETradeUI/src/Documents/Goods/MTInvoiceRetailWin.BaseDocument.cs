/*
 * Code for the retail goods invoice window that manages the link to a base document, copies grid
 * rows into the stored document, and builds the ribbon and toolbar commands. FillDocument rebuilds
 * PO.MTList from _invoicesRetailList, and BeforeStore can stop a non-draft store when a contract's
 * receivables limit would be exceeded. AddItemsToRibbon creates the button fields that
 * AddToolbarItems and SetReportBarButtonsProperties later read, so those fields must be assigned
 * before either runs. Changing BaseISN loads the chosen base document into BaseDocument, shows its
 * description, and offers to fill this invoice from it through CreateBasedOnDoc.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Helpers;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using Microsoft.Win32;
using DevExpress.Xpf.Bars;
using QuataVik.SME.Trade.UI.DropDown;
using QuataVik.SME.Core.UI.Extensions;
using MessageBox = QuataVik.SME.Core.UI.MessageBox;
using DocumentHelpers = QuataVik.SME.Trade.UI.Helpers.DocumentHelpers;

namespace QuataVik.SME.Trade.UI.Documents.Goods
{
    #region Структура документа
    public partial class MTInvoiceRetailWindow
    {
        #region  Базовый документ

        /// <summary>
        /// Recalculates EnvFeeSumma only on rows whose ItemType is a good; other rows keep whatever
        /// fee they already hold.
        /// </summary>
        private void CalculateEnvironmentalFees()
        {
            foreach (MTInvoiceRetailSpecificationRow row in _invoicesRetailList)
            {
                if (row.ItemType == GoodsTypesSE.Good.Value)
                {
                    // The fee uses the row's sum, fee percent and VAT, the document's VAT type
                    // code, and the global VAT rate and VAT-included settings.
                    row.EnvFeeSumma = QuataVik.SME.Trade.Common.Helpers.PriceHelper.GetEnvironmentalFeeAmount(
                                        row.Summa, row.EnvFeePercent, row.VAT.Value, _vatType.Code,
                                        Settings.ParametersService.VAT(),
                                        Settings.ParametersService.VATIncluded());
                }
            }
        }

        protected override void FillDocument(StoreRequest sr)
        {
            base.FillDocument(sr);
            PO.BaseISN = _baseISN;
            // Clearing first is needed because FillDocument can run on every store; without it,
            // repeated stores would append duplicate rows.
            PO.MTList.Clear();
            foreach (MTInvoiceRetailSpecificationRow row in _invoicesRetailList)
            {
                // Each grid row is copied field by field into a new specification row, so
                // PO.MTList holds its own row objects, not the grid's.
                MTInvoiceBase.MTInvoiceSpecificationRow newRow = new MTInvoiceBase.MTInvoiceSpecificationRow
                {
                    RowID = row.RowID,
                    RowNum = row.RowNum,
                    ItemType = row.ItemType,
                    ItemID = row.ItemID,
                    ItemCode = row.ItemCode,
                    ItemName = row.ItemName,
                    UnitCode = row.UnitCode,
                    UnitBrief = row.UnitBrief,
                    Quantity = row.Quantity,
                    Price = row.Price,                   
                    Discount = row.Discount,
                    DiscountPrice = row.DiscountPrice,
                    Summa = row.Summa,
                    DiscountSumma = row.DiscountSumma,
                    EnvFeeSumma = row.EnvFeeSumma,
                    EnvFeePercent = row.EnvFeePercent,
                    VAT = row.VAT,
                    DealType = row.DealType,
                    IsPartySelected = row.IsPartySelected,
                    RowDescription = row.RowDescription,
                    RowISN = row.RowISN
                };
                PO.MTList.Add(newRow);
            }
            // Saving the highest row ID lets rows added later continue numbering after the
            // existing ones.
            PO.MaxRowID = _maxRowID;
        }

        /// <summary>
        /// Returning false cancels the store. Only non-draft states with both a partner code and a
        /// contract code are checked against the receivables limit.
        /// </summary>
        protected override bool BeforeStore(StoreRequest sr)
        {
            if (sr.State != DocumentStateSE.Draft.Value)
            {
                if (!string.IsNullOrWhiteSpace(_partnerContractContainer.PartnerCode.Code) && !string.IsNullOrWhiteSpace(_partnerContractContainer.Contract.Code))
                {
                    // Reset to false before each check. It becomes true only when the contract is
                    // not found or does not control receivables; when the limit is checked and not
                    // exceeded, it stays false.
                    PO.IsCheckLimitAnswerYes = false;
                    var partnerCacheRow = TradeSettings.TradeCacheService.Partner.GetItem(_partnerContractContainer.PartnerCode.Code, false);
                    // When the partner is not in the cache, -1 is passed as the partner ID when
                    // looking up the contract.
                    int partnerId = partnerCacheRow == null ? -1 : partnerCacheRow.Id;
                    var contractRow = TradeSettings.TradeCacheService.Partner.GetContract( partnerId, _partnerContractContainer.Contract.Code, false);
                    if (contractRow != null && contractRow.ControlReceivables)
                    {
                        var rem = TradeSettings.CreateTradeClient().CommonServices.GetCurrentPartnerRemByContract(partnerId,
                            contractRow.Contract, string.Empty, PO.ISN).SummCurr;
                        // Example: a remainder of 800 plus a document part of 250 gives 1050,
                        // which exceeds a limit of 1000 and triggers the prompt or the refusal
                        // below.
                        if ((rem + (decimal)_partnerContractContainer.SummaPart.EditValue).RoundAs(2) >
                            contractRow.ReceivablesLimit)
                        {
                            // When exceeding the limit is allowed, the user decides. No cancels
                            // the store. Yes returns true right away, so base.BeforeStore is not
                            // called on that path.
                            if (Settings.ParametersService.AllowExceedDebtLimit())
                            {
                                if (MessageBox.Show(string.Format(Common.Resources.ReceivablesConfirmExceed,
                                        contractRow.Contract),
                                    Common.Resources.ProgramName, MessageBoxButton.YesNo, MessageBoxImage.Question,
                                    MessageBoxResult.No) == MessageBoxResult.No)
                                    return false;
                                else
                                    return true;
                            }
                            else
                            {
                                // When exceeding the limit is not allowed, an error is shown and
                                // the store is always refused.
                                MessageBox.Show(string.Format(Common.Resources.ReceivablesExceedDenied,
                                    contractRow.Contract),
                                    Common.Resources.ProgramName, MessageBoxButton.OK, MessageBoxImage.Error);

                                return false;
                            }
                        }
                    }
                    else
                        PO.IsCheckLimitAnswerYes = true;
                }
            }
            return base.BeforeStore(sr);
        }

        /// <summary>
        /// The grid layout is written to the same registry key as the window settings, after the
        /// base settings.
        /// </summary>
        protected override void StoreSettings(RegistryKey rk)
        {
            base.StoreSettings(rk);
            _invoiceRetailGrid.StoreSettings(rk);
        }

        /// <summary>
        /// Restores the window size and position through the base class, then the grid layout from
        /// the same key.
        /// </summary>
        protected override void RestoreSettings(double DefaultWidth, double DefaultHeight, RegistryKey rk)
        {
            base.RestoreSettings(DefaultWidth, DefaultHeight, rk);
            _invoiceRetailGrid.RestoreSettings(rk);
        }

        protected override bool AllowChangeGridMode()
        {
            return true;
        }

        /// <summary>
        /// Reads _barButtonJumpTo, _barButtonImportFromFile and _barSubItemJournals, which are
        /// assigned in AddItemsToRibbon and its ribbon-group helpers.
        /// </summary>
        protected override void AddToolbarItems()
        {
            base.AddToolbarItems();
            Ribbon.ToolbarItemLinks.Add(_barButtonJumpTo.ConvertForToolbar("t_doc_JumpTo_16.svg", true));
            Ribbon.ToolbarItemLinks.Add(_barButtonImportFromFile.ConvertForToolbar("t_import_16.svg", true));
            Ribbon.ToolbarItemLinks.Add(_barSubItemJournals.ConvertForToolbar("t_report_16.svg", true));
        }

        protected override void AddItemsToRibbon()
        {
            base.AddItemsToRibbon();

            // The action and report groups are created first because AddInBarSubItem receives them
            // by ref to place the buttons.
            CreateRibbonPageGroupActions();
            CreateRibbonPageGroupReports();

            // The jump button opens the all-documents journal. Its parameters are left null here
            // and filled in by SetReportBarButtonsProperties.
            _barButtonJumpTo =
            new ReportBarButtonItem(DataProviderTypeSE.AllDocumentsJournal.Value, false, QuataVik.SME.Common.Resources.JumpTo, null,
                "doc_JumpTo_16.svg", "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref _barSubItemActions);

            // The import command is also bound to Ctrl+I.
            _barButtonImportFromFile = new BarButtonItem
            {
                Content = Common.Resources.Import,
                KeyGesture = new System.Windows.Input.KeyGesture(System.Windows.Input.Key.I, System.Windows.Input.ModifierKeys.Control),
                Glyph = ImageService.GetImage("Import_16.svg"),
                LargeGlyph = ImageService.GetImage("Import_32.svg"),
            };
            // The click handler is wrapped in SafeDocumentEventHandler together with this window,
            // not attached directly.
            _barButtonImportFromFile.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonImportFromFile_ItemClick, this).Handler;

            // Registering the item with the bar manager comes before links to it are placed in the
            // actions group and the toolbar.
            _barManager.Items.Add(_barButtonImportFromFile);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonImportFromFile.CreateLink());
            Ribbon.ToolbarItemLinks.Add(_barButtonImportFromFile.CreateLink());

            // The report buttons capture PO.ISN and the caption as they are at creation time;
            // SetReportBarButtonsProperties later replaces these lists with current values.
            _barButtonGoodsOperationsJournal =
            new ReportBarButtonItem(DataProviderTypeSE.GoodsRepOperations.Value, false, Common.Resources.MTOperations,
                new List<PropertyWithValue>
                {
                    new PropertyWithValue("DocISN", PO.ISN.ToString()),
                    new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                }, "report_16.svg", "report_32.svg");
            _barButtonGoodsOperationsJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonGoodsRetailOperationsJournal =
            new ReportBarButtonItem(DataProviderTypeSE.MatRepOperationsRetail.Value, false, Common.Resources.MTOperationsRetail,
                new List<PropertyWithValue>
                {
                    new PropertyWithValue("DocISN", PO.ISN.ToString()),
                    new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                }, "report_16.svg", "report_32.svg");
            _barButtonGoodsRetailOperationsJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            // The partner operations journal also receives ShowLinks set to "True".
            _barButtonPartnerOperationJournal =
                new ReportBarButtonItem(DataProviderTypeSE.PartOpJournal.Value, false, Common.Resources.PartnerOp,
                    new List<PropertyWithValue>
                    {
                        new PropertyWithValue("DocISN", PO.ISN.ToString()),
                        new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                        new PropertyWithValue("ShowLinks", true.ToString()),
                    }, "report_16.svg", "report_32.svg");
            _barButtonPartnerOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            // The sales analysis report also receives ShowNCCVATSumm set to "True".
            _barButtonMTSalesAnalysis = new ReportBarButtonItem(DataProviderTypeSE.MatRepSalesAnalysis.Value, false, Common.Resources.MTRepSalesAnalysis,
                new List<PropertyWithValue>
                {
                    new PropertyWithValue("DocISN", PO.ISN.ToString()),
                    new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                    new PropertyWithValue("ShowNCCVATSumm", true.ToString()),
                }, "report_16.svg", "report_32.svg");
            _barButtonMTSalesAnalysis.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
        }

        /// <summary>
        /// Rebuilds every report button's parameter list from the current PO, so the reports use
        /// the document's current ISN, type and date rather than the values captured in
        /// AddItemsToRibbon.
        /// </summary>
        protected override void SetReportBarButtonsProperties()
        {
            base.SetReportBarButtonsProperties();

            // The journal opens for this document type, with both start and end dates set to the
            // document date, and selects this document's row.
            _barButtonJumpTo.PropertyWithValues = new List<PropertyWithValue>
            {
                new PropertyWithValue("DocTypeParam", PO.POType.ToString()),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
            };
            _barButtonGoodsOperationsJournal.PropertyWithValues = new List<PropertyWithValue> {
                    new PropertyWithValue("DocISN", PO.ISN.ToString()),
                    new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                };
            _barButtonGoodsRetailOperationsJournal.PropertyWithValues = new List<PropertyWithValue> {
                    new PropertyWithValue("DocISN", PO.ISN.ToString()),
                    new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                };
            _barButtonPartnerOperationJournal.PropertyWithValues = new List<PropertyWithValue> {
                    new PropertyWithValue("DocISN", PO.ISN.ToString()),
                    new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                    new PropertyWithValue("ShowLinks", true.ToString()),
            };
            _barButtonMTSalesAnalysis.PropertyWithValues = new List<PropertyWithValue> {
                    new PropertyWithValue("DocISN", PO.ISN.ToString()),
                    new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                    new PropertyWithValue("ShowNCCVATSumm", true.ToString()),
                };
        }

        /// <summary>
        /// Imports goods lines from a terminal file, replacing the whole specification.
        /// </summary>
        private void BarButtonImportFromFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Stops silently when the date cannot be edited or fails validation.
            if (_date.IsReadOnly || !_date.DoValidate()) return;
            // A storage must be chosen before importing; otherwise an ASException with the retail
            // storage message is thrown.
            if (string.IsNullOrWhiteSpace(_storage.Code))
                throw new ASException(Common.Resources.ErrorRetailStorageFromFile);

            // Existing rows trigger a confirmation. No leaves the list unchanged; with an empty
            // list, no question is asked.
            if (_invoicesRetailList.Count > 0 && MessageBox.Show(Common.Resources.LoadMaterialsList,
                    Common.Resources.ProgramName,
                    MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No) return ;
            // Rows, selected parties and the row ID counter are all reset, so imported rows are
            // numbered from scratch.
            _invoicesRetailList.Clear();
            PO.MTExpDocSelectedPartiesList.Clear();
            _maxRowID = 0;
            var importer = new TerminalHelper.TerminalImporter(this);
            if (importer.ImportFromFile((quantity, goodRow, goodBarcodeRow) =>
            {
                // Adds one row per imported line, using the barcode's quantity unit and that
                // unit's short name from the cache.
                AddMTToListNewRow(goodRow, goodBarcodeRow.QntUnit, TradeSettings.TradeCacheService.QntUnit.GetItem(goodBarcodeRow.QntUnit, false).Brief, quantity);
                // The import report is shown only when ImportFromFile returns true.
                return;
            }, false))
                importer.ShowReport();
        }

        /// <summary>
        /// The base class runs first for every type. Only child types 2, 4, 5, 15 and 20 are also
        /// created through CreateBasedOnDocHelper, from this document's ISN and DVPID; other codes
        /// get base handling only.
        /// </summary>
        protected override void CreateChildDocument(short childDocType, MTInvoiceRetail baseDoc)
        {
            base.CreateChildDocument(childDocType, baseDoc);
            switch (childDocType)
            {
                case 2:
                case 4:
                case 5:
                case 15:
                case 20:
                    CreateBasedOnDocHelper.CreateDocument((DocumentTypeSE)childDocType, PO.ISN, this.DVPID);
                    break;
            }
        }

        #endregion

        protected override bool AllowPrint()
        {
            return true;
        }

        protected override bool AllowPrintOnNew()
        {
            return true;
        }

        #region Обработка Базового документа

        /// <summary>
        /// Positions the documents journal dialog at the drop-down's coordinates. If the dialog
        /// returns false, the drop-down is cancelled.
        /// </summary>
        private void BaseDocumentControl_ClickDropDown(object sender, DropDownControlEventArgs e)
        {
            DocumentsJournal ucItem = (DocumentsJournal)e.DataView;
            ucItem.DialogTop = e.Top;
            ucItem.DialogLeft = e.Left;
            if (!e.DataView.ShowDialog())
                e.Cancel = true;
        }

        private void BaseDocumentControl_EditKeyValueChanged(object sender, EditKeyValueChangedEventArgs e)
        {
            // A null key maps to Guid.Empty, which clears the base document through the BaseISN
            // setter.
            BaseISN = e.KeyValue != null ? (Guid)e.KeyValue : Guid.Empty;
        }

        private void BaseDocumentDelete_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            // Clears the selected base document by setting an empty key, then validates the
            // control.
            _baseDocumentControl.KeyValue = Guid.Empty;
            _baseDocumentControl.DoValidate();
        }

        private void BaseDocumentSearch_Click(object sender, EditKeyValueChangedEventArgs e)
        {
            // Opens the base document read-only, and only when one is set.
            if (BaseISN != Guid.Empty)
                Settings.DocumentService.ShowWindow(BaseISN, WindowViewMode.View);
        }

        /// <summary>
        /// The setter keeps the control text in step with the document: a null value empties the
        /// text, and any other value shows its type-and-number description.
        /// </summary>
        private TradeDocument BaseDocument
        {
            get { return _baseDocument; }
            set
            {
                _baseDocument = value;
                if (_baseDocument == null)
                {
                    _baseDocumentControl.Text = "";
                    return;
                }

                if (_baseDocument.POType == DocumentTypeSE.ReceivedTaxInvoice.Value)
                    _baseDocumentControl.Text = DocumentHelpers.GetDocumentDescription(
                        _baseDocument, QuataVik.SME.Common.Constants.Common.DocumentDescriptionMode.TypeNum, "");
                else
                    _baseDocumentControl.Text = DocumentHelpers.GetDocumentDescription(
                        _baseDocument, QuataVik.SME.Common.Constants.Common.DocumentDescriptionMode.TypeNum, "");
            }
        }

        /// <summary>
        /// The setter acts only when the new value differs from the stored one, so setting the same
        /// ISN again neither reloads the document nor asks again.
        /// </summary>
        private Guid BaseISN
        {
            get { return _baseISN; }
            set
            {
                if (value.CompareTo(_baseISN) != 0)
                {
                    _baseISN = value;
                    if (_baseISN == Guid.Empty)
                    {
                        // An empty ISN clears the base document and its text without asking to
                        // fill the invoice.
                        BaseDocument = null;
                        return;
                    }
                    // The loaded object is cast with "as", so anything that is not a TradeDocument
                    // becomes null and clears the control text.
                    BaseDocument = Settings.DocumentService.Load(_baseISN, true, false) as TradeDocument;
                    // The question defaults to Yes. Answering Yes fills this invoice from the base
                    // document through CreateBasedOnDoc; No keeps only the link.
                    if (MessageBox.Show(Common.Resources.FillUsingBaseQ, Settings.ProgramName,
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question,
                        MessageBoxResult.Yes) == MessageBoxResult.Yes)
                        CreateBasedOnDoc();
                }
            }
        }

        #endregion

    }

    #endregion
}
