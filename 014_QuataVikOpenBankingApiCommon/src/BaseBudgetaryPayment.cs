using QuataVik.OnlineBanking.Common.Enums;
namespace QuataVik.OpenBanking.Api.Common;
/// <summary>
/// Base payment to the budget system.
/// </summary>
public class BaseBudgetaryPayment : AccountPayment
{
    /// <summary>
    /// IBAN or non-bank specific ID of the transfer receiver.
    /// </summary>
    public string ReceiverAccount { get; set; } = string.Empty;

    /// <summary>
    /// Taxpayer code. Required, used in tax payment if <see cref="PayerLegalState"/> is a natural person.
    /// </summary>
    public string TaxCode { get; set; } = string.Empty;

    /// <summary>
    /// Social card. Used when "arvest behind voroshum" mode is on. Required, payer is natural person and at least one of voroshum codes was provided (e.g. tax code).
    /// </summary>
    public string SocialCard { get; set; } = string.Empty;

    /// <summary>
    /// Taxpayer self-employment status
    /// </summary>
    public bool IsSelfEmployed { get; set; }

    /// <summary>
    /// Residence type. Required when payer is not PhysicalOnWay.
    /// </summary>
    public ResidenceType PayerResidenceType { get; set; }

    /// <summary>
    /// Payer's legal status
    /// </summary>
    public ClientStatus PayerLegalState { get; set; }

    /// <summary>
    /// Identification card of payment payer. Required, Used in tax payment if payer is non-military person and Taxpayer code is not specified, otherwise it is recommended.
    /// </summary>
    public string PayerPassportNumber { get; set; } = string.Empty;

    /// <summary>
    /// Payer passport type
    /// </summary>
    public PassportType PayerPassportType { get; set; }

    /// <summary>
    /// Third participant user ID is specified or not
    /// </summary>
    public bool IsThirdParty { get; set; }

    /// <summary>
    /// Third party taxpayer's code. Required, payer is natural person, and if none of taxpayer's code was specified between payer and third party.
    /// </summary>
    public string ThirdPartyTaxCode { get; set; } = string.Empty;

    /// <summary>
    /// Third party social card. Used when "arvest behind voroshum" mode is on. Required, payer is natural person, and at least one of voroshum codes was provided (e.g. tax code).
    /// </summary>
    public string ThirdPartySocialCard { get; set; } = string.Empty;

    /// <summary>
    /// Third party residence type. Required, payer is natural person. If third party is specified, another previous field can be empty if payer is natural person if this field is filled.
    /// </summary>
    public ResidenceType ThirdPartyResidenceType { get; set; }

    /// <summary>
    /// Name of third party. Required, third party is legal entity. Pass only when third party is specified.
    /// </summary>
    public string ThirdPartyName { get; set; } = string.Empty;

    /// <summary>
    /// Third party's legal status 
    /// </summary>
    public ClientStatus ThirdPartyLegalState { get; set; }

    /// <summary>
    /// Third party's identification card number. Required, third party is natural person. If third party's code is not specified and payer is not military person.
    /// </summary>
    public string ThirdPartyPassportNumber { get; set; } = string.Empty;

    /// <summary>
    /// Third participant type
    /// </summary>
    public PassportType ThirdPartyPassportType { get; set; }

    /// <summary>
    /// Third party address. Required, third party is legal person.
    /// </summary>
    public string ThirdPartyAddress { get; set; } = string.Empty;

    /// <summary>
    /// Specific tax authority's code.<br />
    /// This enhances the possibility to direct payment to the correct tax entity, avoiding auto-routing.
    /// </summary>
    public string TaxAuthorityCode { get; set; } = string.Empty;

    /// <summary>
    /// Authorized person by third party. Required, third party is legal entity.
    /// </summary>
    public string ThirdPartyAuthorizedPerson { get; set; } = string.Empty;

    /// <summary>
    /// Third party additional information.
    /// </summary>
    public string ThirdPartyAdditionalInfo { get; set; } = string.Empty;

    /// <summary>
    /// Swift report code. Associated with the auto-complete feature, can restrict the destination account.
    /// </summary>
    public string ReportCode { get; set; } = string.Empty;

    /// <summary>
    /// Additional field.
    /// </summary>
    public string AdditionalInfo { get; set; } = string.Empty;

    /// <summary>
    /// Additional field.
    /// </summary>
    public string AdditionalInfo2 { get; set; } = string.Empty;

    /// <summary>
    /// Additional field.
    /// </summary>
    public string AdditionalInfo3 { get; set; } = string.Empty;

    /// <summary>
    /// Additional field.
    /// </summary>
    public string AdditionalInfo4 { get; set; } = string.Empty;

    /// <summary>
    /// Additional field.
    /// </summary>
    public string AdditionalInfo5 { get; set; } = string.Empty;

    /// <summary>
    /// Additional field.
    /// </summary>
    public string AdditionalInfo6 { get; set; } = string.Empty;

    /// <summary>
    /// Whether the transfer is urgent or not. Can be fixed if <see cref="InnerObjectSettings{TInnerObject}.TryRestrictUrgentTransfer"/> setting is true.
    /// </summary>
    public bool IsUrgentTransfer { get; set; }
}
