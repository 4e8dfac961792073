using System.ComponentModel.DataAnnotations;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Customized application.
/// </summary>
public class CustomizedApplication : Application
{
}
