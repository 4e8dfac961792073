/*
 * Data provider named DocumentLog whose rows are log entries: date, user, a byte state with its
 * name, operation, comment, CompName, application type name and change description. Param carries
 * one Guid, ISN, and rows have no key or match member.
 */
#pragma warning disable 1591

using System;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data.Reports
{
	public class DocumentLogDataProvider : DataProvider<DocumentLogDataProvider.DataRow, DocumentLogDataProvider.Param>
	{
		public class DataRow : ExtendableRow
		{
			public DateTime Date { get; set; }
			public Int32 UserID { get; set; }
			public String UserName { get; set; }
			public Byte State { get; set; }
			public String StateName { get; set; }
			public String OpName { get; set; }
			public String Comment { get; set; }
			public String CompName { get; set; }
			public String AppTypeName { get; set; }
			public String ChangeDescription { get; set; }
		}

		public class Param : ExtendableParameter
		{
			public Guid ISN { get; set; }
		}

		public DocumentLogDataProvider(ApiClient client) : base(client)
		{
		}

		public override string Name => "DocumentLog";
	}
}
#pragma warning restore 1591
