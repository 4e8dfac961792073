/*
 * Drop-down of document states. Each row's ValueUI is the shown value, its Code is the key and its
 * Caption is the comment, and entries are sorted by the Code column even though that column is
 * hidden. The provider must be set before columns are filled and adjusted.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Trade.Client.Data.DropDowns;
using static QuataVik.SME.Trade.Client.Data.DropDowns.DocumentStateSEDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown
{
    public class DocumentState : DropDownView<DocumentStateSEDataProvider.DataRow, DocumentStateSEDataProvider.Param>
    {
        public DocumentState()
        {
            DataProvider = new DocumentStateSEDataProvider();
            FillColumnsFromDataProvider();
            Columns.AddSorting("Code");
            Columns["Code"].Visible = false;
        }
        public override string ValueMember(int index)
        {
            return Data[index].ValueUI;
        }

        public override object KeyMember(int index)
        {
            return Data[index].Code;
        }
        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }
        public override short ValueMemberLength()
        {
            return 2;
        }
    }
}
