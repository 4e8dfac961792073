/*
 * Describes a failed service reply: a top-level code and message plus per-code statuses in
 * FailedCodes.
 */
using System.Collections.Generic;

namespace QuataVik.TaxService.Models
{
	public class FailureResponse
	{
		public string Code { get; set; }
		public string Message { get; set; }
		public List<FailedCodes> Codes { get; set; }
	}

	public class FailedCodes
	{
		public string Code { get; set; }
		public string Status { get; set; }
	}

}
