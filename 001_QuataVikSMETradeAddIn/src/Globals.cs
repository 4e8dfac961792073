namespace QuataVik.SME.Trade.AddIn
{
    /// <summary>
    /// The add-in's shared objects, set as the host starts ThisAddIn.
    /// </summary>
    internal sealed partial class Globals
    {
        private Globals()
        {
        }

        internal static ThisAddIn ThisAddIn;

        internal static Microsoft.Office.Tools.Excel.ApplicationFactory Factory;
    }
}
