using System;

namespace QuataVik.OnlineBanking.Common.Attributes;

/// <summary>
/// System type - internal(bank) or external(client) with access restrictions by API
/// </summary>
public class SystemTypeAttribute : Attribute
{
    /// <summary>
    /// The parameter is stored in HasAccessToMainApi; the public setter lets a usage change it
    /// later.
    /// </summary>
    public SystemTypeAttribute(bool isStaticValue)
    {
        HasAccessToMainApi = isStaticValue;
    }

    public bool HasAccessToMainApi { get; set; }
}
