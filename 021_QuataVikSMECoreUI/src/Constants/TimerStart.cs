/*
 * Named TimeSpan delays sharing several names with TimerInterval, in the same days, hours,
 * minutes, seconds order, so Notifications is 20 seconds and Statistics five minutes.
 */
using System;

namespace QuataVik.SME.Core.UI.Constants
{
	public class TimerStart
	{
		public TimerStart() { }

		public static readonly TimeSpan Notifications = new(0, 0, 0, 20);
		public static readonly TimeSpan B2BSynchronization = new(0, 0, 0, 40);
		public static readonly TimeSpan Statistics = new(0, 0, 5, 0);
		public static readonly TimeSpan Extension = new(0, 0, 1, 0);
		public static readonly TimeSpan OnlineLicense = new(0, 0, 3, 0);
		public static readonly TimeSpan OfflineDocsSynchronization = new(0, 0, 1, 0);
	}
}
