/*
 * Defines the field types, with TreeNode as the sixth, and maps a type string to SupportedType.
 * The mapping has the same three explicit cases as FieldTypeExtSimpleModeSE, so a TreeNode field
 * is handled as a string.
 */
using Ardalis.SmartEnum;
using QuataVik.SME.Common.Models.Data;

namespace QuataVik.SME.Common.SmartEnums;

/// <summary> Типы полей </summary>
[SmartEnumProviderSupport(8, "FieldTypes")]
public class FieldTypeSE : ASSmartEnum<FieldTypeSE, string>
{ 
#region consts
    /// <summary>
    /// The consts are named after the types themselves, so in expressions inside this class Boolean
    /// and String refer to these strings, not the System types.
    /// </summary>
    public const string Boolean    = "Boolean";    //  Логический
    public const string Date       = "Date";       //  Дата
    public const string Number     = "Number";     //  Число
    public const string String     = "String";     //  Строка
    public const string Time       = "Time";       //  Время
    public const string TreeNode   = "TreeNode";   //  Узел дерева
#endregion consts

    public FieldTypeSE(string name, string value, Func<string>? captionDelegate) : base(name, value, captionDelegate) { }

    /// <summary>
    /// Case-sensitive: "Date" gives DateOnly, while "Time", "TreeNode", "date" or null all give
    /// String.
    /// </summary>
    public static SupportedType GetSupportedType(string type) {
        return type switch {
                   Boolean    => SupportedType.Boolean,
                   Number     => SupportedType.Decimal,
                   Date       => SupportedType.DateOnly,
                   _          => SupportedType.String
               };
    }
#region instances
    public static readonly FieldTypeSE BooleanType   = new(Boolean, Boolean, () => Resources.Boolean);       // Логический
    public static readonly FieldTypeSE DateType      = new(Date, Date, () => Resources.DateTime);          // Дата
    public static readonly FieldTypeSE NumberType    = new(Number, Number, () => Resources.NumberWord);      // Число
    public static readonly FieldTypeSE StringType    = new(String, String, () => Resources.String);      // Строка
    public static readonly FieldTypeSE TimeType      = new(Time, Time,     () => Resources.Time);        // Время
    public static readonly FieldTypeSE TreeNodeType  = new(TreeNode, TreeNode,   () => Resources.TreeDef);   // Узел дерева
#endregion instances
}
