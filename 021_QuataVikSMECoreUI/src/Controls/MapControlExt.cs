/*
 * Map control preset with a tile base layer and a vector layer of pushpins. AddPushpin places
 * items into the storage behind the vector layer. Selection events record the current selection,
 * and opening the context menu with exactly one selected item shows a read-only dialog with that
 * pushpin's name and coordinates. Every tile request gets fixed Referer and User-Agent values.
 */
using System.Collections.Generic;
using DevExpress.Xpf.Map;

namespace QuataVik.SME.Core.UI.Controls
{
    public class MapControlExt : MapControl
    {
        private readonly VectorLayer _vectorLayer;
        private MapItemStorage _storage;
        private List<object> _selection;
        /// <summary>
        /// The vector layer receives the storage only in the constructor; a storage assigned later
        /// through this setter is not attached to the layer.
        /// </summary>
        public MapItemStorage Storage
        {
            get => _storage;
            set => _storage = value;
        }

        private readonly OpenStreetMapDataProvider _oSMDataProvider;

        public MapControlExt()
        {
            IsManipulationEnabled = true;
            // Hides the coordinates panel and places the scale panel bottom-left, without the
            // miles scale.
            CoordinatesPanelOptions = new CoordinatesPanelOptions() { Visible = false };
            ScalePanelOptions = new ScalePanelOptions()
            {
                ShowMilesScale = false,
                VerticalAlignment = NavigationElementVerticalAlignment.Bottom,
                HorizontalAlignment = NavigationElementHorizontalAlignment.Left,
                Margin = new System.Windows.Thickness(16, 16, 16, 0)
            };
            // Tiles are fetched from the template address with the level and tile indices
            // substituted.
            _oSMDataProvider = new OpenStreetMapDataProvider { TileUriTemplate = "https://maps.example/tile/{tileLevel}/{tileX}/{tileY}.png" };
            var baseLayer = new ImageLayer() { DataProvider = _oSMDataProvider };
            Layers.Add(baseLayer);

            _vectorLayer = new VectorLayer();

            Storage = new MapItemStorage();
            _vectorLayer.Data = Storage;
            Layers.Add(_vectorLayer);

            // Fixed initial center and a zoom level of 15.
            CenterPoint = new GeoPoint(40.177624, 44.512646);
            ZoomLevel = 15;
            SelectionChanged += InnerSelectionChanged;
            ContextMenuOpening += InnerContextMenuOpening;
            _oSMDataProvider.WebRequest += OSMDataProvider_WebRequest;
        }

        /// <summary>
        /// Builds a pushpin with the given brush, position and text, and keeps information as its
        /// payload. It adds the pushpin to Storage and returns it so the caller can change it
        /// later.
        /// </summary>
        public MapPushpin AddPushpin(System.Windows.Media.Brush colorBrush, double latitude, double longitude, string text, object information)
        {
            var result = new MapPushpin { Brush = colorBrush, Location = new GeoPoint(latitude, longitude), Text = text, Information = information };
            Storage.Items.Add(result);
            return result;
        }

        private void InnerSelectionChanged(object sender, MapItemSelectionChangedEventArgs e)
        {
            // Keeps the latest selection for the context menu; it stays null until the first
            // selection change.
            _selection = e.Selection;
        }

        void InnerContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            // The dialog opens only for a single selected item; no selection or several selected
            // items show nothing.
            if (_selection != null && _selection.Count == 1)
            {
                ShowGeoCoordinates((MapPushpin)_selection[0]);
            }
        }

        private static void ShowGeoCoordinates(MapPushpin pp)
        {
            // Requires a pushpin that has a location.
            if (pp != null && pp.Location != null)
            {
                var dw = new DialogWindow()
                {
                    Caption = Common.Resources.GeoCoordinates,
                    Mode = DialogWindowMode.ViewMode
                };

                // A name row is added when Information is set or the text is blank. For example,
                // Information "Shop" shows "Shop", and Information null with Text "" shows an
                // empty name. Information null with Text "A" gets no name row.
                if (pp.Information != null || string.IsNullOrWhiteSpace(pp.Text))
                {
                    var tbName = dw.AddStringControl(
                        "Name",
                        Common.Resources.Name,
                        (short)100,
                        false,
                        false);
                    tbName.IsReadOnly = true;
                    tbName.Text = pp.Information != null ? pp.Information.ToString() : pp.Text;
                }
                TextEditExt tb = dw.AddStringControl(
                        "GeoCoordinates",
                        $"{Common.Resources.Latitude}, {Common.Resources.Longitude}",
                        (short)30,
                        false,
                        false);
                tb.IsReadOnly = true;
                // Latitude (GetY) comes before longitude (GetX), matching the field label.
                tb.Text = pp.Location.GetY() + ", " + pp.Location.GetX();
                // Focus goes to the coordinates field when the dialog activates, and ShowDialog
                // blocks until the dialog closes.
                dw.SetFocusOnActivation = tb;
                dw.ShowDialog();
            }
        }

        private void OSMDataProvider_WebRequest(object sender, MapWebRequestEventArgs e)
        {
            // Sets fixed Referer and User-Agent values on each web request the tile provider
            // makes.
            e.Referer = @"https://maps.example/";
            e.UserAgent = "client.example";
        }
    }
}
