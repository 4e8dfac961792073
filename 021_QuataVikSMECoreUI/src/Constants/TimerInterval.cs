/*
 * Named TimeSpan periods held as static readonly fields; the four arguments are days, hours,
 * minutes and seconds, so Notifications is 180 seconds, three minutes, and Statistics thirty days.
 */
using System;

namespace QuataVik.SME.Core.UI.Constants
{
	public class TimerInterval
	{
		public TimerInterval() { }

		public static readonly TimeSpan Notifications = new(0, 0, 0, 180);
		public static readonly TimeSpan B2BSynchronization = new(0, 0, 15, 0);
		public static readonly TimeSpan OnlineLicense = new(0, 0, 10, 0);
		public static readonly TimeSpan Statistics = new(30, 0, 0, 0);
		public static readonly TimeSpan ChangeCurrentDate = new(1, 0, 0, 0);
		public static readonly TimeSpan OfflineDocsSynchronization = new(0, 0, 5, 0);
	}
}
