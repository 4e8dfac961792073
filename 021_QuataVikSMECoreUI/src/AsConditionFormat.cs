/*
 * Holds conditional-formatting settings in which formats, rules, icon sets and font styles are
 * stored as enum member names in strings. Each Inner method turns its stored name into the
 * matching enum with Enum.Parse, falling back to a fixed member when the string is null or empty.
 * Parsing is case-sensitive, and a name that matches no member makes Enum.Parse throw
 * ArgumentException instead of falling back. The constructors set the starting values, so each
 * Inner method returns the default it was built with until the string is changed.
 */
using System;

namespace QuataVik.SME.Core.UI;

public abstract class AsFormatting
{
    public bool? IsFixed { get; set; }
}

public class AsCondititionFormat : AsFormatting
{
    public string Expression { get; set; }

    public string FieldName { get; set; }

    public bool ApplyToRow { get; set; }

    public UserDefinedFormat CustomFormat { get; set; }

    public string FormatName { get; set; }

    public PredefinedFormatNames InnerFormatName()
    {
        // FormatName is not set by the constructor, so a new instance has a null name and returns
        // Custom, the value that goes with CustomFormat.
        if (FormatName != null && FormatName != "")
            return (PredefinedFormatNames)Enum.Parse(typeof(PredefinedFormatNames), FormatName);
        else
            return PredefinedFormatNames.Custom;
    }

    public AsCondititionFormat()
    {
        Expression = "";
        FieldName = "";
        ApplyToRow = false;
        // CustomFormat starts null, so code reading its colours or fonts must check for null
        // first, even when the format name resolves to Custom.
        CustomFormat = null;
    }
}

public class AsTopBottomRuleFormat : AsFormatting
{
    public string FieldName { get; set; }
    public string FormatName { get; set; }
    public string Expression { get; set; }
    public UserDefinedFormat CustomFormat { get; set; }

    public string TopBottomRule { get; set; }

    public int CountOrPercent { get; set; }

    public PredefinedFormatNames InnerFormatName()
    {
        // FormatName and CustomFormat are left null by this class's constructor, so a fresh
        // instance also resolves to Custom.
        if (FormatName != null && FormatName != "")
            return (PredefinedFormatNames)Enum.Parse(typeof(PredefinedFormatNames), FormatName);
        else
            return PredefinedFormatNames.Custom;
    }

    /// <summary>
    /// The constructor stores "TopItems", and an empty name falls back to the same member, so an
    /// unset rule and a default rule both give TopItems.
    /// </summary>
    public AsTopBottomRule InnerTopBottomRule()
    {
        if (TopBottomRule != null && TopBottomRule != "")
            return (AsTopBottomRule)Enum.Parse(typeof(AsTopBottomRule), TopBottomRule);
        else
            return AsTopBottomRule.TopItems;
    }

    public AsTopBottomRuleFormat()
    {
        FieldName = "";
        TopBottomRule = "TopItems";
        // A new rule starts with a count or percent of 10; TopBottomRule decides which of the two
        // the number means.
        CountOrPercent = 10;
        Expression = "";
    }
}

public class AsDataBarFormat : AsFormatting
{
    public string FieldName { get; set; }
    public string DataBarFormatName = "BlueGradientDataBar";
    public string Expression { get; set; }
    public string SelectiveExpression { get; set; }

    public AsPredefinedDataBarFormatNames InnerFormatName()
    {
        // Only a null or empty name gives LightBlueGradientDataBar; a new instance holds
        // "BlueGradientDataBar" from the field initializer and the constructor, so it parses to
        // that member instead.
        if (DataBarFormatName != null && DataBarFormatName != "")
            return (AsPredefinedDataBarFormatNames)Enum.Parse(typeof(AsPredefinedDataBarFormatNames), DataBarFormatName);
        else
            return AsPredefinedDataBarFormatNames.LightBlueGradientDataBar;
    }

    public AsDataBarFormat()
    {
        FieldName = "";
        DataBarFormatName = "BlueGradientDataBar";
        Expression = "";
        SelectiveExpression = "";
    }
}


public class AsIconSetFormat : AsFormatting
{
    public string FieldName { get; set; }
    public string IconSetName { get; set; }
    public string Expression { get; set; }
    public string SelectiveExpression { get; set; }

    public AsIconSetNames InnerIconSetName()
    {
        if (IconSetName != null && IconSetName != "")
            return (AsIconSetNames)Enum.Parse(typeof(AsIconSetNames), IconSetName);
        else
            return AsIconSetNames.TrafficLights3UnrimmedIconSet;
    }

    public AsIconSetFormat()
    {
        FieldName = "";
        IconSetName = "TrafficLights3UnrimmedIconSet";
        Expression = "";
        SelectiveExpression = "";
    }
}

public class UserDefinedFormat
{
    public string BackgroundColor { get; set; }

    public string ForegroundColor { get; set; }

    public string FontFamily { get; set; }

    public double FontSize { get; set; }

    public string FontStyle { get; set; }

    public string IconName { get; set; }

    public string IconUri { get; set; }

    /// <summary>
    /// An empty FontStyle, the constructor's value, gives Normal; any other text must name an
    /// AsFontStyle member exactly.
    /// </summary>
    public AsFontStyle InnerFontStyle()
    {
        if (FontStyle != null && FontStyle != "")
            return (AsFontStyle)Enum.Parse(typeof(AsFontStyle), FontStyle);
        else
            return AsFontStyle.Normal;
    }

    public bool FontIsBold { get; set; }

    public UserDefinedFormat()
    {
        BackgroundColor = "";
        ForegroundColor = "";
        FontSize = -1;
        FontFamily = "";
        FontIsBold = false;
        FontStyle = "";
        IconName = "";
        IconUri = "";
    }
}
