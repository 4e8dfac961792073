/*
 * Offers the entries of a caller-supplied dictionary as choices through a ColumnsDataProvider,
 * with each row's Code as the value and its Caption as the comment. The provider is set before
 * FillColumnsFromDataProvider so that the columns come from it.
 */
using System.Collections.Generic;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Core.UI.DropDownsData;

namespace QuataVik.SME.Core.UI.DropDowns
{
    public class Columns : DropDownView<CodeCaptionPairsDataProvider.DataRow, CodeCaptionPairsDataProvider.Param>
    {
        public Columns(Dictionary<string, string> columns)
        {
            DataProvider = new ColumnsDataProvider(columns);
            FillColumnsFromDataProvider();
        }

        public override string ValueMember(int index)
        {
            return Data[index].Code;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }
        
        public override short ValueMemberLength()
            => 6;
    }
}
