/*
 * Data provider named ContextFunctionsDefinitions whose rows describe named functions within
 * groups, with an enabled flag, an order and a timestamp byte array. Param carries a group and a
 * provider type.
 */
using System;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data.MetaData;

public class ContextFunctionsDefinitionsDataProvider : DataProvider<ContextFunctionsDefinitionsDataProvider.DataRow,
	ContextFunctionsDefinitionsDataProvider.Param>
{
	public class DataRow : ExtendableRow, IMatchedUpdateKey, IRowWithKey
	{
		public String Name { get; set; }
		public String Caption { get; set; }
		public String Group { get; set; }
		public String GroupName { get; set; }
		public Boolean Enabled { get; set; }
		public Int16 Order { get; set; }
		/// <summary>
		/// Each new row gets its own value from TimeStamp.NewTS when it is constructed.
		/// </summary>
		public Byte[] TS = TimeStamp.NewTS();

		/// <summary>
		/// Expects a RowKey, so a key of any other type throws InvalidCastException; both Group and
		/// Name must be equal.
		/// </summary>
		public Boolean Matched(Object key)
		{
			var rk = (RowKey)key;
			return rk.Group == Group && rk.Name == Name;
		}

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

		/// <summary>
		/// Composite key of group and name that Matched accepts.
		/// </summary>
		public class RowKey
		{
			public String Group { get; set; }
			public String Name { get; set; }
			public RowKey(String group, String name)
			{
				Group = group;
				Name = name;
			}
		}
	}

	public class Param : ExtendableParameter
	{
		public String Group { get; set; }
		public Int16 ProviderType { get; set; }
	}

	public ContextFunctionsDefinitionsDataProvider(ApiClient client) : base(client)
	{
	}

	public override string Name => "ContextFunctionsDefinitions";
}
