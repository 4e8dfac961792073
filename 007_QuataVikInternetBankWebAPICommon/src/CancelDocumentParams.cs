/*
 * Wraps the Guid of the document to cancel in a single get/set property.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class CancelDocumentParams
	{
		public CancelDocumentParams()
		{
		}

		private Guid _Id;
		public Guid Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
	}
}
