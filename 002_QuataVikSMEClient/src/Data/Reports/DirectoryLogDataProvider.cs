/*
 * Data provider named DirectoryLog that returns log entries with date, user, operation, comment,
 * CompName, application type name and a change description. Param carries a directory log id and
 * an item id, and rows have no key or match member.
 */
#pragma warning disable 1591

using System;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data.Reports
{
	public class DirectoryLogDataProvider : DataProvider<DirectoryLogDataProvider.DataRow, DirectoryLogDataProvider.Param>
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
			public String ChangeDescription { get; set; }
		}

		public class Param : ExtendableParameter
		{
			public Int16 DirectoryLogID { get; set; }
			public Int32 ItemID { get; set; }
		}

		public DirectoryLogDataProvider(ApiClient client) : base(client)
		{
		}

		public override string Name => "DirectoryLog";
	}
}
#pragma warning restore 1591
