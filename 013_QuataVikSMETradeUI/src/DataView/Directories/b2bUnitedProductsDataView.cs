/*
 * Shows products from the b2b united product list so they can be imported as goods in the local
 * catalogue. For admins, a transactions panel with instructions and an Import hyperlink is shown
 * and opened by default. Users allowed to view Storages also get an Import context function. Both
 * paths run AddGoodFromUnitedProducts. With no selection, it creates one good from the focused
 * row's barcode. With a selection, it asks for a goods group, imports every selected row, counts
 * the successes, collects per-row errors into a report and shows a summary.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DataViewsData;
using QuataVik.SME.Core.UI.Documents;
using QuataVik.SME.Core.UI.Report;
using static QuataVik.SME.Core.UI.Settings;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.UI.Helpers;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using Resources = QuataVik.SME.Common.Resources;
using TradeResources = QuataVik.SME.Trade.Common.Resources;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.DataView.Directories;

[DataView(10119)]
public class b2bUnitedProductsDataView : b2bUnitedProductsBase
{
	public override string HelpId => "Purchases_Lists_ImportProductsFromb2b_quatavik";

	#region Constructors

	public b2bUnitedProductsDataView()
	{
	}

	#endregion

	#region Transactions

	/// <summary>
	/// The panel is offered and opened on start only for admins.
	/// </summary>
	public override bool AllowShowTransactions => SME.Core.UI.Settings.LoginService.IsAdmin;

	public override bool ShowTransactionsOnOpen => SME.Core.UI.Settings.LoginService.IsAdmin;

	/// <summary>
	/// Builds a left-aligned horizontal group with two rows. The first holds an info icon and a
	/// text; the second holds the instruction text and the Import hyperlink.
	/// </summary>
	public override Control CreateTransactionsControl()
	{
		LayoutItem item = new LayoutItem();
		var stackPanel = new LayoutGroup
		{
			Orientation = Orientation.Horizontal,
			HorizontalAlignment = HorizontalAlignment.Left
		};

		var firstRow = new LayoutGroup
		{
			Orientation = Orientation.Horizontal,
			Margin = new Thickness(20, 10, 0, 0), HorizontalAlignment = HorizontalAlignment.Left
		};
		// The 16x16 icon is disabled and borderless, so it acts as a picture only and cannot be
		// edited.
		var infoImage = new ImageEdit
		{
			Source = SME.Core.UI.ImageService.GetImage("information_16.svg"),
			Padding = new Thickness(0, 0, 0, 0),
			IsEnabled = false,
			ShowBorder = false,
			Stretch = Stretch.Fill,
			VerticalAlignment = VerticalAlignment.Top,
			HorizontalAlignment = HorizontalAlignment.Left,
			Margin = new Thickness(0, 0, 5, 0),
			Height = 16,
			Width = 16
		};
		firstRow.Children.Add(infoImage);

		var productNotFoundTB = new SME.Core.UI.Controls.LayoutItemWithRequired
		{
			Content = new TextBlock
			{
				TextWrapping = TextWrapping.NoWrap,
				HorizontalAlignment = HorizontalAlignment.Left,
				Inlines = { Resources.FirstChunkFromUnitedProducts }
			}
		};
		firstRow.Children.Add(productNotFoundTB);
		stackPanel.Children.Add(firstRow);


		var secondRow = new LayoutGroup
		{
			Orientation = Orientation.Horizontal,
			Margin = new Thickness(50, 10, 0, 0)
		};
		productNotFoundTB = new SME.Core.UI.Controls.LayoutItemWithRequired
		{
			Content = new TextBlock
			{
				TextWrapping = TextWrapping.NoWrap,
				HorizontalAlignment = HorizontalAlignment.Left,
				Inlines = { TradeResources.SelectProductsAndImport }
			}
		};
		secondRow.Children.Add(productNotFoundTB);

		// Clicking the link runs the same import as the context function.
		var unitedProductsHyperlink = new Hyperlink(new Run(Resources.Import)
		{
		})
		{
			Tag = (short)10119,
			Name = "ImportNewGoods"
		};
		unitedProductsHyperlink.Click += Navigateb2bComands;

		var unitedProductsBlock = new SME.Core.UI.Controls.LayoutItemWithRequired
		{
			Content = new TextBlock
			{
				Inlines = { unitedProductsHyperlink },
				TextWrapping = TextWrapping.Wrap,
				HorizontalAlignment = HorizontalAlignment.Left
			}
		};
		secondRow.Children.Add(unitedProductsBlock);

		stackPanel.Children.Add(secondRow);
		item.Content = stackPanel;

		return item;
	}

	private void Navigateb2bComands(object sender, RoutedEventArgs e)
	{
		AddGoodFromUnitedProducts();
	}


	public override void SetTransactionsPanelsDefaultSize(ref double totalsPanelHeight, ref double totalsPanelRightWidth)
	{
		// Gives the panel a fixed height of 60 and no right-hand part.
		totalsPanelHeight = 60;
		totalsPanelRightWidth = 0;
	}

	public override void ShowTransactions(bool showAtRight)
	{
		base.ShowTransactions(showAtRight);
		// Sets the height of 60 again after the base class has shown the panel.
		HostingEnvironment.CurrentViewPanel?.TotalsPanelHeight = 60;
	}

	public override string TransactionsPanelCaption => Resources.b2bSystem;

	#endregion

	/// <summary>
	/// Adds the base functions first, then a separator and the Import entry only when a row is
	/// focused. The direct cast requires the focused row to be a b2bUnitedProductRowBase or null.
	/// </summary>
	public override void InitContextFunctions()
	{
		var sender = HostingEnvironment.CurrentViewPanel;
		if (sender == null) return;
		base.InitContextFunctions();

		var curRow = (SME.Client.Models.b2b.b2bUnitedProductRowBase)sender.FocusedRow();
		if (curRow == null) return;

		sender.AddContextSeparator("ContextFunctions");
		if (UserAccessService.GetProviderPermission((short)DataProviderTypeSE.Storages).AllowView)
			sender.AddContextFunction("ContextFunctions", "AddGoodFromUnitedProducts", Resources.Import,
				AddGoodFromUnitedProducts);
	}

	private void AddGoodFromUnitedProducts()
	{
		try
		{
			var dvp = HostingEnvironment.CurrentViewPanel;
			if (dvp != null)
			{
				var newGoods = 0;
				EnumerateErrorsReportViewer enumerateErrorsReport = null;

				// With nothing selected, only the focused row is imported, and only when its
				// barcode is not blank.
				if (dvp.GetSelectedCount() == 0)
				{
					var row = (SME.Client.Models.b2b.b2bUnitedProductRowBase)dvp.FocusedRow();
					if (row != null && !string.IsNullOrWhiteSpace(row.Barcode))
						InitContextFunctionsHelper.CreateNewGoodFromb2bUnitedProduct(row.Barcode, 0);
				}
				else
				{
					var dialog = new DialogWindow(null)
					{
						Name = "ImportFromUnitedProducts",
						HelpId = HelpId,
						Caption = Resources.ImportFromUnitedProducts
					};

					// The chosen group's Code is passed to every row's import as the target group.
					var group =
						dialog.AddDropDownControl("MTGroup", Resources.Group, new UI.DropDown.GoodsGroups(true, false));

					if (dialog.ShowDialog() == true)
					{
						// The wait cursor covers the whole loop and is cleared once it ends.
						Mouse.OverrideCursor = Cursors.Wait;
						var b2bUnitedProductRows = dvp.GetSelectedRows<SME.Client.Models.b2b.b2bUnitedProductRowBase>();
						foreach (var b2bUnitedProductRow in b2bUnitedProductRows)
							try
							{
								// Only rows whose result casts to true are counted; rows returning
								// false are neither counted nor reported as errors.
								if ((bool)InitContextFunctionsHelper.AddGoodFromUnitedProducts(b2bUnitedProductRow, group.Code))
									newGoods++;
							}
							catch (Exception ex)
							{
								// The report is created on the first failure. Each failing row
								// adds its trimmed barcode and the exception message, and the loop
								// moves on to the next row.
								if (enumerateErrorsReport == null)
									enumerateErrorsReport = new EnumerateErrorsReportViewer(
										Resources.ImportFromUnitedProducts, "ImportFromUnitedProducts");
								enumerateErrorsReport.AddError(
									$"{Resources.BarCode} - {b2bUnitedProductRow.Barcode.Trim()}, {ex.Message} ");
							}

						Mouse.OverrideCursor = null;
						// For example, with five rows selected, three returning true and two
						// throwing, the message shows 3 and the report's row count, then the
						// report opens. With no errors and no new goods, nothing is shown.
						if (enumerateErrorsReport != null && enumerateErrorsReport.HasErrors)
						{
							SME.Core.UI.MessageBox.Show(string.Format(
								Resources.ImportCompletedWithErrors,
								newGoods.ToString(), enumerateErrorsReport.RowsCount.ToString()));
							enumerateErrorsReport.Show();
						}
						else if (newGoods > 0)
						{
							SME.Core.UI.MessageBox.Show(
								string.Format(Resources.ImportedFromUnitedProductsCount, newGoods.ToString()));
						}
					}
				}
			}
		}
		catch
		{
		}
	}
}
