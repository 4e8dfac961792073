/*
 * Describes one day of a map point's working schedule, with the day and working state taken from
 * enums.
 */
using System;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
	public class MapPointWorkingSchedule
	{
		public MapPointWorkingSchedule()
		{
		}

		#region Properties
		private WorkingScheduleDayOfWeek _DayOfWeek;
		public WorkingScheduleDayOfWeek DayOfWeek
		{
			get { return _DayOfWeek; }
			set { _DayOfWeek = value; }
		}

		private WorkingState _WorkingState;
		public WorkingState WorkingState
		{
			get { return _WorkingState; }
			set { _WorkingState = value; }
		}

		/// <summary>
		/// Times are kept as unparsed strings, so nothing enforces a format or that the start comes
		/// before the end.
		/// </summary>
		private string _WorkingStartTime;
		public string WorkingStartTime
		{
			get { return _WorkingStartTime; }
			set { _WorkingStartTime = value; }
		}

		private string _WorkingEndTime;
		public string WorkingEndTime
		{
			get { return _WorkingEndTime; }
			set { _WorkingEndTime = value; }
		}
		#endregion
	}
}
