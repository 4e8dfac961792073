/*
 * Search input for a vehicle lookup by plate number and owner id number. Both strings default to
 * null, and nothing here checks their format.
 */
#region


#endregion

namespace QuataVik.InternetBank.Web.API.Common
{
    public class AswaSearchVehicleParams
    {
        private string _PlateNumber;
        private string _OwnerIdNumber;

        public AswaSearchVehicleParams()
        {
        }

        public string PlateNumber
        {
            get { return this._PlateNumber; }
            set { this._PlateNumber = value; }
        }

        public string OwnerIdNumber
        {
            get { return this._OwnerIdNumber; }
            set { this._OwnerIdNumber = value; }
        }

    }
}
