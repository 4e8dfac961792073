/*
 * Lets the user choose which fields of a DialogWindow keep their values between uses. Each
 * StoredValue that starts a group (ShareStoreFlagWithPreviousControl false) becomes one list item,
 * selected according to its current flag. The entries that follow it and share its flag are not
 * listed; they take the item's choice when OK is pressed. Reset changes only the checkboxes, back
 * to each field's default, and nothing reaches the dialog until OK writes the choices back to
 * StoredValues.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Helpers;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;

namespace QuataVik.SME.Core.UI
{
    public partial class SelectDialogFieldsToSaveWindow : DevExpress.Xpf.Core.ThemedWindow
    {
        /// <summary>
        /// The dialog whose StoredValues are read to fill the list and written back on OK.
        /// </summary>
        private readonly DialogWindow _dialog;
        public SelectDialogFieldsToSaveWindow(DialogWindow dialog)
        {
            InitializeComponent();

            Title = string.Format(QuataVik.SME.Common.Resources.FieldsToSaveForDialog, dialog.Title);
            Owner = dialog;
            _dialog = dialog;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            ButtonOK.Content = QuataVik.SME.Common.Resources.Ok;
            ButtonOK.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(ButtonOK_Click).Handler);
            ButtonReset.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(ButtonReset_Click).Handler);
            ButtonCancel.Content = QuataVik.SME.Common.Resources.Cancel;
            ButtonReset.Content = QuataVik.SME.Common.Resources.Reset;

            // Items carry the StoredValue's Name, which Reset and OK use to find the matching
            // entry again.
            foreach (var storeValue in dialog.StoredValues)
            {
                if (!storeValue.ShareStoreFlagWithPreviousControl)
                {
                    var items = FieldsListBox.Items;
                    items.Add(new ListBoxEditItem()
                    {
                        Name = storeValue.Name,
                        Content = storeValue.Caption,
                        IsSelected = storeValue.ActualStoreFlag
                    });
                }
            }
            ASFontHelper.SetFontSettings(this);
        }

        private void ButtonReset_Click(object sender, RoutedEventArgs e)
        {
            // Only the on-screen selections change; StoredValues are untouched until OK is
            // pressed.
            for (int i = 0; i <= FieldsListBox.Items.Count - 1; i++)
            {
                var item = (ListBoxEditItem)FieldsListBox.Items[i];
                foreach (var storeValue in _dialog.StoredValues)
                {
                    // The first entry with a matching name wins.
                    if (storeValue.Name == item.Name)
                    {
                        item.IsSelected = storeValue.DefaultStoreFlag;
                        break;
                    }
                }
            }
        }

        void ButtonOK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            for (int i = 0; i <= FieldsListBox.Items.Count - 1; i++)
            {
                var item = (ListBoxEditItem)FieldsListBox.Items[i];
                // Finds the group leader by name, then copies the choice onto the entries right
                // after it that share its flag.
                for (int j = 0; j < _dialog.StoredValues.Count; j++)
                {
                    if (_dialog.StoredValues[j].Name == item.Name)
                    {
                        _dialog.StoredValues[j].ActualStoreFlag = item.IsSelected;
                        // For A(false), B(true), C(true), D(false), choosing A sets A, B and C,
                        // and stops at D because D starts its own group. The break then ends the
                        // search so j is not reused.
                        while (++j < _dialog.StoredValues.Count && _dialog.StoredValues[j].ShareStoreFlagWithPreviousControl)
                        {
                            _dialog.StoredValues[j].ActualStoreFlag = item.IsSelected;
                        }
                        break;
                    }
                }
            }
            // Setting DialogResult closes the window and reports success to the caller.
            DialogResult = true;
        }
    }
}
