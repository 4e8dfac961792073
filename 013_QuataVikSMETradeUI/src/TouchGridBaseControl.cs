/*
 * Provides the base window for touch pick-from-a-list dialogs: a DevExpress grid that fills the
 * window, plus a narrow button panel docked on the right that holds OK and Exit.
 * InitializeComponent builds the whole layout in code and must run before anything uses
 * ButtonsPanelGrid, EmptyRow, GridControl or the buttons, since all of them are created there.
 * Window size and column widths are stored per window Name under the user's registry key.
 * LoadRegistrySettings reads them back and the Closing handler writes them. ProcessOK is the
 * confirm hook that derived classes extend.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Win32;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.Helpers;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using Settings = QuataVik.SME.Core.UI.Settings;


namespace QuataVik.SME.Trade.UI
{
    public class TouchGridBaseControl : ThemedWindow
    {
        /// <summary>
        /// Zero-height spacer row above the Exit button. Derived dialogs can give it a height to
        /// push Exit further down.
        /// </summary>
        protected RowDefinition EmptyRow { get; set; }
        protected Grid ButtonsPanelGrid { get; set; }
        protected GridControl _gridControl;
        protected virtual GridControl GridControl { get => _gridControl; set => _gridControl = value; }
        protected TableView _tableView;
        /// <summary>
        /// The setter here discards the value; derived classes may override the property to store
        /// it. The layout code assigns the _tableView field directly.
        /// </summary>
        protected virtual TableView TableView { get => _tableView; set { } }
        protected CWCSimpleButton _okButton;
        protected CWCSimpleButton _exitButton;

        public TouchGridBaseControl(Window owner)
        {
            Owner = owner;
            ASFontHelper.SetFontSettings(this);
        }

        /// <summary>
        /// Sets the default 820x400 size and builds a DockPanel in which the grid, added last,
        /// fills the space left of the right-docked ButtonsPanelGrid. The panel has a star column
        /// and a 100-pixel column that holds every button. It has ten rows: OK in row 0, a 30-pixel
        /// row 1, auto rows 2 to 6, EmptyRow as row 7 at zero height, Exit in row 8, and one more
        /// auto row. The table view is read-only and row-navigated, with an always-visible search
        /// panel and 40-pixel rows. This must run before LoadRegistrySettings, which reads
        /// GridControl.Columns.
        /// </summary>
        protected virtual void InitializeComponent()
        {
            Height = 400;
            Width = 820;
            MinHeight = 240;
            MinWidth = 500;
            WindowState = WindowState.Normal;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ResizeMode = ResizeMode.CanResize;
            UseLayoutRounding = true;
            ShowIcon = false;
            ShowInTaskbar = false;

            var topDockPanel = new DockPanel
            {
                LastChildFill = true
            };
            Content = topDockPanel;
            ButtonsPanelGrid = new Grid();
            topDockPanel.Children.Add(ButtonsPanelGrid);
            DockPanel.SetDock(ButtonsPanelGrid, Dock.Right);
            ButtonsPanelGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            ButtonsPanelGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });

            ButtonsPanelGrid.RowDefinitions.Add(new RowDefinition { Name = "OKButtonRow", Height = new GridLength(1, GridUnitType.Auto) });
            ButtonsPanelGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            ButtonsPanelGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            ButtonsPanelGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            ButtonsPanelGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            ButtonsPanelGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            ButtonsPanelGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            EmptyRow = new RowDefinition {Height = new GridLength(0) };
            ButtonsPanelGrid.RowDefinitions.Add(EmptyRow);
            ButtonsPanelGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });
            ButtonsPanelGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) });

            AddOKButton();
            AddCancelButton();

            _gridControl = new GridControl
            {
                Name = "GridControl",
                AllowLiveDataShaping = true,
                Margin = new Thickness(5, 12, 5, 10),
                SelectionMode = MultiSelectMode.Cell
            };

            _tableView = new TableView
            {
                Name = "InnerView",
                ShowTotalSummary = false,
                IsRowCellMenuEnabled = true,
                IsTotalSummaryMenuEnabled = false,
                IsGroupPanelMenuEnabled = false,
                ShowFocusedRectangle = false,
                ShowGroupPanel = false,
                SearchPanelAllowFilter = true,
                SearchPanelNullText = "",
                ShowGroupedColumns = false,
                ShowSearchPanelMode = ShowSearchPanelMode.Always,
                SearchPanelHorizontalAlignment = HorizontalAlignment.Stretch,
                AllowBestFit = true,
                NewItemRowPosition = NewItemRowPosition.None,
                NavigationStyle = GridViewNavigationStyle.Row,
                AllowColumnFiltering = false,
                EditorButtonShowMode = EditorButtonShowMode.ShowForFocusedCell,
                EditorShowMode = EditorShowMode.MouseDown,
                EnterMoveNextColumn = true,
                AllowLeaveFocusOnTab = true,
                VerticalScrollbarVisibility = ScrollBarVisibility.Auto,
                AllowEditing = false,
                AllowMoveColumnToDropArea = false,
                AllowGrouping = false,
                AllowColumnMoving = false,
                AutoWidth = true,
                UseEvenRowBackground = true,
                RowMinHeight = 40,
                HeaderPanelMinHeight = 30,
                RowStyle = StyleHelper.GetTableRowWithSelectionStyle()
            };
            _gridControl.View = _tableView;

            topDockPanel.Children.Add(_gridControl);

            AddingEvents();
        }

        /// <summary>
        /// Activated refocuses the grid each time the window gains focus. Closing saves the size
        /// that a later LoadRegistrySettings call restores.
        /// </summary>
        private void AddingEvents()
        {
            Activated += TouchGridControl_Activated;
            Closing += TouchGridControl_Closing;
        }

        private void AddOKButton()
        {

            // IsDefault lets the Enter key press this button.
            _okButton = new CWCSimpleButton
            {
                Name = "OKButton",
                Height = 40,
                Margin = new Thickness(5, 12, 5, 0),
                Padding = new Thickness(0, 0, 0, 0),
                IsDefault = true,
                UseLayoutRounding = true,
            };

            var imgOk = new DXImage
            {
                Source = ImageService.GetImage("accept_16.svg"),
                Width = 24,
                Height = 24,
                Margin = new Thickness(0, -3, 0, 0),
                UseLayoutRounding = true,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
            };
            // The button face is an 88x39 grid. The icon spans both rows, and a 3-pixel coloured
            // bar fills the bottom row, with its colour chosen by Settings.IsDarkTheme.
            var gridBackOk = new Grid
            {
                Margin = new Thickness(0, 0, 0, -1),
                Width = 88,
                Height = 39,
                UseLayoutRounding = true,
            };
            gridBackOk.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridBackOk.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            gridBackOk.RowDefinitions.Add(new RowDefinition { Height = new GridLength(3) });
            Grid.SetColumn(imgOk, 0);
            Grid.SetRow(imgOk, 0);
            Grid.SetRowSpan(imgOk, 2);
            gridBackOk.Children.Add(imgOk);

            var rectangleOk = new Rectangle
            {
                Fill = (SolidColorBrush)new BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#4fad77" : "#3E7337"),
                UseLayoutRounding = true
            };
            Grid.SetColumn(rectangleOk, 0);
            Grid.SetRow(rectangleOk, 1);
            gridBackOk.Children.Add(rectangleOk);

            _okButton.Content = gridBackOk;
            Grid.SetColumn(_okButton, 1);
            Grid.SetRow(_okButton, 0);
            ButtonsPanelGrid.Children.Add(_okButton);
        }

        private void AddCancelButton()
        {

            // IsCancel lets the Escape key press this button. The button sits in row 8, below
            // EmptyRow.
            _exitButton = new CWCSimpleButton
            {
                Name = "ExitButton",
                Height = 40,
                Margin = new Thickness(5, 0, 5, 10),
                Padding = new Thickness(0, 0, 0, 0),
                IsCancel = true,
                UseLayoutRounding = true
            };

            // Uses the same face layout as the OK button, with a cancel icon and its own bar
            // colour for each theme.
            var imgOk = new DXImage
            {
                Source = ImageService.GetImage("cancel_16.svg"),
                Width = 24,
                Height = 24,
                Margin = new Thickness(0, -3, 0, 0),
                UseLayoutRounding = true,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
            };
            var gridBackOk = new Grid
            {
                Margin = new Thickness(0, 0, 0, -1),
                Width = 88,
                Height = 39,
                UseLayoutRounding = true,
            };
            gridBackOk.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridBackOk.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            gridBackOk.RowDefinitions.Add(new RowDefinition { Height = new GridLength(3) });
            Grid.SetColumn(imgOk, 0);
            Grid.SetRow(imgOk, 0);
            Grid.SetRowSpan(imgOk, 2);
            gridBackOk.Children.Add(imgOk);

            var rectangleOk = new Rectangle
            {
                Fill = (SolidColorBrush)new BrushConverter().ConvertFrom(Settings.IsDarkTheme ? "#fb7376" : "#dd0326"),
                UseLayoutRounding = true
            };
            Grid.SetColumn(rectangleOk, 0);
            Grid.SetRow(rectangleOk, 1);
            gridBackOk.Children.Add(rectangleOk);


            _exitButton.Content = gridBackOk;
            Grid.SetColumn(_exitButton, 1);
            Grid.SetRow(_exitButton, 8);
            ButtonsPanelGrid.Children.Add(_exitButton);
        }

        /// <summary>
        /// Restores saved width, height and column widths from the subkey named after the window's
        /// Name. Each value is read as text with "0" as the default and is applied only if it
        /// parses to a positive number. A missing or unreadable entry therefore leaves the built
        /// size or column width unchanged, while a stored Height of "520" gives Height 520. Any
        /// exception is swallowed.
        /// </summary>
        protected void LoadRegistrySettings()
        {
            try
            {
                // The key is opened read-only. A null key means nothing has been saved yet for
                // this Name, so the layout stays as built.
                using (RegistryKey regkey = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey + @"\" + Name, false))
                {
                    if (regkey != null)
                    {
                        var value = regkey.GetValue("Width", "0").ToString();
                        double width;
                        if (double.TryParse(value, out width) && width > 0)
                        {
                            Width = width;
                        }

                        width = 0;
                        value = regkey.GetValue("Height", "0").ToString();
                        if (double.TryParse(value, out width) && width > 0)
                        {
                            Height = width;
                        }

                        // Columns are matched by their trimmed Name, which is the same value the
                        // Closing handler uses as the entry name.
                        foreach (var col in GridControl.Columns)
                        {
                            width = 0;
                            value = regkey.GetValue(col.Name.Trim(), "0").ToString();
                            if (double.TryParse(value, out width) && width > 0)
                            {
                                col.Width = width;
                            }
                        }
                    }
                }
            }
            catch
            {
                // ignored
            }
        }

        private void TouchGridControl_Activated(object sender, EventArgs e)
        {
            try
            {
                // Gives the grid keyboard focus so that typing and arrow keys reach it as soon as
                // the window activates.
                GridControl.Focus();
            }
            catch (Exception ex)
            {
                SME.Core.UI.Settings.ErrorHandler(ex, true);
            }
        }

        /// <summary>
        /// Saves width, height and each column's ActualWidth under the Name-based subkey, creating
        /// the subkey if needed. Errors are ignored, so a failure here does not stop the window
        /// from closing.
        /// </summary>
        private void TouchGridControl_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                RegistryKey regkey = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + @"\" + Name);
                if (regkey != null)
                {
                    // The doubles are written as text, which LoadRegistrySettings parses back with
                    // double.TryParse.
                    regkey.SetValue("Width", Width);
                    regkey.SetValue("Height", Height);
                    foreach (var col in GridControl.Columns)
                    {
                        var colWidth = col.ActualWidth.ToString();
                        // Columns without a measured width report NaN. Skipping them keeps any
                        // width saved earlier for that column.
                        if (colWidth != "NaN")
                        {
                            regkey.SetValue(col.Name.Trim(), colWidth);
                        }
                    }
                    regkey.Close();
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Confirm hook. The base version only closes the dialog with a true result;
        /// TouchGridControl overrides it to record the focused row first.
        /// </summary>
        protected virtual void ProcessOK()
        {
            DialogResult = true;
        }
    }
}
