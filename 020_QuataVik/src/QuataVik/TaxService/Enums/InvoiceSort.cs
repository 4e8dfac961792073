namespace QuataVik.TaxService.Enums;

/// <summary>
/// Փաստաթղթի դասը<br/>
/// <br/><b>ՀԴՄ Փաստաթղթի դասի տեղեկագրքի N-4</b>
/// </summary>
public enum InvoiceSort
{
    /// <summary>
    /// Դատարկ
    /// </summary>
    None = 0,

    /// <summary>
    /// Հատուկ հարկման ռեժիմներ կիրառողներ
    /// </summary>
    Special = 1,

    /// <summary>
    /// Արտահանողներ
    /// </summary>
    TaxPayer = 2,

    /// <summary>
    /// Մատակարարի ներկայացուցիչ
    /// </summary>
    Supplier = 3,

    /// <summary>
    /// Ներկայցուցիչ
    /// </summary>
    Principal = 4,

    /// <summary>
    /// Կոմպեստենցիա
    /// </summary>
    JointCaseMng = 5,

    /// <summary>
    /// Կազմակերպության կողմից վճարային գործակալի գործարքի կատարումը գործակալի նկատմամբ
    /// </summary>
    VatReturn = 6
}
