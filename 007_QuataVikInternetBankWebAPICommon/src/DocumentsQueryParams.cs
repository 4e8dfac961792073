/*
 * Holds document filters for a query: number, type, Period or date range, count, state, amount
 * bounds, currency, account, receiver, access level and a links flag. It has the same filters as
 * DocumentsParams but lacks that class's subuser id and creator-name flag. Properties are plain
 * get/set, and the nullable ones stay null until assigned.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
	public class DocumentsQueryParams
	{
		/// <summary>
		/// Only IncludeLinks is set, to true, and every other property keeps its null default.
		/// </summary>
		public DocumentsQueryParams()
		{
			IncludeLinks = true;
		}

		private string _Number;
		public string Number
		{
			get { return _Number; }
			set { _Number = value; }
		}

		private string _Type;
		public string Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		private Period? _Period;
		public Period? Period
		{
			get { return _Period; }
			set { _Period = value; }
		}

		/// <summary>
		/// DateFrom and DateTo are independent nullable dates, and their order is not checked.
		/// </summary>
		private System.DateTime? _DateFrom;
		public System.DateTime? DateFrom
		{
			get { return _DateFrom; }
			set { _DateFrom = value; }
		}

		private System.DateTime? _DateTo;
		public System.DateTime? DateTo
		{
			get { return _DateTo; }
			set { _DateTo = value; }
		}

		/// <summary>
		/// Count accepts any int, including zero or negative values.
		/// </summary>
		private int? _Count;
		public int? Count
		{
			get { return _Count; }
			set { _Count = value; }
		}

		private DocumentState? _State;
		public DocumentState? State
		{
			get { return _State; }
			set { _State = value; }
		}

		private decimal? _AmountFrom;
		public decimal? AmountFrom
		{
			get { return _AmountFrom; }
			set { _AmountFrom = value; }
		}

		private decimal? _AmountTo;
		public decimal? AmountTo
		{
			get { return _AmountTo; }
			set { _AmountTo = value; }
		}

		private string _Currency;
		public string Currency
		{
			get { return _Currency; }
			set { _Currency = value; }
		}

		private string _Account;
		public string Account
		{
			get { return _Account; }
			set { _Account = value; }
		}

		private string _Receiver;
		public string Receiver
		{
			get { return _Receiver; }
			set { _Receiver = value; }
		}

		private DocumentAccessLevels? _AccessLevel;
		public DocumentAccessLevels? AccessLevel
		{
			get { return _AccessLevel; }
			set { _AccessLevel = value; }
		}

		private bool _IncludeLinks;
		public bool IncludeLinks
		{
			get { return _IncludeLinks; }
			set { _IncludeLinks = value; }
		}
	}
}
