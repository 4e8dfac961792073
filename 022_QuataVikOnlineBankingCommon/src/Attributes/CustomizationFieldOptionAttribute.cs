using System;

namespace QuataVik.OnlineBanking.Common.Attributes;

/// <summary>
/// The custom directory option attribute
/// </summary>
public class CustomizationFieldOptionAttribute : Attribute
{
    /// <summary>
    /// Gets or sets the type.
    /// </summary>
    /// <value>The type.</value>
    public Type Type { get; set; }
}
