/*
 * Holds module keys: one dotted, path-style name and one equal to its member name.
 */
namespace QuataVik.OnlineBanking.Common.Constants;

public static class CustomModule
{
    public const string AuthenticationAvailabilityModule = "Administration.AuthenticationAvailability";
    public const string AdditionalModules = nameof(AdditionalModules);
}
