/*
 * Pairs a Key string with a Name string. Both are null until set, and nothing here checks them.
 */
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
	public class AlronorRegion
	{
		private string _Key;
		private string _Name;

		public AlronorRegion()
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
