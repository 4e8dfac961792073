namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Reasons a printable form fails validation, numbered from 1.
/// </summary>
public enum PrintableFormValidationFailedType : byte
{
    TitleEmpty = 1,
    NameEmpty,
    ColumnsCountMismatch,
}
