using System.Xml.Serialization;

namespace QuataVik.TaxService.Enums;

/// <summary>
/// Հետադարձ հարկային վարկի իրավունք տվող փաստաթղթի տեսակը<br/>
/// <br/><b>ՀԴՄ Հետադարձ հարկային վարկի իրավունք տվող փաստաթղթի տեղեկագրքի N-10</b>
/// </summary>
public enum PreviousDocumentType
{
    /// <summary>
    /// Դատարկ
    /// </summary>
    None = 0,

    /// <summary>
    /// Մաքսային հայտարարագիր
    /// </summary>
    [XmlEnum("CUSTOMS_DECLARATION")]
    CustomsDeclaration = 1,

    /// <summary>
    /// Հաշվապահական փաստաթուղթ
    /// </summary>
    [XmlEnum("ACCOUNTING_DOCUMENT")]
    AccountingDocument = 2,

    /// <summary>
    /// Այլ
    /// </summary>
    [XmlEnum("OTHER")]
    Other = 3,
}
