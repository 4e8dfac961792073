using System.Xml.Serialization;

namespace QuataVik.TaxService.Enums;

/// <summary>
/// Ներկայացրած անձի որակը<br/>
/// <br/><b>ՀԴՄ Ներկայացրած անձի որակի տեղեկագիրքի N-9</b>
/// </summary>
public enum BehalfOfType
{
    /// <summary>
    /// Դատարկ
    /// </summary>
    None = 0,

    /// <summary>
    /// Հարկատու
    /// </summary>
    [XmlEnum("TAX_PAYER")]
    TaxPayer = 1,

    /// <summary>
    /// Մատակարարի ներկայացուցիչ
    /// </summary>
    [XmlEnum("SUPPLIER")]
    Supplier = 2,

    /// <summary>
    /// Ներկայացուցիչ
    /// </summary>
    [XmlEnum("PRINCIPAL")]
    Principal = 3,

    /// <summary>
    /// Կոմպեստենցիա
    /// </summary>
    [XmlEnum("JOINT_CASE_MNG")]
    JointCaseMng = 4,
}
