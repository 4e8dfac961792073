/*
 * Lists backups sorted on DateCreated, with each row's FileName as the value and its Comment as
 * the description. The optional service address is kept in a field. ApplyParametersToDataProvider
 * copies it to the provider parameters each time parameters are applied, not at construction.
 */
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DropDownsData;

namespace QuataVik.SME.Core.UI.DropDowns
{
    [DropDown(8)]
    public class Backups : DropDownView<BackupsDataProvider.DataRow, BackupsDataProvider.Param>
    {
        private readonly string _serviceAddress;

        /// <summary>
        /// Here _serviceAddress stays null, so null is written to ServiceAddress.
        /// </summary>
        public Backups()
        {
            DataProvider = new BackupsDataProvider();
            FillColumnsFromDataProvider();
            Columns.AddSorting("DateCreated", true);
        }

        public Backups(string serviceAddress)
        {
            DataProvider = new BackupsDataProvider();
            _serviceAddress = serviceAddress;
            FillColumnsFromDataProvider();
            Columns.AddSorting("DateCreated", true);
        }

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.ServiceAddress = _serviceAddress;
        }

        public override string ValueMember(int index)
        {
            return Data[index].FileName;
        }

        public override short ValueMemberLength()
        {
            return 500;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Comment;
        }
    }
}
