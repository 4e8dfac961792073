/*
 * Has the same Key and Name string shape as AlronorRegion but is a separate type, so the two are
 * not interchangeable.
 */
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
	public class AlronorRegionCommunity
	{
		private string _Key;
		private string _Name;

		public AlronorRegionCommunity()
		{
		}

		public string Key
		{
			get
			{
				return _Key;
			}
			set
			{
				_Key = value;
			}
		}

		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}
	}
}
