using System;

namespace QuataVik.OnlineBanking.Common.Attributes;

/// <summary>
/// The custom directory attribute
/// </summary>
public class CustomizationFieldAttribute : Attribute
{
    /// <summary>
    /// Gets or sets the type.
    /// </summary>
    /// <value>The type.</value>
    public Type Type { get; set; }
}
