// Stand-in for the DevExpress conditional formatting of grid views (not served): the conditions and
// formats the project builds, kept as the values it sets. Nothing is evaluated against rows or drawn.
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Core.ConditionalFormatting
{
    public enum ConditionRule { None, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual }

    public enum TopBottomRule { TopItems, TopPercent, BottomItems, BottomPercent, AboveAverage, BelowAverage }

    public enum UniqueDuplicateRule { Unique, Duplicate }

    /// <summary>How a matching cell or row looks.</summary>
    public class Format : Freezable
    {
        public Brush Background { get; set; }
        public Brush Foreground { get; set; }
        public double FontSize { get; set; }
        public FontFamily FontFamily { get; set; }
        public FontWeight FontWeight { get; set; }
        public FontStyle FontStyle { get; set; }
        public ImageSource Icon { get; set; }

        protected override Freezable CreateInstanceCore() => new Format();
    }
}

namespace DevExpress.Xpf.Core.ConditionalFormatting.Themes
{
    /// <summary>Names an icon of the icon sets. The stand-in ships no icons: the value is null.</summary>
    public class ConditionalFormattingIconSetIconExtension : System.Windows.Markup.MarkupExtension
    {
        public string IconName { get; set; }
        public override object ProvideValue(IServiceProvider serviceProvider) => null;
    }
}

namespace DevExpress.Xpf.Grid
{
    using DevExpress.Xpf.Core.ConditionalFormatting;

    public abstract class FormatConditionBase : DependencyObject
    {
        public string FieldName { get; set; }
        public string Expression { get; set; }
        public string PredefinedFormatName { get; set; }
        public bool ApplyToRow { get; set; }
        public bool Fixed { get; set; }
        public string SelectiveExpression { get; set; }
        public Format Format { get; set; }
    }

    public class FormatCondition : FormatConditionBase
    {
        public ConditionRule ValueRule { get; set; }
        public object Value1 { get; set; }
    }

    public class TopBottomRuleFormatCondition : FormatConditionBase
    {
        public TopBottomRule Rule { get; set; }
        public double Threshold { get; set; }
    }

    public class UniqueDuplicateRuleFormatCondition : FormatConditionBase
    {
        public UniqueDuplicateRule Rule { get; set; }
    }

    public class DataBarFormatCondition : FormatConditionBase { }

    public class IconSetFormatCondition : FormatConditionBase { }
}
