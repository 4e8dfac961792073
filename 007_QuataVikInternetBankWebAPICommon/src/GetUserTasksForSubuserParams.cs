/*
 * Filters user tasks by a UserTaskState and a date range, and unlike GetUserTasksParams it has no
 * subuser id field.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System;

namespace QuataVik.InternetBank.Web.API.Common
{
	public class GetUserTasksForSubuserParams
	{
		public GetUserTasksForSubuserParams()
		{

		}

		private UserTaskState _State;
		public UserTaskState State
		{
			get { return _State; }
			set { _State = value; }
		}

		/// <summary>
		/// DateFrom and DateTo are non-nullable, so an unset bound reads as DateTime.MinValue, and
		/// their order is not checked.
		/// </summary>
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
