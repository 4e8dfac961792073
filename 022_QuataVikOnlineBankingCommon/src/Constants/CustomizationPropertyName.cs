/*
 * Names the customization options as string constants and tags most of them with
 * CustomizationFieldOptionAttribute, which gives the CLR type that an option's value takes.
 * GetOptionType reads those tags back through reflection: it scans the public static fields,
 * matches an option name case-insensitively against each constant's value, and returns the
 * attribute's Type. Untagged constants and names that match nothing both resolve to object, so an
 * option added without the attribute yields object rather than failing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QuataVik.OnlineBanking.Common.Attributes;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OnlineBanking.Common.Constants;

/// <summary>
/// Defines option names
/// </summary>
public static class CustomizationPropertyName
{
    /// <summary>
    /// Has no CustomizationFieldOption attribute, so GetOptionType("DefaultValue") returns
    /// typeof(object).
    /// </summary>
    public const string DefaultValue = "DefaultValue";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string DisplayedValues = "DisplayedValues";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string AllowedValues = "AllowedValues";

    [CustomizationFieldOption(Type = typeof(bool?))]
    public const string IsHidden = "IsHidden";

    [CustomizationFieldOption(Type = typeof(bool?))]
    public const string IsRequired = "IsRequired";

    [CustomizationFieldOption(Type = typeof(bool?))]
    public const string IsEnabled = "IsEnabled";

    [CustomizationFieldOption(Type = typeof(int?))]
    public const string MinLength = "MinLength";

    [CustomizationFieldOption(Type = typeof(int?))]
    public const string MaxLength = "MaxLength";

    [CustomizationFieldOption(Type = typeof(decimal?))]
    public const string MinValue = "MinValue";

    [CustomizationFieldOption(Type = typeof(decimal?))]
    public const string MaxValue = "MaxValue";

    [CustomizationFieldOption(Type = typeof(bool?))]
    public const string MinValueExclusive = "MinValueExclusive";

    [CustomizationFieldOption(Type = typeof(bool?))]
    public const string MaxValueExclusive = "MaxValueExclusive";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string FilterCurrency = "FilterCurrency";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string FilterCardTypes = "FilterCardTypes";

    /// <summary>
    /// The value type is a list of the AccountType enum, unlike FilterCurrency and FilterCardTypes,
    /// which are plain strings.
    /// </summary>
    [CustomizationFieldOption(Type = typeof(List<AccountType>))]
    public const string FilterAccountTypes = "FilterAccountTypes";

    [CustomizationFieldOption(Type = typeof(List<CreditType>))]
    public const string FilterCreditTypes = "FilterCreditTypes";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string DirectoryType = "DirectoryType";

    [CustomizationFieldOption(Type = typeof(bool?))]
    public const string ShowEmptyValue = "ShowEmptyValue";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string EmptyValueLabel = "EmptyValueLabel";

    [CustomizationFieldOption(Type = typeof(int?))]
    public const string Precision = "Precision";

    [CustomizationFieldOption(Type = typeof(int?))]
    public const string RoundingPrecision = "RoundingPrecision";

    [CustomizationFieldOption(Type = typeof(bool?))]
    public const string AllowNulls = "AllowNulls";

    [CustomizationFieldOption(Type = typeof(int?))]
    public const string DropDownWidth = "DropDownWidth";

    /// <summary>
    /// Untagged like DefaultValue, so its option type resolves to object.
    /// </summary>
    public const string Casing = "Casing";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string CheckText = "CheckText";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string RegExpression = "RegExpression";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string Format = "Format";

    [CustomizationFieldOption(Type = typeof(int?))]
    public const string FieldHeight = "FieldHeight";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string RequiredText = "RequiredText";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string Url = "Url";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string Headers = "Headers";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string KeyProperty = "KeyProperty";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string ValueProperty = "ValueProperty";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string ImageUrlProperty = "ImageUrlProperty";

    [CustomizationFieldOption(Type = typeof(bool?))]
    public const string ShowHorizontally = "ShowHorizontally";

    [CustomizationFieldOption(Type = typeof(int?))]
    public const string MaxCountPerRow = "MaxCountPerRow";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string LinkName = "LinkName";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string LinkUrl = "LinkUrl";

    /// <summary>
    /// The four DirectoryProperty constants are also public static fields, so GetOptionType matches
    /// their values ("Banks", "Countries", "Branches", "Currencies"), finds no attribute and
    /// returns object for them.
    /// </summary>
    public const string DirectoryPropertyBanks = "Banks";

    public const string DirectoryPropertyCountries = "Countries";

    public const string DirectoryPropertyBranches = "Branches";

    public const string DirectoryPropertyCurrencies = "Currencies";

    /// <summary>
    /// The value type is a list of string key/value pairs rather than a single scalar.
    /// </summary>
    [CustomizationFieldOption(Type = typeof(List<KeyValuePair<string, string>>))]
    public const string DataSource = "DataSource";

    [CustomizationFieldOption(Type = typeof(long?))]
    public const string MaxFileSize = "MaxFileSize";

    [CustomizationFieldOption(Type = typeof(List<string>))]
    public const string SupportedFileExtensions = "SupportedFileExtensions";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string InvalidValueErrorText = "InvalidValueErrorText";

    /// <summary>
    /// Untagged, so it resolves to object. ImageUrlProperty is a separate constant tagged as
    /// string.
    /// </summary>
    public const string ImageUrl = "ImageUrl";

    [CustomizationFieldOption(Type = typeof(bool?))]
    public const string IsSlider = "IsSlider";

    [CustomizationFieldOption(Type = typeof(decimal?))]
    public const string StepValue = "StepValue";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string UnitName = "UnitName";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string Currency = "Currency";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string CommissionCurrency = "CommissionCurrency";

    [CustomizationFieldOption(Type = typeof(decimal?))]
    public const string Commission = "Commission";

    [CustomizationFieldOption(Type = typeof(string))]
    public const string CommissionText = "CommissionText";

    [CustomizationFieldOption(Type = typeof(bool?))]
    public const string ShowCommission = "ShowCommission";

    /// <summary>
    /// Callers get typeof(object) instead of null for unknown or untagged names. The option must
    /// not be null, because option.ToLower() would then throw a NullReferenceException.
    /// </summary>
    public static Type GetOptionType(string option)
    {
        // Both sides are lower-cased, so "maxlength", "MAXLENGTH" and "MaxLength" all find the
        // MaxLength field. GetValue(null) reads each constant's literal because the fields are
        // static. For example, "maxvalue" matches MaxValue and yields decimal? from its attribute.
        var field = typeof(CustomizationPropertyName)
            .GetFields(BindingFlags.Static | BindingFlags.Public)
            .FirstOrDefault(x => (((string)x.GetValue(null)).ToLower() == option.ToLower()));
        if (field == null)
        {
            return typeof(object);
        }
        // A matched field without the attribute, such as Casing, returns object here.
        var attribute = field.GetCustomAttribute<CustomizationFieldOptionAttribute>();
        if (attribute == null)
        {
            return typeof(object);
        }
        // For nullable tags this is the Nullable<T> type itself. For example, MinLength gives
        // int?, not int.
        return attribute.Type;
    }
}
