/*
 * Base class for reports shown in an AsReportViewer; subclasses supply the caption, name,
 * parameters and row actions. Show can first run the parameter dialog, then queues
 * ShowProgressWindow on the hosting dispatcher. ShowProgressWindow runs ExecuteDPR and
 * BeforeShowReport, and shows the panel only if BeforeShowReport returned true; UpdateData reruns
 * that path with IsUpdate set. GetContextMenu rebuilds the shared popup each time: ClearMenu
 * empties it, FillMenuFromRibbon adds the links the Allow flags permit, and FillContextMenu lets a
 * subclass add items through AddContextMenuFunction. _userFunctions, keyed by item caption, maps
 * those items back to their delegates.
 */
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Enums;
using DevExpress.Xpf.Bars;

namespace QuataVik.SME.Core.UI.Report;

public abstract class AsReport
{
    /// <summary>
    /// Parameters keyed by trimmed name. ComposeTitle reads every value here, and AddParameter
    /// throws on a duplicate name because Dictionary.Add does.
    /// </summary>
    protected readonly Dictionary<string, ReportViewerParameter> _parameters;
    /// <summary>
    /// Delegates for menu items added by a subclass, keyed by the item's caption text, so two items
    /// with the same caption cannot both carry a function. ClearMenu empties it, and so does the
    /// first AddContextMenuFunction call when no menu is set yet.
    /// </summary>
    private readonly Dictionary<string, ContextMenuFunction> _userFunctions;
    private bool _allowOperation = true;
    /// <summary>
    /// The viewer's popup being filled. It is set by GetContextMenu, ClearMenu or
    /// AddContextMenuFunction and is null until one of them runs, so AddContextMenuSeparator does
    /// nothing before that.
    /// </summary>
    private PopupMenu _myContextMenu;

    public AsReport()
    {
        _userFunctions = new Dictionary<string, ContextMenuFunction>();
        _parameters = new Dictionary<string, ReportViewerParameter>();
        // The viewer is constructed with a reference to this report before any subclass
        // constructor body runs, so values set in that body are not yet in place here.
        ReportPanel = new AsReportViewer(this);
    }

    public AsReportViewer ReportPanel { get; set; }

    public int RowsCount => ReportPanel.RowsCount();

    public virtual bool AllowRefresh { get; set; } = true;
    public abstract string Caption();
    public abstract string Name { get; }
    public string HelpId { get; set; } = "";

    /// <summary>
    /// The default lets Show proceed. Show calls this only when DialogSupported is true, always
    /// with isRefreshMode false, and a false return stops the report from being shown.
    /// </summary>
    public virtual bool ShowDialog(bool useParamValues, bool isRefreshMode)
    {
        return true;
    }

    public event StatusChangedEventHandler StatusChanged;
    /// <summary>
    /// Signature used to marshal ShowProgressWindow through Dispatcher.Invoke with the report as
    /// its single argument.
    /// </summary>
    private delegate void ShowProgressWindowDelegate(AsReport rep);

    public bool AllowOperation
    {
        get => _allowOperation;
        set => _allowOperation = value;
    }

    public virtual bool DialogSupported { get; set; }
    public virtual bool AllowAdd => false;
    public virtual bool AllowEdit => false;
    public virtual bool AllowView => false;
    public virtual bool AllowDelete => false;
    public virtual bool AllowCreateCopy => false;
    public virtual bool AllowPreview => false;
    public virtual bool AllowDocumentHistory => false;

    public virtual void Add(object rowInfo)
    {
    }

    /// <summary>
    /// Expects rowInfo to implement IRowWithISN; any other non-null object makes the cast throw. A
    /// null row is ignored, as in the other row actions below.
    /// </summary>
    public virtual void Edit(object rowInfo)
    {
        if (rowInfo != null)
        {
            var rRow = (QuataVik.SME.Common.Models.IRowWithISN)rowInfo;
            Settings.DocumentService.ShowWindow(rRow.GetDocISN(), WindowViewMode.Edit);
        }
    }

    public virtual void View(object rowInfo)
    {
        if (rowInfo != null)
        {
            var rRow = (QuataVik.SME.Common.Models.IRowWithISN)rowInfo;
            Settings.DocumentService.ShowWindow(rRow.GetDocISN(), WindowViewMode.View);
        }
    }

    /// <summary>
    /// Asks for confirmation with No as the preselected answer. Only on Yes is the document deleted
    /// and the report reloaded through UpdateData, which re-queues ShowProgressWindow.
    /// </summary>
    public virtual void Delete(object rowInfo)
    {
        if (rowInfo != null)
        {
            var rRow = (QuataVik.SME.Common.Models.IRowWithISN)rowInfo;

            if (MessageBox.Show(
                    string.Format(Common.Resources.ConfDocDel, Settings.DocumentService.GetFullCaption(rRow.GetDocType())), "",
                    MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                Settings.DocumentService.Delete(rRow.GetDocISN());

                UpdateData();
            }
        }
    }

    public virtual void CreateCopy(object rowInfo)
    {
        if (rowInfo != null)
        {
            var rRow = (QuataVik.SME.Common.Models.IRowWithISN)rowInfo;

            // CreateCopy returns the identifier of the new document, which is then opened in Copy
            // mode.
            Settings.DocumentService.ShowWindow(Settings.DocumentService.CreateCopy(rRow.GetDocISN()), WindowViewMode.Copy);
        }
    }

    public virtual void DocumentHistory(object rowInfo)
    {
        if (rowInfo != null)
        {
            var rRow = (QuataVik.SME.Common.Models.IRowWithISN)rowInfo;

            var doc = new DataViews.Reports.DocumentLog(rRow.GetDocISN());
            doc.Show(false);
        }
    }

    public virtual object CreatePreview(object rowInfo)
    {
        return null;
    }

    /// <summary>
    /// Names the menu item to treat as default. An empty result makes FillMenuFromRibbon fall back
    /// to the edit button's name, and ExecuteDefaultFunction fall back to the edit function's
    /// caption. FillMenuFromRibbon compares this value with a link's BarItemName, while FillMenu
    /// and ExecuteDefaultFunction compare it with an item's Content text.
    /// </summary>
    protected virtual string GetDefaultFunction()
    {
        return "";
    }

    public virtual string CaptionToolTip()
    {
        return Caption();
    }

    public virtual string ReportTitle()
    {
        return ComposeTitle();
    }

    /// <summary>
    /// Builds the tool-tip caption followed by one indented line per parameter flagged
    /// IncludeCaptionToolTip: three spaces, the caption, two spaces, a dash, a space, then the
    /// rendered value. Example: caption Sales and a parameter Branch with string value 01 and no
    /// DataView gives Sales, a newline, then three spaces and Branch  - "01" with the quotes.
    /// </summary>
    public string ComposeTitle()
    {
        var res = new StringBuilder();
        res.Append(CaptionToolTip());

        foreach (var param in _parameters.Values)
        {
            if (param.IncludeCaptionToolTip)
            {
                res.AppendLine();
                res.Append(new string(' ', 3));
                res.Append(param.Caption);
                res.Append("  - ");

                // Blank strings render as the All resource. With a DataView, the value is looked
                // up in ValuesList and the CommentMember at the same index is shown, falling back
                // to the quoted raw value when it is not found.
                if (param.Value is string)
                {
                    if (string.IsNullOrWhiteSpace(param.Value.ToString()))
                    {
                        res.Append(Common.Resources.All);
                    }
                    else if (param.DataView == null)
                    {
                        res.Append('"');
                        res.Append(param.Value);
                        res.Append('"');
                    }
                    else
                    {
                        // Uses an exact, case-sensitive string match. CommentMember is read at the
                        // same index, so the two lists must stay aligned.
                        var ind = param.DataView.ValuesList().FindIndex(p => p == param.Value.ToString());
                        if (ind >= 0)
                        {
                            res.Append(param.DataView.CommentMember(ind));
                        }
                        else
                        {
                            res.Append('"');
                            res.Append(param.Value);
                            res.Append('"');
                        }
                    }
                }
                else if (param.Value == null)
                {
                    // A null value shows the empty-comparison resource for the two listed date
                    // formats and All for anything else. An unset date therefore reads as empty
                    // rather than unrestricted.
                    if (param.Format.InList(["dd/MM/yy", "dd/MM/yyyy"]))
                    {
                        res.Append(Common.Resources.CompareOpEmpty);
                    }
                    else
                    {
                        res.Append(Common.Resources.All);
                    }
                }
                else if (param.Value is bool)
                {
                    res.Append(((bool)param.Value).ToYesNo());
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(param.Format))
                    {
                        res.Append(param.Value);
                    }
                    else
                    {
                        // Format applies only to IFormattable values and is passed with a null
                        // provider, so the current culture applies. Other values fall back to
                        // ToString.
                        res.Append(param.Value is IFormattable formattable ? formattable.ToString(param.Format, null) : param.Value.ToString());
                    }
                }
            }
        }

        return res.ToString();
    }

    /// <summary>
    /// Rebuilds the popup from scratch through ClearMenu. It then adds one link per enabled Allow
    /// flag, in the fixed order add, edit, preview, delete, copy, history. The link whose
    /// BarItemName equals the default function gets the DefButtonTemplate look.
    /// </summary>
    protected void FillMenuFromRibbon()
    {
        var defFunction = GetDefaultFunction();

        if (string.IsNullOrEmpty(defFunction))
        {
            // The fallback uses the edit button's Name, which is compared with BarItemName below,
            // so edit becomes the highlighted default.
            defFunction = ReportPanel.DataViewEditBarButtonItem.Name;
        }

        ClearMenu();

        if (ReportPanel.ReportContextMenu == null)
        {
            ReportPanel.ReportContextMenu = new PopupMenu();
        }

        if (AllowAdd)
        {
            var lnkAdd = (BarButtonItemLink)ReportPanel.DataViewAddBarButtonItem.CreateLink();
            if (defFunction == lnkAdd.BarItemName)
            {
                // The template is set on the link's underlying bar item, not on the link itself.
                lnkAdd.Item.ContentTemplate = (DataTemplate)Settings.GenericResources["DefButtonTemplate"];
            }
            ReportPanel.ReportContextMenu.ItemLinks.Add(lnkAdd);
        }

        if (AllowEdit)
        {
            var lnkView = (BarButtonItemLink)ReportPanel.DataViewEditBarButtonItem.CreateLink();
            if (defFunction == lnkView.BarItemName)
            {
                lnkView.Item.ContentTemplate = (DataTemplate)Settings.GenericResources["DefButtonTemplate"];
            }
            ReportPanel.ReportContextMenu.ItemLinks.Add(lnkView);
        }

        if (AllowPreview)
        {
            var lnkPreview = (BarButtonItemLink)ReportPanel.DataViewDocumentBarButtonItem.CreateLink();
            if (defFunction == lnkPreview.BarItemName)
            {
                lnkPreview.Item.ContentTemplate = (DataTemplate)Settings.GenericResources["DefButtonTemplate"];
            }
            ReportPanel.ReportContextMenu.ItemLinks.Add(lnkPreview);
        }

        if (AllowDelete)
        {
            var lnkDel = (BarButtonItemLink)ReportPanel.DataViewDeleteBarButtonItem.CreateLink();
            if (defFunction == lnkDel.BarItemName)
            {
                lnkDel.Item.ContentTemplate = (DataTemplate)Settings.GenericResources["DefButtonTemplate"];
            }
            ReportPanel.ReportContextMenu.ItemLinks.Add(lnkDel);
        }

        if (AllowCreateCopy)
        {
            var lnkCreateCopy = (BarButtonItemLink)ReportPanel.DataViewCreateCopyBarButtonItem.CreateLink();
            if (defFunction == lnkCreateCopy.BarItemName)
            {
                lnkCreateCopy.Item.ContentTemplate = (DataTemplate)Settings.GenericResources["DefButtonTemplate"];
            }
            ReportPanel.ReportContextMenu.ItemLinks.Add(lnkCreateCopy);
        }

        // Document history is never offered in the BusinessProcess system type. When it is
        // offered, a separator comes before it.
        if (Settings.SystemType != SystemTypes.BusinessProcess && AllowDocumentHistory)
        {
            var docHistory = (BarButtonItemLink)ReportPanel.DocumentHistoryBarButtonItem.CreateLink();
            if (defFunction == docHistory.BarItemName)
            {
                docHistory.Item.ContentTemplate = (DataTemplate)Settings.GenericResources["DefButtonTemplate"];
            }

            AddContextMenuSeparator();
            ReportPanel.ReportContextMenu.ItemLinks.Add(docHistory);
        }
    }

    /// <summary>
    /// Order matters here: ribbon links first, then a separator, then the subclass items. After
    /// that, any item whose Content text equals the default function name is highlighted. The loop
    /// relies on _myContextMenu having been set by FillMenuFromRibbon through ClearMenu.
    /// </summary>
    public void FillMenu(object rowInfo)
    {
        FillMenuFromRibbon();
        AddContextMenuSeparator();
        FillContextMenu(rowInfo);

        foreach (BarItemLink item in _myContextMenu.ItemLinks)
        {
            if (item.Item != null && item.Item.Content.ToString() == GetDefaultFunction())
            {
                item.Item.ContentTemplate = (DataTemplate)Settings.GenericResources["DefButtonTemplate"];
            }
        }
    }

    protected virtual void FillContextMenu(object rowInfo)
    {
    }

    #region parameters

    /// <summary>
    /// Blank names throw. The name is trimmed before it is used as the key, so " Date " and "Date"
    /// collide and the second Add throws ArgumentException.
    /// </summary>
    protected void AddParameter(string name, string caption, object defaultValue, string format = "", bool includeCaptionToolTip = true, IDropDownView dataView = null)
    {
        if (string.IsNullOrWhiteSpace(name))
        {
            throw new InvalidOperationException("Parameter name is empty.");
        }

        var param = new ReportViewerParameter
        {
            Name = name.Trim(),
            Caption = caption,
            Value = defaultValue,
            Format = format,
            IncludeCaptionToolTip = includeCaptionToolTip,
            DataView = dataView
        };
        _parameters.Add(param.Name, param);
    }

    #endregion

    #region UI Work

    public void Show(bool useParamValues = false, bool openAsChild = true)
    {
        try
        {
            // The dialog runs only when DialogSupported is true; otherwise the report is shown
            // directly. Any exception, including one from the dialog, goes to
            // Settings.ErrorHandler.
            if ((DialogSupported && ShowDialog(useParamValues, false)) || (!DialogSupported))
            {
                ReportPanel.Caption = Caption();
                ReportPanel.ToolTip = CaptionToolTip();
                ReportPanel.ShowInner = openAsChild;
                // Dispatcher.Invoke waits for completion but runs at ApplicationIdle priority, so
                // the load starts only after pending higher-priority work on the hosting
                // dispatcher.
                Settings.HostingEnvironment.Dispatcher.Invoke(new ShowProgressWindowDelegate(ShowProgressWindow),
                    DispatcherPriority.ApplicationIdle, this);
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }

    /// <summary>
    /// Returns BeforeShowReport's result, or false when it throws, after reporting the error. The
    /// finally block always resets the cursor and adds a single caption row when RepRows is still
    /// empty.
    /// </summary>
    public bool BeforeLoadWrapper()
    {
        try
        {
            return BeforeShowReport();
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
        finally
        {
            Mouse.OverrideCursor = null;
            if (ReportPanel.RepRows.Count == 0)
            {
                ReportPanel.AddString("Report is empty!", AsRepRowStyle.CaptionRow);
            }
        }

        return false;
    }

    /// <summary>
    /// Hook run before BeforeShowReport on every load and reload; the default does nothing.
    /// </summary>
    public virtual void ExecuteDPR()
    {
    }

    /// <summary>
    /// The wait cursor is set before ExecuteDPR and cleared in finally. BeforeLoadWrapper also
    /// clears it, so the cursor is already reset by the time ReportPanel.Show runs.
    /// </summary>
    private void ShowProgressWindow(AsReport rep)
    {
        try
        {
            Mouse.OverrideCursor = Cursors.Wait;
            ExecuteDPR();
            if (BeforeLoadWrapper())
            {
                ReportPanel.Show();
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
        finally
        {
            Mouse.OverrideCursor = null;
        }
    }

    /// <summary>
    /// Raises StatusChanged with this report as the sender; without subscribers nothing happens.
    /// </summary>
    public void ShowStatus(string message)
    {
        StatusChanged?.Invoke(this, message);
    }

    /// <summary>
    /// Subclass hook run on each load; returning false keeps ReportPanel.Show from being called.
    /// </summary>
    public virtual bool BeforeShowReport()
    {
        return true;
    }

    /// <summary>
    /// Set to true by UpdateData and never reset in this class.
    /// </summary>
    public bool IsUpdate { get; set; }
    public bool IsCanceled { get; set; }

    #endregion

    #region functions

    /// <summary>
    /// Resets the popup, fills it through FillMenu, then trims one leading and one trailing
    /// separator. For example, when no Allow flag is set, the separator FillMenu adds would
    /// otherwise be first. Only one separator is trimmed at each end.
    /// </summary>
    public void GetContextMenu(object rowInfo)
    {
        if (ReportPanel.ReportContextMenu == null)
        {
            ReportPanel.ReportContextMenu = new PopupMenu();
        }
        _myContextMenu = ReportPanel.ReportContextMenu;
        _myContextMenu.ItemLinks.Clear();

        FillMenu(rowInfo);

        if (_myContextMenu != null && _myContextMenu.ItemLinks.Count > 0)
        {
            if (_myContextMenu.ItemLinks[^1] is BarItemLinkSeparator)
            {
                _myContextMenu.ItemLinks.RemoveAt(_myContextMenu.ItemLinks.Count - 1);
            }
        }

        if (_myContextMenu != null && _myContextMenu.ItemLinks.Count > 0)
        {
            if (_myContextMenu.ItemLinks[0] is BarItemLinkSeparator)
            {
                _myContextMenu.ItemLinks.RemoveAt(0);
            }
        }
    }

    /// <summary>
    /// Empties the popup and the caption-to-delegate map, and removes every BarManager item tagged
    /// UserFunction. The index advances only when nothing was removed, because RemoveAt shifts
    /// later items down.
    /// </summary>
    public void ClearMenu()
    {
        if (ReportPanel.ReportContextMenu == null)
        {
            ReportPanel.ReportContextMenu = new PopupMenu();
        }
        _myContextMenu = ReportPanel.ReportContextMenu;
        _myContextMenu.ItemLinks.Clear();
        _userFunctions.Clear();

        for (var i = 0; i < ReportPanel.BarManager.Items.Count;)
        {
            if (ReportPanel.BarManager.Items[i].Tag != null && ReportPanel.BarManager.Items[i].Tag.ToString() == "UserFunction")
            {
                ReportPanel.BarManager.Items.RemoveAt(i);
            }
            else
            {
                i++;
            }
        }
    }

    public void AddContextMenuSeparator()
    {
        _myContextMenu?.ItemLinks.Add(new BarItemLinkSeparator());
    }

    /// <summary>
    /// If called before any menu setup, it claims the viewer's popup and clears it first. A
    /// non-null func is registered under the caption, so a duplicate caption throws
    /// ArgumentException from Dictionary.Add. Its click goes through SafeEventHandler to
    /// ExecuteUserFunction. A link is added to the popup whether or not func is given.
    /// </summary>
    public void AddContextMenuFunction(string itemCaption, ContextMenuFunction func, ImageSource imgSource = null, bool isRibbonFunction = false, bool isEnabled = true)
    {
        if (_myContextMenu == null)
        {
            if (ReportPanel.ReportContextMenu == null)
            {
                ReportPanel.ReportContextMenu = new PopupMenu();
            }
            _myContextMenu = ReportPanel.ReportContextMenu;
            _myContextMenu.ItemLinks.Clear();
            _userFunctions.Clear();
        }

        var buttonItem = new BarButtonItem
        {
            IsEnabled = isEnabled,
            Content = itemCaption.ToString()
        };
        if (imgSource != null)
        {
            buttonItem.Glyph = imgSource;
        }

        if (func != null)
        {
            _userFunctions.Add(itemCaption, func);
            buttonItem.Tag = "UserFunction";
            ReportPanel.BarManager.Items.Add(buttonItem);
            buttonItem.ItemClick += new SafeEventHandler<RoutedEventArgs>(ExecuteUserFunction).Handler;
        }

        if (isRibbonFunction)
        {
            buttonItem.Tag = "SYS";
        }
        else
        {
            buttonItem.Tag = "";
        }

        _myContextMenu.ItemLinks.Add(buttonItem.CreateLink());
    }

    public object ActiveRowInfo()
    {
        return ReportPanel.ActiveRowInfo();
    }

    /// <summary>
    /// Resolves the clicked item by its caption. A caption matching a standard viewer function
    /// clicks that function's item. Any other caption runs the stored delegate on the active row
    /// through the viewer's dispatcher, wrapped by ReportMenuItem. A caption without a registered
    /// delegate just refocuses the viewer.
    /// </summary>
    public void ExecuteUserFunction(object sender, RoutedEventArgs e)
    {
        try
        {
            var buttonItem = sender as BarButtonItem;
            if (_userFunctions.ContainsKey(buttonItem.Content.ToString()) && _userFunctions[buttonItem.Content.ToString()] != null)
            {
                var strCaption = buttonItem.Content.ToString();
                if (strCaption == ReportPanel.AddFunction.Item.Content.ToString())
                {
                    ReportPanel.AddFunction.Item.PerformClick();
                }
                else if (strCaption == ReportPanel.EditFunction.Item.Content.ToString())
                {
                    ReportPanel.EditFunction.Item.PerformClick();
                }
                else if (strCaption == ReportPanel.CreateCopyFunction.Item.Content.ToString())
                {
                    ReportPanel.CreateCopyFunction.Item.PerformClick();
                }
                else if (strCaption == ReportPanel.DeleteFunction.Item.Content.ToString())
                {
                    ReportPanel.DeleteFunction.Item.PerformClick();
                }
                else if (strCaption == ReportPanel.PreviewFunction.Item.Content.ToString())
                {
                    ReportPanel.PreviewFunction.Item.PerformClick();
                }
                else if (Settings.SystemType != SystemTypes.BusinessProcess && buttonItem.Content.ToString() == ReportPanel.DocumentHistoryFunction.Item.Content.ToString())
                {
                    ReportPanel.DocumentHistoryFunction.Item.PerformClick();
                }
                else
                {
                    var availableObj = new ReportMenuItem(_userFunctions[buttonItem.Content.ToString()]);
                    if (availableObj != null)
                    {
                        // Runs the wrapper on the viewer's dispatcher and waits, passing the
                        // active row as the single argument.
                        ReportPanel.Dispatcher.Invoke(availableObj.Invoker(), ReportPanel.ActiveRowInfo());
                    }
                }
            }
            else
            {
                ReportPanel.SetFocus();
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }

    /// <summary>
    /// Rebuilds the menu first so _userFunctions holds the current subclass delegates, then
    /// dispatches by caption. Without a default name it returns when neither view nor edit is
    /// allowed, and otherwise uses the edit caption. For example, AllowView true and AllowEdit
    /// false ends in ReportPanel.View().
    /// </summary>
    public void ExecuteDefaultFunction()
    {
        FillMenu(ReportPanel.ActiveRowInfo());

        var defFunc = GetDefaultFunction();
        if (string.IsNullOrEmpty(defFunc))
        {
            if (!(AllowView || AllowEdit))
            {
                return;
            }

            defFunc = ReportPanel.EditFunction.Item.Content.ToString();
        }

        try
        {
            switch (defFunc)
            {
                case var value when value == ReportPanel.AddFunction.Item.Content.ToString():
                    ReportPanel.AddFunction.Item.PerformClick();
                    break;
                case var value when value == ReportPanel.EditFunction.Item.Content.ToString():
                    {
                        if (AllowEdit)
                        {
                            ReportPanel.Edit();
                        }
                        else if (AllowView)
                        {
                            ReportPanel.View();
                        }
                        break;
                    }
                case var value when value == ReportPanel.CreateCopyFunction.Item.Content.ToString():
                    ReportPanel.CreateCopyFunction.Item.PerformClick();
                    break;
                case var value when value == ReportPanel.DeleteFunction.Item.Content.ToString():
                    ReportPanel.DeleteFunction.Item.PerformClick();
                    break;
                case var value when value == ReportPanel.PreviewFunction.Item.Content.ToString():
                    ReportPanel.PreviewFunction.Item.PerformClick();
                    break;
                // History is matched only outside BusinessProcess. There, a history caption falls
                // through to default and runs only if a user function has the same caption.
                case var value when Settings.SystemType != SystemTypes.BusinessProcess && value == ReportPanel.DocumentHistoryFunction.Item.Content.ToString():
                    ReportPanel.DocumentHistoryFunction.Item.PerformClick();
                    break;
                default:
                    {
                        // A caption with no registered delegate does nothing.
                        if (_userFunctions.TryGetValue(defFunc, out var availableAction))
                        {
                            var availableObj = new ReportMenuItem(availableAction);
                            if (availableObj != null)
                            {
                                ReportPanel.Dispatcher.Invoke(availableObj.Invoker(), ReportPanel.ActiveRowInfo());
                            }
                        }
                        break;
                    }
            }
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }

    #endregion

    #region notifications

    /// <summary>
    /// Reload path: skips Show's dialog and caption setup, sets IsUpdate, and reruns
    /// ShowProgressWindow at ApplicationIdle.
    /// </summary>
    public void UpdateData()
    {
        try
        {
            IsUpdate = true;

            Settings.HostingEnvironment.Dispatcher.Invoke(new ShowProgressWindowDelegate(ShowProgressWindow),
                DispatcherPriority.ApplicationIdle, this);
        }
        catch (Exception ex)
        {
            Settings.ErrorHandler(ex, true);
        }
    }

    #endregion

    /// <summary>
    /// ComposeTitle renders Value by its runtime type. DataView, when set, maps string values to
    /// display text, and Format applies to formattable values and selects the empty text for null
    /// dates.
    /// </summary>
    public class ReportViewerParameter
    {
        public string Name { get; set; } = "";
        public string Caption { get; set; } = "";
        public object Value { get; set; }
        public IDropDownView DataView { get; set; }
        public string Format { get; set; } = "";
        public bool IncludeCaptionToolTip { get; set; } = true;
    }

    #region DEF Resources

    /// <summary>
    /// Signature of StatusChanged, raised by ShowStatus with the report as sender.
    /// </summary>
    public delegate void StatusChangedEventHandler(object sender, string msg);

    #endregion
}
