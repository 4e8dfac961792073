/*
 * Shows a given list of IP and MAC address entries as a three-column pick list (IP, port, MAC),
 * one row per entry in the order they are given. Nothing is loaded or refreshed: Execute only
 * copies what the caller places in Param.IPAddress.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.SmartEnums;
using System.Collections.Generic;
using QuataVik.SME.Common;
using QuataVik.SME.Client;
using QuataVik.SME.Trade.UI.CustomUIElements;
using Resources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
	public class IPAddressDataProvider : DataProvider<IPAddressDataProvider.DataRow, IPAddressDataProvider.Param>
	{
		/// <inheritdoc/>
		public override string Name => "IPAddress";

		public IPAddressDataProvider() : base(null)
		{ }

		public override Schema GetSchema()
		{
			var schema = new Schema()
			{
				Name = Name,
				Caption = Resources.IPAddress,
			};

			var columns = new List<Column>()
			{
				new Column() { Name = nameof(DataRow.IP), Caption = Resources.IPAddress, Source = nameof(DataRow.IP) },
				new Column() { Name = nameof(DataRow.Port), Caption = Resources.TCPPort, Source = nameof(DataRow.Port) },
				new Column() { Name = nameof(DataRow.MacAddress), Caption = Resources.MacAddress, Source = nameof(DataRow.MacAddress) },
			};
			schema.Columns = columns;
			return schema;
		}

		// Метод, выполняющий загрузку таблицы
		public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {          
            // Param.IPAddress must be set before Execute is called; an empty list gives a result
            // with zero rows.
            var result = new DataProviderResult<DataRow>();
            result.Rows = new List<DataRow>();
           
            //Загружаем
            foreach (IPAndMacAddress addr in param.IPAddress)
            {
                // The port is turned into a string with ToString, so all three columns hold text.
                var curData = new DataRow
                {
                    IP = addr.IP,
                    Port = addr.Port.ToString(),
                    MacAddress = addr.MacAddress
                };
                result.Rows.Add(curData);
            }
            
            return result;
        }

		public class DataRow : ExtendableRow
		{
			public string IP { get; set; }
            public string Port { get; set; }
			public string MacAddress { get; set; }
		}

		/// <summary>
		/// The entries to show are passed in as they are, and this class reads them without
		/// filtering or sorting.
		/// </summary>
		public class Param
		{
            public List<IPAndMacAddress> IPAddress { get; set; }            
        }
	}
}
