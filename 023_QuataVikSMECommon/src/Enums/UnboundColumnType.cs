namespace QuataVik.SME.Common.Enums;

/// <summary>
/// The value type of a user-defined (unbound) grid column, as UnboundColumnTypeSE stores it.
/// </summary>
public enum UnboundColumnType : short
{
    String = 0,
    Decimal = 1,
    Boolean = 2,
    DateOnly = 3,
    DateTime = 4
}
