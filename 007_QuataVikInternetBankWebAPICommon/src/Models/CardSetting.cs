/*
 * Holds a card's notification settings, with enums from QuataVik.OnlineBanking.Common.Enums for
 * the transaction-info option, SMS format and SMS language. The constructor fixes the starting
 * state: 3-D Secure messages by SMS on and by email off, transaction info at NotToReceive, empty
 * contact strings, and both SMS enums at NotSet. The setters accept any value without
 * cross-checking, so SMS delivery can stay on while Mobile is still empty.
 */
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CardSetting
    {
        private bool _Receive3DSecureMessagesViaSms;
        private CardReceiveTransactionInfoOption _TransactionInfoReceivingOption;
        private bool _Receive3DSecureMessagesViaEmail;
        private decimal? _TransactionMinAmount;
        private string _Mobile;
        private CardSmsFormat _SmsFormat;
        private CardSmsLanguage _SmsLanguage;
        private string _Email;

        public CardSetting()
        {
            Receive3DSecureMessagesViaSms = true;
            TransactionInfoReceivingOption = CardReceiveTransactionInfoOption.NotToReceive;
            Receive3DSecureMessagesViaEmail = false;
            // Null, not zero, marks that no minimum amount has been chosen, since zero is itself a
            // valid threshold.
            TransactionMinAmount = null;
            Mobile = string.Empty;
            SmsFormat = CardSmsFormat.NotSet;
            SmsLanguage = CardSmsLanguage.NotSet;
            Email = string.Empty;
        }

        public bool Receive3DSecureMessagesViaSms { get { return _Receive3DSecureMessagesViaSms; } set { _Receive3DSecureMessagesViaSms = value; } }
        public CardReceiveTransactionInfoOption TransactionInfoReceivingOption { get { return _TransactionInfoReceivingOption; } set { _TransactionInfoReceivingOption = value; } }
        public bool Receive3DSecureMessagesViaEmail { get { return _Receive3DSecureMessagesViaEmail; } set { _Receive3DSecureMessagesViaEmail = value; } }
        public decimal? TransactionMinAmount { get { return _TransactionMinAmount; } set { _TransactionMinAmount = value; } }
        public string Mobile { get { return _Mobile; } set { _Mobile = value; } }
        public CardSmsFormat SmsFormat { get { return _SmsFormat; } set { _SmsFormat = value; } }
        public CardSmsLanguage SmsLanguage { get { return _SmsLanguage; } set { _SmsLanguage = value; } }
        public string Email { get { return _Email; } set { _Email = value; } }
    }
}
