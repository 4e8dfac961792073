/*
 * Wraps the chart control so a caller can set the chart type, titles, legend and axis options as
 * plain properties instead of building the diagram objects by hand. Setting Type replaces Diagram
 * with an XY diagram for lines or bars, a 2D pie diagram, or a 3D pie diagram for any other value.
 * Axis titles and X label visibility are kept in fields and reapplied whenever Type builds a new
 * XY diagram, so they can be set before or after Type. SetSeriesInfo reads Diagram and its
 * SeriesTemplate, so it must run after Type has been set.
 */
using System.Windows;
using DevExpress.Xpf.Charts;

namespace QuataVik.SME.Core.UI.Controls;

public class AsChart : ChartControl
{
   private ChartType _type;
   private bool _showLegend = true;
   private bool _showAxisXLabels = true;
   private string _chartTitle;
   private string _axisXTitle;
   private string _axisYTitle;

   public string ChartTitle
   {
      get => _chartTitle;
      set {
         // Clearing first keeps at most one title, so setting ChartTitle again replaces the old
         // title instead of stacking a second one.
         Titles.Clear();
         var title = new Title {
            Content = value,
            Dock = System.Windows.Controls.Dock.Top,
         };
         Titles.Add(title);
         BorderThickness = new Thickness(0);
         _chartTitle = value;
      }
   }

   public bool ShowLegend
   {
      set {
         _showLegend = value;
         if (value) {
            var legend = new Legend {
               Template = (System.Windows.Controls.ControlTemplate) Settings.GenericResources["ChartLegend"],
               HorizontalPosition = HorizontalPosition.Center,
               VerticalPosition = VerticalPosition.Bottom,
            };
            Legend = legend;
         }
      }
      get => _showLegend;
   }

   public bool ShowAxisXLabels
   {
      get => _showAxisXLabels;
      set {
         // Without an XY diagram (a pie type, or Type not set yet) only the field changes; Type
         // applies it when it builds the axes.
         if (Diagram is XYDiagram2D diagram) {
            diagram.AxisX ??= new AxisX2D();
            diagram.AxisX.Label ??= new AxisLabel();
            diagram.AxisX.Label.Visible = value;
         }
         _showAxisXLabels = value;
      }
   }
   public string AxisXTitle
   {
      get => _axisXTitle;
      set {
         if (Diagram is XYDiagram2D) {
            var xyDiagram = Diagram as XYDiagram2D;
            var axisX = new AxisTitle { Content = value };
            xyDiagram.AxisX ??= new AxisX2D();
            xyDiagram.AxisX.Title = axisX;
         }
         _axisXTitle = value;
      }
   }
   public string AxisYTitle
   {
      get => _axisYTitle;
      set {
         if (Diagram is XYDiagram2D) {
            var xyDiagram = Diagram as XYDiagram2D;
            var axisY = new AxisTitle { Content = value };
            xyDiagram.AxisY ??= new AxisY2D();
            xyDiagram.AxisY.Title = axisY;
         }
         _axisYTitle = value;
      }
   }
   public ChartType Type
   {
      get => _type;
      set {
         _type = value;
         // Lines and Bars2d share the same XY diagram setup; Pie2D gets a 2D pie, and any other
         // value falls through to the 3D pie branch.
         if (value == ChartType.Lines || value == ChartType.Bars2d) {
            var xyDiagram = new XYDiagram2D();

            var axisX2D = new AxisX2D {
               Label = new AxisLabel { Visible = _showAxisXLabels }
            };
            xyDiagram.AxisX = axisX2D;
            var axisY2D = new AxisY2D();
            xyDiagram.AxisY = axisY2D;
            axisY2D.Label = new AxisLabel() { Visible = true };

            // The new diagram has fresh axes, so axis titles cached by AxisXTitle and AxisYTitle
            // are copied back here, but only when they are non-empty.
            if (!string.IsNullOrEmpty(_axisYTitle)) {
               xyDiagram.AxisY.Title = new AxisTitle { Content = _axisYTitle };
            }
            if (!string.IsNullOrEmpty(_axisXTitle)) {
               xyDiagram.AxisX.Title = new AxisTitle { Content = _axisXTitle };
            }
            if (value == ChartType.Bars2d) {
               // The series template is the prototype for each series the chart generates from the
               // data member set in SetSeriesInfo.
               var barSeries = new BarSideBySideSeries2D() { BarWidth = 0.4, LabelsVisibility = false, ShowInLegend = true, DisplayName = "" };
               barSeries.Model = new BorderlessSimpleBar2DModel();
               xyDiagram.SeriesTemplate = barSeries;
            } else {
               var lineSeries = new LineSeries2D() { MarkerVisible = true,
                  MarkerModel = new CrossMarker2DModel() };
               xyDiagram.SeriesTemplate = lineSeries;
            }
            Diagram = xyDiagram;
         }
         else if (value == ChartType.Pie2D) {
            var pieDiagram = new SimpleDiagram2D {Dimension = 1, LayoutDirection = LayoutDirection.Vertical, };

            Diagram = pieDiagram;

            Diagram.SeriesTemplate = new PieSeries2D();
         }
         else {
            var diagram = new SimpleDiagram3D { Dimension = 1, LayoutDirection = LayoutDirection.Vertical, ZoomPercent = 130 };

            Diagram = diagram;

            var seriesTemplatePie = new PieSeries3D();
            Diagram.SeriesTemplate = seriesTemplatePie;
         }
         Padding = new Thickness(5);
         HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
         VerticalAlignment = VerticalAlignment.Top;
      }
   }
   /// <summary>
   /// Throws if Type was never set, because Diagram is still null and has no SeriesTemplate.
   /// </summary>
   public void SetSeriesInfo(string argumentDataMember, string valueMember, string seriesCaptionField) {
      Diagram.SeriesDataMember = seriesCaptionField;
      Diagram.SeriesTemplate.ArgumentDataMember = argumentDataMember;
      Diagram.SeriesTemplate.ValueDataMember = valueMember;
   }
   public object Source
   {
      get => DataSource;
      set => DataSource = value;
   }
}
