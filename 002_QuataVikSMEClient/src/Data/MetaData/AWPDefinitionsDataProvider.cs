/*
 * Data provider named AWPDefinitions whose rows carry a name, caption id, caption and system flag.
 * Each row's Name serves as its key, code and match target, and its Caption as its display name.
 */
using System;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data.MetaData;

public class AWPDefinitionsDataProvider : DataProvider<AWPDefinitionsDataProvider.DataRow, AWPDefinitionsDataProvider.Param>
{
	public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
	{
		public String Name { get; set; }
		public String CaptionId { get; set; }
		public String Caption { get; set; }
		public Boolean System { get; set; }
		/// <summary>
		/// Compares the key's string form with Name, so a key of any type whose ToString equals
		/// Name matches, and a null key throws.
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

	public AWPDefinitionsDataProvider(ApiClient client) : base(client)
	{
	}

	public override string Name => "AWPDefinitions";
}
