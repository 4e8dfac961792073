/*
 * Collects one search string from the touch pad or keyboard in a modal dialog, in either barcode
 * or tax-code mode. The constructor fixes the mode and the title. The touch pad and slash button
 * append to SearchTextEdit through ForwardSymbolToSearchPanel, and back trims it. OK publishes the
 * trimmed text in SearchText and sets DialogResult true, while Escape sets it false.
 */
#region

using System.Windows;

using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.UI.Enums;
using QuataVik.SME.Trade.UI.Helpers;

using DevExpress.Xpf.Core;

#endregion

namespace QuataVik.SME.Trade.UI.CustomUIElements.Windows;

public partial class CustomBarCodeOrTINSearchWindow : ThemedWindow
{
	private readonly SearchModes _searchMode;

	/// <summary>
	/// The caller reads this after the dialog closes, and it stays empty unless OK ran. In tax-code
	/// mode it is assigned before validation, so a rejected entry such as "1234567" remains here.
	/// </summary>
	public string SearchText { get; set; } = "";

	public CustomBarCodeOrTINSearchWindow(Window ownerWindow, SearchModes searchMode)
	{
		InitializeComponent();
		_searchMode = searchMode;
		Owner = ownerWindow;
		// Modes other than BarCode and TaxCode leave the title unchanged.
		if (_searchMode == SearchModes.BarCode)
			Title = SME.Common.Resources.SearchByBarcode;
		else if (_searchMode == SearchModes.TaxCode)
			Title = Trade.Common.Resources.FindByTaxCode;
		ASFontHelper.SetFontSettings(this);
	}

	#region Button handlers

	private void OKButton_Click(object sender, RoutedEventArgs e)
	{
		SearchText = SearchTextEdit.Text.Trim();
		// Tax codes must be numeric and exactly 8 characters: "12345678" passes and "1234567"
		// throws. The throw skips DialogResult and Close, so the window stays open. Barcode mode
		// accepts any text, including empty.
		if (_searchMode == SearchModes.TaxCode)
		{
			if (!SearchText.IsNumeric())
				throw new ASException(Trade.Common.Resources.IsNotNumeric);

			if (SearchText.Length != 8)
				throw new ASException(string.Format(SME.Common.Resources.FieldLengthMustBeEqualTo, SME.Common.Resources.OptionsTaxCode, 8) + ": " + SearchText);
		}

		DialogResult = true;
		Close();
	}

	private void BackButton_Click(object sender, RoutedEventArgs e)
	{
		if (SearchTextEdit.Text.Length > 0)
		{
			var val = SearchTextEdit.Text;
			SearchTextEdit.Text = "";
			SearchTextEdit.Focus();
			// For "AB12", Left receives 3. Empty text is skipped, so the length passed never goes
			// negative.
			SearchTextEdit.Text = val.Left(val.Length - 1);
		}
	}

	private void SlashButton_Click(object sender, RoutedEventArgs e)
	{
		ForwardSymbolToSearchPanel("/");
	}

	#endregion

	private void NumericTouchPad_ButtonClick(object? sender, SaleWindowHelper.ButtonClickEventArgs e)
	{
		// C clears the whole entry and Numeric appends the pressed button's text; other commands
		// are ignored.
		if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.C)
		{
			SearchTextEdit.Focus();
			SearchTextEdit.Text = "";
			return;
		}

		if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.Numeric)
			ForwardSymbolToSearchPanel(((SaleWindowHelper.ButtonNumericClickEventArgs)e).ButtonText);
	}

	private void CustomSearchControl_Activated(object? sender, EventArgs e)
	{
		try
		{
			SearchTextEdit.Focus();
		}
		catch (Exception ex)
		{
			Settings.ErrorHandler(ex, true);
		}
	}

	private void CustomBarCodeOrTINSearchControl_KeyDown(object? sender, System.Windows.Input.KeyEventArgs e)
	{
		try
		{
			if (Core.UI.Constants.HotKeys.Single.Escape.Matches(this, e))
			{
				// Assigning DialogResult on a modal WPF window closes it; SearchText is left
				// untouched.
				DialogResult = false;
				e.Handled = true;
			}
		}
		catch (Exception ex)
		{
			Settings.ErrorHandler(ex, true);
		}
	}

	private void ForwardSymbolToSearchPanel(string value)
	{
		var val = SearchTextEdit.Text;
		SearchTextEdit.Text = "";
		SearchTextEdit.Focus();
		SearchTextEdit.Text = val + value;
	}
}
