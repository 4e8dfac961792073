/*
 * Data provider named Users whose rows describe user accounts with login, admin and database admin
 * flags, a card number and optional local and cloud ids. UserId is the key and the match target,
 * Name the code and Caption the display name.
 */
#pragma warning disable 1591

using System;
using QuataVik.SME.Common.Models;

namespace QuataVik.SME.Client.Data.Reports
{
	public class UsersDataProvider : DataProvider<UsersDataProvider.DataRow, UsersDataProvider.Param>
	{
		public class DataRow : ExtendableRow, IMatchedUpdateKey, IRowWithKey
		{
			public int UserId { get; set; }
			public string Name { get; set; }
			public string Caption { get; set; }
			public bool Login { get; set; }
			public bool Admin { get; set; }
			public bool IsDbAdmin { get; set; }
			public string CardNumber { get; set; }
			public Int32? LocalUserId { get; set; }
			public Int32? CloudUserId { get; set; }
			public object GetKey()
			{
				return UserId;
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
			/// Unboxes the key as int, so it must be a boxed int. GetKey returns exactly that, so
			/// its result can be passed back here.
			/// </summary>
			public bool Matched(object key) => (int)key == UserId;
		}

		public class Param : ExtendableParameter
		{
			public int UserId { get; set; }
		}

		public UsersDataProvider(ApiClient client) : base(client)
		{
		}

		public override string Name => "Users";
	}
}
#pragma warning restore 1591
