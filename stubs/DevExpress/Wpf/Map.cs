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
        public ObservableCollection<LayerBase> Layers { get; } = new ObservableCollection<LayerBase>();
    }

    public abstract class LayerBase : Control { }

    [ContentProperty(nameof(DataProvider))]
    public class ImageLayer : LayerBase
    {
        public MapDataProviderBase DataProvider { get; set; }
    }

    public class VectorLayer : LayerBase { }

    public abstract class MapDataProviderBase : FrameworkContentElement { }

    public class OpenStreetMapDataProvider : MapDataProviderBase { }
}
