/*
 * Data provider named DatabaseConnections that lists connection rows with host, user, window,
 * operation, login and last times, state, Blocked and Locked values and program name. Rows are
 * matched by SPID alone.
 */
#pragma warning disable 1591

using System;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data.Reports
{
	public class DatabaseConnectionsDataProvider : DataProvider<DatabaseConnectionsDataProvider.DataRow, DatabaseConnectionsDataProvider.Param>
	{
		public class DataRow : ExtendableRow, IMatchedUpdateKey
		{
			public String HostName { get; set; }
			public Int32 UserID { get; set; }
			public String User { get; set; }
			public String UserName {  get; set; }
			public String Window {  get; set; }
			public String Operation {  get; set; }
			public DateTime LoginTime {  get; set; }
			public DateTime LastTime { get; set; }
			public Int16 SPID { get; set; }
			public String State {  get; set; }
			public Int16 Blocked { get; set; }
			public Int16 Locked { get; set; }
			public String ProgramName {  get; set; }
			/// <summary>
			/// Unboxes the key as Int16, so it must be a boxed short. A boxed int with the same
			/// number throws InvalidCastException, and null throws NullReferenceException.
			/// </summary>
			public bool Matched(object key) => (Int16)key == SPID;
		}

		public class Param : ExtendableParameter
		{
		}

		public DatabaseConnectionsDataProvider(ApiClient client) : base(client)
		{
		}

		public override string Name => "DatabaseConnections";
	}
}
#pragma warning restore 1591
