/*
 * Grid rows for payments and applications, plus a link type. PaymentRow stores raw codes such as
 * State and Type next to ready display strings, and holds DocId both as a Guid and as text.
 * ApplicationRow adds flags for first and second signatures. Link pairs a relation name with a
 * target reference.
 */
namespace QuataVik.SME.Core.UI.InternetBank
{
    public class PaymentRow
    {
        public decimal Amount { get; set; }
        public bool CanBeSigned { get; set; }
        public string Comments { get; set; }
        public bool CreatedByAdmin { get; set; }
        public string Currency { get; set; }
        public DateOnly Date { get; set; }
        public string Details { get; set; }
        public string DisplayCancelRequestState { get; set; }
        public string StateWithText { get; set; }
        public string DisplayState { get; set; }
        public string DisplaySubState { get; set; }
        public string DisplayType { get; set; }
        public Guid DocId { get; set; }
        public string DocIdString { get; set; }
        public string DocNum { get; set; }
        public string PayerAccOrCard { get; set; }
        public string Receiver { get; set; }
        public string ReceiverAccOrCard { get; set; }
        public byte State { get; set; }
        public string Template { get; set; }
        /// <summary>
        /// Stored as given; nothing in this file reads or compares it.
        /// </summary>
        public byte[] TimeStamp { get; set; }
        public string Type { get; set; }
        public string UtilityCode { get; set; }
        /// <summary>
        /// No default, so the list is null until assigned.
        /// </summary>
        public List<Link> Links { get; set; }
    }

    public class ApplicationRow : PaymentRow
    {
        public bool FirstSignature { get; set; }
        public bool SecondSignature { get; set; }
    }

    public class Link
    {
        public string Rel { get; set; }
        public string HRef { get; set; }

        /// <summary>
        /// This is the only constructor, so both values must be given at creation; they stay
        /// settable afterward.
        /// </summary>
        public Link(string rel, string hRef)
        {
            Rel = rel;
            HRef = hRef;
        }
    }
}
