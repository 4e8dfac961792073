using System;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OnlineBanking.Common.Attributes;

/// <summary>
/// Indicates that Menu item will be ignored in SideBar:)
/// </summary>
public class MenuItemIgnoreAttribute : Attribute
{
    /// <summary>
    /// With no argument, the restriction applies to DomainRestrictions.All.
    /// </summary>
    public MenuItemIgnoreAttribute(DomainRestrictions domain = DomainRestrictions.All)
    {
        Domain = domain;
    }

    /// <summary>
    /// Gets Domain of restriction
    /// </summary>
    public DomainRestrictions Domain { get; }
}
