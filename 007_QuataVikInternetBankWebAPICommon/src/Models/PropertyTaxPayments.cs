/*
 * Three payment types built on BasePropertyTaxPayment. RT and GP add no members and differ from
 * the base only by type, while VT adds a vehicle registration certificate number and a licence
 * plate number as strings.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
	public class RT : BasePropertyTaxPayment
	{
		public RT()
		{
		}
		#region Properties
		#endregion
	}

	public class VT : BasePropertyTaxPayment
	{
		public VT()
		{
		}
		#region Properties
		private string _VehicleRegistrationCertificateNumber;
		public string VehicleRegistrationCertificateNumber
		{
			get { return _VehicleRegistrationCertificateNumber; }
			set { _VehicleRegistrationCertificateNumber = value; }
		}
		
		private string _VehicleLicensePlateNumber;
		public string VehicleLicensePlateNumber
		{
			get { return _VehicleLicensePlateNumber; }
			set { _VehicleLicensePlateNumber = value; }
		}
		#endregion
	}

	public class GP : BasePropertyTaxPayment
	{
		public GP()
		{
		}
		#region Properties
		#endregion
	}
}
