namespace QuataVik.OnlineBanking.Common.Enums;

/// <summary>
/// Document permission flags View (1), Modify (2) and Sign (4), with named pairs and FullControl
/// equal to 7.
/// </summary>
[Flags]
public enum DocumentAccessLevels : byte
{
    None = 0,

    View = 1,

    Modify = 2,

    Sign = 4,
    
    ViewAndModify = View | Modify,
    
    ViewAndSign = View | Sign,
    
    ModifyAndSign = Modify | Sign,

    FullControl = View | Modify | Sign,
}
