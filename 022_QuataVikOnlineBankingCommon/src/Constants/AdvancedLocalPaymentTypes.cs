using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace QuataVik.OnlineBanking.Common.Constants;

/// <summary>
/// Defines types of advancedLocalPayment (here defined as string instead of enum to act as external subtype)
/// </summary>
public static class AdvancedLocalPaymentTypes
{
    public const string CreditPayment = "ALCP";

    public const string SoldierPayment = "ALSP";

    public const string GeneralPayment = "ALGP";

    /// <summary>
    /// Reads every public static field by reflection, so any such field added here must be a string
    /// or the cast throws.
    /// </summary>
    public static IEnumerable<string> GetAllTypes()
    {
        return typeof(AdvancedLocalPaymentTypes)
            .GetFields(BindingFlags.Static | BindingFlags.Public)
            .Select(x => (string)x.GetValue(null));
    }

    /// <summary>
    /// Case-sensitive match against the subtype codes; a null value returns false.
    /// </summary>
    public static bool Contains(string value)
    {
        return GetAllTypes().Contains(value);
    }
}
