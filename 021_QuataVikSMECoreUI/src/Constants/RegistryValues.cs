/*
 * Holds fixed setting values: "1" and "0" as the text for true and false, plus "Home".
 */
namespace QuataVik.SME.Core.UI.Constants
{
    public static class RegistryValues
    {
        public const string TrueValue = "1";
        public const string FalseValue = "0";

        public const string HomePageTag = "Home";
    }
}
