/*
 * Lists the registration field keys as string constants and returns them through reflection, so
 * GetAllFieldNames picks up a constant added here without other edits. Constants are public static
 * fields, but any public static field here must hold a string, or the cast throws.
 */
using System.Reflection;

namespace QuataVik.OnlineBanking.Business.Constants
{
    public static class RegistrationConfigurationFieldConstants
    {
        public const string Address = "RegistrationFieldAddress";
        public const string Email = "RegistrationFieldEmail";
        public const string PhoneNumber = "RegistrationFieldPhoneNumber";
        public const string StatementDeliveryMethod = "RegistrationFieldStatementDeliveryMethod";

        public static IEnumerable<string> GetAllFieldNames()
        {
            return
                typeof(RegistrationConfigurationFieldConstants).GetFields(BindingFlags.Public | BindingFlags.Static)
                    .Select(x => (string)x.GetValue(null));
        }
    }
}
