/*
 * Filters user tasks by an optional subuser id, a UserTaskState and a date range, all plain
 * get/set properties.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System;

namespace QuataVik.InternetBank.Web.API.Common
{
	public class GetUserTasksParams
	{
		public GetUserTasksParams()
		{

		}

		private int? _SubuserId;
		public int? SubuserId
		{
			get { return _SubuserId; }
			set { _SubuserId = value; }
		}

		/// <summary>
		/// State and the two dates are not nullable, so values that are never assigned read as the
		/// enum's zero value and DateTime.MinValue.
		/// </summary>
		private UserTaskState _State;
		public UserTaskState State
		{
			get { return _State; }
			set { _State = value; }
		}

		private DateTime _DateFrom;
		public DateTime DateFrom
		{
			get { return _DateFrom; }
			set { _DateFrom = value; }
		}

		private DateTime _DateTo;
		public DateTime DateTo
		{
			get { return _DateTo; }
			set { _DateTo = value; }
		}
	}
}
