/*
 * Data provider named DirsLog whose rows are log entries for items: date, user, operation, item
 * id, code and name, directory id and name, and change details. Param carries a date range as
 * DateOnly values, a directory type string and a user id, and rows have no key or match member.
 */
#pragma warning disable 1591

using System;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data.Reports
{
	public class DirsLogDataProvider : DataProvider<DirsLogDataProvider.DataRow, DirsLogDataProvider.Param>
	{
		public class DataRow : ExtendableRow
		{
			public DateTime Date { get; set; }
			public Int32 UserID { get; set; }
			public String UserName { get; set; }
			public String OpName { get; set; }
			public Int32 ItemID { get; set; }
			public String Code { get; set; }
			public String Name { get; set; }
			public Byte DirID { get; set; }
			public String DirName { get; set; }
			public String Comment { get; set; }
			public String CompName { get; set; }
			public String AppTypeName { get; set; }
			public String ChangeDescription { get; set; }
		}

		public class Param : ExtendableParameter
		{
			/// <summary>
			/// Both range ends are nullable, so either one may be left unset.
			/// </summary>
			public DateOnly? OpStartDate { get; set; }
			public DateOnly? OpEndDate { get; set; }
			public String DirType { get; set; }
			public Int32 UserId { get; set; }
		}

		public DirsLogDataProvider(ApiClient client) : base(client)
		{
		}

		public override string Name => "DirsLog";
	}
}
#pragma warning restore 1591
