/*
 * Defines bracketed placeholder tokens for user and client fields such as name, mobile, tax code
 * and passport, and exposes a subset of them through UiExtensionFormatItems.
 */
using System.Collections.Generic;

namespace QuataVik.OnlineBanking.Common.Constants;

/// <summary>
/// Defines formatItems
/// </summary>
public static class CustomizationFormatItem
{
    public const string FullName = "[NAME]";

    public const string Mobile = "[MOBILE]";

    public const string Email = "[EMAIL]";

    public const string ClientName = "[CLIENTNAME]";

    public const string ClientGroup = "[CLIENTGROUP]";

    public const string ClientDepartment = "[CLIENTDEPARTMENT]";

    public const string TaxCode = "[TAXCODE]";

    public const string SocCard = "[SOCCARD]";

    public const string Passport = "[PASSPORT]";

    public static List<string> UiExtensionFormatItems
    {
        get
        {
            // A new list is built on every get, so a caller that adds or removes items changes
            // only its own copy. ClientDepartment is not among the returned items.
            return new List<string>()
            {
                CustomizationFormatItem.FullName,
                CustomizationFormatItem.Mobile,
                CustomizationFormatItem.Email,
                CustomizationFormatItem.ClientName,
                CustomizationFormatItem.ClientGroup,
                CustomizationFormatItem.TaxCode,
                CustomizationFormatItem.SocCard,
                CustomizationFormatItem.Passport
            };
        }
    }
}
