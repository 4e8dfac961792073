using System;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OnlineBanking.Common.Attributes;

/// <summary>
/// Specifies user action log category and reason.
/// </summary>
public class UserActionAttribute : Attribute
{
    /// <summary>
    /// Ctor.
    /// </summary>
    /// <param name="category"></param>
    /// <param name="reason"></param>
    public UserActionAttribute(UserActionCategory category, UserActionReason reason = UserActionReason.NotSet)
    {
        // The category is required. The reason is UserActionReason.NotSet unless it is given.
        Category = category;
        Reason = reason;
    }

    /// <summary>
    /// Gets or sets the action log category.
    /// </summary>
    public UserActionCategory Category { get; set; }

    /// <summary>
    /// Gets or sets the action log reason.
    /// </summary>
    public UserActionReason Reason { get; set; }
}
