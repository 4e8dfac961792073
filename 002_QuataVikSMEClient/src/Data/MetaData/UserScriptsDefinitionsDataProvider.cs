/*
 * Data provider named UserScriptsDefinitions whose rows hold a name and a caption. Name is the key
 * and code, and Caption is the display name.
 */
using System;

namespace QuataVik.SME.Client.Data.MetaData;

public class UserScriptsDefinitionsDataProvider : DataProvider<UserScriptsDefinitionsDataProvider.DataRow, UserScriptsDefinitionsDataProvider.Param>
{
	public class DataRow : ExtendableRow, QuataVik.SME.Common.Models.IRowWithKey, IMatchedUpdateKey
	{
		public String Name { get; set; }
		public String Caption { get; set; }

		/// <summary>
		/// Matches by the key's string form, so a null key throws.
		/// </summary>
		public Boolean Matched(Object key) => key.ToString() == Name;

		public Object GetKey()
		{
			return Name;
		}

		public string GetCode()
		{
			return Name;
		}

		public String GetName()
		{
			return Caption;
		}
	}

	public class Param : ExtendableParameter
	{
	}

	public UserScriptsDefinitionsDataProvider(ApiClient client) : base(client)
	{
	}

	public override string Name => "UserScriptsDefinitions";
}
