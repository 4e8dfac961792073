/*
 * Modes a window can be opened in, numbered explicitly from 1.
 */
namespace QuataVik.SME.Core.UI.Enums
{
    public enum WindowViewMode
    {
        /// <summary>
        /// No member is 0, so default(WindowViewMode) names no mode; IPOWindow.Show takes a
        /// nullable value to mean "no mode given".
        /// </summary>
        NewCreate = 1,
        NewAfterSave = 2,
        Edit = 3,
        View = 4,
        Copy = 5,
        Delete = 6,
        Select = 7,
        Lookup = 8,
        Print = 9,
        Data = 10,
        Joining = 11,
        ViewDocsList = 12,
        EditListDoc = 13,
        FromArchive = 14,
        WizardView = 15,
        AddBasedOn = 16,
        Auto = 17,
        LoadFromDesigner = 18,
        EditNew = 19,
        Template = 20,
        Test = 21,
        CorrectionForOperative = 22,
        ReportFilter = 23
    }
}
