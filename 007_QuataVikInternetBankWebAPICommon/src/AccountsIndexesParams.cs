/*
 * Request body that carries a list of UserAccountIndex models. The list stays null until assigned,
 * so readers must check for null before iterating over it.
 */
#region

using System.Collections.Generic;
using QuataVik.InternetBank.Web.API.Common.Models;
using Model = QuataVik.InternetBank.Web.API.Common.Models;

#endregion

namespace QuataVik.InternetBank.Web.API.Common
{
    public class AccountsIndexesParams
    {
        private List<Model.UserAccountIndex> _UserAccountsIndexes;

        public AccountsIndexesParams()
        {
        }

        public List<Model.UserAccountIndex> UserAccountsIndexes
        {
            get { return this._UserAccountsIndexes; }
            set { this._UserAccountsIndexes = value; }
        }
    }
}
