namespace QuataVik.TaxService.Enums;

/// <summary>
/// Ներկայացրած անձի որակի տեղեկագրքի տեսակը<br/>
/// <br/><b>ՀԴՄ Ներկայացրած անձի որակի տեղեկագիր N-1.1 & N-1.3</b>
/// </summary>
public enum XMLTaxInvProcedureType
{
    /// <summary>
    /// Հարկատու
    /// </summary>
    TaxPayer = 2,

    /// <summary>
    /// Մատակարարի ներկայացուցիչ
    /// </summary>
    Supplier = 3,

    /// <summary>
    /// Ներկայացուցիչ
    /// </summary>
    Principal = 4,

    /// <summary>
    /// Կոմպեստենցիա
    /// </summary>
    JointCaseMng = 6
}
