/*
 * Lets a user build a sort order of up to eight columns, each ascending or descending, and read it
 * back as a list of ColumnOrder. The constructor builds eight rows of paired combo boxes.
 * Configure(List<string>) must run first, with IDV set, to fill the shared column list.
 * Configure(List<ColumnOrder>) and Reset load selections from that list, and GetOrder maps them
 * back to names. Rows fill from the top, and only the row after the last chosen column stays open
 * for input. The selection handler keeps that rule as the user edits, and a flag mutes it whenever
 * the code sets selections itself.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Core.UI.DataViews;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation;
using DevExpress.Xpf.LayoutControl;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

#nullable disable
namespace QuataVik.SME.Core.UI.Controls
{
  public partial class DataViewColumnsOrderControl : UserControl
  {
    private const int _rowCount = 8;
    /// <summary>
    /// Column pickers and their direction pickers are parallel arrays indexed by row, and each
    /// control's Tag holds the same row number.
    /// </summary>
    private readonly ComboBoxEdit[] _cbColumns;
    private readonly ComboBoxEdit[] _cbColumnsOrder;
    /// <summary>
    /// Shared by all eight column pickers as ItemsSource, so a picker's SelectedIndex indexes
    /// straight into this list. Entry 0 is the "not selected" placeholder.
    /// </summary>
    private List<DataViewColumnsOrderControl.ColumnDesc> _columns;
    /// <summary>
    /// While false, ColumnsSelectedIndexChanged returns at once, so selections set by code do not
    /// trigger the row enable/clear cascade.
    /// </summary>
    private bool _handleSelectedIndexChanged;

    /// <summary>
    /// Must be assigned before Configure, Reset or any selection change, since those read its
    /// columns and AllowChangeSorting.
    /// </summary>
    public IDataView IDV { get; set; }

    public DataViewColumnsOrderControl()
    {
      this.InitializeComponent();
      // Counts the children declared in XAML, so the generated rows can be inserted ahead of them.
      int childCount = ((Panel) this.lcOrderBy).Children.Count;
      this._cbColumns = new ComboBoxEdit[8];
      this._cbColumnsOrder = new ComboBoxEdit[8];
      for (int i = 0; i <= 7; ++i)
      {
        LayoutGroup layoutGroup = new LayoutGroup()
        {
          Orientation = Orientation.Horizontal,
          View = LayoutGroupView.Group
        };
        LayoutItem layoutItem = new LayoutItem();
        // The first row gets its own label and every later row shares a second one.
        if (i == 0)
          layoutItem.Label = (object) QuataVik.SME.Common.Resources.SortBy1;
        else
          layoutItem.Label = (object) QuataVik.SME.Common.Resources.SortBy2;
        ((Panel) layoutGroup).Children.Add((UIElement) layoutItem);
        this._cbColumns[i] = new ComboBoxEdit();
        layoutItem.Content = (UIElement) this._cbColumns[i];
        ((FrameworkElement) this._cbColumns[i]).Name = "CB_Columns" + i.ToString();
        ((FrameworkElement) this._cbColumns[i]).Tag = (object) i;
        ((ButtonEdit) this._cbColumns[i]).IsTextEditable = new bool?(false);
        ((BaseEdit) this._cbColumns[i]).InvalidValueBehavior = InvalidValueBehavior.WaitForValidValue;
        ((LookUpEditBase) this._cbColumns[i]).SelectedIndexChanged += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(this.ColumnsSelectedIndexChanged).Handler);
        LayoutItem layoutItem1 = new LayoutItem();
        ((FrameworkElement) layoutItem1).Width = 150.0;
        layoutItem = layoutItem1;
        ((Panel) layoutGroup).Children.Add((UIElement) layoutItem);
        // The direction picker's item order matters: index 0 means ascending and index 1 means
        // descending, which GetOrder and the loaders rely on.
        this._cbColumnsOrder[i] = new ComboBoxEdit();
        layoutItem.Content = (UIElement) this._cbColumnsOrder[i];
        ((FrameworkElement) this._cbColumnsOrder[i]).Name = "CB_ColumnsOrder" + i.ToString();
        ((FrameworkElement) this._cbColumnsOrder[i]).Tag = (object) i;
        this._cbColumnsOrder[i].Items.Add((object) QuataVik.SME.Common.Resources.Ascending);
        this._cbColumnsOrder[i].Items.Add((object) QuataVik.SME.Common.Resources.Descending);
        ((LookUpEditBase) this._cbColumnsOrder[i]).SelectedIndex = 0;
        ((ButtonEdit) this._cbColumnsOrder[i]).IsTextEditable = new bool?(false);
        ((Panel) this.lcOrderBy).Children.Insert(((Panel) this.lcOrderBy).Children.Count - childCount, (UIElement) layoutGroup);
      }
      ((ContentControl) this.ButtonClearAll).Content = (object) QuataVik.SME.Common.Resources.ClearWord;
      ((ContentControl) this.ButtonReset).Content = (object) QuataVik.SME.Common.Resources.Reset;
      // The handler is only switched on after all rows exist.
      this._handleSelectedIndexChanged = true;
      this.ButtonReset.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(this.ButtonReset_Click).Handler);
      this.ButtonClearAll.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(this.ButtonClearAll_Click).Handler);
    }

    public void Configure(List<string> columns)
    {
      this._handleSelectedIndexChanged = false;
      // The placeholder comes first so that index 0 always means "no column" in the pickers.
      this._columns = new List<DataViewColumnsOrderControl.ColumnDesc>()
      {
        new DataViewColumnsOrderControl.ColumnDesc()
        {
          Name = "",
          Caption = "(" + QuataVik.SME.Common.Resources.NotSelected + ")"
        }
      };
      // Output order follows the requested names. A name with no match in PotentiallyColumns is
      // dropped.
      foreach (string column in columns)
      {
        foreach (ViewColumn potentiallyColumn in ((IDataView) this.IDV).PotentiallyColumns)
        {
          if (column == potentiallyColumn.Name)
            this._columns.Add(new DataViewColumnsOrderControl.ColumnDesc()
            {
              Name = potentiallyColumn.Name,
              Caption = potentiallyColumn.Caption
            });
        }
      }
      for (int index = 0; index <= 7; ++index)
        ((LookUpEditBase) this._cbColumns[index]).ItemsSource = (object) this._columns;
      this._handleSelectedIndexChanged = true;
      ((UIElement) this.ButtonClearAll).IsEnabled = ((IDataView) this.IDV).AllowChangeSorting;
      ((UIElement) this.ButtonReset).IsEnabled = ((IDataView) this.IDV).AllowChangeSorting;
    }

    public void ReConfigure(List<string> columns)
    {
      // The current picks are captured before the list is rebuilt. When they are reapplied,
      // columns no longer offered are skipped and the remaining rows move up.
      List<ColumnOrder> order = this.GetOrder();
      this.Configure(columns);
      this.Configure(order);
    }

    public void Configure(List<ColumnOrder> sortOrder)
    {
      this._handleSelectedIndexChanged = false;
      // Counts filled rows, so picks are packed from row 0 even when some names are not found.
      int num = 0;
      foreach (ColumnOrder columnOrder in sortOrder)
      {
        int num1 = this.ColumnIndex(columnOrder.Name);
        if (num1 >= 0)
        {
          ((LookUpEditBase) this._cbColumns[num]).SelectedIndex = num1;
          ((LookUpEditBase) this._cbColumnsOrder[num]).SelectedIndex = columnOrder.Descending ? 1 : 0;
          ((UIElement) this._cbColumns[num]).IsEnabled = ((IDataView) this.IDV).AllowChangeSorting;
          ((UIElement) this._cbColumnsOrder[num]).IsEnabled = ((IDataView) this.IDV).AllowChangeSorting;
          ++num;
        }
      }
      // After the filled rows, every row is reset to the placeholder and ascending. Only the first
      // empty row stays enabled, and only when sorting may be changed. With 3 filled rows, row 3
      // is open and rows 4 to 7 are disabled.
      for (int index = num; index <= 7; ++index)
      {
        ((LookUpEditBase) this._cbColumns[index]).SelectedIndex = 0;
        ((LookUpEditBase) this._cbColumnsOrder[index]).SelectedIndex = 0;
        ((UIElement) this._cbColumns[index]).IsEnabled = num == index && ((IDataView) this.IDV).AllowChangeSorting;
        ((UIElement) this._cbColumnsOrder[index]).IsEnabled = num == index && ((IDataView) this.IDV).AllowChangeSorting;
      }
      this._handleSelectedIndexChanged = true;
    }

    private void ButtonReset_Click(object sender, RoutedEventArgs e) => this.Reset();

    /// <summary>
    /// Works like Configure(List&lt;ColumnOrder&gt;), but loads the data view's current column
    /// sorting instead of a given list.
    /// </summary>
    public void Reset()
    {
      this._handleSelectedIndexChanged = false;
      int num = 0;
      foreach (ViewColumnSorting viewColumnSorting in this.IDV.Columns.SortOrder())
      {
        int num1 = this.ColumnIndex(viewColumnSorting.Column.Name);
        if (num1 >= 0)
        {
          ((LookUpEditBase) this._cbColumns[num]).SelectedIndex = num1;
          ((LookUpEditBase) this._cbColumnsOrder[num]).SelectedIndex = viewColumnSorting.Descending ? 1 : 0;
          ((UIElement) this._cbColumns[num]).IsEnabled = ((IDataView) this.IDV).AllowChangeSorting;
          ((UIElement) this._cbColumnsOrder[num]).IsEnabled = ((IDataView) this.IDV).AllowChangeSorting;
          ++num;
        }
      }
      for (int index = num; index <= 7; ++index)
      {
        ((LookUpEditBase) this._cbColumns[index]).SelectedIndex = 0;
        ((LookUpEditBase) this._cbColumnsOrder[index]).SelectedIndex = 0;
        ((UIElement) this._cbColumns[index]).IsEnabled = num == index && ((IDataView) this.IDV).AllowChangeSorting;
        ((UIElement) this._cbColumnsOrder[index]).IsEnabled = num == index && ((IDataView) this.IDV).AllowChangeSorting;
      }
      this._handleSelectedIndexChanged = true;
    }

    public List<ColumnOrder> GetOrder()
    {
      // Rows are read top to bottom, and rows left on the placeholder are skipped. If a column is
      // picked twice, the first row wins, direction included: A asc, B desc, A desc gives A asc, B
      // desc.
      List<ColumnOrder> order = new List<ColumnOrder>();
      for (int index = 0; index <= 7; ++index)
      {
        if (((LookUpEditBase) this._cbColumns[index]).SelectedIndex > 0)
        {
          string name = this._columns[((LookUpEditBase) this._cbColumns[index]).SelectedIndex].Name;
          bool flag = false;
          foreach (ColumnOrder columnOrder in order)
          {
            if (columnOrder.Name == name)
            {
              flag = true;
              break;
            }
          }
          if (!flag)
          {
            ColumnOrder columnOrder = new ColumnOrder()
            {
              Name = name,
              Descending = ((LookUpEditBase) this._cbColumnsOrder[index]).SelectedIndex == 1
            };
            order.Add(columnOrder);
          }
        }
      }
      return order;
    }

    /// <summary>
    /// Linear search that returns the first match, or -1 when the name is absent from the list.
    /// </summary>
    private int ColumnIndex(string name)
    {
      for (int index = 0; index <= this._columns.Count - 1; ++index)
      {
        if (this._columns[index].Name == name)
          return index;
      }
      return -1;
    }

    private void ButtonClearAll_Click(object sender, RoutedEventArgs e)
    {
      // An empty order resets every row to the placeholder and leaves only row 0 enabled.
      this.Configure(new List<ColumnOrder>());
    }

    private void ColumnsSelectedIndexChanged(object sender, RoutedEventArgs e)
    {
      if (!this._handleSelectedIndexChanged)
        return;
      // The Tag set in the constructor gives the row index of the picker that changed.
      int num = Convert.ToInt32(((ComboBoxEdit) e.Source).Tag);
      // Muted here because clearing later rows below would otherwise fire this handler again for
      // each of them.
      this._handleSelectedIndexChanged = false;
      // Clearing a row clears and disables every row below it. For example, with rows 0 to 2
      // picked, setting row 0 to the placeholder empties rows 1 to 7 and disables them.
      if (((LookUpEditBase) this._cbColumns[num]).SelectedIndex == 0)
      {
        ((UIElement) this._cbColumns[num]).IsEnabled = ((IDataView) this.IDV).AllowChangeSorting;
        ((UIElement) this._cbColumnsOrder[num]).IsEnabled = ((IDataView) this.IDV).AllowChangeSorting;
        for (int index = num + 1; index <= 7; ++index)
        {
          ((LookUpEditBase) this._cbColumns[index]).SelectedIndex = 0;
          ((LookUpEditBase) this._cbColumnsOrder[index]).SelectedIndex = 0;
          ((UIElement) this._cbColumns[index]).IsEnabled = false;
          ((UIElement) this._cbColumnsOrder[index]).IsEnabled = false;
        }
      }
      else if (num < 7 && !((UIElement) this._cbColumns[num + 1]).IsEnabled)
      {
        ((UIElement) this._cbColumns[num + 1]).IsEnabled = ((IDataView) this.IDV).AllowChangeSorting;
        ((UIElement) this._cbColumnsOrder[num + 1]).IsEnabled = ((IDataView) this.IDV).AllowChangeSorting;
      }
      this._handleSelectedIndexChanged = true;
    }

    /// <summary>
    /// List item for the column pickers: Name is what GetOrder returns, and Caption is the text
    /// shown.
    /// </summary>
    private class ColumnDesc
    {
      public string Name { get; set; }

      public string Caption { get; set; }

      public override string ToString() => this.Caption;
    }
  }
}
