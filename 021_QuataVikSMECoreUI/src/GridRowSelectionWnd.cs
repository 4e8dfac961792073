/*
 * Builds a dialog that lets the user select or unselect rows of a data view grid by per-column
 * conditions, and turns those conditions into a DevExpress CriteriaOperator. ConstructUI must run
 * first: it stores the data view panel and its grid, lays out two check boxes, a Clear button and
 * an editable grid with one condition row per visible data column, and can restore earlier
 * conditions. While the user edits, handlers show or hide the second value column for between
 * operations, block value editors the chosen operation does not use, and fill value drop-downs
 * with the distinct values of the data column. GenerateFilterString2 then builds one criteria
 * string per condition row with ExpressionValue and GetEnglishNameForOperation, parses each, and
 * combines them with And. Operation labels come from a static dictionary shared by all instances
 * and built on first use.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Core.UI.Controls;
using DevExpress.Data.Filtering;
using DevExpress.Utils.Localization;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI
{
    /// <summary>
    /// Dialog window holding the condition grid; all setup of the window happens in ConstructUI,
    /// not in the constructor.
    /// </summary>
    public class GridRowSelectionWnd : DialogWindow
    {
        /// <summary>
        /// Map from operation label to operation, filled by GetCompareOperations on its first call
        /// and reused by every instance afterwards, so localized labels are those active at that
        /// first call.
        /// </summary>
        private static Dictionary<string, SelectCompareOperations> _dct;

        /// <summary>
        /// Builds the dialog's row source: one condition row for each visible column of grd except
        /// the one named Selected, in column order, with the header as display name, the column
        /// name as code and the type taken from MyDvp, so MyDvp must already be set. When
        /// oldCondition is given, a matching old row supplies operation and both values.
        /// containsBetween comes out true when any restored operation is Between or NotBetween,
        /// telling the caller to show the second value column.
        /// </summary>
        private List<SelectByConditionGridRow> SelectByConditionGridSource(GridControl grd, ref bool containsBetween,
            List<SelectByConditionGridRow> oldCondition = null)
        {
            List<SelectByConditionGridRow> lst = new List<SelectByConditionGridRow>();
            // Reset before the scan so that a true passed in by the caller cannot survive when no
            // restored row uses a between operation.
            containsBetween = false;
            for (int i = 0; i <= grd.Columns.Count - 1; i++)
            {
                if (grd.Columns[i].Visible && grd.Columns[i].Name != "Selected")
                {
                    SelectByConditionGridRow temp = new SelectByConditionGridRow(grd.Columns[i].Header.ToString(),
                        grd.Columns[i].Name, "", "", "", MyDvp.GetColumnType(grd.Columns[i].Name));
                    if (oldCondition != null)
                    {
                        foreach (SelectByConditionGridRow t in oldCondition)
                        {
                            // Old rows with an empty operation are skipped, so a column that had
                            // no condition starts blank even if an old row carried values for it.
                            if (t.ColCode == temp.ColCode && t.OperationString != "")
                            {
                                temp.OperationString = t.OperationString;
                                // One restored between operation is enough to set the flag, and
                                // nothing inside the loop sets it back to false.
                                if (temp.Operation == SelectCompareOperations.Between | temp.Operation == SelectCompareOperations.NotBetween)
                                {
                                    containsBetween = true;
                                }
                                temp.ColValue1 = t.ColValue1;
                                temp.ColValue2 = t.ColValue2;
                                // Stops at the first match, so if oldCondition holds several rows
                                // for one column, the earliest wins.
                                break;
                            }
                        }
                    }

                    lst.Add(temp);
                }
            }

            return lst;
        }

        /// <summary>
        /// Дата вюю с котораой будем работать
        /// </summary>
        private GridControl DataViewGrid { get; set; }

        /// <summary>
        /// DataViewPanel с котораой будем работать
        /// </summary>
        private DataViews.DataViewPanel MyDvp { get; set; }

        /// <summary>
        /// Грид с котораой будем работать
        /// </summary>
        private DocumentGridControl DialogGrid { get; set; }

        /// <summary>
        /// Prepares the dialog for dvp and must run before the editing handlers or
        /// GenerateFilterString2 are used, since they read MyDvp, DataViewGrid and DialogGrid set
        /// here. isSelectMode only changes the title and the PreserveSelection box; oldCondition is
        /// handed to SelectByConditionGridSource to prefill rows.
        /// </summary>
        public void ConstructUI(DataViews.DataViewPanel dvp, List<SelectByConditionGridRow> oldCondition = null, bool isSelectMode = true)
        {
            Title = isSelectMode ? CommonResources.SelectByCondition : CommonResources.UnSelectByCondition;

            // Stored before the row source is built, because SelectByConditionGridSource asks
            // MyDvp for each column type.
            MyDvp = dvp;

            LayoutGroupExt al = AddHorizontalLayoutGroup();
            LayoutGroupExt gr = AddVerticalLayoutGroup(al); 
            gr.HorizontalAlignment = HorizontalAlignment.Stretch;

            var chkExt = AddBooleanControl(gr, "PreserveSelection", CommonResources.PreserveSelection);
            // In unselect mode the box is forced on and hidden together with its layout item, so
            // the user cannot turn it off.
            if (!isSelectMode)
            {
                chkExt.Visibility = Visibility.Collapsed;
                chkExt.IsChecked = true;
                ((LayoutItemWithRequired)chkExt.Parent).Visibility = Visibility.Collapsed;
            }

            // Case-insensitive matching is on by default; GenerateFilterString2 reads a value back
            // from the dialog under this same name.
            AddBooleanControl(gr, "CaseInSensitive", CommonResources.IgnoreCase).IsChecked = true;

            gr = AddVerticalLayoutGroup(al);
            gr.HorizontalAlignment = HorizontalAlignment.Right;
            // Clear button resets every condition row through ClearFilter.
            Button btnClear = new Button { Height = 20, HorizontalAlignment = HorizontalAlignment.Right, Content = CommonResources.ClearWord };
            btnClear.Click += ClearFilter;
            gr.Children.Add(btnClear);

            AddLine();

            DocumentGridControl dgv = AddGridControl("Columns");
            DialogGrid = dgv;
            DataViewGrid = dvp.Grid;
            // The row set is fixed by the data grid's columns, so adding, deleting and duplicating
            // rows are turned off.
            dgv.ShowButtons = false;
            dgv.AllowAdd = false;
            dgv.AllowDelete = false;
            dgv.AllowDuplicate = false;

            // ColCode holds the data column name used inside criteria strings; it stays hidden and
            // read-only so it keeps naming the column the row was built for.
            DocumentGridColumn orowc = dgv.AddStringColumn("ColCode", CommonResources.Column, 8, true);
            orowc.FieldName = "ColCode";
            orowc.Visible = false;
            orowc.ReadOnly = true;
            orowc.AllowMoving = DevExpress.Utils.DefaultBoolean.True;

            orowc = dgv.AddStringColumn("ColName", CommonResources.Column, 10, true);
            orowc.FieldName = "ColName";
            orowc.Visible = true;
            orowc.ReadOnly = true;
            orowc.AllowMoving = DevExpress.Utils.DefaultBoolean.True;

            // The operation column is bound to OperationString and edited through a combo box
            // whose items are the labels of the shared operations dictionary.
            orowc = dgv.AddStringColumn("Operation", CommonResources.Operation, 12, true);
            orowc.FieldName = "OperationString";
            ComboBoxEditSettings typesEditSettings = new ComboBoxEditSettings() { ItemsSource = PrepareOperationsList() };
            orowc.EditSettings = typesEditSettings;
            // The changing handler toggles the second value column as soon as an operation is
            // picked; the changed handler commits edits of the other columns at once.
            dgv.View.CellValueChanging += ViewCellValueChanging;
            dgv.View.CellValueChanged += ViewCellValueChanged;
            orowc.AllowMoving = DevExpress.Utils.DefaultBoolean.True;
            orowc.ReadOnly = false;

            orowc = dgv.AddStringColumn("ColValue1", CommonResources.Value, 10, true);
            orowc.FieldName = "ColValue1";
            // The value combo starts with no items; SelectRowsShowEditor fills it from the data
            // grid each time an editor opens.
            ComboBoxEditSettings compValue1 = new ComboBoxEditSettings();
            orowc.EditSettings = compValue1;
            orowc.AllowMoving = DevExpress.Utils.DefaultBoolean.True;

            // The second value is used only by between operations, so this column starts hidden;
            // orowc still refers to it further down.
            orowc = dgv.AddStringColumn("ColValue2", CommonResources.Value, 10, true);
            orowc.FieldName = "ColValue2";
            ComboBoxEditSettings compValue2 = new ComboBoxEditSettings();
            orowc.EditSettings = compValue2;
            orowc.AllowMoving = DevExpress.Utils.DefaultBoolean.True;
            orowc.Visible = false;

            bool containsBetween = false;
            dgv.ItemsSource = SelectByConditionGridSource(dvp.Grid, ref containsBetween, oldCondition);
            // Shown up front when restored conditions already use a between operation; afterwards
            // ViewCellValueChanging controls its visibility.
            if (containsBetween)
            {
                orowc.Visible = true;
            }

            dgv.View.ShowingEditor += SelectRowsShowEditor;

            MinHeight = 400;

            // Keeps the window 100 units shorter than the hosting environment, falling back to 400
            // when that would not be positive: a host 900 high gives 800, a host 80 high gives
            // 400.
            MaxHeight = Settings.HostingEnvironment.ActualHeight - 100 > 0 ? Settings.HostingEnvironment.ActualHeight - 100 : 400;
        }

        /// <summary>
        /// After a value cell changes, commits the edit and closes the editor so the new value is
        /// in the row right away; changes in the Operation column are left to the normal editing
        /// flow.
        /// </summary>
        private void ViewCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            TableView view = (TableView)sender;
            if (view.Grid.CurrentColumn.Name == "Operation")
            {
                return;
            }
            view.CommitEditing();
            view.HideEditor();

            e.Handled = true;
        }

        /// <summary>
        /// Runs before an editor opens in the condition grid. For value cells it refuses editing
        /// that the row's operation does not use, and otherwise loads the value combo with the
        /// distinct values now shown in the matching data grid column.
        /// </summary>
        public void SelectRowsShowEditor(object sender, ShowingEditorEventArgs e)
        {
            SelectByConditionGridRow rw = (SelectByConditionGridRow)DialogGrid.Grid.GetRow(e.RowHandle);
            string fieldName = rw.ColCode;
            // Looks up the data grid column by the row's ColCode; these codes were taken from that
            // grid's column names in SelectByConditionGridSource.
            GridColumn co = DataViewGrid.Columns[fieldName];
            var columnBase = ((TableView)sender).Grid.CurrentColumn;
            // Other columns, such as Operation, open their editors unchanged.
            if (columnBase.Name != "ColValue1" & columnBase.Name != "ColValue2")
            {
                return;
            }

            SelectCompareOperations operation = rw.Operation;
            // Blocks the second value for operations other than Between and NotBetween, but only
            // while that cell is still empty; a value already present stays editable.
            if (columnBase.Name == "ColValue2" && operation != SelectCompareOperations.Between && operation != SelectCompareOperations.NotBetween && Convert.ToString(DialogGrid.Grid.GetCellValue(e.RowHandle, "ColValue2")) == "")
            {
                e.Cancel = true;
                return;
            }

            // The two null checks need no value, so an empty first value cannot be edited for
            // them; | binds tighter than &&, which groups the two operations together.
            if (columnBase.Name == "ColValue1" && operation == SelectCompareOperations.ValueIsNullOrEmpty | operation == SelectCompareOperations.ValueIsNotNullAndNotEmpty && Convert.ToString(DialogGrid.Grid.GetCellValue(e.RowHandle, "ColValue1")) == "")
            {
                e.Cancel = true;
                return;
            }

            // Same rule as above for the second value under the two null operations.
            if (columnBase.Name == "ColValue2" && (operation == SelectCompareOperations.ValueIsNullOrEmpty | operation == SelectCompareOperations.ValueIsNotNullAndNotEmpty) && Convert.ToString(DialogGrid.Grid.GetCellValue(e.RowHandle, "ColValue2")) == "")
            {
                e.Cancel = true;
                return;
            }

            // Only combo editors can take a value list; any other edit settings are left as they
            // are.
            if (columnBase.EditSettings is not ComboBoxEditSettings cb)
            {
                return;
            }

            // Items come in the order of the raw values, because GetUniqueValues keys a
            // SortedDictionary by them, and are the formatted display strings, so a picked item is
            // stored as text.
            List<string> uniqVal = GetUniqueValues(DataViewGrid, co).Values.ToList();
            cb.ItemsSource = uniqVal;
        }

        /// <summary>
        /// Labels offered in the Operation combo, in the dictionary's enumeration order, including
        /// the empty label for no operation.
        /// </summary>
        private static List<string> PrepareOperationsList()
        {
            return GetCompareOperations().Keys.ToList();
        }

        /// <summary>
        /// Returns the shared label-to-operation map, building it on the first call. Symbolic
        /// comparisons use fixed labels, while between, like, starts-with, ends-with, in and null
        /// operations use strings from the active DevExpress editor localizer;
        /// ViewCellValueChanging compares against the same localizer strings.
        /// </summary>
        public static Dictionary<string, SelectCompareOperations> GetCompareOperations()
        {
            if (_dct != null)
            {
                return _dct;
            }

            _dct = new Dictionary<string, SelectCompareOperations>();

            XtraLocalizer<EditorStringId> loc = EditorLocalizer.Active;

            // The empty label maps to NoOperation, which GenerateFilterString2 skips, so a row
            // with a blank operation adds no condition.
            _dct.Add("", SelectCompareOperations.NoOperation);
            _dct.Add("=", SelectCompareOperations.Equal);
            _dct.Add("<>", SelectCompareOperations.NotEqual);
            _dct.Add(">", SelectCompareOperations.Greater);
            _dct.Add(">=", SelectCompareOperations.GreaterE);
            _dct.Add("<", SelectCompareOperations.Less);
            _dct.Add("<=", SelectCompareOperations.LessE);
            _dct.Add(loc.GetLocalizedString(EditorStringId.FilterCriteria_BetweenOperation), SelectCompareOperations.Between);
            _dct.Add(loc.GetLocalizedString(EditorStringId.FilterCriteria_NotBetweenOperation), SelectCompareOperations.NotBetween);
            _dct.Add(loc.GetLocalizedString(EditorStringId.Like_StartsWith), SelectCompareOperations.StartsWith);
            _dct.Add(loc.GetLocalizedString(EditorStringId.Like_EndsWith), SelectCompareOperations.EndsWith);
            _dct.Add(loc.GetLocalizedString(EditorStringId.FilterCriteria_LikeOperation), SelectCompareOperations.LikeMask);
            _dct.Add(loc.GetLocalizedString(EditorStringId.FilterCriteria_NotLikeOperation), SelectCompareOperations.NotLikeMask);
            _dct.Add(loc.GetLocalizedString(EditorStringId.FilterCriteria_InOperation), SelectCompareOperations.InOperator);
            _dct.Add(loc.GetLocalizedString(EditorStringId.FilterCriteria_NotInOperation), SelectCompareOperations.NotIn);
            _dct.Add(loc.GetLocalizedString(EditorStringId.FilterCriteria_IsNullOperation), SelectCompareOperations.ValueIsNullOrEmpty);
            _dct.Add(loc.GetLocalizedString(EditorStringId.FilterCriteria_IsNotNullOperation), SelectCompareOperations.ValueIsNotNullAndNotEmpty);

            return _dct;
        }


        /// <summary>
        /// Возвращает список уникальных элементов,содержащихся в грид
        /// </summary>
        /// <param name="grd">Грид, в котором ищем значения</param>
        /// <param name="columnBase">колонка, для которой ищем уникальные значения</param>
        public static SortedDictionary<object, string> GetUniqueValues(GridControl grd, ColumnBase columnBase)
        {
            // Keys are raw cell values, so duplicates are dropped by value and order follows the
            // values' own comparison; the values in one column must be comparable with each other
            // for the SortedDictionary.
            SortedDictionary<object, string> hs = new SortedDictionary<object, string>();

            BaseEditSettings baseEditSettings = columnBase.EditSettings;

            // Walks visible rows only, so rows the data grid currently filters out contribute
            // nothing.
            for (int i = 0; i <= grd.VisibleRowCount - 1; i++)
            {
                int j = grd.GetRowHandleByVisibleIndex(i);

                // Negative handles belong to group rows, which carry no cell values of their own.
                if (j >= 0)
                {
                    object value = grd.GetCellValue(j, columnBase.Name);
                    // Null cells are skipped, and a value already seen keeps the display text from
                    // its first occurrence.
                    if (value != null && !hs.ContainsKey(value))
                    {
                        // With a DisplayFormat of {0:N2}, the value 3.5 becomes 3.50 under a
                        // culture that uses a point separator; without a format the value's
                        // ToString is used.
                        if (baseEditSettings != null && baseEditSettings.DisplayFormat != null && baseEditSettings.DisplayFormat != "")
                        {
                            hs.Add(value, string.Format(baseEditSettings.DisplayFormat, value));
                        }
                        else
                        {
                            hs.Add(value, value.ToString());
                        }
                    }
                }
            }
            return hs;
        }

        /// <summary>
        /// Turns one entered value into a literal for a criteria string, according to the column
        /// type. The marker EMPTY asks for the null literal: Nothing for typed columns and an empty
        /// string for the rest, which GenerateFilterString2 uses to choose between IS NULL and a
        /// trimmed-empty comparison. Conversion exceptions from Convert are not caught here and
        /// reach the caller.
        /// </summary>
        private static string ExpressionValue(string formattedValue, DataColumnType colType, bool caseSensitive)
        {
            string returnValue;

            if (colType == DataColumnType.Integer)
            {
                if (formattedValue == "EMPTY")
                {
                    return "Nothing";
                }
                // The text is parsed as Int32 and written back unquoted, so 42 stays 42; text that
                // is not a whole number throws.
                returnValue = Convert.ToString(Convert.ToInt32(formattedValue));
            }
            else if (colType == DataColumnType.Decimal)
            {
                if (formattedValue == "EMPTY")
                {
                    return "Nothing";
                }
                returnValue = Convert.ToString(Convert.ToDecimal(formattedValue));
            }
            else if (colType == DataColumnType.DateTime)
            {
                if (formattedValue == "EMPTY")
                {
                    return "Nothing";
                }
                // Dates are wrapped in # and written with the invariant short date pattern, month,
                // day and four-digit year.
                returnValue = "#" + Convert.ToDateTime(formattedValue).ToString("d", DateTimeFormatInfo.InvariantInfo) + "#";
            }
            else if (colType == DataColumnType.DateOnly)
            {
                if (formattedValue == "EMPTY")
                {
                    return "Nothing";
                }
                // Converted through ToDateOnly before the same # wrapping and invariant short date
                // pattern.
                returnValue = "#" + Convert.ToDateTime(formattedValue).ToDateOnly().ToString("d", DateTimeFormatInfo.InvariantInfo) + "#";
            }
            else if (colType == DataColumnType.Boolean)
            {
                if (formattedValue == "EMPTY")
                {
                    return "Nothing";
                }
                // Boolean text is parsed and written back as True or False.
                returnValue = Convert.ToString(Convert.ToBoolean(formattedValue));
            }
            else
            {
                // String and every other type land here; EMPTY gives an empty string rather than
                // Nothing.
                if (formattedValue == "EMPTY")
                {
                    return "";
                }

                // Only String columns are upper-cased, matching the upper(trim(...)) wrapping
                // GenerateFilterString2 puts around the column side.
                if (!caseSensitive & colType == DataColumnType.String)
                {
                    formattedValue = formattedValue.ToUpper();
                }

                // Single quotes are doubled, so it's becomes 'it''s' and the literal stays one
                // quoted token.
                formattedValue = formattedValue.Replace("'", "''");
                returnValue = "'" + Convert.ToString(formattedValue) + "'";
            }
            return returnValue;
        }

        /// <summary>
        /// Maps an operation to the operator token placed in criteria strings. Only the tokens for
        /// comparisons, LIKE, NOT LIKE, IS NULL and IS NOT NULL end up in a criteria string in
        /// GenerateFilterString2; between, starts-with, ends-with and in operations are handled by
        /// their own branches there.
        /// </summary>
        public static string GetEnglishNameForOperation(SelectCompareOperations op)
        {
            switch (op)
            {
                case SelectCompareOperations.NoOperation:
                    return "";
                case SelectCompareOperations.Equal:
                    return "=";
                case SelectCompareOperations.Greater:
                    return ">";
                case SelectCompareOperations.GreaterE:
                    return ">=";
                case SelectCompareOperations.Less:
                    return "<";
                case SelectCompareOperations.LessE:
                    return "<=";
                case SelectCompareOperations.NotEqual:
                    return "<>";
                case SelectCompareOperations.LikeMask:
                    return "LIKE";
                case SelectCompareOperations.NotLikeMask:
                    return "NOT LIKE";
                case SelectCompareOperations.ValueIsNullOrEmpty:
                    return "IS NULL";
                case SelectCompareOperations.ValueIsNotNullAndNotEmpty:
                    return "IS NOT NULL";
                case SelectCompareOperations.Between:
                    return "BETWEEN";
                case SelectCompareOperations.NotBetween:
                    return "Not between";
                case SelectCompareOperations.StartsWith:
                    return "Starts with";
                case SelectCompareOperations.EndsWith:
                    return "Ends with";
                case SelectCompareOperations.InOperator:
                    return "In";
                case SelectCompareOperations.NotIn:
                    return "Not In";
                default:

                    return "";
            }
        }

        /// <summary>
        /// Builds a criterion for each condition row with an operation and returns their And, or
        /// null when no row yields one. caseSensitive on entry decides upper-casing during this
        /// build; the two ref flags are overwritten from the PreserveSelection and CaseInSensitive
        /// values only when a criterion results.
        /// </summary>
        public CriteriaOperator GenerateFilterString2(ref bool preservePreviousSelection, ref bool caseSensitive)
        {
            CriteriaOperator expA = null;
            CriteriaOperator[] operList = null;
            // i is the index of the last filled slot in operList, so -1 means no criterion yet.
            int i = -1;

            // Goes by visible index of the condition grid and skips negative handles.
            for (int ih = 0; ih <= DialogGrid.Grid.VisibleRowCount - 1; ih++)
            {
                int k = DialogGrid.Grid.GetRowHandleByVisibleIndex(ih);

                if (k >= 0)
                {
                    SelectByConditionGridRow row = (SelectByConditionGridRow)DialogGrid.Grid.GetRow(k);
                    string columnName = row.ColCode;
                    SelectCompareOperations oper = row.Operation;
                    // Rows with no operation, including a blank label, contribute nothing.
                    if (oper != SelectCompareOperations.NoOperation)
                    {
                        string value1 = row.ColValue1;
                        string value2 = row.ColValue2;
                        // Upper-cases both values for case-insensitive string columns;
                        // ExpressionValue upper-cases again later, which leaves them unchanged.
                        if (!caseSensitive & row.ColumnType == DataColumnType.String)
                        {
                            value1 = value1.ToUpper();
                            value2 = value2.ToUpper();
                        }
                        // Mask operations wrap the trimmed text in % on both sides, so ab becomes
                        // %ab%; NotLikeMask keeps its own operation and later gets NOT LIKE.
                        if (oper == SelectCompareOperations.LikeMask | oper == SelectCompareOperations.NotLikeMask)
                        {
                            value1 = "%" + value1.Trim() + "%";
                        }
                        else if (oper == SelectCompareOperations.StartsWith)
                        {
                            // Starts-with and ends-with become LIKE masks: for ab, starts-with
                            // gives ab% and ends-with gives %ab, and both then take the default
                            // branch.
                            value1 = value1.Trim() + "%";
                            oper = SelectCompareOperations.LikeMask;
                        }
                        else if (oper == SelectCompareOperations.EndsWith)
                        {
                            value1 = "%" + value1.Trim();
                            oper = SelectCompareOperations.LikeMask;
                        }

                        // Token taken after the rewrites above, so starts-with and ends-with yield
                        // LIKE.
                        string op = GetEnglishNameForOperation(oper);
                        string m;
                        switch (oper)
                        {
                            // Between on a case-insensitive string column Name with a and c yields
                            // (upper(trim([Name])) >= 'A' And upper(trim([Name])) <= 'C'); other
                            // types compare the raw column without trim or upper.
                            case SelectCompareOperations.Between:
                                value1 = ExpressionValue(value1.Trim(), row.ColumnType, caseSensitive);
                                value2 = ExpressionValue(value2.Trim(), row.ColumnType, caseSensitive);
                                // An empty literal comes back only for the EMPTY marker on
                                // non-typed columns, and then the criteria text is empty.
                                if (value1 == "" | value2 == "")
                                {
                                    m = "";
                                }
                                else if (row.ColumnType == DataColumnType.String)
                                {
                                    if (!caseSensitive)
                                    {
                                        m = "(upper(trim([" + columnName + "])) >= " + value1 + " And upper(trim([" + columnName + "])) <= " + value2 + ")";
                                    }
                                    else
                                    {
                                        m = "(Trim([" + columnName + "]) >= " + value1 + " And Trim([" + columnName + "]) <= " + value2 + ")";
                                    }
                                }
                                else
                                {
                                    m = "([" + columnName + "] >= " + value1 + " And [" + columnName + "] <= " + value2 + ")";
                                }
                                expA = CriteriaOperator.Parse(m);
                                break;
                            // Not between is the complement: below the first value or above the
                            // second, joined with Or.
                            case SelectCompareOperations.NotBetween:
                                value1 = ExpressionValue(value1.Trim(), row.ColumnType, caseSensitive);
                                value2 = ExpressionValue(value2.Trim(), row.ColumnType, caseSensitive);
                                if (value1 == "" | value2 == "")
                                {
                                    m = "";
                                }
                                else if (row.ColumnType == DataColumnType.String)
                                {
                                    if (!caseSensitive)
                                    {
                                        m = "(upper(trim([" + columnName + "])) < " + value1 + " Or upper(trim([" + columnName + "])) > " + value2 + ")";
                                    }
                                    else
                                    {
                                        m = "(Trim([" + columnName + "]) < " + value1 + " Or Trim([" + columnName + "]) > " + value2 + ")";
                                    }
                                }
                                else
                                {
                                    m = "([" + columnName + "] < " + value1 + " Or [" + columnName + "] > " + value2 + ")";
                                }
                                expA = CriteriaOperator.Parse(m);
                                break;
                            // Null checks ignore the entered values and request the EMPTY literal
                            // only to learn which kind of column this is.
                            case SelectCompareOperations.ValueIsNullOrEmpty:
                            case SelectCompareOperations.ValueIsNotNullAndNotEmpty:
                                value1 = ExpressionValue("EMPTY", row.ColumnType, caseSensitive);
                                // Typed columns get [Col] IS NULL or IS NOT NULL; other columns
                                // compare the trimmed value with an empty string, for example
                                // (Trim([Name]) = '' ).
                                if (value1 == "Nothing")
                                {
                                    m = "([" + columnName + "] " + op + ")";
                                }
                                else if (oper == SelectCompareOperations.ValueIsNullOrEmpty)
                                {
                                    m = "(Trim([" + columnName + "]) = '' )";
                                }
                                else
                                {
                                    m = "(Trim([" + columnName + "]) <> '' )";
                                }
                                expA = CriteriaOperator.Parse(m);
                                break;
                            // In lists take the raw first value and split it on commas; nothing is
                            // built when it is empty.
                            case SelectCompareOperations.InOperator:
                            case SelectCompareOperations.NotIn:
                                value1 = row.ColValue1;
                                if (value1 != "")
                                {
                                    // Items are not trimmed before ExpressionValue, so a space
                                    // after a comma stays part of a string item.
                                    string[] arrTemp = value1.Split(",");

                                    if (row.ColumnType == DataColumnType.String)
                                    {
                                        if (!caseSensitive)
                                        {
                                            m = "(upper(trim([" + columnName + "])) IN (";
                                        }
                                        else
                                        {
                                            m = "(Trim([" + columnName + "]) IN (";
                                        }
                                    }
                                    else
                                    {
                                        m = "([" + columnName + "] IN (";
                                    }

                                    // For an integer column Qty and the text 1,2 this builds
                                    // ([Qty] IN (1,2)): the loop closes the list after its last
                                    // item and the next step closes the outer parenthesis.
                                    for (int ih2 = 0; ih2 <= arrTemp.GetUpperBound(0); ih2++)
                                    {
                                        arrTemp[ih2] = ExpressionValue(arrTemp[ih2], row.ColumnType, caseSensitive);
                                        m += arrTemp[ih2];
                                        if (ih2 != arrTemp.GetUpperBound(0))
                                        {
                                            m += ",";
                                        }
                                        else
                                        {
                                            m += ")";
                                        }
                                    }

                                    m += ")";
                                    if (oper == SelectCompareOperations.InOperator)
                                    {
                                        expA = CriteriaOperator.Parse(m);
                                    }
                                    else
                                    {
                                        // NotIn wraps the parsed In criterion in a NotOperator
                                        // instead of writing NOT IN text.
                                        expA = new NotOperator(CriteriaOperator.Parse(m));
                                    }
                                }
                                break;
                            // Remaining operations, the comparisons and LIKE masks, become column,
                            // token and literal; for a case-insensitive string column Code with
                            // starts-with ab this gives (upper(trim([Code])) LIKE 'AB%').
                            default:
                                value1 = ExpressionValue(value1.Trim(), row.ColumnType, caseSensitive);

                                if (row.ColumnType == DataColumnType.String)
                                {
                                    m = !caseSensitive ? "(upper(trim([" + columnName + "])) " + op + " " + value1 + ")" : "(Trim([" + columnName + "]) " + op + " " + value1 + ")";
                                }
                                else
                                {
                                    m = "([" + columnName + "] " + op + " " + value1 + ")";
                                }
                                expA = CriteriaOperator.Parse(m);
                                break;
                        }

                        // Only a non-null criterion is appended to the list.
                        if (!ReferenceEquals(expA, null))
                        {
                            var temp = operList;

                            // Grows operList by one slot per criterion and copies the earlier ones
                            // in, so after two criteria i is 1 and the array holds two entries.
                            operList = new CriteriaOperator[i + 1 + 1];

                            if (temp != null)
                            {
                                Array.Copy(temp, operList, Math.Min(i + 1 + 1, temp.Length));
                            }

                            i += 1;
                            operList[i] = expA;
                        }
                    }
                }
            }

            // With at least one criterion, And combines them all, so a data row matches only when
            // every condition holds.
            if (i > -1)
            {
                CriteriaOperator returnValue = CriteriaOperator.And(operList);

                // The flags are read from the dialog only here, after the build that used the
                // incoming caseSensitive.
                preservePreviousSelection = Convert.ToBoolean(this["PreserveSelection"]);
                caseSensitive = !Convert.ToBoolean(this["CaseInSensitive"]);
                return returnValue;
            }
            else
            {
                // Null means there is nothing to filter by; both ref flags keep the values the
                // caller passed.
                return null;
            }
        }

        /// <summary>
        /// Returns the grid's row source built in ConstructUI, with the user's edits, in the shape
        /// ConstructUI accepts as oldCondition.
        /// </summary>
        public List<SelectByConditionGridRow> ConditionsList()
        {
            return (List<SelectByConditionGridRow>)DialogGrid.ItemsSource;
        }


        /// <summary>
        /// Empties the operation and both values of every visible condition row; the data update
        /// bracket lets the grid refresh once instead of after each cell.
        /// </summary>
        private void ClearFilter(object sender, RoutedEventArgs e)
        {
            DialogGrid.Grid.BeginDataUpdate();
            for (int i = 0; i <= DialogGrid.Grid.VisibleRowCount - 1; i++)
            {
                int j = DialogGrid.Grid.GetRowHandleByVisibleIndex(i);

                if (j >= 0)
                {
                    DialogGrid.Grid.SetCellValue(j, "OperationString", "");
                    DialogGrid.Grid.SetCellValue(j, "ColValue1", "");
                    DialogGrid.Grid.SetCellValue(j, "ColValue2", "");
                }
            }
            DialogGrid.Grid.EndDataUpdate();
        }

        /// <summary>
        /// Runs the base checks, then marks the dialog invalid when the condition grid reports a
        /// validation error or the check itself throws.
        /// </summary>
        protected override void DialogValidation(DialogWindowValidationArgs args)
        {
            base.DialogValidation(args);

            try
            {
                args.isValid = !DialogGrid.CalculateHasValidationError();
            }
            catch (Exception)
            {
                args.isValid = false;
            }
        }

        /// <summary>
        /// Runs while an Operation cell is being changed, before the new value is stored, so the
        /// edited row still holds its old label and e.Value carries the new one. Picking a between
        /// label shows the second value column; any other label hides it unless some other row
        /// keeps a between label.
        /// </summary>
        private void ViewCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            var view = (TableView)sender;
            var columnBase = view.Grid.CurrentColumn;
            // Labels come from the active localizer, the same source GetCompareOperations used for
            // its keys.
            XtraLocalizer<EditorStringId> loc = EditorLocalizer.Active;

            var strBetween = loc.GetLocalizedString(EditorStringId.FilterCriteria_BetweenOperation);
            var strNotBetween = loc.GetLocalizedString(EditorStringId.FilterCriteria_NotBetweenOperation);
            if (columnBase.Name != "Operation")
            {
                return;
            }
            // A between pick shows the column at once and needs no scan of the other rows.
            if ((e.Value ?? "").ToString() == strBetween || (e.Value ?? "").ToString() == strNotBetween)
            {
                view.Grid.Columns["ColValue2"].Visible = true;
                return;
            }
            bool visible = false;
            for (int i = 0; i <= DialogGrid.Grid.VisibleRowCount - 1; i++)
            {
                int k = DialogGrid.Grid.GetRowHandleByVisibleIndex(i);

                if (k >= 0)
                {
                    string str = Convert.ToString(DialogGrid.Grid.GetCellValue(k, "OperationString"));
                    // For other rows the stored label counts; for the row being edited only the
                    // incoming value does, since its stored label is the one being replaced.
                    if ((str == strBetween | str == strNotBetween) && e.RowHandle != k || e.RowHandle == k && ((e.Value ?? "").ToString() == strBetween | (e.Value ?? "").ToString() == strNotBetween))
                    {
                        visible = true;
                        break;
                    }
                }
            }
            // This path only hides the column; showing it was handled by the early return for a
            // between pick.
            if (!visible)
            {
                view.Grid.Columns["ColValue2"].Visible = false;
            }
        }

        /// <summary>
        /// Passes null to DialogWindow; everything the window shows is added later by ConstructUI.
        /// </summary>
        public GridRowSelectionWnd() : base(null)
        {
        }
    }

}
