/*
 * Lists the field types offered in simple mode and maps a type string to the SupportedType used
 * for data handling. Each member uses the same const string as both name and value, so the const
 * text, the member name and the value all match. Unlike FieldTypeSE, this set has DropDown in
 * place of TreeNode.
 */
using Ardalis.SmartEnum;
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Common.SmartEnums;

/// <summary> Типы полей </summary>
[SmartEnumProviderSupport(8, "FieldTypes")]
public class FieldTypeExtSimpleModeSE : ASSmartEnum<FieldTypeExtSimpleModeSE, string>
{ 
#region consts
    public const string BooleanConst    = "Boolean";    //  Логический
    public const string DateConst       = "Date";       //  Дата
    public const string NumberConst     = "Number";     //  Число
    public const string StringConst     = "String";     //  Строка
    public const string TimeConst       = "Time";       //  Время
    public const string DropDownConst   = "DropDown";   //  список
#endregion consts
    
    public FieldTypeExtSimpleModeSE(string name, string value, Func<string>? captionDelegate) : base(name, value, captionDelegate) { }

    /// <summary>
    /// Matches exact, case-sensitive strings. "Boolean" gives Boolean, "Number" gives Decimal and
    /// "Date" gives DateOnly. Everything else falls to String, including "Time", "DropDown",
    /// "boolean" and null.
    /// </summary>
    public static SupportedType GetSupportedType(string type) {
        return type switch {
                   BooleanConst    => SupportedType.Boolean,
                   NumberConst     => SupportedType.Decimal,
                   DateConst       => SupportedType.DateOnly,
                   _               => SupportedType.String
               };
    }
#region instances
    /// <summary>
    /// The field names end in Type, but the name passed to the base is the const text. A name
    /// lookup therefore finds this member with "Boolean", not "BooleanType".
    /// </summary>
    public static readonly FieldTypeExtSimpleModeSE BooleanType   = new(BooleanConst, BooleanConst, () => Resources.Boolean);       // Логический
    public static readonly FieldTypeExtSimpleModeSE DateType      = new(DateConst, DateConst, () => Resources.DateTime);          // Дата
    public static readonly FieldTypeExtSimpleModeSE NumberType    = new(NumberConst, NumberConst, () => Resources.NumberWord);      // Число
    public static readonly FieldTypeExtSimpleModeSE StringType    = new(StringConst, StringConst, () => Resources.String);      // Строка
    public static readonly FieldTypeExtSimpleModeSE TimeType      = new(TimeConst, TimeConst,     () => Resources.Time);        // Время
    public static readonly FieldTypeExtSimpleModeSE DropDownType  = new(DropDownConst, DropDownConst,   () => Resources.DropDown);   //  список
#endregion instances
}
