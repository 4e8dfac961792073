namespace QuataVik.TaxService.Enums;

/// <summary>
/// Հարկ վճարողի փաստաթղթի տեսակի արժեքը
/// </summary>
public enum TaxDocType
{
    /// <summary>
    /// Դատարկ
    /// </summary>
    None = 0,

    /// <summary>
    /// Հաշիվ ապրանքագիր
    /// </summary>
    Invoice = 1,

    /// <summary>
    /// Հաշվապահական փաստաթուղթ
    /// </summary>
    AccDoc = 2
}
