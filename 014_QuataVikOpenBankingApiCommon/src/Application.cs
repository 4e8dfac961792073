using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Abstract base for all applications (requests).
/// </summary>
public class Application : Document
{
}
