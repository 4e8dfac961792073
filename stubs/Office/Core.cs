// Stand-in for Office core (Microsoft.Office.Core): the ribbon types the add-in implements and
// receives. The host side is in Tools.cs (AddInBase.LoadRibbon, Ribbon.Click).
namespace Microsoft.Office.Core
{
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface IRibbonUI
    {
    }

    public interface IRibbonControl
    {
    }
}
