/*
 * Carries the ids of news items to mark as seen. The list is never created here and stays null
 * until assigned.
 */
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class MarkNewsAsSeenParams
	{
        private List<int> _NewsIds;

        public MarkNewsAsSeenParams()
        {
        }

        #region Public Properties

        public List<int> NewsIds { get => _NewsIds; set => _NewsIds = value; }
        #endregion

 
    }
}
