/*
 * Gives callers a small scripted dialog API. MakeDialogWindow creates a fresh
 * DialogWindowWithScannerEvent and an empty name-to-control map. The Add methods put numeric,
 * date, boolean or text controls on that window and record each one under its name.
 * ShowDialogWindow runs the window modally, and the Get methods read values back by name and
 * control type. Scanner input that reaches the window is stored on it and forwarded to handlers
 * attached through SubscribeForDialogWindowOnScannerDataReceivedEvent. The other methods pass
 * message boxes, toast notifications, error reports and the save-file dialog to the host's shared
 * services.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.BackgroundWorks;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.StandartWindow;
using QuataVik.SME.Trade.Common.Models.Caches;
using System;
using System.Collections.Generic;
using System.Windows;

namespace QuataVik.SME.Trade.UI.CustomUIElements;

public class ExtensionUIComponents : DialogWindow, IExtensionUIComponents
{
	public class DialogWindowWithScannerEvent : DialogWindow
	{
		/// <summary>
		/// Set by the subscription method so the scanner event reports the owning
		/// ExtensionUIComponents, not this window, as its sender; until then the sender is null.
		/// </summary>
		public ExtensionUIComponents extensionUIComponents;

		/// <summary>
		/// Событие OnScannerDataReceived для указанного окна
		/// </summary>
		public event EventHandler OnScannerDataReceived;

		/// <summary>
		/// Получение информации со сканера
		/// </summary>
		internal string ScannerData = string.Empty;

		public DialogWindowWithScannerEvent(Window owner = null)
			: base(owner)
		{
		}

		public override void OnScanner(string scannerData)
		{
			// Stored before the event is raised so a handler can read it at once through
			// GetDialogWindowScannerData, because the event itself passes null arguments.
			ScannerData = scannerData;
			this.OnScannerDataReceived?.Invoke(extensionUIComponents, null);
		}
	}

	/// <summary>
	/// Replaced by each MakeDialogWindow call; handlers subscribed earlier stay on the previous
	/// window instance.
	/// </summary>
	private DialogWindowWithScannerEvent dialogWindow;

	/// <summary>
	/// Maps each control name to the control object the window returned; the getters use it to find
	/// a control and check its kind.
	/// </summary>
	private Dictionary<string, object> dialogWindowControls;

	private Window ownerWindow;

	public ExtensionUIComponents(Window ownerWindow = null)
		: base()
	{
		this.ownerWindow = ownerWindow;
	}

	/// <summary>
	/// Must follow MakeDialogWindow, because it uses the current window without the existence
	/// check, and handlers attach only to that window instance.
	/// </summary>
	public void SubscribeForDialogWindowOnScannerDataReceivedEvent(EventHandler onScannerDataReceivedEventHandler)
	{
		dialogWindow.extensionUIComponents = this;
		dialogWindow.OnScannerDataReceived += onScannerDataReceivedEventHandler;
	}

	private void CheckDialogWindowExistence()
	{
		if (dialogWindow == null)
		{
			throw new ASException("MakeDialogWindow must be called first");
		}
	}

	/// <summary>
	/// Each call discards the previous window and its control map, so controls and scanner handlers
	/// must be added again afterwards.
	/// </summary>
	public void MakeDialogWindow(string name = "", string caption = "")
	{
		dialogWindow = new DialogWindowWithScannerEvent(ownerWindow)
		{
			Name = name,
			Caption = caption
		};
		dialogWindowControls = new Dictionary<string, object>();
	}

	public bool ShowDialogWindow()
	{
		CheckDialogWindowExistence();
		// True only when the dialog closed with DialogResult true, as after
		// CloseDialogWindowWithOK; ShowDialog returns a nullable bool whose Value is read
		// directly.
		return dialogWindow.ShowDialog().Value;
	}

	public void CloseDialogWindowWithOK()
	{
		CheckDialogWindowExistence();
		// In WPF, setting DialogResult on a window shown modally closes it and makes ShowDialog
		// return that value.
		dialogWindow.DialogResult = true;
	}

	public void AddDialogWindowNumericControl(string name, string caption, short length, short precision = 0, bool isRequired = false, bool allowNegativeNumbers = false, bool useCurrencyFormat = true, bool storeValue = false)
	{
		CheckDialogWindowExistence();
		// Dictionary.Add throws ArgumentException when the name is already used, so names must be
		// unique across all control kinds on one window.
		dialogWindowControls.Add(name, dialogWindow.AddNumericControl(name, caption, length, precision, isRequired, allowNegativeNumbers, useCurrencyFormat, storeValue));
	}

	public void AddDialogWindowDateControl(string name, string caption, bool useLongDate = false, bool isRequired = false, bool storeValue = false)
	{
		CheckDialogWindowExistence();
		dialogWindowControls.Add(name, dialogWindow.AddDateControl(name, caption, useLongDate, isRequired, storeValue));
	}

	public void AddDialogWindowBooleanControl(string name, string caption, bool storeValue = false)
	{
		CheckDialogWindowExistence();
		dialogWindowControls.Add(name, dialogWindow.AddBooleanControl(name, caption, storeValue));
	}

	public void AddDialogWindowStringControl(string name, string caption, short length, bool isRequired = false, bool storeValue = false)
	{
		CheckDialogWindowExistence();
		dialogWindowControls.Add(name, dialogWindow.AddStringControl(name, caption, length, isRequired, storeValue));
	}

	public string GetDialogWindowScannerData()
	{
		CheckDialogWindowExistence();
		return dialogWindow.ScannerData;
	}

	public decimal GetDialogWindowNumericControlValue(string name)
	{
		CheckDialogWindowExistence();
		// For an unknown name TryGetValue leaves value null, so the type pattern fails and a
		// missing name and a control of another kind raise the same ASException.
		dialogWindowControls.TryGetValue(name, out var value);
		if (value is not PopupCalcEditExt popupCalcEditExt)
		{
			throw new ASException("Numeric control with such name is not present");
		}
		return popupCalcEditExt.Value;
	}

	public DateOnly GetDialogWindowDateControlValue(string name)
	{
		CheckDialogWindowExistence();
		dialogWindowControls.TryGetValue(name, out var value);
		if (value is not DateEditControl dateEditControl)
		{
			throw new ASException("Date control with such name is not present");
		}
		// An empty date editor yields default(DateOnly) instead of an error.
		return dateEditControl.EditValue.GetValueOrDefault();
	}

	public bool GetDialogWindowBooleanControlValue(string name)
	{
		CheckDialogWindowExistence();
		dialogWindowControls.TryGetValue(name, out var value);
		if (value is not CheckEditExt checkEditExt)
		{
			throw new ASException("Boolean control with such name is not present");
		}
		// IsChecked is a nullable bool; reading Value throws InvalidOperationException when it
		// holds no value.
		return checkEditExt.IsChecked.Value;
	}

	public string GetDialogWindowStringControlValue(string name)
	{
		CheckDialogWindowExistence();
		dialogWindowControls.TryGetValue(name, out var value);
		if (value is not TextEditExt textEditExt)
		{
			throw new ASException("String control with such name is not present");
		}
		return textEditExt.Text;
	}

	public void ShowMessageBox(string messageBoxText, string caption = "")
	{
		QuataVik.SME.Core.UI.MessageBox.Show(messageBoxText, caption);
	}

	public void SendNotification(string caption, string text, string description = "")
	{
		ToastNotificationViewModel toastNotificationViewModel = new ToastNotificationViewModel
		{
			Caption = caption,
			HistoryItem = new HistoryItem(HistoryItem.ItemCategory.Notification),
			Image = ImageService.GetImage("accept_32.svg"),
			Text = text
		};
		// A blank or whitespace description falls back to the text. With text "Saved" and
		// description "", both Description and Details of the history entry become "Saved".
		toastNotificationViewModel.HistoryItem.Description = (string.IsNullOrWhiteSpace(description) ? text : description);
		toastNotificationViewModel.HistoryItem.Details = (string.IsNullOrWhiteSpace(description) ? text : description);
		toastNotificationViewModel.HistoryItem.Icon = "accept_16.svg";
		// The returned task is not awaited, so the method returns without waiting for the
		// notification.
		Settings.HostingEnvironment.ShowNotificationAsync(toastNotificationViewModel);
	}

	public void ErrorHandler(Exception ex)
	{
		Settings.ErrorHandler(ex);
	}

	public string ShowSaveFileDialog(string defaultFileExtension, string filesFilter, string fileName, bool overwritePrompt = true)
	{
		return Settings.CommonCoreHelper.GetFileNameFromExportDialog(defaultFileExtension, filesFilter, fileName, overwritePrompt);
	}
}
