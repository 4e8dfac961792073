/*
 * Extends the generic touch grid dialog with a side column of Find, Clear, Page Up and Page Down
 * buttons, plus an optional barcode button. Find opens a search window that takes over the grid
 * view's search control. Clear empties the search text and, when barcode filtering is on, also
 * clears the MTCode column filter. Barcodes from the barcode window or from a scanner through
 * OnScanner both go to FindAndFilterByBarCode, which looks up the material and filters the grid to
 * its MTCode. Scanner input is ignored unless AllowFindAndFilterByBarCode has been set to true.
 */
using QuataVik.SME.Common.Models;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.CustomWindowControls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.UI.CustomUIElements.Windows;
using QuataVik.SME.Trade.UI.Enums;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Grid;
using System;
using System.Windows;
using System.Windows.Controls;
using CommonResources = QuataVik.SME.Common.Resources;
using TradeCommon = QuataVik.SME.Trade.Common;

namespace QuataVik.SME.Trade.UI
{
	public class TouchGridControlWithExtraButtons<T> : TouchGridControl<T>, IScanable
	{
		private CWCSimpleButton _searchButton;
		private CWCSimpleButton _clearButton;
		private CWCSimpleButton _pageUPButton;
		private CWCSimpleButton _pageDownButton;
		private CWCSimpleButton _barCodeButton;
		private bool _allowFindAndFilterByBarCode;
		/// <summary>
		/// Grid column that barcode filtering and Clear act on.
		/// </summary>
		private const string _filterFieldName = "MTCode";

        /// <summary>
        /// Write-only; each time it is set to true, a barcode button is added into row 3 of the
        /// buttons panel.
        /// </summary>
        public bool AllowFindAndFilterByBarCode
		{
			set 
			{
				_allowFindAndFilterByBarCode = value;
				if (value)
					AddBarCodeButton();
			}
		}

		public TouchGridControlWithExtraButtons(Window owner, IDropDownView dropDownView, string name) : base(owner, dropDownView, name) { }
		/// <summary>
		/// After the base layout is built, the buttons are stacked in column 1 of ButtonsPanelGrid:
		/// Find in row 2, Clear in row 4, Page Up in row 5 and Page Down in row 6, which leaves row
		/// 3 for the barcode button.
		/// </summary>
		protected override void InitializeComponent()
		{
			base.InitializeComponent();

			AddSearchButton();
			AddClearButton();
			AddPageUpButton();
			AddPageDownButton();

			EmptyRow.Height = new GridLength(30);
		}

		private void AddSearchButton()
		{
			_searchButton = new CWCSimpleButton()
			{
				Name = "SearchButton",
				Height = 40,
				Margin = new Thickness(5, 0, 5, 0),
				Content = CommonResources.Find,
				UseLayoutRounding = true
			};

			_searchButton.Click += SearchButton_Click;

			Grid.SetColumn(_searchButton, 1);
			Grid.SetRow(_searchButton, 2);
			ButtonsPanelGrid.Children.Add(_searchButton);
		}

		private void AddClearButton()
		{
			_clearButton = new CWCSimpleButton()
			{
				Name = "ClearButton",
				Height = 40,
				Margin = new Thickness(5, 10, 5, 0),
				Content = CommonResources.ClearWord,
				UseLayoutRounding = true
			};

			_clearButton.Click += ClearButton_Click;

			Grid.SetColumn(_clearButton, 1);
			Grid.SetRow(_clearButton, 4);
			ButtonsPanelGrid.Children.Add(_clearButton);
		}

		private void AddPageUpButton()
		{
			_pageUPButton = new CWCSimpleButton()
			{
				Name = "PageUpButton",
				Height = 40,
				Margin = new Thickness(5, 10, 5, 0),
				Content = TradeCommon.Resources.PageUp,
				UseLayoutRounding = true
			};
			_pageUPButton.Click += PageUpButton_Click;

			Grid.SetColumn(_pageUPButton, 1);
			Grid.SetRow(_pageUPButton, 5);
			ButtonsPanelGrid.Children.Add(_pageUPButton);
		}

		private void AddPageDownButton()
		{
			_pageDownButton = new CWCSimpleButton()
			{
				Name = "PageDownButton",
				Height = 40,
				Margin = new Thickness(5, 10, 5, 0),
				Content = TradeCommon.Resources.PageDown,
				UseLayoutRounding = true
			};
			_pageDownButton.Click += PageDownButton_Click;

			Grid.SetColumn(_pageDownButton, 1);
			Grid.SetRow(_pageDownButton, 6);
			ButtonsPanelGrid.Children.Add(_pageDownButton);
		}

		private void AddBarCodeButton()
		{
			_barCodeButton = new CWCSimpleButton()
			{
				Name = "BarCodeButton",
				Height = 40,
				Margin = new Thickness(5, 10, 5, 0),
				Content = CommonResources.SearchByBarCodeShort,
				UseLayoutRounding = true
			};

			_barCodeButton.Click += BarCodeButton_Click;

			Grid.SetColumn(_barCodeButton, 1);
			Grid.SetRow(_barCodeButton, 3);
			ButtonsPanelGrid.Children.Add(_barCodeButton);
		}

		private void SearchButton_Click(object sender, RoutedEventArgs e)
		{
			// Any existing search text is carried into the new window, and then the window's
			// search control becomes the view's, so text typed there filters the grid.
			var win = new CustomSearchWindow(this);
			if (TableView.SearchControl != null)
				win.SearchControl.SearchText = TableView.SearchControl.SearchText;
			TableView.SearchControl = win.SearchControl;
			win.ShowDialog();
		}

		private void ClearButton_Click(object sender, RoutedEventArgs e)
		{
			if (TableView.SearchControl != null)
				TableView.SearchControl.SearchText = string.Empty;

			if (_allowFindAndFilterByBarCode)
				GridControl.ClearColumnFilter(_filterFieldName);
		}

		private void PageUpButton_Click(object sender, RoutedEventArgs e)
		{
			TableView.MovePrevPage();
		}

		private void PageDownButton_Click(object sender, RoutedEventArgs e)
		{
			TableView.MoveNextPage();
		}

		private void BarCodeButton_Click(object sender, RoutedEventArgs e)
		{
			var win = new CustomBarCodeOrTINSearchWindow(this, SearchModes.BarCode);
			var wasOk = win.ShowDialog();

			// Only a true dialog result applies the entered text as a barcode filter.
			if (wasOk.Value)
				FindAndFilterByBarCode(win.SearchText);
		}

		public void OnScanner(string scannerData)
		{
			try
			{
				if (_allowFindAndFilterByBarCode)
					FindAndFilterByBarCode(scannerData);
			}
			catch (Exception ex)
			{
				Settings.ErrorHandler(ex, true);
			}
		}

		private void FindAndFilterByBarCode(string barcode)
		{
			// The barcode is passed by ref to the material lookup, and the lookup's other outputs
			// are discarded.
			MaterialCacheRow mtClass = DocumentHelpers.TryGetItemByBarCode(ref barcode, out _, out _, out _);

            if (mtClass != null)
			{
				GridControl.ClearColumnFilter(_filterFieldName);
				// Single quotes in the code are doubled for the filter literal, so O'K gives (
				// [MTCode] = 'O''K').
				GridControl.FilterString = string.Format(" ( [{0}] = '{1}')", _filterFieldName, mtClass.MTCode?.Replace("'", "''"));
			}
			else
			{
				GridControl.ClearColumnFilter(_filterFieldName);
				// When the barcode is unknown, the grid is filtered on an empty MTCode instead of
				// keeping the previous filter.
				GridControl.FilterString = string.Format(" ( [{0}] = '{1}')", _filterFieldName, "");
			}
		}
	}
}
