/*
 * Hosts a search control in a modal window and drives its SearchText from an on-screen touch pad.
 * Touch pad digits and the slash button append through ForwardSymbolToSearchPanel, back removes
 * the last character, and C clears everything. OK only closes the window and leaves DialogResult
 * unset, while Escape sets it to false.
 */
#region

using System.Windows;

using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Trade.UI.Helpers;

using DevExpress.Xpf.Core;

#endregion

namespace QuataVik.SME.Trade.UI.CustomUIElements.Windows;

public partial class CustomSearchWindow : ThemedWindow
{
	public CustomSearchWindow(Window ownerWindow)
	{
		InitializeComponent();
		Owner = ownerWindow;
		ASFontHelper.SetFontSettings(this);
	}

	#region Button handlers

	private void OKButton_Click(object sender, RoutedEventArgs e)
	{
		Close();
	}

	private void BackButton_Click(object sender, RoutedEventArgs e)
	{
		// The text is copied before being cleared, so "A/1" is rebuilt from Left with length 2.
		// Empty text is skipped.
		var searchControlSearchText = SearchControl.SearchText;
		if (searchControlSearchText.Length > 0)
		{
			SearchControl.SearchText = "";
			SearchControl.Focus();
			SearchControl.SearchText = searchControlSearchText.Left(searchControlSearchText.Length - 1);
		}
	}

	private void SlashButton_Click(object sender, RoutedEventArgs e)
	{
		ForwardSymbolToSearchPanel("/");
	}

	#endregion

	/// <summary>
	/// Only C and Numeric are handled here; any other command does nothing.
	/// </summary>
	private void NumericTouchPadButton_Click(object? sender, SaleWindowHelper.ButtonClickEventArgs e)
	{
		if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.C)
		{
			SearchControl.Focus();
			SearchControl.SearchText = "";
			return;
		}

		if (e.ButtonCommand == SaleWindowHelper.ButtonCommands.Numeric)
		{
			ForwardSymbolToSearchPanel(((SaleWindowHelper.ButtonNumericClickEventArgs)e).ButtonText);
		}
	}

	/// <summary>
	/// Focus moves to the search control whenever the window activates, so typing goes there. A
	/// failure goes to the error handler instead of being thrown.
	/// </summary>
	private void CustomSearchControl_Activated(object? sender, EventArgs e)
	{
		try
		{
			SearchControl.Focus();
		}
		catch (Exception ex)
		{
			Settings.ErrorHandler(ex, true);
		}
	}

	private void CustomSearchControl_KeyDown(object? sender, System.Windows.Input.KeyEventArgs e)
	{
		try
		{
			if (Core.UI.Constants.HotKeys.Single.Escape.Matches(this, e))
			{
				DialogResult = false;
				e.Handled = true;
				return;
			}
		}
		catch (Exception ex)
		{
			Settings.ErrorHandler(ex, true);
		}
	}

	private void ForwardSymbolToSearchPanel(string value)
	{
		// Clears, focuses, then assigns the combined text, so the control ends focused and holding
		// the appended symbol. Back uses the same three-step sequence.
		var val = SearchControl.SearchText;
		SearchControl.SearchText = "";
		SearchControl.Focus();
		SearchControl.SearchText = val + value;
	}
}
