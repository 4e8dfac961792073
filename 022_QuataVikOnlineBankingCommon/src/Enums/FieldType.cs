/*
 * Lists the kinds of customization field and gives most of them a CustomizationField attribute
 * whose Type names the CLR type of the field's value, so reflection can look that type up per
 * member. Most kinds hold string, including list-like kinds such as Accounts and Cards. NotSet and
 * File carry no attribute.
 */
using QuataVik.OnlineBanking.Common.Attributes;

namespace QuataVik.OnlineBanking.Common.Enums;

public enum FieldType : byte
{
    NotSet = 0,

    [CustomizationField(Type = typeof(string))]
    String = 1,

    [CustomizationField(Type = typeof(string))]
    Text = 2,

    /// <summary>
    /// Integer, Vehicles and Payees map to int?, so an unset value can be null.
    /// </summary>
    [CustomizationField(Type = typeof(int?))]
    Integer = 3,

    [CustomizationField(Type = typeof(decimal?))]
    Decimal = 4,

    /// <summary>
    /// Date and CheckBox also use nullable types, letting an empty field be null rather than a
    /// default date or false.
    /// </summary>
    [CustomizationField(Type = typeof(DateTime?))]
    Date = 5,

    [CustomizationField(Type = typeof(bool?))]
    CheckBox = 6,

    [CustomizationField(Type = typeof(string))]
    Combo = 7,

    [CustomizationField(Type = typeof(string))]
    Accounts = 8,

    [CustomizationField(Type = typeof(string))]
    Cards = 9,

    [CustomizationField(Type = typeof(string))]
    Deposits = 10,

    [CustomizationField(Type = typeof(string))]
    Credits = 11,

    [CustomizationField(Type = typeof(string))]
    Directory = 12,

    [CustomizationField(Type = typeof(string))]
    HTML = 13,

    [CustomizationField(Type = typeof(string))]
    Bonds = 14,

    [CustomizationField(Type = typeof(string))]
    UrlDirectory = 15,

    [CustomizationField(Type = typeof(string))]
    PhoneNumber = 16,

    [CustomizationField(Type = typeof(string))]
    Email = 17,

    [CustomizationField(Type = typeof(string))]
    Link = 18,

    [CustomizationField(Type = typeof(string))]
    AccountNumber = 19,

    [CustomizationField(Type = typeof(string))]
    CardNumber = 20,

    /// <summary>
    /// File has no CustomizationField attribute, so no value type is declared for it.
    /// </summary>
    File = 21,

    [CustomizationField(Type = typeof(int?))]
    Vehicles = 22,

    [CustomizationField(Type = typeof(string))]
    ClientDebts = 23,

    [CustomizationField(Type = typeof(string))]
    PurchasedSecurities = 24,

    [CustomizationField(Type = typeof(string))]
    MoneyInjunctions = 25,

    [CustomizationField(Type = typeof(int?))]
    Payees = 26,

    [CustomizationField(Type = typeof(string))]
    Image = 27,

    /// <summary>
    /// Amount maps to non-nullable decimal, unlike Decimal's decimal?, so its value cannot be null
    /// and defaults to 0.
    /// </summary>
    [CustomizationField(Type = typeof(decimal))]
    Amount = 28,
}
