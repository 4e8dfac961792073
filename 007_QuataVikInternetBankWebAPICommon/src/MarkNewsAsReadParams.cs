/*
 * Carries the ids of news items to mark as read. The list is never created here and stays null
 * until assigned.
 */
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class MarkNewsAsReadParams
	{
        private List<int> _NewsIds;

        public MarkNewsAsReadParams()
        {
        }

        #region Public Properties

        public List<int> NewsIds { get => _NewsIds; set => _NewsIds = value; }
        #endregion


    }
}
