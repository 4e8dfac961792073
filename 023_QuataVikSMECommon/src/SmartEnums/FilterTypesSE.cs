/*
 * Maps each multi-filter operator to a short code and to a MultiFilterTypes value. It has no
 * caption because it derives from SmartEnum directly rather than from ASSmartEnum. The private
 * constructor limits the set to the fields declared here. A lookup by code returns a member whose
 * Type holds the matching MultiFilterTypes value.
 */
using Ardalis.SmartEnum;
using QuataVik.SME.Common.Enums;

namespace QuataVik.SME.Common.SmartEnums;

/// <summary> Тип мультифильтра. </summary>
public class FilterTypesSE : SmartEnum<FilterTypesSE, short>
{
    /// <summary>
    /// The code and Type are independent. The short value is this class's own numbering; Type is
    /// the MultiFilterTypes value paired with it.
    /// </summary>
    public MultiFilterTypes Type { get; }
    
    private FilterTypesSE(string name, short value, MultiFilterTypes type) : base(name, value)
    {
        Type = type;
    }

    /// <summary>
    /// Codes run from -1 to 21 without gaps: -1 marks the undefined filter, 0 the single-select
    /// tree and 1 the tree. SingleSelectTree is declared after Tree even though its code is lower.
    /// </summary>
    public static readonly FilterTypesSE IsUndefined       = new(nameof(IsUndefined), -1, MultiFilterTypes.IsUndefined);
    public static readonly FilterTypesSE Tree              = new(nameof(Tree), 1, MultiFilterTypes.IsTree);
    public static readonly FilterTypesSE SingleSelectTree  = new (nameof(SingleSelectTree), 0, MultiFilterTypes.IsSingleSelectTree);
    /// <summary>
    /// Member names do not always match the MultiFilterTypes names. IsEqual maps to Equals,
    /// IsNotEqual to DoesNotEqual, NotStartWith to NotStartsWith and Blank to IsBlank, so convert
    /// through Type, not by name.
    /// </summary>
    public static readonly FilterTypesSE IsEqual           = new (nameof(IsEqual), 2, MultiFilterTypes.Equals);
    public static readonly FilterTypesSE IsNotEqual        = new(nameof(IsNotEqual), 3, MultiFilterTypes.DoesNotEqual);
    public static readonly FilterTypesSE IsGreater         = new (nameof(IsGreater), 4, MultiFilterTypes.IsGreater);
    public static readonly FilterTypesSE IsGreaterOrEqual  = new(nameof(IsGreaterOrEqual), 5, MultiFilterTypes.IsGreaterOrEqual);
    public static readonly FilterTypesSE IsLess            = new (nameof(IsLess), 6, MultiFilterTypes.IsLess);
    public static readonly FilterTypesSE IsLessOrEqual     = new (nameof(IsLessOrEqual), 7, MultiFilterTypes.IsLessOrEqual);
    public static readonly FilterTypesSE IsAnyOf           = new (nameof(IsAnyOf), 8, MultiFilterTypes.IsAnyOf);
    public static readonly FilterTypesSE IsNoneOf          = new (nameof(IsNoneOf), 9, MultiFilterTypes.IsNoneOf);
    public static readonly FilterTypesSE Contains          = new (nameof(Contains), 10, MultiFilterTypes.Contains);
    public static readonly FilterTypesSE DoesNotContain    = new(nameof(DoesNotContain), 11, MultiFilterTypes.DoesNotContain);
    public static readonly FilterTypesSE StartsWith        = new (nameof(StartsWith), 12, MultiFilterTypes.StartsWith);
    public static readonly FilterTypesSE NotStartWith      = new(nameof(NotStartWith), 13, MultiFilterTypes.NotStartsWith);
    public static readonly FilterTypesSE EndsWith          = new(nameof(EndsWith), 14, MultiFilterTypes.EndsWith);
    public static readonly FilterTypesSE NotEndsWith       = new(nameof(NotEndsWith), 15, MultiFilterTypes.NotEndsWith);
    public static readonly FilterTypesSE IsLike            = new (nameof(IsLike), 16, MultiFilterTypes.IsLike);
    public static readonly FilterTypesSE IsNotLike         = new(nameof(IsNotLike), 17, MultiFilterTypes.IsNotLike);
    public static readonly FilterTypesSE Blank             = new(nameof(Blank), 18, MultiFilterTypes.IsBlank);
    public static readonly FilterTypesSE IsNotBlank        = new(nameof(IsNotBlank), 19, MultiFilterTypes.IsNotBlank);
    public static readonly FilterTypesSE Between           = new(nameof(Between), 20, MultiFilterTypes.Between);
    public static readonly FilterTypesSE NotBetween        = new(nameof(NotBetween), 21, MultiFilterTypes.NotBetween);
}
