/*
 * Shows a generic grid dialog that fills its grid from an IDropDownView and returns the chosen
 * row, typed as T, through SelectedRow. The constructor names the window, builds the layout and
 * restores saved sizes, in that order. The load handler asks the view to prepare the grid, load
 * its data and supply the items. OKButton_Click and a double-click on a real row both call
 * ProcessOK, which stores the focused row and closes the dialog with a true result.
 */
using System;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDowns;
using Settings = QuataVik.SME.Core.UI.Settings;

namespace QuataVik.SME.Trade.UI
{
    public class TouchGridControl<T> : TouchGridBaseControl
    {
        private readonly IDropDownView _dropDownView;

        /// <summary>
        /// Keeps exactly one double-click subscription on the current view by unhooking the old
        /// view before hooking the new one. Assigning _tableView directly, as the base layout does,
        /// bypasses this.
        /// </summary>
        protected override TableView TableView
        {
            get => _tableView;
            set
            {
                if (_tableView != null)
                {
                    _tableView.PreviewMouseDoubleClick -= TableView_PreviewMouseDoubleClick;
                }
                _tableView = value;
                if (_tableView != null)
                {
                    _tableView.PreviewMouseDoubleClick += TableView_PreviewMouseDoubleClick;
                }
            }
        }

        /// <summary>
        /// Stays default(T) until ProcessOK finds a focused row. A later confirm with no focused
        /// row keeps the previous value.
        /// </summary>
        private T _row;
        public T SelectedRow => _row;

        /// <summary>
        /// Name is set before LoadRegistrySettings because the registry subkey is built from it.
        /// InitializeComponent must first create GridControl and set the default size, which saved
        /// values then replace.
        /// </summary>
        public TouchGridControl(Window owner, IDropDownView dropDownView, string name) : base(owner)
        {
            Name = name;
            Title = dropDownView.Caption;
            _dropDownView = dropDownView;
            InitializeComponent();
            LoadRegistrySettings();
        }

        private void AddEvents()
        {
            _tableView.PreviewMouseDoubleClick += TableView_PreviewMouseDoubleClick;
            Loaded += TouchGridControl_Loaded;
            _okButton.Click += OKButton_Click;
            _exitButton.Click += ExitButton_Click;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            ProcessOK();
        }

        private void ExitButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void TouchGridControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The view receives the grid first, then loads its data, and only then is its Data
                // bound as ItemsSource. An error at any step is reported through the error handler
                // and leaves the grid unbound.
                _dropDownView.BeforeLoadData(GridControl);
                _dropDownView.LoadData();
                GridControl.ItemsSource = _dropDownView.Data;
            }
            catch (Exception ex)
            {
                SME.Core.UI.Settings.ErrorHandler(ex, true);
            }
        }

        private void TableView_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var rowHandle = TableView.GetRowHandleByMouseEventArgs(e);
                // Ignores double-clicks whose handle is InvalidRowHandle or the other excluded
                // value, so only a double-click on a row confirms.
                if (rowHandle == GridControl.InvalidRowHandle || rowHandle == -2147483645)
                    return;

                ProcessOK();
            }
            catch (Exception ex)
            {
                SME.Core.UI.Settings.ErrorHandler(ex, true);
            }
        }

        protected override void ProcessOK()
        {
            try
            {
                // The focused row is cast to T. A row of another type throws, the error handler
                // reports it, and DialogResult stays unset, so the dialog remains open.
                var row = GridControl.GetFocusedRow();
                if (row != null) _row = (T)row;
                DialogResult = true;
            }
            catch (Exception ex)
            {
                SME.Core.UI.Settings.ErrorHandler(ex, true);
            }
        }
    }
}
