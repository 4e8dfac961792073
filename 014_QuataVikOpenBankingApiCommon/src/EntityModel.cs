using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OpenBanking.Api.Common;

/// <summary>
/// Base model for entities with an identifier and a concurrency control field.
/// </summary>
public class EntityModel<TId> where TId : struct
{
    /// <summary>
    /// Payment main identifier.
    /// </summary>
    public virtual TId Id { get; set; }

    /// <summary>
    /// Payment concurrency control field.
    /// </summary>
    public byte[] Version { get; set; } = [];
}
