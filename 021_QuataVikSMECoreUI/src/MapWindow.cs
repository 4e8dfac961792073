/*
 * Lets the user view or pick one geographic point, shown as a red pushpin in a vector layer over
 * map tiles. The constructor sets owner, captions, storage and pushpin, then attaches each handler
 * through a SafeEventHandler wrapper. The first activation applies read-only settings and centers
 * on the pin. Enter or OK accept, and Escape cancels. Window size is saved to the current user's
 * registry on closing and restored on load.
 */
using QuataVik.SME.Core.UI.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using System.ComponentModel;
using DevExpress.Xpf.Map;

namespace QuataVik.SME.Core.UI
{
    public partial class MapWindow : DevExpress.Xpf.Core.ThemedWindow
    {
        /// <summary>
        /// True from construction until the first Activated event, so the read-only setup and
        /// centering run once, not each time the window regains focus.
        /// </summary>
        bool _firstActivateCall;

        public MapPushpin Pushpin { get; set; }

        /// <summary>
        /// Read only on first activation and on Enter, so it must be set before the window is first
        /// activated to hide the buttons and lock the pin.
        /// </summary>
        public bool IsReadOnly { get; set; }
        /// <summary>
        /// Reads and writes the pushpin directly; the getter casts, so the pin's Location must hold
        /// a GeoPoint.
        /// </summary>
        public GeoPoint Location
        {
            get { return (GeoPoint)Pushpin.Location; }
            set { Pushpin.Location = value; }
        }

        public bool ToolTipEnabled
        {
            get
            {
                return false;
            }
            set
            {
                MapControl.ToolTipEnabled = value;
            }
        }

        public MapWindow(Window owner)
        {

            InitializeComponent();

            if (owner == null)
            {
                Owner = Settings.HostingEnvironment;
            }
            else
            {
                Owner = owner;
            }

            Title = QuataVik.SME.Common.Resources.Map;
            OkButton.Content = QuataVik.SME.Common.Resources.Ok;
            CancelButton.Content = QuataVik.SME.Common.Resources.Cancel;

            this._firstActivateCall = true;

            MinWidth = 100;
            MinHeight = 100;

            var storage = new DevExpress.Xpf.Map.MapItemStorage();
            VectorLayer.Data = storage;

            Pushpin = new MapPushpin() { Brush = System.Windows.Media.Brushes.Red };
            storage.Items.Add(Pushpin);

            OSMDataProvider.TileUriTemplate = "https://maps.example/tile/{tileLevel}/{tileX}/{tileY}.png"; 

            ASFontHelper.SetFontSettings(this);

            this.Activated += new EventHandler(new SafeEventHandler<EventArgs>(ThemedWindow_Activated).Handler);
            this.Closing += new System.ComponentModel.CancelEventHandler(new SafeEventHandler<CancelEventArgs>(MapWindow_Closing).Handler);
            this.Loaded += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(MapWindow_Loaded).Handler);
            this.PreviewKeyDown += new KeyEventHandler(new SafeEventHandler<KeyEventArgs>(View_PreviewKeyDown).Handler);
            OkButton.Click += new RoutedEventHandler(new SafeEventHandler<RoutedEventArgs>(OkButton_Click).Handler);
            this.OSMDataProvider.WebRequest += new MapWebRequestEventHandler(new SafeEventHandler<MapWebRequestEventArgs>(OSMDataProvider_WebRequest).Handler);
        }

        private void ProcessEnter()
        {
            // In read-only mode Enter is swallowed and the window stays open.
            if (!IsReadOnly)
            {
                this.DialogResult = true;
            }
            
        }

        void ThemedWindow_Activated(object sender, EventArgs e)
        {
            if (_firstActivateCall)
            {
                _firstActivateCall = false;

                if (IsReadOnly)
                {
                    ButtonsPanel.Visibility = Visibility.Collapsed;
                    OkButton.IsEnabled = false;
                    Pushpin.CanMove = false;
                }
                // Exactly (0, 0) counts as unset and is replaced by a fixed fallback point; (0,
                // 44.5) is kept because only one coordinate is zero.
                if (Location.Latitude == 0 && Location.Longitude == 0)
                {
                    Pushpin.Location = new GeoPoint(40.177624, 44.512646);
                }
                MapControl.CenterPoint = Pushpin.Location;

                MapControl.Focus();
            }
        }

        void View_PreviewKeyDown(object sender, KeyEventArgs e)
        {

            // PreviewKeyDown runs before the focused child sees the key, so these keys act on the
            // window from any control.
            if (e.Key == Key.Return)
            {
                ProcessEnter();
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                e.Handled = true;
                // Setting DialogResult closes the window and requires it to have been shown with
                // ShowDialog.
                this.DialogResult = false;
            }
            else if (e.Key == Key.Tab)
            {
                // Plain Tab goes to OK and Shift+Tab to Cancel; Tab with other modifiers is still
                // marked handled, so focus does not move.
                if (Keyboard.Modifiers == ModifierKeys.None)
                {
                    OkButton.Focus();
                }
                else if (Keyboard.Modifiers == ModifierKeys.Shift)
                {
                    CancelButton.Focus();
                }
                e.Handled = true;
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
        private void MapWindow_Closing(object sender, CancelEventArgs e)
        {
            // CreateSubKey opens or creates the key, so the size is written even on the first
            // close; the doubles are stored as strings that Loaded parses back.
            var key = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey + @"\MapWindow");
            if (key != null)
            {
                key.SetValue("Width", Width);
                key.SetValue("Height", Height);
                key.Close();
            }
        }

        private void MapWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Opened read-only; with no key the XAML size stays. A missing value defaults to "0",
            // and an unparsable or non-positive value leaves that dimension unchanged.
            var key = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey + @"\MapWindow", false);
            if (key != null)
            {
                double wid;
                if (double.TryParse(key.GetValue("Width", "0").ToString(), out wid))
                {
                    if (wid > 0)
                    {
                        Width = wid;
                    }
                }
                double hi;
                if (double.TryParse(key.GetValue("Height", "0").ToString(), out hi))
                {
                    if (hi > 0)
                    {
                        Height = hi;
                    }
                }
                key.Close();
            }
        }

        private void OSMDataProvider_WebRequest(object sender, MapWebRequestEventArgs e)
        {
            // Every tile request from the provider carries these Referer and User-Agent headers.
            e.Referer = "https://maps.example/";
            e.UserAgent = "client.example";
        }
    }
}
