/*
 * Collects optional filters for listing documents: number, type, a Period or an explicit date
 * range, a count, state, amount bounds, currency, account, receiver and access level. Value-type
 * filters are nullable and strings are reference types, so every filter can be left unset as null.
 * Two booleans choose whether links and creator names are included, and a nullable subuser id
 * narrows the query. Each property is a plain get/set with no cross-checks, so consistency between
 * Period and the dates, or between the two amount bounds, is not enforced in this class.
 */
using QuataVik.OnlineBanking.Common.Enums;


namespace QuataVik.InternetBank.Web.API.Common
{
	public class DocumentsParams
	{
		/// <summary>
		/// A new instance asks for links but not creator names unless a caller changes these flags.
		/// </summary>
		public DocumentsParams()
		{
			IncludeLinks = true;
			IncludeCreatorNames = false;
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

		/// <summary>
		/// Period and the DateFrom/DateTo pair are separate properties, and nothing here stops both
		/// being set at once.
		/// </summary>
		private Period? _Period;
		public Period? Period
		{
			get { return _Period; }
			set { _Period = value; }
		}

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
		/// No range is enforced on Count, so zero or negative values are stored as given.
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

		/// <summary>
		/// AmountFrom is not compared with AmountTo, so a lower bound above the upper one is kept
		/// unchanged.
		/// </summary>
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

		private int? _SubuserId;
		public int? SubuserId
		{
			get { return _SubuserId; }
			set { _SubuserId = value; }
		}

		private bool _IncludeCreatorNames;
		public bool IncludeCreatorNames
		{
			get { return _IncludeCreatorNames; }
			set { _IncludeCreatorNames = value; }
		}
	}

}
