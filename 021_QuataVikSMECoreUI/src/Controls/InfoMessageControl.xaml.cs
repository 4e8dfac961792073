/*
 * Shows an icon whose tooltip carries a message, optionally headed by a title line, and hides the
 * icon while the message is empty. The Initialized handler resets both texts and adds a context
 * menu whose Copy item puts the message on the clipboard.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Core;

namespace QuataVik.SME.Core.UI.Controls
{
    /// <summary>
    ///     Логика взаимодействия для InfoMessageControl.xaml
    /// </summary>
    public partial class InfoMessageControl : UserControl
    {
        private string _message;
        /// <summary>
        /// Read only when Message is assigned, so set this before Message for the title to appear
        /// in the tooltip.
        /// </summary>
        public string MessageTitle;


        private MenuItem _copyMenu;


        public InfoMessageControl()
        {
            Initialized += new SafeEventHandler<EventArgs>(InfoMessageControl_Initialized).Handler;
            InitializeComponent();
        }

        public string Message
        {
            get => _message;
            set
            {
                _message = value;
                // With a title, the tooltip has two lines, for example "Title" followed by the
                // message; an empty title gives the message alone.
                if (string.IsNullOrEmpty(MessageTitle))
                {
                    Icon.ToolTip = value;
                }
                else
                {
                    Icon.ToolTip = MessageTitle + Environment.NewLine + value;
                }

                // A null or empty message collapses the icon.
                if (string.IsNullOrEmpty(_message))
                {
                    Icon.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    Icon.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        private void InfoMessageControl_Initialized(object sender, EventArgs e)
        {
            MessageTitle = "";
            Message = "";
            Icon.Visibility = System.Windows.Visibility.Collapsed;
            Icon.ContextMenu = new ContextMenu();
            _copyMenu = new MenuItem { Header = Common.Resources.Copy };
            Icon.ContextMenu.Items.Add(_copyMenu);
            _copyMenu.Click += new SafeEventHandler<System.Windows.RoutedEventArgs>(CopyMenu_Click).Handler;
        }

        public ImageSource ImageSource
        {
            get => Icon.Source;
            set => Icon.Source = value;
        }

        private void CopyMenu_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Copies the stored message, not the tooltip text, so the title is left out.
            CommonEventHandlers.CopyUnicodeTextToClipboard(_message);
        }
    }
}
