namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Whether a node is a parent or a leaf, starting at 1.
/// </summary>
public enum EarlyOneNodeType : byte
{
    Parent = 1,
    Leaf,
}
