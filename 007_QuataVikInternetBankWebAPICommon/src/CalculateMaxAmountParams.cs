/*
 * Pairs a document Guid with a Duration as input for a maximum-amount calculation, both plain
 * get/set properties.
 */
using QuataVik.InternetBank.Web.API.Common.Models;
using System;

namespace QuataVik.InternetBank.Web.API.Common
{
	public class CalculateMaxAmountParams
	{
		public CalculateMaxAmountParams()
		{
		}

		private Guid _DocumentId;
		public Guid DocumentId
		{
			get { return _DocumentId; }
			set { _DocumentId = value; }
		}

		private Duration _Duration;
		public Duration Duration
		{
			get { return _Duration; }
			set { _Duration = value; }
		}
	}
}
