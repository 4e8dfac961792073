using System.Collections.Generic;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Merchant
/// </summary>
public class Merchant
{
    /// <summary> 
    /// Client's identifier
    /// </summary>
    public string Id { get; set; } = string.Empty;

    /// <summary>
    /// Client's name
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// List of merchant's terminals
    /// </summary>
    public List<Terminal> Terminals { get; set; } = [];
}
