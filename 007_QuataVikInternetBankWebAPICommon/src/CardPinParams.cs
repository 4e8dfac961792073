/*
 * Pairs an integer Id with a Pin string as request input. Until they are assigned, the Id is zero
 * and the Pin is null.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class CardPinParams
	{
        private int _Id;
        private string _Pin;

        public CardPinParams()
        {
        }
        #region Public Properties

        public int Id { get => _Id; set => _Id = value; }
        public string Pin { get => _Pin; set => _Pin = value; }
        #endregion
    }
}
