/*
 * Data provider named UserResources that takes the plain ExtendableParameter as its parameter. Its
 * rows hold a resource name, captions in several languages and a system flag.
 */
using System;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data.Reports;

public class UserResourcesDataProvider : DataProvider<UserResourcesDataProvider.DataRow, ExtendableParameter>
{
	public UserResourcesDataProvider(ApiClient client) : base(client)
	{
	}

	public override string Name => "UserResources";

	public class DataRow : ExtendableRow, IMatchedUpdateKey
	{
		public string Name { get; set; }
		public string Caption { get; set; }
		public string EnglishCaption { get; set; }
		public string RussianCaption { get; set; }
		public bool System { get; set; }
	
		/// <summary>
		/// Compares the key's string form with Name, so a null key throws.
		/// </summary>
		public bool Matched(object key) => key.ToString().Equals(Name);
	
	}
}
