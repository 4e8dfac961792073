using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Utility payment detailed model.
/// </summary>
public class CommunalPaymentDetails : DocumentDetails<CommunalPayment>
{
    /// <summary>
    /// Utility type, <see cref="DepartmentUtilitiesOb"/>.<see cref="DepartmentUtilitiesOb.ServiceCode"/>
    /// </summary>
    public UtilityType UtilityType { get; set; }
}
