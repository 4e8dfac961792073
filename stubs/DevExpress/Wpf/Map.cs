// Stand-in for DevExpress.Xpf.Map (not served): map control, layers and the map tile provider that
// the project's XAML names. It fetches no tiles and draws no map.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DevExpress.Xpf.Map
{
    [ContentProperty(nameof(Layers))]
    public class MapControl : Control
    {
        public CoordPoint CenterPoint { get; set; }
        public double ZoomLevel { get; set; } = 1;
        public CoordinatesPanelOptions CoordinatesPanelOptions { get; set; }
        public ScalePanelOptions ScalePanelOptions { get; set; }
        /// <summary>
        /// The stub never raises SelectionChanged, unlike the DevExpress MapControl, which raises
        /// it when the selected map items change.
        /// </summary>
        public event MapItemSelectionChangedEventHandler SelectionChanged;

        /// <summary>Centres the map on the items' locations; the stand-in keeps the zoom level as it is.</summary>
        public void ZoomToFit(IEnumerable<MapItem> items, double paddingFactor)
        {
            // Only pushpins whose Location is a GeoPoint count, and paddingFactor is ignored. For
            // example, pins at (10, 20) and (30, 40) centre the map on (20, 30). With no such
            // pins, CenterPoint stays as it was.
            var points = items.OfType<MapPushpin>().Select(p => p.Location).OfType<GeoPoint>().ToList();
            if (points.Count > 0)
            {
                CenterPoint = new GeoPoint(points.Average(p => p.Latitude), points.Average(p => p.Longitude));
            }
        }
        public bool ToolTipEnabled { get; set; }
        public ObservableCollection<LayerBase> Layers { get; } = new ObservableCollection<LayerBase>();
    }

    public abstract class LayerBase : Control { }

    [ContentProperty(nameof(DataProvider))]
    public class ImageLayer : LayerBase
    {
        public MapDataProviderBase DataProvider { get; set; }
    }

    public class VectorLayer : LayerBase
    {
        public MapItemStorage Data { get; set; }
    }

    public abstract class MapDataProviderBase : FrameworkContentElement { }

    public class MapWebRequestEventArgs : EventArgs
    {
        public string Referer { get; set; }
        public string UserAgent { get; set; }
    }

    public delegate void MapWebRequestEventHandler(object sender, MapWebRequestEventArgs e);

    public class OpenStreetMapDataProvider : MapDataProviderBase
    {
        public string TileUriTemplate { get; set; }
        /// <summary>
        /// WebRequest is never raised here, since no tiles are fetched; the DevExpress provider
        /// raises it before its web requests.
        /// </summary>
        public event MapWebRequestEventHandler WebRequest;
    }

    public abstract class CoordPoint
    {
        public abstract double GetX();
        public abstract double GetY();
    }

    public class GeoPoint : CoordPoint
    {
        public GeoPoint() { }
        public GeoPoint(double latitude, double longitude) => (Latitude, Longitude) = (latitude, longitude);
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public override double GetX() => Longitude;
        public override double GetY() => Latitude;
    }

    public abstract class MapItem : FrameworkContentElement { }

    public class MapPushpin : MapItem
    {
        public System.Windows.Media.Brush Brush { get; set; }
        public CoordPoint Location { get; set; }
        public bool CanMove { get; set; } = true;
        public string Text { get; set; }
        public object Information { get; set; }
    }

    public class MapItemStorage
    {
        public ObservableCollection<MapItem> Items { get; } = new ObservableCollection<MapItem>();
    }

    public class MapItemSelectionChangedEventArgs : EventArgs
    {
        public List<object> Selection { get; }
    }

    public delegate void MapItemSelectionChangedEventHandler(object sender, MapItemSelectionChangedEventArgs e);

    public enum NavigationElementVerticalAlignment { Top, Bottom }

    public enum NavigationElementHorizontalAlignment { Left, Right }

    public class CoordinatesPanelOptions
    {
        public bool Visible { get; set; } = true;
    }

    public class ScalePanelOptions
    {
        public bool ShowMilesScale { get; set; } = true;
        public NavigationElementVerticalAlignment VerticalAlignment { get; set; }
        public NavigationElementHorizontalAlignment HorizontalAlignment { get; set; }
        public Thickness Margin { get; set; }
    }
}
