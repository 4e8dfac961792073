/*
 * Lists databases with Name as the value and Caption as the comment, always under the Databases
 * caption, and hides the Size and FreeSpace columns. A service address passed to the constructor
 * is held in a field and copied to the provider parameters in ApplyParametersToDataProvider.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.DataViewsData;

namespace QuataVik.SME.Core.UI.DropDowns
{
    [DropDown(10)]
    public class Databases : DropDownView<DatabasesDataProvider.DataRow, DatabasesDataProvider.Param>
    {
        private readonly string _serviceAddress;

        /// <summary>
        /// Without an address, _serviceAddress stays null and null is written to ServiceAddress.
        /// </summary>
        public Databases()
        {
            DataProvider = new DatabasesDataProvider();
            FillColumnsFromDataProvider();
            // The columns are hidden after FillColumnsFromDataProvider, which builds the columns
            // looked up here.
            Columns["Size"].Visible = false;
            Columns["FreeSpace"].Visible = false;
        }

        public Databases(string serviceAddress)
        {
            DataProvider = new DatabasesDataProvider();
            _serviceAddress = serviceAddress;
            FillColumnsFromDataProvider();
            Columns["Size"].Visible = false;
            Columns["FreeSpace"].Visible = false;
        }

        public override string Caption
        {
            get
            {
                return Resources.Databases;
            }
        }

        protected override void ApplyParametersToDataProvider()
        {

            ParametersProvider.ServiceAddress = _serviceAddress;
        }

        public override string ValueMember(int index)
        {
            return Data[index].Name;
        }

        public override short ValueMemberLength()
        {
            return 20;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }
    }
}
