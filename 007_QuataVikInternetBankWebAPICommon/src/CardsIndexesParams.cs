/*
 * Request body that holds a list of UserCardIndex models, the card counterpart of
 * AccountsIndexesParams. The list is null until assigned.
 */
#region

using System.Collections.Generic;
using QuataVik.InternetBank.Web.API.Common.Models;
using Model = QuataVik.InternetBank.Web.API.Common.Models;

#endregion

namespace QuataVik.InternetBank.Web.API.Common
{
    public class CardsIndexesParams
    {
        private List<Model.UserCardIndex> _UserCardsIndexes;

        public CardsIndexesParams()
        {
        }

        public List<Model.UserCardIndex> UserCardsIndexes
        {
            get { return this._UserCardsIndexes; }
            set { this._UserCardsIndexes = value; }
        }
    }
}
