/*
 * Pairs a document state with free-text comments; State holds its enum's zero value and Comments
 * is null until set.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class PaymentState
    {
        private DocumentState _State;
        private string _Comments;

        public PaymentState()
        {

        }

        public DocumentState State
        {
            get { return _State; }
            set { _State = value; }
        }

        public string Comments
        {
            get { return _Comments; }
            set { _Comments = value; }
        }
    }
}
