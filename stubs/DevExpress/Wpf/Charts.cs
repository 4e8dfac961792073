// Stand-in for DevExpress.Xpf.Charts (not served): the chart control, its diagrams, axes, titles and
// series templates as plain objects that keep what the project sets. No series are built and nothing is drawn.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Charts
{
    public enum HorizontalPosition { Left, Center, Right }

    public enum VerticalPosition { Top, Center, Bottom, BottomOutside }

    public enum LayoutDirection { Horizontal, Vertical }

    public class ChartControl : Control
    {
        /// <summary>
        /// These are plain properties, while DevExpress declares dependency properties such as
        /// DataSourceProperty. So in this stub a XAML binding or style setter cannot target them,
        /// unlike in the real chart control.
        /// </summary>
        public object DataSource { get; set; }
        public Diagram Diagram { get; set; }
        public Legend Legend { get; set; }
        public ObservableCollection<Title> Titles { get; } = new ObservableCollection<Title>();
    }

    public class Title : ContentControl
    {
        public Dock Dock { get; set; }
    }

    public class Legend : Control
    {
        public HorizontalPosition HorizontalPosition { get; set; }
        public VerticalPosition VerticalPosition { get; set; }
    }

    /// <summary>Where the series go; the template series is copied for each value of SeriesDataMember.</summary>
    public abstract class Diagram : Control
    {
        public string SeriesDataMember { get; set; }
        public Series SeriesTemplate { get; set; }
    }

    public class XYDiagram2D : Diagram
    {
        public AxisX2D AxisX { get; set; }
        public AxisY2D AxisY { get; set; }
    }

    public class SimpleDiagram2D : Diagram
    {
        public int Dimension { get; set; } = 3;
        public LayoutDirection LayoutDirection { get; set; }
    }

    public class SimpleDiagram3D : SimpleDiagram2D
    {
        public double ZoomPercent { get; set; } = 100;
    }

    public abstract class Axis2D : Control
    {
        public AxisLabel Label { get; set; }
        public AxisTitle Title { get; set; }
    }

    public class AxisX2D : Axis2D { }

    public class AxisY2D : Axis2D { }

    public class AxisLabel : Control
    {
        public bool Visible { get; set; } = true;
    }

    public class AxisTitle : ContentControl { }

    public abstract class Series : Control
    {
        public string ArgumentDataMember { get; set; }
        public string ValueDataMember { get; set; }
        public string DisplayName { get; set; }
        public bool ShowInLegend { get; set; } = true;
        public bool LabelsVisibility { get; set; }
    }

    public abstract class Bar2DModel { }

    public class BorderlessSimpleBar2DModel : Bar2DModel { }

    public class BarSideBySideSeries2D : Series
    {
        public double BarWidth { get; set; } = 0.6;
        public Bar2DModel Model { get; set; }
    }

    public abstract class Marker2DModel { }

    public class CrossMarker2DModel : Marker2DModel { }

    public class LineSeries2D : Series
    {
        public bool MarkerVisible { get; set; }
        public Marker2DModel MarkerModel { get; set; }
    }

    public class PieSeries2D : Series { }

    public class PieSeries3D : Series { }
}
