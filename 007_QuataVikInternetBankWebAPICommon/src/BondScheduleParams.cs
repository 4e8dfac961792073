/*
 * Asks for a bond's schedule by contract number, with an optional Count.
 */
#region


#endregion

namespace QuataVik.InternetBank.Web.API.Common
{
    public class BondScheduleParams
    {
        private string _ContractNumber;
        private int? _Count;

        public BondScheduleParams()
        {
            // Count already defaults to null, so this line only makes that default explicit.
            this.Count = null;
        }

        public string ContractNumber
        {
            get { return this._ContractNumber; }
            set { this._ContractNumber = value; }
        }

        public int? Count
        {
            get { return this._Count; }
            set { this._Count = value; }
        }
    }
}
