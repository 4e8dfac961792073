/*
 * Drives the export dialog in which the user ticks directory types and writes them to one XML
 * file. Start asks for a file name, locks the UI and runs a BackgroundWorker that sends one export
 * request per selected row, in list order, and stores each row's file id, counts and state. On
 * completion the UI thread writes an Exchange root, downloads each selected row's file and appends
 * its elements to that root. _innerState gates the dialog: while it is Checking, cancel and
 * closing are refused, and once it is FinishedOk, Start closes the dialog with a true result.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Models.Exchange;
using QuataVik.SME.Core.UI.DPR;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.Exchange
{
	public partial class ExportWindow
	{
		/// <summary>
		/// The same list is the grid's source and is written by the worker thread, so grid
		/// refreshes are marshalled through Dispatcher.
		/// </summary>
		private readonly BindingList<ExportDataRow> _exportDataRows;
		private readonly BackgroundWorker _worker;
		/// <summary>
		/// Moves from None to Checking when the export starts and to FinishedOk when it completes;
		/// CancelPressed sets Canceled.
		/// </summary>
		private ExportDataRowState _innerState;
		/// <summary>
		/// Set by StartButton_Click and read by Worker_RunWorkerCompleted as the output path.
		/// </summary>
		private string? _fileName;
		private string HelpId { get; set; }

		public ExportWindow()
		{
			InitializeComponent();

			Owner = Settings.HostingEnvironment;
			Title = CommonResources.ExportData;
			HelpId = "AdminTools_ExportData";
			Data.Header = CommonResources.NameOfDirectories;
			ProgressCount.Header = CommonResources.RepCount;
			ErrorsCount.Header = CommonResources.ImportErrorsCount;
			_exportDataRows = ExportDataRow.GetList();
			ExportDataRowsGrid.ItemsSource = _exportDataRows;
			ExportDataRowsView.AllowMoveColumnToDropArea = false;
			ExportDataRowsView.IsColumnMenuEnabled = false;
			ExportDataRowsView.AllowSorting = false;
			ExportDataRowsGrid.Columns[0].AllowSorting = DevExpress.Utils.DefaultBoolean.False;
			StartButton.Content = CommonResources.Ok;
			CancelButton.Content = CommonResources.Cancel;
			_worker = new BackgroundWorker();
			_worker.DoWork += Worker_DoWork;
			_worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
			_innerState = ExportDataRowState.None;
			// Start stays disabled until CalculateStartButtonState finds a selected row.
			StartButton.IsEnabled = false;
			FontFamily = Settings.FontFamily;
			FontSize = Settings.GetFontSize();
			Icon = ImageService.GetImage("export_16.svg");
			Activated += new SafeEventHandler<EventArgs>(ExportWindow_Activated).Handler;
			Closing += new SafeEventHandler<CancelEventArgs>(CheckIntegrityWindow_Closing).Handler;
			ExportDataRowsView.CellValueChanging += new SafeEventHandler<CellValueChangedEventArgs>(ExportDataRowsView_CellValueChanging).Handler;
			CancelButton.Click += new SafeEventHandler<RoutedEventArgs>(CancelButton_Click).Handler;
			ExportDataRowsGrid.CustomUnboundColumnData += new SafeEventHandler<GridColumnDataEventArgs>(ExportDataRowsGrid_CustomUnboundColumnData).Handler;
			ExportDataRowsView.ColumnHeaderClick += new SafeEventHandler<ColumnHeaderClickEventArgs>(ExportDataRowsView_ColumnHeaderClick).Handler;
			ExportDataRowsView.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(View_PreviewKeyDown).Handler;
			StartButton.Click += new SafeEventHandler<RoutedEventArgs>(StartButton_Click).Handler;
		}

		private void ExportWindow_Activated(object? sender, EventArgs e)
		{
			ExportDataRowsGrid.Focus();
		}

		/// <summary>
		/// Commits a checkbox edit at once so that Selected already holds the new value when
		/// CalculateStartButtonState reads it.
		/// </summary>
		private void ExportDataRowsView_CellValueChanging(object sender, CellValueChangedEventArgs e)
		{
			if (e.Column.EditSettings is CheckEditSettings)
			{
				ExportDataRowsView.CommitEditing();
				ExportDataRowsGrid.RefreshRow(e.RowHandle);
				CalculateStartButtonState();
			}
		}

		/// <summary>
		/// Enables Start when at least one row is selected; with no rows or none selected it is
		/// disabled.
		/// </summary>
		private void CalculateStartButtonState()
		{
			foreach (ExportDataRow item in _exportDataRows)
			{
				if (item.Selected)
				{
					StartButton.IsEnabled = true;
					return;
				}
			}
			StartButton.IsEnabled = false;
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			CancelPressed();
		}

		/// <summary>
		/// ListSourceRowIndex indexes the underlying list, so the icon follows the row's own State
		/// whatever the display order.
		/// </summary>
		private void ExportDataRowsGrid_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
		{
			if (e.Column.FieldName == "IconUnbound" && e.IsGetData)
			{
				var exportDataRow = _exportDataRows[e.ListSourceRowIndex];
				e.Value = GetInnerImage(exportDataRow.State);
			}
		}

		/// <summary>
		/// None maps to null, so an untouched row shows no icon; Canceled also marks a row whose
		/// export request threw.
		/// </summary>
		private static ImageSource? GetInnerImage(ExportDataRowState state)
		{
			if (state == ExportDataRowState.FinishedOk)
			{
				return ImageService.GetImage("accept_16.svg");
			}

			if (state == ExportDataRowState.FinishedError)
			{
				return ImageService.GetImage("error_16.svg");
			}

			if (state == ExportDataRowState.Checking)
			{
				return ImageService.GetImage("widgets_16.svg");
			}

			if (state == ExportDataRowState.Canceled)
			{
				return ImageService.GetImage("warning_16.svg");
			}

			return null;
		}

		/// <summary>
		/// Clicking the Selected column header inverts the selection, and only when at least one
		/// row is visible.
		/// </summary>
		private void ExportDataRowsView_ColumnHeaderClick(object sender, ColumnHeaderClickEventArgs e)
		{
			if (e.Column.FieldName == "Selected" && ExportDataRowsGrid.VisibleRowCount != 0)
			{
				InvertSelection();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Start sets Selected.AllowEditing to True, and after that this guard blocks any change to
		/// the selection.
		/// </summary>
		private void InvertSelection()
		{
			if (Selected.AllowEditing != DevExpress.Utils.DefaultBoolean.True)
			{
				for (int i = 0, cnt = _exportDataRows.Count - 1; i <= cnt; i++)
				{
					ExportDataRow item = _exportDataRows[i];
					item.Selected = !item.Selected;
				}
				ExportDataRowsView.CommitEditing();
				ExportDataRowsGrid.RefreshData();
				CalculateStartButtonState();
			}
		}
		private void SelectOrDeselectAll(bool isSelect)
		{
			if (Selected.AllowEditing != DevExpress.Utils.DefaultBoolean.True)
			{
				for (int i = 0, cnt = _exportDataRows.Count - 1; i <= cnt; i++)
				{
					_exportDataRows[i].Selected = isSelect;
				}
				ExportDataRowsView.CommitEditing();
				ExportDataRowsGrid.RefreshData();
				CalculateStartButtonState();
			}
		}

		/// <summary>
		/// Escape and F1 act only without modifier keys; the numpad and main-keyboard plus, minus
		/// and asterisk keys are not checked for modifiers.
		/// </summary>
		private void View_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (Keyboard.Modifiers == ModifierKeys.None && e.Key == Key.Escape)
			{
				CancelPressed();
				e.Handled = true;
			}
			else if (e.Key == Key.Multiply)
			{
				InvertSelection();
				e.Handled = true;
			}
			else if (e.Key == Key.OemPlus || e.Key == Key.Add)
			{
				SelectOrDeselectAll(true);
				e.Handled = true;
			}
			else if (e.Key == Key.OemMinus || e.Key == Key.Subtract)
			{
				SelectOrDeselectAll(false);
				e.Handled = true;
			}
			else if (Keyboard.Modifiers == ModifierKeys.None && e.Key == Key.F1)
			{
				Settings.HostingEnvironment.ShowHelp(this!.HelpId!);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Ignored while an export runs; otherwise closes the dialog with a false result.
		/// </summary>
		private void CancelPressed()
		{
			if (_innerState == ExportDataRowState.Checking)
				return;
			_innerState = ExportDataRowState.Canceled;
			DialogResult = false;
		}

		private void StartButton_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (_innerState == ExportDataRowState.None)
				{
					// The default name carries a month-day_hour-minute stamp; a blank result, such
					// as a cancelled dialog, leaves the state at None.
					_fileName = Settings.CommonCoreHelper.GetFileNameFromExportDialog(".xml", "XML Files (.xml)|*.xml", "Export_" + DateTime.Now.ToString("MMdd_HHmm"), true);
					if (!string.IsNullOrWhiteSpace(_fileName))
					{
						Mouse.OverrideCursor = Cursors.Wait;
						StartButton.IsEnabled = false;
						// Turning this on is what the selection guards check to block further
						// changes.
						Selected.AllowEditing = DevExpress.Utils.DefaultBoolean.True;
						CancelButton.IsEnabled = false;
						_innerState = ExportDataRowState.Checking;

						_worker.RunWorkerAsync();
					}
				}
				else if (_innerState == ExportDataRowState.FinishedOk)
				{
					DialogResult = true;
				}
			}
			catch (Exception ex)
			{
				Mouse.OverrideCursor = null;
				Settings.ErrorHandler(ex);
			}
		}

		/// <summary>
		/// Runs on the worker thread and handles the selected rows one at a time; Dispatcher.Invoke
		/// blocks until the UI thread has refreshed the grid.
		/// </summary>
		private void Worker_DoWork(object sender, DoWorkEventArgs e)
		{
			for (int i = 0; i <= _exportDataRows.Count - 1; i++)
			{
				if (_exportDataRows[i].Selected)
				{
					_exportDataRows[i].State = ExportDataRowState.Checking;
					Dispatcher.Invoke(RefreshCurrentExportData, System.Windows.Threading.DispatcherPriority.Normal);
					try
					{
						// Item2 of the returned pair is the server's response.
						ExchangeExportResponse exportResponse = DataProcessingRequestHelper.ExecuteThroughHandler<ExportAllDirectoryRequest, ExchangeExportResponse>(DPRType.Other, "ExportAllDirectory", new ExportAllDirectoryRequest(_exportDataRows[i].ExportDataType)).Item2;
						_exportDataRows[i].FileId = exportResponse.FileId;
						_exportDataRows[i].ProgressCount = exportResponse.AllCount;
						_exportDataRows[i].ErrorsCount = exportResponse.ErrorCount;
						// Zero errors gives FinishedOk; any error count above zero gives
						// FinishedError.
						_exportDataRows[i].State = _exportDataRows[i].ErrorsCount == 0 ? ExportDataRowState.FinishedOk : ExportDataRowState.FinishedError;
					}
					catch (Exception)
					{
						// A failed request marks only this row and the loop goes on to the next.
						_exportDataRows[i].State = ExportDataRowState.Canceled;
					}
					finally
					{
						// The row index is passed as a string and parsed back by the one-argument
						// overload.
						Dispatcher.Invoke(new Action<string>(RefreshCurrentExportData), System.Windows.Threading.DispatcherPriority.Normal, [i.ToString()]);
					}
				}
			}
		}

		private void RefreshCurrentExportData()
		{
			ExportDataRowsGrid.RefreshData();
		}

		/// <summary>
		/// Converts the list index to a grid row handle before refreshing, since handles follow
		/// display order.
		/// </summary>
		private void RefreshCurrentExportData(string exportDataIndex)
		{
			int listIndex = Convert.ToInt32(exportDataIndex);
			int rowHandle = ExportDataRowsGrid.GetRowHandleByListIndex(listIndex);
			ExportDataRowsGrid.RefreshRow(rowHandle);
		}

		/// <summary>
		/// Runs on the UI thread once DoWork ends and sets FinishedOk whatever the individual row
		/// results were.
		/// </summary>
		private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				_innerState = ExportDataRowState.FinishedOk;
				CancelButton.IsEnabled = true;
				XmlDocument doc = new XmlDocument();
				// Creates or overwrites the output file with an empty Exchange root, then loads it
				// so rows can be appended.
				XmlElement root = doc.CreateElement("Exchange", "http://www.quatavik.am/Accountant/6.0");
				doc.AppendChild(root);
				doc.Save(_fileName!);
				XElement xml = XElement.Load(_fileName!);
				string tempFileName = Settings.GetTempFileName(".xml", "");
				for (int i = 0; i <= _exportDataRows.Count - 1; i++)
				{
					if (_exportDataRows[i].Selected)
					{
						// The same temp path is overwritten for each row, and the stream is closed
						// before XElement.Load reads it back.
						byte[] downloaded = (Settings.CreateApiClient()).TempFS.Download(_exportDataRows[i].FileId!);
						using FileStream fs = File.Create(tempFileName);
						fs.Write(downloaded);
						fs.Close();
						XElement tmpXml = XElement.Load(tempFileName);
						// Only the children of each downloaded file's root are copied, and the
						// output is saved after every row.
						xml.Add(tmpXml.Elements());
						xml.Save(_fileName!);
					}
				}
				// Runs only if every row succeeded; an exception jumps to ErrorHandler first.
				File.Delete(tempFileName);
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex);
			}
			finally
			{
				// Clears the wait cursor set by Start, whether or not the merge succeeded.
				Mouse.OverrideCursor = null;
			}
		}

		/// <summary>
		/// Refuses to close the window while the export is running.
		/// </summary>
		private void CheckIntegrityWindow_Closing(object sender, CancelEventArgs e)
		{
			if (_innerState == ExportDataRowState.Checking)
			{
				e.Cancel = true;
			}
		}
	}
}
