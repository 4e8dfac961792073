/*
 * Attribute holding a permission's group, module, three description strings and an ordering
 * number; the string properties start as empty strings, so an unset value is not null.
 */
using System;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OnlineBanking.Common.Attributes;

/// <summary>
/// The permission attribute
/// </summary>
public class PermissionAttribute : Attribute
{
    public PermissionGroup Group { get; set; }

    public string Module { get; set; } = string.Empty;

    public string DescriptionAm { get; set; } = string.Empty;

    public string DescriptionEn { get; set; } = string.Empty;

    public string DescriptionRu { get; set; } = string.Empty;

    public int Order { get; set; }
}
