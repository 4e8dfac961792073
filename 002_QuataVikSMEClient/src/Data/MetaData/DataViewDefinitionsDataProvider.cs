#pragma warning disable 1591

using System;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data.MetaData
{
	public class DataViewDefinitionsDataProvider : DataProvider<DataViewDefinitionsDataProvider.DataRow, DataViewDefinitionsDataProvider.Param>
	{
		public class DataRow : ExtendableRow, IMatchedUpdateKey, IRowWithKey
		{
			public String Name { get; set; }
			public String Caption { get; set; }
			public String Group { get; set; }
			public String GroupName { get; set; }
			public Boolean System { get; set; }
			public Boolean Enabled { get; set; }
			public Boolean Default { get; set; }
			public Boolean DropDown { get; set; }
			public DateTime? LastExecutionTime { get; set; }
			public Int32 ExecutionsCount { get; set; }

			public Boolean Matched(object key)
			{
				// A key that is not a RowKey throws on the cast. Both parts must be equal, so two
				// views with the same name in different groups stay distinct.
				var rk = (RowKey)key;
				return rk.Group == Group && rk.Name == Name;
			}

			public Object GetKey()
			{
				return new RowKey(Group, Name);
			}

			public string GetCode()
			{
				return Name;
			}

			public String GetName()
			{
				return Caption;
			}

			public class RowKey
			{
				public String Group { get; set; }
				public String Name { get; set; }
				public RowKey(string group, string name)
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

		public DataViewDefinitionsDataProvider(ApiClient client) : base(client)
		{
		}

		public override string Name => "DataViewDefinitions";
	}
}
#pragma warning restore 1591
