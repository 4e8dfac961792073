/*
 * Lists the Guids of the documents a sign push notification is about.
 */
using System;
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common
{
	public class PushNotificationForDocumentSignParams
	{
		public PushNotificationForDocumentSignParams()
		{

		}

		/// <summary>
		/// The list is not created here and stays null until assigned.
		/// </summary>
		private List<Guid> _DocumentIds;
		public List<Guid> DocumentIds
		{
			get { return _DocumentIds; }
			set { _DocumentIds = value; }
		}
	}
}
