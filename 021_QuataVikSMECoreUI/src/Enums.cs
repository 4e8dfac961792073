/*
 * Declares UI enums for comparison operators, conditional formatting rules, data bars, icon sets
 * and predefined formats, dialog window modes and message images.
 */
using QuataVik.SME.Common.Enums;

namespace QuataVik.SME.Core.UI
{
    /// <summary>
    /// Values are explicit, 0 to 16, so reordering members keeps each number; a cast such as
    /// (SelectCompareOperations)11 gives Between.
    /// </summary>
    public enum SelectCompareOperations
    {
        NoOperation = 0,
        Equal = 1,
        NotEqual = 2,
        Less = 3,
        LessE = 4,
        Greater = 5,
        GreaterE = 6,

        LikeMask = 7,
        NotLikeMask = 8,
        ValueIsNullOrEmpty = 9,
        ValueIsNotNullAndNotEmpty = 10,

        Between = 11,
        NotBetween = 12,
        InOperator = 13,
        NotIn = 14,
        StartsWith = 15,
        EndsWith = 16,
    }

    /// <summary>
    /// Values are explicit, 0 to 7. An integer outside that range still casts without error and
    /// matches no member.
    /// </summary>
    public enum AsTopBottomRule
    {
        TopPercent = 0,
        TopItems = 1,
        BottomPercent = 2,
        BottomItems = 3,
        AboveAverage = 4,
        BelowAverage = 5,
        Unique = 6,
        Duplicate = 7
    }


    /// <summary>
    /// There are no explicit values, so members take 0 to 11 in order, and inserting one shifts
    /// every later number.
    /// </summary>
    public enum AsPredefinedDataBarFormatNames
    {
        BlueGradientDataBar,
        GreenGradientDataBar,
        RedGradientDataBar,
        OrangeGradientDataBar,
        LightBlueGradientDataBar,
        PurpleGradientDataBar,

        BlueSolidDataBar,
        GreenSolidDataBar,
        RedSolidDataBar,
        OrangeSolidDataBar,
        LightBlueSolidDataBar,
        PurpleSolidDataBar,

    }

    /// <summary>
    /// Values are explicit, 0 to 22, grouped four to a block by the blank lines, with three in the
    /// last block.
    /// </summary>
    public enum AsIconSetNames
    {
        Arrows3ColoredIconSet = 0,
        Arrows3GrayIconSet = 1,
        Triangles3IconSet = 2,
        Arrows4GrayIconSet = 3,

        Arrows4ColoredIconSet = 4,
        Arrows5GrayIconSet = 5,
        Arrows5ColoredIconSet = 6,
        TrafficLights3UnrimmedIconSet = 7,

        TrafficLights3RimmedIconSet = 8,
        Signs3IconSet = 9,
        TrafficLights4IconSet = 10,
        RedToBlackIconSet = 11,

        Symbols3CircledIconSet = 12,
        Symbols3UncircledIconSet = 13,
        Flags3IconSet = 14,
        Stars3IconSet = 15,

        Ratings4IconSet = 16,
        Quarters5IconSet = 17,
        Ratings5IconSet = 18,
        Boxes5IconSet = 19,

        PositiveNegativeArrowsColoredIconSet = 20,
        PositiveNegativeArrowsGrayIconSet = 21,
        PositiveNegativeTrianglesIconSet = 22,


    }

    /// <summary>
    /// Implicit numbering puts Custom at 10, after the ten predefined entries numbered 0 to 9.
    /// </summary>
    public enum PredefinedFormatNames
    {
        LightRedFillWithDarkRedText,
        YellowFillWithDarkYellowText,
        GreenFillWithDarkGreenText,
        LightRedFill,
        LightGreenFill,
        RedText,
        GreenText,
        BoldText,
        ItalicText,
        StrikethroughText,
        Custom
    }

    /// <summary>
    /// Implicit values run from None at 0 to Joining at 12; EditMode is 3 and ViewMode is 4.
    /// </summary>
    public enum DialogWindowMode
    {
        None,
        NewMode,
        NewModeWithNext,
        EditMode,
        ViewMode,
        DeleteMode,
        CreateCopyMode,
        CreateCopyModeWithNext,
        Locate,
        AssignMode,
        Printing,
        Data,
        Joining
    }

    public enum TextBlockImage
    {
        None,
        Error,
        Warning,
        Information,
        Question
    }
}
