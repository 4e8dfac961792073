using System.Xml.Serialization;

namespace QuataVik.TaxService.Enums;

/// <summary>
/// Ներկայացված տեսակի արժեքը
/// </summary>
public enum ReceivedOrSubmittedType
{
    /// <summary>
    /// Դատարկ
    /// </summary>
    None = 0,

    /// <summary>
    /// Ստացված
    /// </summary>
    [XmlEnum("RECEIVED")]
    Received = 1,

    /// <summary>
    /// Ներկայացված
    /// </summary>
    [XmlEnum("SUBMITTED")]
    Submitted = 2,

    /// <summary>
    /// Չեղարկված
    /// </summary>
    Cancelled = 3,

    /// <summary>
    /// Նախագիծ
    /// </summary>
    Draft = 4
}
