/*
 * Shows a list of code/name pairs in a touch dialog grid and, once the window loads, preselects
 * the entry whose code matches the one passed in. The constructor stores the list and code, builds
 * the UI with an always-visible search panel and a single Name column, then applies registry and
 * font settings. OK or a double-click on a data row goes to ProcessOK, and Exit closes with
 * DialogResult false. Callers read the choice afterwards through GetSelectedItem.
 */
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common = QuataVik.SME.Common;
using CoreUI = QuataVik.SME.Core.UI;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI
{
	public class TouchGridControlWithCodeCaptionPair : TouchGridBaseControl
	{
		string _codeSearchButtonMode;
		readonly List<CodeName> _codeName;
		/// <summary>
		/// Setting the view moves the double-click handler from the old view to the new one, so
		/// only the current view triggers confirmation.
		/// </summary>
		protected override TableView TableView
		{
			get => _tableView;
			set
			{
				if (_tableView != null)
					_tableView.PreviewMouseDoubleClick -= TableView_PreviewMouseDoubleClick;

				_tableView = value;

				if (_tableView != null)
					_tableView.PreviewMouseDoubleClick += TableView_PreviewMouseDoubleClick;
			}
		}

		public TouchGridControlWithCodeCaptionPair(Window owner, List<CodeName> codeName, string name, string selectedItemCode) : base(owner)
		{
			Title = name;
			_codeName = codeName;
			_codeSearchButtonMode = selectedItemCode;
			InitializeComponent();
			LoadRegistrySettings();
			ASFontHelper.SetFontSettings(this);
		}

		protected override void InitializeComponent()
		{
			base.InitializeComponent();

			MinHeight = 240;
			MinWidth = 500;

			TableView.ShowSearchPanelMode = ShowSearchPanelMode.Always;
			_gridControl.Columns.Add(new GridColumn
			{
				Name = "Name",
				FieldName = "Name",
				Header = CommonResources.Name
			});

			AddingEvents();

		}

		private void AddingEvents()
		{
			_tableView.PreviewMouseDoubleClick += TableView_PreviewMouseDoubleClick;
			this.Loaded += TouchGridControl_Loaded;
			_okButton.Click += OKButton_Click;
			_exitButton.Click += ExitButton_Click;
		}

		private void OKButton_Click(object sender, RoutedEventArgs e)
		{
			ProcessOK();
		}

		private void ExitButton_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
		}

		private void TouchGridControl_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				GridControl.ItemsSource = _codeName;
				// First throws when no entry has the given code, and a null list also throws;
				// either exception goes to the error handler instead of escaping the Loaded event.
				GridControl.SelectedItem = ((List<CodeName>)GridControl.ItemsSource).First(cn => cn.Code == _codeSearchButtonMode);
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex, true);
			}
		}

		private void TableView_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			try
			{
				int rowhandle = TableView.GetRowHandleByMouseEventArgs(e);

				// Double-clicks that resolve to the invalid row handle or to handle -2147483645
				// are ignored, so only other rows confirm the selection.
				if (rowhandle == GridControl.InvalidRowHandle || rowhandle == -2147483645)
					return;

				ProcessOK();
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex, true);
			}
		}

		public CodeName GetSelectedItem()
		{
			// Returns null when nothing is focused or the focused row is not a CodeName.
			return GridControl.GetFocusedRow() as CodeName;
		}

	}
}
