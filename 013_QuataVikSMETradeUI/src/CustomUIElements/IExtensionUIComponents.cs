/*
 * Contract for UI services offered to extensions. It covers building a named dialog window from
 * numeric, date, boolean and string controls, showing and closing it, and reading each control's
 * value back by the name it was added under. It also provides scanner input for the dialog,
 * message boxes, notifications, error handling and a save-file dialog.
 */
using System;

namespace QuataVik.SME.Trade.UI.CustomUIElements
{
    public interface IExtensionUIComponents
    {
        void MakeDialogWindow(string name = "", string caption = "");

        bool ShowDialogWindow();

        void CloseDialogWindowWithOK();

        /// <summary>
        /// Takes an EventHandler for scanner data that reaches the dialog; the scanned text itself
        /// is read through GetDialogWindowScannerData.
        /// </summary>
        void SubscribeForDialogWindowOnScannerDataReceivedEvent(EventHandler onScannerDataReceivedEventHandler);

        /// <summary>
        /// Length and precision are shorts; by default negatives are refused, currency format is
        /// used and the value is not stored.
        /// </summary>
        void AddDialogWindowNumericControl(string name, string caption, short length, short precision = 0, bool isRequired = false, bool allowNegativeNumbers = false, bool useCurrencyFormat = true,
            bool storeValue = false);

        void AddDialogWindowDateControl(string name, string caption, bool useLongDate = false, bool isRequired = false, bool storeValue = false);

        void AddDialogWindowBooleanControl(string name, string caption, bool storeValue = false);

        void AddDialogWindowStringControl(string name, string caption, short length, bool isRequired = false, bool storeValue = false);

        string GetDialogWindowScannerData();

        decimal GetDialogWindowNumericControlValue(string name);

        DateOnly GetDialogWindowDateControlValue(string name);

        bool GetDialogWindowBooleanControlValue(string name);

        string GetDialogWindowStringControlValue(string name);

        void ShowMessageBox(string messageBoxText, string caption = ""); 

        void SendNotification(string caption, string text, string description = "");

        void ErrorHandler(Exception ex);

        string ShowSaveFileDialog(string defaultFileExtension, string filesFilter, string fileName, bool overwritePrompt = true);
    }
}
