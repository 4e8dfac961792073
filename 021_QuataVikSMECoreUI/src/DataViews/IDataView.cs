/*
 * Declares the contract for a grid-backed data view built on IView. It covers data loading around
 * a grid or panel, applying definitions and settings, permission flags, record commands, print
 * preview and XML export, ribbons, dialogs, progress display, a transactions panel and card
 * templates. Any member added here without a body must then be implemented by every implementing
 * class.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.Caches;
using QuataVik.SME.Core.UI.MetaData;
using DevExpress.Xpf.Grid;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using QuataVik.SME.Common.Models.Data;
using Quatavik.PrintTemplates2;
using DevExpress.Mvvm;

namespace QuataVik.SME.Core.UI.DataViews
{
    /// <summary>
    /// Inheriting IView means implementers must also supply IView's members, such as LoadData and
    /// Columns.
    /// </summary>
    public interface IDataView : IView
    {
        DataViewPanel DVP { get; set; }

        string ReportTitle();
        string CaptionToolTip();
        ToolTip ToolTipContent(object sender);

        /// <summary>
        /// These match the single methods of IMagneticCardReadable and IScanable. IDataView does
        /// not inherit those interfaces, so an is IScanable test succeeds only for classes that
        /// list it themselves.
        /// </summary>
        void OnMagneticCardReader(string mcrData);
        void OnScanner(string scannerData);

        void OnF2();
        void ApplyDefaultDataViewDefinition();
        void ApplyDataViewDefinitionParameters();
        /// <summary>
        /// Default values of optional parameters are compiled into each call site, so Show() is
        /// read as Show(false, true, null, false), and changing a default needs callers rebuilt.
        /// </summary>
        bool Show(bool useParamValues = false, bool openAsChild = true, Window owner = null, bool withoutShowDialog = false);
        void BeforeApplyDataViewDefinition(QuataVik.SME.Core.UI.MetaData.DataViewDefinition dvd);
        void ApplyDataViewDefinition(DataViewDefinition dvd);
        void ApplyDataViewDefinition(string name);
        void ApplySettings(DataViewSetting dvs);

        DataViewDefinition DVD { get; }

        /// <summary>
        /// BeforeLoadData and AfterLoadData each come in a DataViewPanel overload and a GridControl
        /// overload; the compile-time type of the argument picks which one runs.
        /// </summary>
        void BeforeLoadData(DataViewPanel dvp);
        void AddDirectoryLinksToColumns(DataViewPanel dvp);
        void BeforeLoadData(GridControl grid);
        void AfterLoadData(DataViewPanel dvp);
        void AfterLoadData(GridControl grid);

        void FillData(object filledList);

        void LoadReferenceColumns(object key = null);

        List<object> MatchedRows(object key);

        /// <summary>
        /// Overload choice goes by static type. A List&lt;object&gt; argument calls the list
        /// overload, but the same list passed as object calls this single-key version.
        /// </summary>
        List<int> LoadUpdatedRows(object key, DataViewPanel dvp);

        List<int> LoadUpdatedRows(List<object> keys, DataViewPanel dvp);

        short ProviderType { get; }
        bool ColHeadersIn2Lines { get; set; }
        List<ViewColumn> PotentiallyColumns { get; }
        bool AllowChangeSorting { get; }
        bool AllowChangeGrouping { get; }
        PropertyInfo GetPropertyInfo(string propertyName);
        Type RowType { get; }

        bool IsUpdatable { get; }
        bool AllowAdd { get; }
        bool AllowEdit { get; }
        bool AllowView { get; }
        bool AllowDelete { get; }
        bool AllowEditSelected { get; }
        bool AllowDeleteSelected { get; }
        bool AllowCreateCopy { get; }
        bool AllowPreview { get; }
        bool AllowExport { get; }
        bool ExistExchangeableRow { get; }
        bool AllowDocumentHistory { get; }
        LoadIndication LoadingIndication { get; }
        bool DialogSupported { get; }
        bool RefreshSupported { get; }
        int SearchDelay { get; }
        ImageSource HeaderImage { get; set; }

        #region CRUD

        void Add();
        void Edit();
        void View();
        void Delete();

        void EditSelected();
        void DeleteSelected();
        void CreateCopy();

        void DocumentHistory();
        
        #endregion CRUD

        #region Export

        /// <summary>
        /// mode is nullable here, so omitting it passes null, unlike Preview, where a PrintMode is
        /// required.
        /// </summary>
        void PreviewSelected(List<int> rows, PrintMode? mode = null, TemplatesCacheRow template = null, bool insertPageBreaks = true);
        void Preview(int rowHandle, PrintMode mode, TemplatesCacheRow template = null);
        DataViewPrintDescriptor PreviewDescriptor();

        IReadOnlyList<TemplatesCacheRow> PrintTemplates();
        TemplatesCacheRow DefaultPrintTemplate();

        void ExportToXML(string fileName, object rowObject);        
        
        #endregion Export
        AsRibbon PanelRibbon { get; }
        AsRibbon ContextRibbon { get; }
        void InitContextFunctions();
        void InitCoreContextFunctions();
        void InitPanelRibbonFunctions();
        string GetDefaultFunction();
        bool ShowDialog(bool useParamValues, bool isRefreshMode, Window owner);
        List<AsFormatting> ConditionalFormattingList { get; }
        DataViewParametersDialogWindow CreateDialog(bool useParamValues, bool isRefreshMode);
        void ShowProgressWindow(DataViewPanel dvp);
        void ShowProgressWindowInside(DataViewPanel dvp);
        void StopExecution();

        void ShowTransactions(bool showAtRight);
        Control CreateTransactionsControl();

        bool AllowShowTransactions { get; }
        bool ShowTransactionsOnOpen { get; }
        string TransactionsPanelCaption { get; }
        string TransactionsControlDefaultPosition { get; }
        /// <summary>
        /// Both ref parameters must be definitely assigned before the call. Callers read them back
        /// afterwards, and they still hold the passed values unless the implementation assigns new
        /// ones.
        /// </summary>
        void SetTransactionsPanelsDefaultSize(ref double totalsPanelHeight, ref double totalsPanelRightWidth);
        void TransactionsPanelRibbonSettings(ref string ribbonCommandCaption, ref ImageSource smallImage, ref ImageSource largeImage);

        bool CardViewAllowed();
        DataTemplate GetCardTemplate();
        DataTemplate GetCardPrintTemplate();
        DataTemplate GetCardHeaderTemplate();
        byte[] GetImageForPrinting(string columnName, object row);
    }
}
