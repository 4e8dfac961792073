/*
 * Shows a map control in a themed dialog. The owner constructor chains to the parameterless one so
 * the XAML content exists before the map is added to DocPanel and the window is centered on its
 * owner, or on the hosting environment when none is given. On first activation the map zooms to
 * fit its items.
 */
#region using directives

using QuataVik.SME.Core.UI.Helpers;

using System;
using System.Windows;

#endregion using directives

namespace QuataVik.SME.Core.UI
{
    public partial class MapDialogWindow : DevExpress.Xpf.Core.ThemedWindow
    {
        public QuataVik.SME.Core.UI.Controls.MapControlExt MapControl;
        private bool _firstActivated;
        public MapDialogWindow(Window owner)
            : this()
        {
            this.Title = QuataVik.SME.Common.Resources.Map;
            MapControl = new Controls.MapControlExt();
            DocPanel.Children.Add(MapControl);
            this.Owner = owner == null ? Settings.HostingEnvironment : owner;
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // Only this constructor sets the flag, so a window built with the parameterless
            // constructor never runs the activation zoom, which would otherwise touch the unset
            // MapControl.
            _firstActivated = true;
        }
        public MapDialogWindow()
        {

            InitializeComponent();
            ASFontHelper.SetFontSettings(this);

            this.Activated += new EventHandler(MapDialogWindow_Activated);
            this.OkButton.Click += new RoutedEventHandler(OkButton_Click);
        }

        private void MapDialogWindow_Activated(object sender, EventArgs e)
        {
            if(_firstActivated)
            {
                
                if (MapControl.Storage.Items.Count > 1)
                {
                    MapControl.ZoomToFit(MapControl.Storage.Items, 0.3);
                }



                _firstActivated = false;
            }

        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (DialogResult.HasValue)
            {
                DialogResult = true;
            }
            else
            {
                Close();
            }
        }
    }
}
