using QuataVik.OnlineBanking.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Payment within the same bank.
/// </summary>
public class LocalPayment : BaseLocalPayment
{
    /// <summary>
    /// Payment receiver's legal status.
    /// </summary>
    public ReceiverLegalStatus ReceiverLegalStatus { get; set; }
}
