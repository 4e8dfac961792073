/*
 * Pairs a BankQuestion value with its answer text as two mutable properties. There is no
 * constructor, so the question starts at its enum's zero value and the answer starts null.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common
{
    public class UserResetPasswordParams
    {
        #region Fields & Properties

        private BankQuestion _BankQuestion;
        public BankQuestion BankQuestion
        {
            get { return _BankQuestion; }
            set { _BankQuestion = value; }
        }

        private string _BankAnswer;
        public string BankAnswer
        {
            get { return _BankAnswer; }
            set { _BankAnswer = value; }
        }

        #endregion
    }
}
