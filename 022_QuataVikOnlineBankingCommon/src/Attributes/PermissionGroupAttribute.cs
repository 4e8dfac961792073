using System;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OnlineBanking.Common.Attributes;

/// <summary>
/// The permission group attribute
/// </summary>
public class PermissionGroupAttribute : Attribute
{
    /// <summary>
    /// Gets or sets the domain.
    /// </summary>
    public UserDomain Domain { get; set; }
}
