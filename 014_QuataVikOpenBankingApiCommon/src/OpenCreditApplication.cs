using System.ComponentModel.DataAnnotations;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Open credit application.
/// </summary>
public class OpenCreditApplication : Application
{
}
