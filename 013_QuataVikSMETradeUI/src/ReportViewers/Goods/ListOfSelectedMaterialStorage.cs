/*
 * Holds a good code and a storage value, both starting as empty strings.
 */
namespace QuataVik.SME.Trade.UI.ReportViewers.Goods
{
    public class ListOfSelectedMaterialStorage
    {
        public ListOfSelectedMaterialStorage()
        {
        }

        public string GoodCode = "";
        public string Storage = "";
    }
}
