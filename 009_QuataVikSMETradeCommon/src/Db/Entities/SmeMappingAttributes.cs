namespace QuataVik.SME.Trade.Common.Db.Entities;

/// <summary>
/// Names the table column a document or row property is stored in; isMaster tells a header
/// column from a row column.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class SmeMasterDetailPropertyAttribute(string fieldName, bool isMaster) : Attribute
{
    public string FieldName { get; } = fieldName;
    public bool IsMaster { get; } = isMaster;
}

/// <summary>
/// How a property that is not a plain column is kept: its shape, the column that holds it and the
/// named converters that write and read it.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class SmeObjectAttribute(SmeObjectType ObjectType, bool IsDetail, string FieldName, string? DetailKeyField = null,
    string[]? Converters = null, string[]? JSONConverters = null) : Attribute
{
    public SmeObjectType ObjectType { get; } = ObjectType;
    public bool IsDetail { get; } = IsDetail;
    public string FieldName { get; } = FieldName;
    public string? DetailKeyField { get; } = DetailKeyField;
    public string[]? Converters { get; } = Converters;
    public string[]? JSONConverters { get; } = JSONConverters;
}

public enum SmeObjectType
{
    ValueTypeOrString,
    String,
    Object,
    Array,
    Dictionary
}
