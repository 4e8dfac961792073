namespace QuataVik.TaxService.Enums;

/// <summary>
/// ԱԱՀ դրույքաչափի տեսակը<br/>
/// <br/><b>ՀԴՄ  ԱԱՀ դրույքաչափի տեղեկագիր N-3.1.1</b>
/// </summary>
public enum VatRate
{
    /// <summary>
    /// Դատարկ
    /// </summary>
    None = 0,

    /// <summary>
    /// 0%
    /// </summary>
    NoVat = 1,

    /// <summary>
    /// 20%
    /// </summary>
    Vat20 = 2
}
