/*
 * Builds the ribbon and toolbar commands for a document window over MTIncomeBase documents, and
 * supplies the parameters each report button passes when it opens its report. AddItemsToRibbon
 * creates the buttons once and wires the print-label, price-formation, import and settings
 * actions, plus a set of report and journal buttons. Some buttons exist only when
 * showCostCalculationReport is set, and one only when _isMTIncomeDoc is false.
 * SetReportBarButtonsProperties later fills those same buttons with values from the current
 * document PO, so it depends on AddItemsToRibbon having created them under the same flags. The
 * print-label handler runs only when the document has rows, and then opens a label dialog.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using DevExpress.Xpf.NavBar;
using System.Data.SQLite;
using System.Windows;
using System.Windows.Input;


namespace QuataVik.SME.Trade.UI.Documents
{
    /// <summary>
    /// Окно для документов из текущей группы документов
    /// </summary>
    /// <typeparam name="T">Тип, производный от MTIncomeBase</typeparam>
    public partial class MTIncomeBaseWindow<T> : TradeDocumentWindow<T> where T : MTIncomeBase, new()
    {
        /// <summary>
        /// Добавляет элементы панели
        /// </summary>
        protected override void AddItemsToRibbon()
        {
            // Base ribbon items come first, and both ribbon groups are created next, because every
            // button below links into _ribbonPageGroupActions or _ribbonPageGroupReports.
            base.AddItemsToRibbon();
            CreateRibbonPageGroupActions();
            CreateRibbonPageGroupReports();

            // Content is emptied, so the journals sub-item shows only its icon.
            _barSubItemJournals.Content = "";
            _barSubItemJournals.Glyph = ImageService.GetImage("report_16.svg");
            _barSubItemJournals.LargeGlyph = ImageService.GetImage("report_32.svg");

            // The jump-to button goes into this local sub-item and into the actions group. The
            // sub-item is passed by ref, so AddInBarSubItem receives the variable itself, not a
            // copy of the reference.
            BarSubItem barSubItemJumpTo = new BarSubItem();
            // This button opens the all-documents journal, and its filter values are set later in
            // SetReportBarButtonsProperties.
            _barButtonJumpTo = new ReportBarButtonItem(
                (short)DataProviderTypeSE.AllDocumentsJournal,
                false,
                QuataVik.SME.Common.Resources.JumpTo,
                null,
                "doc_JumpTo_16.svg",
                "doc_JumpTo_32.svg");
            _barButtonJumpTo.AddInBarSubItem(ref _ribbonPageGroupActions, ref barSubItemJumpTo);


            //здесь - действия
            _barSubItemActions.Content = "";
            _barSubItemActions.Glyph = ImageService.GetImage("action_16.svg");
            _barSubItemActions.LargeGlyph = ImageService.GetImage("action_32.svg");

            // Print label is bound to Ctrl+L and uses the generic action icons.
            _barButtonPrintLabel = new BarButtonItem()
            {
                Content = Common.Resources.PrintLabel,
                KeyGesture = new KeyGesture(Key.L, ModifierKeys.Control),
                Glyph = ImageService.GetImage("action_16.svg"),
                LargeGlyph = ImageService.GetImage("action_32.svg"),
            };
            // Click handlers are wrapped in SafeDocumentEventHandler bound to this window rather
            // than subscribed directly, and the other new buttons below follow the same pattern.
            _barButtonPrintLabel.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonPrintLabel_ItemClick, this).Handler;
            // The item is registered with the bar manager and then linked twice, into the actions
            // group and into the actions sub-item. Each place gets its own link from CreateLink,
            // and the sub-item link uses MergeItems.
            _barManager.Items.Add(_barButtonPrintLabel);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonPrintLabel.CreateLink());
            BarItemLink linkShort = _barButtonPrintLabel.CreateLink();
            linkShort.MergeType = BarItemMergeType.MergeItems;
            _barSubItemActions.ItemLinks.Add(linkShort);

            //"Формирование цен",
            _barButtonPriceFormation = new BarButtonItem()
            {
                Content = Common.Resources.PricesFormation,
                KeyGesture = new KeyGesture(Key.J, ModifierKeys.Control),
                Glyph = ImageService.GetImage("action_16.svg"),
                LargeGlyph = ImageService.GetImage("action_32.svg"),
            };
            // Price formation (Ctrl+J) is wired the same way as print label, with one link in the
            // sub-item and one in the actions group.
            _barButtonPriceFormation.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonPriceFormation_ItemClick, this).Handler;
            _barManager.Items.Add(_barButtonPriceFormation);
            linkShort = _barButtonPriceFormation.CreateLink();
            linkShort.MergeType = BarItemMergeType.MergeItems;
            _barSubItemActions.ItemLinks.Add(linkShort);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonPriceFormation.CreateLink());

            //добавляем в Ribbon
            _barManager.Items.Add(_barSubItemActions);
            // The actions sub-item is registered only after its links are filled, and is then
            // shown in the ribbon toolbar.
            Ribbon.ToolbarItemLinks.Add(_barSubItemActions.CreateLink());

            //импорт из файла
            //"Импорт документа"
            _barButtonImportFromFile = new BarButtonItem()
            {
                Content = Common.Resources.Import,
                KeyGesture = new KeyGesture(Key.I, ModifierKeys.Control),
                Glyph = ImageService.GetImage("Import_16.svg"),
                LargeGlyph = ImageService.GetImage("Import_32.svg"),
            };
            // Import (Ctrl+I) appears both in the actions group and directly in the ribbon
            // toolbar.
            _barButtonImportFromFile.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonImportFromFile_ItemClick, this).Handler;
            _barManager.Items.Add(_barButtonImportFromFile);
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonImportFromFile.CreateLink());
            Ribbon.ToolbarItemLinks.Add(_barButtonImportFromFile.CreateLink());

            //кнопка вызова экранных настроек по документу
            _barButtonDocumentSettings.Content = QuataVik.SME.Common.Resources.Settings;
            // The settings button is an existing field that is only configured here. Unlike the
            // buttons created above, it is not added to _barManager in this method.
            _barButtonDocumentSettings.Glyph = ImageService.GetImage("page_white_gear_16.svg");
            _barButtonDocumentSettings.LargeGlyph = ImageService.GetImage("page_white_gear_32.svg");
            _barButtonDocumentSettings.ItemClick += new SafeDocumentEventHandler<ItemClickEventArgs>(BarButtonDocumentSettings_ItemClick, this).Handler;
            _ribbonPageGroupActions.ItemLinks.Add(_barButtonDocumentSettings.CreateLink());

            //для документов прих/расх/возвратов/перемещений и ОУ доб. Себестоимость по т.з.
            if (showCostCalculationReport)
            {
                // The cost-calculation sub-item gets a caption and joins the reports group. Its
                // three buttons share the GoodsCostCalculation provider and differ only in caption
                // and in the flag set in SetReportBarButtonsProperties.
                _barSubItemReports.Content = Common.Resources.GoodsCostCalculation;
                _barSubItemReports.Glyph = ImageService.GetImage("report_16.svg");
                _barSubItemReports.LargeGlyph = ImageService.GetImage("report_32.svg");
                _ribbonPageGroupReports.ItemLinks.Add(_barSubItemReports);

                _barButtonCostCalculationWithoutVAT = new ReportBarButtonItem(
                    (short)DataProviderTypeSE.GoodsCostCalculation,
                    false,
                    Common.Resources.WithoutNDS_no_bracket,
                    null,
                    "report_16.svg",
                    "report_32.svg");
                _barButtonCostCalculationWithoutVAT.AddInBarSubItem(ref _barSubItemReports);

                _barButtonCostCalculationWithVAT = new ReportBarButtonItem(
                (short)DataProviderTypeSE.GoodsCostCalculation, false,
                Common.Resources.WithNDS_no_bracket,
                null,
                "report_16.svg",
                "report_32.svg");
                _barButtonCostCalculationWithVAT.AddInBarSubItem(ref _barSubItemReports);

                // The caption for the currency variant comes from MTCurr, read through the
                // settings parameters service.
                _barButtonCostCalculationCUR = new ReportBarButtonItem(
                (short)DataProviderTypeSE.GoodsCostCalculation, false,
                Common.Parameters.ParametersExtensions.MTCurr(QuataVik.SME.Core.UI.Settings.ParametersService),
                null,
                "report_16.svg",
                "report_32.svg");
                _barButtonCostCalculationCUR.AddInBarSubItem(ref _barSubItemReports);
            }

            // Both this journal and the by-parties journal use GoodsRepOperations, and only their
            // parameter sets tell them apart.
            _barButtonGoodsOperationsJournal = new ReportBarButtonItem(
                   (short)DataProviderTypeSE.GoodsRepOperations,
                   false,
                   Common.Resources.MTOperations,
                   null);
            _barButtonGoodsOperationsJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            // The retail journal is created only when _isMTIncomeDoc is false, otherwise its field
            // is left unset, so the same check must guard any later use of it.
            if (!_isMTIncomeDoc)
            {
                _barButtonGoodsRetailOperationJournal = new ReportBarButtonItem(
                   (short)DataProviderTypeSE.MatRepOperationsRetail,
                   false,
                   Common.Resources.MTOperationsRetail,
                   null);
                _barButtonGoodsRetailOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
            }

            _barButtonPartnerOperationJournal = new ReportBarButtonItem(
                    (short)DataProviderTypeSE.PartOpJournal,
                    false,
                    Common.Resources.PartnerOp,
                    null);
            _barButtonPartnerOperationJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);

            _barButtonGoodsOperationsByPartiesJournal = new ReportBarButtonItem(
                   (short)DataProviderTypeSE.GoodsRepOperations,
                   false,
                   Common.Resources.GoodsOperationJournalByParty,
                   null);
            _barButtonGoodsOperationsByPartiesJournal.AddInBarSubItem(ref _ribbonPageGroupReports, ref _barSubItemJournals);
        }

        /// <summary>
        /// Устанавливает свойства для кнопок, открывающих отчеты для данного окна
        /// </summary>
        protected override void SetReportBarButtonsProperties()
        {
            // Base parameters are set first, and the code below only touches buttons created in
            // AddItemsToRibbon.
            base.SetReportBarButtonsProperties();

            // The date range is a single day, with DocDate at both ends. The document type is
            // left-padded to two digits, so POType 5 gives "05" and 12 stays "12".
            _barButtonJumpTo.PropertyWithValues = new(4)
            {
                new PropertyWithValue("DocTypeParam", PO.POType.ToString().PadLeft(2, '0')),
                new PropertyWithValue("StartDate", PO.DocDate.ToString()),
                new PropertyWithValue("EndDate", PO.DocDate.ToString()),
                new PropertyWithValue("SelectedRowDocISN", PO.ISN.ToString())
            };

            //открытие отчета "Себестоимость формирования цены"
            if (showCostCalculationReport)
            {
                // These buttons exist only when showCostCalculationReport is true, so this block
                // keeps the same condition. Each variant sends one flag, ShowSums, ShowSumsWithVAT
                // or ShowCurrSums, together with the same BaseISN and caption.
                _barButtonCostCalculationWithoutVAT.PropertyWithValues = new(3)
                {
                    new PropertyWithValue("BaseISN", PO.ISN.ToString()),
                    new PropertyWithValue("ShowSums", true.ToString()),
                    new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                };

                _barButtonCostCalculationWithVAT.PropertyWithValues = new(3)
                {
                    new PropertyWithValue("BaseISN", PO.ISN.ToString()),
                    new PropertyWithValue("ShowSumsWithVAT", true.ToString()),
                    new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                };


                _barButtonCostCalculationCUR.PropertyWithValues = new(3)
                {
                    new PropertyWithValue("BaseISN", PO.ISN.ToString()),
                    new PropertyWithValue("ShowCurrSums", true.ToString()),
                    new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                };
            }

            // The number passed to new(n) is only the list's starting capacity, and here it
            // matches the entry count.
            _barButtonGoodsOperationsJournal.PropertyWithValues = new(2)
            {                
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
            };

            // This mirrors the condition used at creation, because the retail journal button is
            // absent for MTIncome documents.
            if (!_isMTIncomeDoc)
            {
                _barButtonGoodsRetailOperationJournal.PropertyWithValues = new(2)
                {
                    new PropertyWithValue("DocISN", PO.ISN.ToString()),
                    new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                };
            }

            // Only the partner journal and the by-parties journal send ShowLinks.
            _barButtonPartnerOperationJournal.PropertyWithValues = new(3)
            {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                new PropertyWithValue("ShowLinks", true.ToString())
            };


            // ShowParties and ForByPartiesJournal are what separate this journal from the plain
            // goods operations journal, which uses the same data provider.
            _barButtonGoodsOperationsByPartiesJournal.PropertyWithValues = new(5)
            {
                new PropertyWithValue("DocISN", PO.ISN.ToString()),
                new PropertyWithValue("ShowLinks", true.ToString()),
                new PropertyWithValue("AdditionalCaption", GetReportsAdditionalCaption()),
                new PropertyWithValue("ShowParties", true.ToString()),
                new PropertyWithValue("ForByPartiesJournal", true.ToString()),
            };

        }

        /// <summary>
        /// Обработчик события "нажатие по кнопке "Печать этикетки"
        /// </summary>
        /// <param name="sender">отправитель</param>
        /// <param name="e">аргументы события</param>
        protected void BarButtonPrintLabel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // When _mtIncomeList is empty, the click does nothing.
            if (_mtIncomeList.Count > 0)
            {
                StoreRequest request = new StoreRequest();
                // A new StoreRequest is filled from the window through FillDocument before the
                // dialog opens.
                FillDocument(request);

                // The dialog receives this window and the current document, with null as its third
                // argument, and Invoke then runs it.
                PrintLabelDialog printLabelDialog = new PrintLabelDialog(this, PO, null);
                printLabelDialog.Invoke();
            }
        }
    }
}
