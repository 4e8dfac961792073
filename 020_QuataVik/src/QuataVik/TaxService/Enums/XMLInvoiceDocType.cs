namespace QuataVik.TaxService.Enums;

/// <summary>
/// Հաշիվ-ապրանքագրի տեսակը<br/>
/// <br/><b>ՀԴՄ Փաստաթղթի տեսակի տեղեկագրքի N-1.4</b>
/// </summary>
public enum XMLInvoiceDocType
{
    /// <summary>
    /// Ապրանքի առաքման
    /// </summary>
    Goods = 1,

    /// <summary>
    /// Ակցիզային հարկը ներառելու
    /// </summary>
    Excise = 2,

    /// <summary>
    /// Ծառայությունը մատուցելու
    /// </summary>
    Services = 3,

    /// <summary>
    /// Գույքի օտարման
    /// </summary>
    Leasing = 4
}
