namespace QuataVik.SME.Core.UI.Enums
{
    /// <summary>
    /// The values start at 1, so default(WindowViewMode) is not a named mode.
    /// </summary>
    public enum WindowViewMode
    {
        NewCreate = 1,
        NewAfterSave = 2,
        Edit = 3,
        View = 4,
        Copy = 5,
        Delete = 6
    }
}
