using QuataVik.OnlineBanking.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Payment of utility service bills.
/// </summary>
public class CommunalPayment : Payment
{
}
