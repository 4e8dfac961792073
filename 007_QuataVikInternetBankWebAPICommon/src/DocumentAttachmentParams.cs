/*
 * Identifies an attachment by its document's Guid and a field name string.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common
{
	public class DocumentAttachmentParams
	{
		public DocumentAttachmentParams()
		{
		}

		private Guid _DocumentId;
		public Guid DocumentId
		{
			get { return _DocumentId; }
			set { _DocumentId = value; }
		}

		/// <summary>
		/// FieldName is not checked here and stays null until set.
		/// </summary>
		private string _FieldName;
		public string FieldName
		{
			get { return _FieldName; }
			set { _FieldName = value; }
		}
	}
}
