/*
 * Lets the user edit a data view setting's caption, columns, grouping and sort order in a dialog.
 * Edits go to a clone that drives the column selection control. The grouping and ordering controls
 * take their available columns from that control and are reconfigured whenever columns are added,
 * removed or reset. Only when OK passes validation are the caption, columns, sort order and
 * grouping written back to the caller's setting, and the dialog closes with a true result.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.Core;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Common;

namespace QuataVik.SME.Core.UI.DataViews
{
    /// <summary>
    /// Interaction logic for DataViewSettingsWindow.xaml
    /// </summary>
    public partial class DataViewSettingsWindow : ThemedWindow
    {
        /// <summary>
        /// A callback that sets exists to true when the proposed caption is already in use; OK then
        /// rejects that caption.
        /// </summary>
        public delegate void CaptionDelegate(string caption, ref bool exists);
        public CaptionDelegate? CheckCaption { get; set; }

        /// <summary>
        /// The caller's setting, which only OkButton_Click writes to.
        /// </summary>
        private readonly DataViewSetting _destinationDVS;
        /// <summary>
        /// A working copy given to the column selection control, so closing the dialog without OK
        /// leaves the caller's setting unchanged.
        /// </summary>
        private readonly DataViewSetting _dvs;

        public DataViewSettingsWindow(IDataView idv, Window owner, DataViewSetting dvs, bool isDefault)
        {
            InitializeComponent();
            FontFamily = Settings.FontFamily;
            FontSize = Settings.GetFontSize(false);
            Owner = owner;
            _destinationDVS = dvs;
            _dvs = dvs.Clone();

            Title = QuataVik.SME.Common.Resources.EditViewSetting;
            TB_Caption.Text = QuataVik.SME.Common.Resources.Name;
            TE_Caption.EditValue = dvs.Caption;
            // A default view has no editable name, and hiding the editor also makes OkButton_Click
            // skip caption validation.
            if (isDefault)
            {
                TB_Caption.Visibility = Visibility.Collapsed;
                TE_Caption.Visibility = Visibility.Collapsed;
            }

            ColumnsTab.Header = QuataVik.SME.Common.Resources.Columns;
            GroupByTab.Header = QuataVik.SME.Common.Resources.Grouping;
            SortTab.Header = QuataVik.SME.Common.Resources.Sorting;

            ColumnsSelectionControl.IDV = idv;
            // This is checked on the original setting before any control is configured. A setting
            // with no columns gets reset grouping and ordering instead of loading its saved lists.
            bool isEmpty = dvs.Columns.Count == 0;
            ColumnsSelectionControl.DVS = _dvs;
            ColumnsSelectionControl.Configure();
            // The columns chosen in the selection control limit what the grouping and sorting
            // controls can offer.
            List<string> lstColumns = ColumnsSelectionControl.GetColumns();

            ColumnsGroupingControl.IDV = idv;
            ColumnsGroupingControl.Configure(lstColumns);
            if (isEmpty)
                ColumnsGroupingControl.Reset();
            else
                ColumnsGroupingControl.Configure(dvs.GroupBy);

            ColumnsOrderControl.IDV = idv;
            ColumnsOrderControl.Configure(lstColumns);
            if (isEmpty)
                ColumnsOrderControl.Reset();
            else
                ColumnsOrderControl.Configure(dvs.SortOrder);

            if (!idv.AllowChangeGrouping)
            {
                GroupByTab.Visibility = Visibility.Hidden;
            }
            if (!idv.AllowChangeSorting)
            {
                SortTab.Visibility = Visibility.Hidden;
            }
            OkButton.Content = QuataVik.SME.Common.Resources.Ok;
            CancelButton.Content = QuataVik.SME.Common.Resources.Cancel;
            OkButton.Click += new SafeEventHandler<RoutedEventArgs>(OkButton_Click).Handler;

            ColumnsSelectionControl.ColumnAdded += ColumnsSelectionControl_ColumnChanged;
            ColumnsSelectionControl.ColumnRemoved += ColumnsSelectionControl_ColumnChanged;
            ColumnsSelectionControl.ResetClick += ColumnsSelectionControl_ResetClick;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // All validation runs before the first write, so a thrown ASException leaves the
            // destination setting untouched and DialogResult unset.
            if (TE_Caption.Visibility != Visibility.Collapsed)
            {
                string strCaption = TE_Caption.Text.Trim();
                if (string.IsNullOrWhiteSpace(strCaption))
                {
                    TE_Caption.Focus();
                    throw new ASException(string.Format(QuataVik.SME.Common.Resources.FieldIsEmpty, QuataVik.SME.Common.Resources.Name));
                }
                // The duplicate check runs only when the trimmed name has changed, so keeping a
                // view's own caption never counts as a clash.
                if (strCaption != _dvs.Caption.Trim())
                {
                    if (CheckCaption != null)
                    {
                        bool exists = false;
                        CheckCaption(strCaption, ref exists);
                        if (exists)
                        {
                            TE_Caption.Focus();
                            throw new ASException(string.Format(QuataVik.SME.Common.Resources.DataViewNameDuplicate, strCaption));
                        }
                    }
                }
                _destinationDVS.Caption = strCaption;
            }
            ColumnsSelectionControl.Fill(_destinationDVS);
            // Sort order and grouping are cleared and rebuilt from the controls, which replaces
            // the saved lists rather than merging with them.
            _destinationDVS.SortOrder.Clear();
            foreach (ColumnOrder coi in ColumnsOrderControl.GetOrder())
            {
                _destinationDVS.SortOrder.Add(coi);
            }
            _destinationDVS.GroupBy.Clear();
            foreach (List<string> g in ColumnsGroupingControl.GetGrouping())
            {
                _destinationDVS.GroupBy.Add(g);
            }
            DialogResult = true;
        }

        /// <summary>
        /// After a column is added or removed, ordering and grouping are reconfigured with the new
        /// column list. Errors go to the shared error handler so they do not escape the event.
        /// </summary>
        private void ColumnsSelectionControl_ColumnChanged()
        {
            try
            {
                List<string> lstColumns = ColumnsSelectionControl.GetColumns();
                ColumnsOrderControl.ReConfigure(lstColumns);
                ColumnsGroupingControl.ReConfigure(lstColumns);
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// A reset rebuilds both controls from the current columns and then clears their choices,
        /// while ColumnChanged only reconfigures them.
        /// </summary>
        private void ColumnsSelectionControl_ResetClick()
        {
            try
            {
                List<string> lstColumns = ColumnsSelectionControl.GetColumns();
                ColumnsOrderControl.Configure(lstColumns);
                ColumnsOrderControl.Reset();
                ColumnsGroupingControl.Configure(lstColumns);
                ColumnsGroupingControl.Reset();
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
        }
    }
}
