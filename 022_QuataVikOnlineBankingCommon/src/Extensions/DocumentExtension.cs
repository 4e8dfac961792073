using System;

namespace QuataVik.OnlineBanking.Common.Extensions;

public static class DocumentExtension
{
    /// <summary>
    /// Checks whether the document was created by a partner (operator) or the account owner.
    /// </summary>
    /// <param name="document">Document</param>
    /// <returns>True if the document was created by an operator, otherwise, false.</returns>
    public static bool IsCreatedByPartner(this IDocument document)
    {
        // A document counts as partner-created only when a partner id is present and differs from
        // the owner id; a null partner id or the owner acting as partner gives false.
        return document.PartnerClientId != null && document.PartnerClientId != document.ClientId;
    }

    /// <summary>
    /// This returns the segment after the first dot: "Payment.Local.X" gives "Local", and a type
    /// with no dot gives null.
    /// </summary>
    public static string? GetDocumentSubType(this string? docType)
    {
        if (string.IsNullOrEmpty(docType)) return null;

        var parts = docType.Split('.');

        // A trailing dot, as in "Payment.", yields an empty string, not null.
        return parts.Length > 1 ? parts[1] : null;
    }
}
