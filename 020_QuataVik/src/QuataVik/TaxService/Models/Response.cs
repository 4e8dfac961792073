namespace QuataVik.TaxService.Models
{
	/// <summary>
	/// The wrapper around every service reply. Property names are lowercase to match the JSON keys,
	/// and failure is what to read when ok is false.
	/// </summary>
	public class Response<T>
    {
		/// <summary>
		/// Հարցման հաջող կատարման նշանը
		/// </summary>
		public bool ok { get; set; }

		/// <summary>
		/// Պատասխանի տվյալները
		/// </summary>
		public T payload { get; set; }

		/// <summary>
		/// Սխալ կատարված հարցման դեպքում կարելի է օգտագործել սխալի տեղեկատվության համար
		/// </summary>
		public FailureResponse failure { get; set; }
	}
}
