using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Extensions;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Printing;

namespace QuataVik.SME.Core.UI
{
    /// <summary>
    /// Основная базовая панель для экранов, поддерживающих работу с ribbon
    /// </summary>
    public class RibbonSupportedPanelBase : DocumentPanel
    {
        #region Enums

        /// <summary>
        /// Отображает способ объединения элементов ribbon
        /// </summary>
        public enum MergingType
        {
            /// <summary>
            /// Объединяет элементы ribbon по имени
            /// </summary>
            WithName = 0,

            /// <summary>
            /// Объединяет элементы ribbon по MergingProperties
            /// </summary>
            WithMergingProperties
        }

        #endregion

        #region Class Variables and Properties

        protected BarButtonItem _bExportXlsX;
        protected BarSubItem _bExportToExcel;
        protected BarCheckItem _cmdGroupPanel;
        protected BarCheckItem _cmdAutoFilter;
        protected BarButtonItem _cmdFind;
        protected BarButtonItem _cmdClearSort;
        protected BarButtonItem _btnFilterSelected;
        protected BarButtonItem _bPrintPreview;
        protected BarButtonItem _bPrint;
        protected BarButtonItem _bExportDocumentXML;
        protected BarButtonItem _bExportCsv;
        protected BarButtonItem _bExportPDF;
        protected BarButtonItem _cmdCopy;
        protected BarCheckItem _chkReportDetails;
        protected BarButtonItem _cmdSelectAll;
        protected BarButtonItem _cmdSelectMarked;
        protected BarSubItem _bSelect;
        protected BarStaticItem _statusBarCurrentRow;
        protected BarStaticItem _statusBarSelectedRows;
        protected BarStaticItem _statusBarCompanyName;
        protected readonly bool _allowHomePanel;

        /// <summary>
        /// Основная панель инструментов
        /// </summary>
        public BarManager BarManager { get; protected set; }

        /// <summary>
        /// Основная панель элементов
        /// </summary>
        public RibbonControl RibbonControl { get; protected set; }

        /// <summary>
        /// Категория страниц
        /// </summary>
        public RibbonDefaultPageCategory RibbonDefaultPageCategory { get; protected set; }

        /// <summary>
        /// Основная группа страниц
        /// </summary>
        protected RibbonPageGroup RibbonPageGroupRecords { get; set; }

        /// <summary>
        /// Вторичная группа страниц
        /// </summary>
        protected RibbonPageGroup RibbonPageGroupDocument { get; set; }

        /// <summary>
        /// Строка статуса
        /// </summary>
        protected RibbonStatusBarControl RibbonStatusBar { get; set; }

        /// <summary>
        /// Менеджер расположения панели
        /// </summary>
        protected DockLayoutManager DetailLayoutManager { get; set; }

        /// <summary>
        /// Панель детализации
        /// </summary>
        public LayoutPanel DetailsPanel { get; set; }

        /// <summary>
        /// Панель Итоги
        /// </summary>
        protected LayoutPanel TotalsPanel { get; set; }

        /// <summary>
        /// Прокручиваемая область просмотра документа в детализационной панели
        /// </summary>
        protected FlowDocumentScrollViewer DetailsPanelSc { get; set; }

        /// <summary>
        /// Отображает способ объединения элементов Ribbon 
        /// </summary>
        public virtual MergingType BarItemMergingType => MergingType.WithMergingProperties;

        /// <summary>
        /// Кнопка добавления записи
        /// </summary>
        public BarButtonItem DataViewAddBarButtonItem { get; private set; }

        /// <summary>
        /// Кнопка редактирования записи
        /// </summary>
        public BarButtonItem DataViewEditBarButtonItem { get; private set; }

        /// <summary>
        /// Кнопка удаления записи
        /// </summary>
        public BarButtonItem DataViewDeleteBarButtonItem { get; private set; }

        /// <summary>
        /// Кнопка добавления документа на основе записи 
        /// </summary>
        public BarButtonItem DataViewCreateCopyBarButtonItem { get; private set; }

        /// <summary>
        /// Кнопка предварительного просмотра документа
        /// </summary>
        public BarButtonItem DataViewDocumentBarButtonItem { get; private set; }

        /// <summary>
        /// Кнопка просмотра истории объекта
        /// </summary>
        public BarButtonItem DocumentHistoryBarButtonItem { get; private set; }

        /// <summary>
        /// Кнопка перехода на экран объекта
        /// </summary>
        public BarButtonItem ShowDataViewDialogBarButtonItem { get; private set; }

        /// <summary>
        /// Кнопка обновления представления
        /// </summary>
        public BarButtonItem RefreshDataViewBarButtonItem { get; private set; }

        /// <summary>
        /// Печать и параметры печати документа с текущего представления
        /// </summary>
        public BarButtonItem PrintOptionsBarButtonItem { get; private set; }

        /// <summary>
        /// Экспорт представления из экрана детализации в MS Excel
        /// </summary>
        public BarButtonItem ExportDocumentExcelBarButtonItem { get; private set; }

        /// <summary>
        /// Экспорт представления из экрана детализации в MS Word
        /// </summary>
        public BarButtonItem ExportDocumentWordBarButtonItem { get; set; }

        /// <summary>
        /// Экспорт представления из экрана детализации в PDF
        /// </summary>
        public BarButtonItem ExportDocumentPDFBarButtonItem { get; set; }

        /// <summary>
        /// Кнопка для измнения панели детализации 
        /// </summary>
        public BarCheckItem ShowTransactionsCheckItem { get; set; }

        /// <summary>
        /// Возвращает кнопку помощи
        /// </summary>
        public BarButtonItem HelpBarButtonItem { get; protected set; }
        #endregion

        #region Constructor

        /// <summary>
        /// The constructor calls the virtual BuildBarManagerItems and BuildBarManagerUI, and
        /// through the Add helpers the virtual BarItemMergingType. These run before any derived
        /// constructor body, so overrides must not rely on fields or constructor arguments that a
        /// subclass sets itself.
        /// </summary>
        public RibbonSupportedPanelBase(bool allowHomePanel)
        {
            BarManager = new BarManager { Focusable = false };
            // Set before the build steps so that overrides of BuildBarManagerItems and
            // BuildBarManagerUI can read it. It is readonly, so this constructor is the only place
            // it can be assigned.
            _allowHomePanel = allowHomePanel;

            // The click handler is attached once, before any item is added, so every item created
            // below, and any added by overrides, raises BarManager_ItemClick. Subclasses react to
            // clicks by overriding that method, not by subscribing again.
            BarManager.ItemClick += new SafeEventHandler<ItemClickEventArgs>(BarManager_ItemClick).Handler;

            // Items must exist before the UI is built, because links made in BuildBarManagerUI
            // find their item by name through BarItemName.
            BuildBarManagerItems();

            BuildBarManagerUI();

            // The BarManager becomes the panel's content only after it is fully populated.
            Content = BarManager;
        }

        #endregion

        #region Internal/external code

        #region Bar Manager items

        /// <summary>
        /// Строит элементы основного менеджера элементов DevExpress 
        /// </summary>
        protected virtual void BuildBarManagerItems()
        {
            // The shortcuts taken in this method are Ctrl+N, E, D, Y, G, R, F2, Q, F, I, P, F8 and
            // H, plus Shift+F5, F5, F1 and Ctrl+Shift+T. An override that adds items should avoid
            // these.
            DataViewAddBarButtonItem = AddBarButtonItem("bDataViewAdd",
                QuataVik.SME.Common.Resources.NewAdd,
                ImageService.GetImage("add_16.svg"), ImageService.GetImage("add_32.svg"),
                new KeyGesture(Key.N, ModifierKeys.Control));
            DataViewEditBarButtonItem = AddBarButtonItem("bDataViewEdit",
                QuataVik.SME.Common.Resources.Edit,
                ImageService.GetImage("edit_16.svg"), ImageService.GetImage("edit_32.svg"),
                new KeyGesture(Key.E, ModifierKeys.Control));
            DataViewDeleteBarButtonItem = AddBarButtonItem("bDataViewDelete",
                QuataVik.SME.Common.Resources.Delete,
                ImageService.GetImage("delete_16.svg"), ImageService.GetImage("delete_32.svg"),
                new KeyGesture(Key.D, ModifierKeys.Control));
            DataViewCreateCopyBarButtonItem = AddBarButtonItem("bDataViewCreateCopy",
                QuataVik.SME.Common.Resources.Copy,
                ImageService.GetImage("doc_copy_16.svg"), ImageService.GetImage("doc_copy_32.svg"),
                new KeyGesture(Key.Y, ModifierKeys.Control));
            // This uses the table refresh icon while RefreshDataViewBarButtonItem uses the plain
            // refresh icon, so the two buttons are told apart by their icons.
            ShowDataViewDialogBarButtonItem = AddBarButtonItem("bShowDataViewDialog",
                QuataVik.SME.Common.Resources.ShowDialog,
                ImageService.GetImage("table_refresh_16.svg"), ImageService.GetImage("table_refresh_32.svg"),
                new KeyGesture(Key.G, ModifierKeys.Control));
            RefreshDataViewBarButtonItem = AddBarButtonItem("bRefreshDataView",
                QuataVik.SME.Common.Resources.Refresh,
                ImageService.GetImage("refresh_16.svg"), ImageService.GetImage("refresh_32.svg"),
                new KeyGesture(Key.R, ModifierKeys.Control));
            // This item has no glyphs, only a caption and Ctrl+F2.
            _bExportXlsX = AddBarButtonItem("bExportXlsX",
                QuataVik.SME.Common.Resources.ExportToExcel,
                null, null,
                new KeyGesture(Key.F2, ModifierKeys.Control));
            // The sub item has no shortcut of its own and works as the Excel export menu.
            _bExportToExcel = AddBarSubItem("bExportToExcel",
                QuataVik.SME.Common.Resources.ExportToExcel,
                ImageService.GetImage("table_export_excel_16.svg"), ImageService.GetImage("table_export_excel_32.svg"));
            // Only the group panel toggle and the clear-sort button are created without a shortcut
            // among the grid commands.
            _cmdGroupPanel = AddBarCheckItem("cmdGroupPanel",
                QuataVik.SME.Common.Resources.Grouping,
                ImageService.GetImage("group_panel_16.svg"), ImageService.GetImage("group_panel_32.svg"));
            _cmdAutoFilter = AddBarCheckItem("cmdAutoFilter",
                QuataVik.SME.Common.Resources.ShowFilterRow,
                ImageService.GetImage("table_filter_row_16.svg"), ImageService.GetImage("table_filter_row_32.svg"),
                new KeyGesture(Key.Q, ModifierKeys.Control));
            _cmdFind = AddBarButtonItem("cmdFind",
                QuataVik.SME.Common.Resources.Find,
                ImageService.GetImage("find_16.svg"), ImageService.GetImage("find_32.svg"),
                new KeyGesture(Key.F, ModifierKeys.Control));
            _cmdClearSort = AddBarButtonItem("cmdClearSort",
                QuataVik.SME.Common.Resources.ClearSortShort,
                ImageService.GetImage("sort_clear_all_16.svg"), ImageService.GetImage("sort_clear_all_32.svg"));
            _btnFilterSelected = AddBarButtonItem("btnFilterSelected",
                QuataVik.SME.Common.Resources.FilterSelected,
                ImageService.GetImage("Filter_selected_16.svg"), ImageService.GetImage("Filter_selected_32.svg"),
                new KeyGesture(Key.I, ModifierKeys.Control));
            // Shift+F5 previews the grid, while plain F5 is used by DataViewDocumentBarButtonItem,
            // which has the same caption. A new shortcut must not reuse either of them.
            _bPrintPreview = AddBarButtonItem("bPrintPreview",
                QuataVik.SME.Common.Resources.PrintPreview,
                ImageService.GetImage("table_preview_16.svg"), ImageService.GetImage("table_preview_32.svg"),                
                new KeyGesture(Key.F5, ModifierKeys.Shift));
            _bPrint = AddBarButtonItem("bPrint",
                QuataVik.SME.Common.Resources.Print,
                ImageService.GetImage("print_16.svg"), ImageService.GetImage("print_32.svg"),
                new KeyGesture(Key.P, ModifierKeys.Control));
            PrintOptionsBarButtonItem = AddBarButtonItem("bPrintOptions",
                QuataVik.SME.Common.Resources.PreviewOptions,
                ImageService.GetImage("page_setup_16.svg"), ImageService.GetImage("page_setup_32.svg"));
            // This item shares the PrintPreview caption with _bPrintPreview but uses the document
            // icon and plain F5.
            DataViewDocumentBarButtonItem = AddBarButtonItem("bDataViewDocument",
                QuataVik.SME.Common.Resources.PrintPreview,
                ImageService.GetImage("doc_preview_16.svg"), ImageService.GetImage("doc_preview_32.svg"),
                new KeyGesture(Key.F5));
            ExportDocumentExcelBarButtonItem = AddBarButtonItem("bExportDocumentExcel",
                QuataVik.SME.Common.Resources.ExportToExcel,
                ImageService.GetImage("doc_export_excel_16.svg"), ImageService.GetImage("doc_export_excel_32.svg"),
                new KeyGesture(Key.F8, ModifierKeys.Control));
            DocumentHistoryBarButtonItem = AddBarButtonItem("bDocumentHistory",
                QuataVik.SME.Common.Resources.History,
                ImageService.GetImage("history_16.svg"), ImageService.GetImage("history_32.svg"),
                new KeyGesture(Key.H, ModifierKeys.Control));
            // The item is created with no glyphs, and the branch below assigns them. The caption
            // and the glyph depend on different conditions: SOLVIBEX gets its own caption, while
            // both QuataVik and SOLVIBEX get the row-details glyph.
            ShowTransactionsCheckItem = AddBarCheckItem("cmdShowTransactions",
                Settings.SystemType == SystemTypes.SOLVIBEX? QuataVik.SME.Common.Resources.ViewMoreDetails : QuataVik.SME.Common.Resources.ViewTrans, null, null,
                new KeyGesture(Key.T, ModifierKeys.Control | ModifierKeys.Shift));
            if (Settings.SystemType == SystemTypes.QuataVik || Settings.SystemType == SystemTypes.SOLVIBEX)
            {
                ShowTransactionsCheckItem.Glyph = ImageService.GetImage("show_row_details_16.svg");
                ShowTransactionsCheckItem.LargeGlyph = ImageService.GetImage("show_row_details_32.svg");
            }
            else
            {
                ShowTransactionsCheckItem.Glyph = ImageService.GetImage("show_transactions_16.svg");
                ShowTransactionsCheckItem.LargeGlyph = ImageService.GetImage("show_transactions_32.svg");
            }

            // F1 for help has no modifier key.
            HelpBarButtonItem = AddBarButtonItem("barButtonHelp",
                QuataVik.SME.Common.Resources.Help,
                ImageService.GetImage("help_16.svg"), ImageService.GetImage("help_32.svg"),
                new KeyGesture(Key.F1));
        }

        #endregion

        #region Bar Manager UI

        /// <summary>
        /// Строит интерфейс пользователя основного менеджера элементов DevExpress 
        /// </summary>
        protected virtual void BuildBarManagerUI()
        {
        }

        #endregion    

        #region Help methods

        /// <summary>
        /// Добавляет кнопку в BarManager 
        /// </summary>
        /// <param name="name">
        /// Имя элемента 
        /// </param>
        /// <param name="content">
        /// Значение в подписи 
        /// </param>
        /// <param name="glyph">
        /// Иконка размером 16 х 16
        /// </param>
        /// <param name="largeGlyph">
        /// Иконка размером 32 х 32
        /// </param>
        /// <param name="keyGesture">
        /// Сочетание клавиш  
        /// </param>
        /// <returns>
        /// Созданную кнопку
        /// </returns>
        protected BarButtonItem AddBarButtonItem(string name, string content, ImageSource glyph, ImageSource largeGlyph,
            KeyGesture keyGesture = null)
        {
            BarButtonItem item = new BarButtonItem
            {
                Content = content,
                Glyph = glyph,
                LargeGlyph = largeGlyph,
                KeyGesture = keyGesture
            };

            // Every item is registered under its name string, and that string is the key that
            // AddLink, AddCheckItemLink and AddSubLink look up. A link whose name does not match
            // any string passed here, for example "bDataViewAdd", finds no item.
            if (BarItemMergingType == MergingType.WithName)
            {
                // BarItemMergingType is read on each call, so an override must return the same
                // value for the whole build. Otherwise some items are registered by name and
                // others by merging properties.
                BarManager.Items.AddWithName(item, name);
            }
            else
            {
                BarManager.Items.AddWithMergingProperties(item, name);
            }

            return item;
        }

        /// <summary>
        /// Добавляет подменю в BarManager 
        /// </summary>
        /// <param name="name">
        /// Имя элемента 
        /// </param>
        /// <param name="content">
        /// Значение в подписи 
        /// </param>
        /// <param name="glyph">
        /// Иконка размером 16 х 16
        /// </param>
        /// <param name="largeGlyph">
        /// Иконка размером 32 х 32
        /// </param>
        /// <param name="keyGesture">
        /// Сочетание клавиш  
        /// </param>
        /// <returns>
        /// Созданную подменю
        /// </returns>
        protected BarSubItem AddBarSubItem(string name, string content, ImageSource glyph, ImageSource largeGlyph,
            KeyGesture keyGesture = null)
        {

            BarSubItem item = new BarSubItem
            {
                Content = content,
                Glyph = glyph,
                LargeGlyph = largeGlyph,
                KeyGesture = keyGesture
            };

            // The same registration branch as in AddBarButtonItem. The four Add helpers differ
            // only in the item type, and their merge handling has to stay in step.
            if (BarItemMergingType == MergingType.WithName)
            {
                BarManager.Items.AddWithName(item, name);
            }
            else
            {
                BarManager.Items.AddWithMergingProperties(item, name);
            }

            return item;
        }

        /// <summary>
        /// Добавляет кнопку с параметрами в BarManager 
        /// </summary>
        /// <param name="name">
        /// Имя элемента 
        /// </param>
        /// <param name="content">
        /// Значение в подписи 
        /// </param>
        /// <param name="glyph">
        /// Иконка размером 16 х 16
        /// </param>
        /// <param name="largeGlyph">
        /// Иконка размером 32 х 32
        /// </param>
        /// <param name="keyGesture">
        /// Сочетание клавиш  
        /// </param>
        /// <returns>
        /// Созданную кнопку с параметрами
        /// </returns>
        protected BarCheckItem AddBarCheckItem(string name, string content, ImageSource glyph, ImageSource largeGlyph,
            KeyGesture keyGesture = null)
        {
            BarCheckItem item = new BarCheckItem
            {
                Content = content,
                Glyph = glyph,
                LargeGlyph = largeGlyph,
                KeyGesture = keyGesture
            };

            // The same registration branch as in AddBarButtonItem, applied to check items.
            if (BarItemMergingType == MergingType.WithName)
            {
                BarManager.Items.AddWithName(item, name);
            }
            else
            {
                BarManager.Items.AddWithMergingProperties(item, name);
            }

            return item;
        }

        /// <summary>
        /// Добавляет статичную кнопку в BarManager 
        /// </summary>.
        /// <param name="name">
        /// Имя элемента 
        /// </param>
        /// <param name="content">
        /// Значение в подписи 
        /// </param>
        /// <param name="glyph">
        /// Иконка размером 16 х 16
        /// </param>
        /// <param name="largeGlyph">
        /// Иконка размером 32 х 32
        /// </param>
        /// <param name="keyGesture">
        /// Сочетание клавиш 
        /// </param>
        /// <returns>
        /// Созданную статичную кнопку
        /// </returns>
        protected BarStaticItem AddBarStaticItem(string name, string content = "", ImageSource glyph = null, ImageSource largeGlyph = null,
            KeyGesture keyGesture = null)
        {
            BarStaticItem item = new BarStaticItem
            {
                Content = content,
                Glyph = glyph,
                LargeGlyph = largeGlyph,
                KeyGesture = keyGesture
            };

            // The same registration branch as in AddBarButtonItem, applied to static items.
            if (BarItemMergingType == MergingType.WithName)
            {
                BarManager.Items.AddWithName(item, name);
            }
            else
            {
                BarManager.Items.AddWithMergingProperties(item, name);
            }

            return item;
        }

        /// <summary>
        /// This is empty in the base class. Derived panels override it to dispatch clicks for every
        /// item registered in this BarManager.
        /// </summary>
        protected virtual void BarManager_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// Добавляет страницу в RibbonDefaultPageCategory 
        /// </summary>
        /// <param name="name">
        /// Имя страницы
        /// </param>
        /// <param name="caption">
        /// Текст Подписи
        /// </param>
        /// <returns>
        /// Созданную страницу
        /// </returns>
        protected RibbonPage CreateRibbonPage(string name, string caption)
        {
            RibbonPage page = new RibbonPage
            {
                Name = name,
                Caption = caption,
                MergeType = RibbonMergeType.MergeItems,
                CaptionTemplate = (DataTemplate)Settings.GenericResources["RibbonPageHeaderTemplate"]
            };

            // RibbonDefaultPageCategory has no value until a derived class assigns it. Calling
            // this before that assignment throws NullReferenceException.
            RibbonDefaultPageCategory.Pages.Add(page);
            return page;
        }

        /// <summary>
        /// Добавляет группу на переданную страницу
        /// </summary>
        /// <param name="page">
        /// Страница, для которой создается группа
        /// </param>
        /// <param name="name">
        /// Имя группы 
        /// </param>
        /// <param name="caption">
        /// Текст подписи 
        /// </param>
        /// <param name="glyph">
        /// Переданная Иконка 16х16
        /// </param>
        /// <param name="allowCollapse">
        /// Может ли группа сворачиваться
        /// </param>
        /// <returns>
        /// Созданную группу
        /// </returns>
        protected static RibbonPageGroup CreateRibbonPageGroup(RibbonPage page, string name, string caption,
            ImageSource glyph = null, bool allowCollapse = false)
        {
            RibbonPageGroup group = new RibbonPageGroup()
            {
                Name = name,
                Caption = caption,
                AllowCollapse = allowCollapse,
                Glyph = glyph
            };
            // The page must not be null. The group is attached at once, so the order of calls sets
            // the order in which groups appear on the page.
            page.Groups.Add(group);
            return group;
        }

        /// <summary>
        /// Добавляет ссылку кнопки BarManager в группу
        /// </summary>
        /// <param name="group">
        /// Группа для которой создается ссылка  
        /// </param>
        /// <param name="barItemName">
        /// Имя кнопки
        /// </param>
        /// <param name="style">
        /// Стиль элемента Ribbon 
        /// </param>
        /// <param name="mergeType">
        /// Тип слияния  
        /// </param>
        protected static void AddLink(RibbonPageGroup group, string barItemName, RibbonItemStyles style = RibbonItemStyles.Default,
            BarItemMergeType mergeType = BarItemMergeType.MergeItems)
        {
            // The link carries only the item's name, so the item itself must be registered under
            // exactly this name for the link to show anything.
            BarButtonItemLink link = new BarButtonItemLink
            {
                BarItemName = barItemName,
                MergeType = mergeType
            };
            // The style is assigned only when a caller asks for one, so with Default the link
            // keeps the ribbon's own default layout.
            if(style != RibbonItemStyles.Default)
            {
                link.RibbonStyle = style;
            }
            group.ItemLinks.Add(link);
        }

        /// <summary>
        /// Добавляет ссылку checkBox кнопки BarManager в группу
        /// </summary>
        /// <param name="group">
        /// Группа для которой создается ссылка  
        /// </param>
        /// <param name="barItemName">
        /// Имя кнопки
        /// </param>
        /// <param name="style">
        /// Стиль элемента Ribbon 
        /// </param>
        /// <param name="mergeType">
        /// Тип слияния  
        /// </param>
        protected static void AddCheckItemLink(RibbonPageGroup group, string barItemName, RibbonItemStyles style = RibbonItemStyles.Default,
            BarItemMergeType mergeType = BarItemMergeType.MergeItems)
        {
            // Use this for names registered through AddBarCheckItem, such as "cmdAutoFilter" or
            // "cmdShowTransactions". AddLink creates a button link instead.
            BarCheckItemLink link = new BarCheckItemLink { BarItemName = barItemName, MergeType = mergeType };
            // The style is assigned only when it is not Default, as in AddLink.
            if (style != RibbonItemStyles.Default)
            {
                link.RibbonStyle = style;
            }
            group.ItemLinks.Add(link);
        }

        /// <summary>
        /// Добавляет кнопку разделитель в группу
        /// </summary>
        /// <param name="group">
        /// Группа в которую нужно добавить разделитеь
        /// </param>
        protected static void AddSeparator(RibbonPageGroup group)
        {
            // A separator has no name and no merge type, so it is added to the group directly.
            group.ItemLinks.Add(new BarItemLinkSeparator());
        }

        /// <summary>
        /// Добавляет ссылку subItem кнопки BarManager в группу
        /// </summary>
        /// <param name="group">
        /// Группа для которой создается ссылка  
        /// </param>
        /// <param name="barItemName">
        /// Имя кнопки 
        /// </param>
        /// <param name="style">
        /// Стиль элемента Ribbon 
        /// </param>
        /// <param name="mergeType">
        /// Тип слияния  
        /// </param>
        protected static void AddSubLink(RibbonPageGroup group, string barItemName, RibbonItemStyles style = RibbonItemStyles.Default,
            BarItemMergeType mergeType = BarItemMergeType.MergeItems)
        {
            // Use this for names registered through AddBarSubItem, such as "bExportToExcel".
            BarSubItemLink link = new BarSubItemLink { BarItemName = barItemName, MergeType = mergeType };
            // The style is assigned only when it is not Default, as in AddLink.
            if (style != RibbonItemStyles.Default)
            {
                link.RibbonStyle = style;
            }
            group.ItemLinks.Add(link);
        }

        #endregion

        #endregion
    }
}
