/*
 * Shows a modal themed window around one text editor, TE, for viewing or editing a longer text,
 * with Text and IsReadOnly passed straight through to TE. Enter or OK closes with DialogResult
 * true only when editable, Escape closes with false, and Alt+Enter or Shift+Enter insert a line
 * break at the caret. Read-only layout and initial focus are applied on the first Activated event,
 * after the caller's property assignments.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Core;
using QuataVik.SME.Common;
using static System.Environment;
using KeyboardEventArgs = System.Windows.Input.KeyboardEventArgs;

namespace QuataVik.SME.Core.UI.Controls
{
    public partial class MemoWindow : ThemedWindow
    {
        #region Fields

        /// <summary>
        /// Activated fires again whenever the window regains focus; this flag limits the setup to
        /// the first time.
        /// </summary>
        private bool _firstActivateCall;

        #endregion

        public string Text
        {
            get => TE.Text;
            // Written through EditValue, read back through Text.
            set => TE.EditValue = value;
        }

        public bool IsReadOnly
        {
            get => TE.IsReadOnly;
            set => TE.IsReadOnly = value;
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Ересь")]
        public MemoWindow(Window owner, int maxLength)
        {
            InitializeComponent();

            // Without an owner the hosting environment is used, cast to Window, so a host that is
            // not a Window makes the cast throw.
            if (owner == null)
            {
                Owner = (Window)Settings.HostingEnvironment;
            }
            else
            {
                Owner = owner;
            }
            TE.MaxLength = maxLength;
            OkButton.Content = QuataVik.SME.Common.Resources.Ok;
            CancelButton.Content = QuataVik.SME.Common.Resources.Cancel;

            _firstActivateCall = true;

            Activated += new SafeEventHandler<EventArgs>(ThemedWindow_Activated).Handler;
            TE.PreviewKeyDown += new SafeEventHandler<KeyEventArgs>(View_PreviewKeyDown).Handler;
            OkButton.Click += new SafeEventHandler<RoutedEventArgs>(OkButton_Click).Handler;
        }

        private void ProcessEnter()
        {
            // In read-only mode Enter and OK leave the dialog open.
            if (!IsReadOnly)
            {
                DialogResult = true;
            }
        }

        private void ThemedWindow_Activated(object sender, EventArgs e)
        {
            if (_firstActivateCall)
            {
                _firstActivateCall = false;

                if (IsReadOnly)
                {
                    // Read-only dialogs hide the buttons panel and disable OK, leaving Escape or
                    // closing the window as the way out.
                    ButtonsPanel.Visibility = Visibility.Collapsed;
                    OkButton.IsEnabled = false;
                }

                TE.Focus();
            }
        }

        private void View_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // While Alt is held, WPF reports Key as System and the actual key in SystemKey, hence
            // the two different properties.
            if (e.KeyboardDevice.Modifiers == ModifierKeys.Alt && e.SystemKey == Key.Enter ||
               e.KeyboardDevice.Modifiers == ModifierKeys.Shift && e.Key == Key.Enter)
            {
                // вставим разделитель "Enter" в текст
                int position = TE.CaretIndex;
                // The whole text is replaced, so the caret is set back explicitly: with a
                // two-character NewLine, caret 5 moves to 7.
                TE.Text = TE.Text.Insert(position, NewLine);
                TE.CaretIndex = position + NewLine.Length;
                e.Handled = true;
                return;
            }

            switch (e.Key)
            {
                case Key.Enter:
                    ProcessEnter();
                    // Enter is marked handled even when read-only, so TE never receives it.
                    e.Handled = true;
                    break;

                case Key.Escape:
                    e.Handled = true;
                    DialogResult = false;
                    break;

                // Plain Tab goes to OK and Shift+Tab to Cancel; Tab with other modifiers is
                // swallowed without moving focus.
                case Key.Tab:
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.None)
                    {
                        OkButton.Focus();
                    }
                    else if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                    {
                        CancelButton.Focus();
                    }

                    e.Handled = true;
                    break;
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            ProcessEnter();
        }
    }
}
