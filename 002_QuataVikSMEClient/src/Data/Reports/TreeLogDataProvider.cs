/*
 * Data provider named TreeLog that returns log rows with date, user, operation, comment, CompName
 * and application type name. Param carries a tree id and a code, and rows have no key or match
 * member.
 */
#pragma warning disable 1591

using System;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data.Reports
{
	public class TreeLogDataProvider : DataProvider<TreeLogDataProvider.DataRow, TreeLogDataProvider.Param>
	{
		public class DataRow : ExtendableRow
		{
			public DateTime Date { get; set; }
			public Int32 UserID { get; set; }
			public String UserName { get; set; }
			public String OpName { get; set; }
			public String Comment { get; set; }
			public String CompName { get; set; }
			public String AppTypeName { get; set; }
		}

		public class Param : ExtendableParameter
		{
			public String TreeId { get; set; }
			public String Code { get; set; }
		}

		public TreeLogDataProvider(ApiClient client) : base(client)
		{
		}

		public override string Name => "TreeLog";
	}
}
#pragma warning restore 1591
