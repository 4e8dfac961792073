/*
 * Lists files from a DropBoxFilesDataProvider created with the given token, sorted on
 * ModifiedDate. Each file's Name serves as both value and comment. No ValueMemberLength override
 * is given, so the inherited one is used.
 */
using QuataVik.SME.Core.UI.DataViews;

namespace QuataVik.SME.Core.UI.DropDowns
{
    public class DropBoxFiles : DropDownView<QuataVik.SME.Core.UI.DropDownsData.DropBoxFilesDataProvider.DataRow, QuataVik.SME.Core.UI.DropDownsData.DropBoxFilesDataProvider.Param>
    {
        public DropBoxFiles(string token)
        {
            DataProvider = new DropDownsData.DropBoxFilesDataProvider(token);
            FillColumnsFromDataProvider();
            Columns.AddSorting("ModifiedDate", true);
        }

        public override string ValueMember(int index)
        {
            return Data[index].Name;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Name;
        }
    }
}
