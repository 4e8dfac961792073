namespace QuataVik.TaxService.Enums;

/// <summary>
/// Ներկայացրած անձի որակի տեղեկագրքի տեսակը<br/>
/// <br/><b>ՀԴՄ Ներկայացրած անձի որակի տեղեկագիր N-1.1 & N-1.3</b>
/// </summary>
public enum XMLTaxAccProcedureType
{
    /// <summary>
    /// Հարկատու
    /// </summary>
    TaxPayer = 1,

    /// <summary>
    /// Ներկայացուցիչ
    /// </summary>
    Principal = 2
}
