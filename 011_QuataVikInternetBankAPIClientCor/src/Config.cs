/*
 * Holds one version string constant; because it is const, its value is compiled into any code in
 * this assembly that refers to it.
 */
namespace QuataVik.InternetBank.APIClient.Core
{
    internal static class Config
    {
        public const string MinimalSupportedApiVersion = "4.30.0";
    }
}
