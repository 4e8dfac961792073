/*
 * Describes an account together with optional card display data (number, type, color, design and
 * images) on one flat object. Every member is a plain get/set pair over a private field, and the
 * constructor sets nothing. Strings therefore start null, Id and CardTypeGlobal start at zero,
 * Balance starts null and Type holds the AccountType value numbered zero. No rule ties the card
 * fields to the account fields, so an account without a card can simply leave them null.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class PayerAccountData
    {
        private int _Id;
        private string _AccountNumber;
        private string _DisplayAccountNumber;
        private string _Currency;
        private string _Name;
        private AccountType _Type;
        private string _AccessType;
        private string _DisplayType;
        private string _Note;
        /// <summary>
        /// Nullable, so a missing balance stays null instead of reading as zero. Unlike Card's
        /// balances, it has no JsonProperty attribute.
        /// </summary>
        private decimal? _Balance;
        private string _CardNumber;
        private string _CardType;
        private string _DisplayCardType;
        private string _CardTypeColor;
        private string _CardDesign;
        private string _CardImageUrl;
        private string _CardSmallImageUrl;
        /// <summary>
        /// A byte, so it is limited to 0 through 255, matching the field of the same name and type
        /// in Card.
        /// </summary>
        private byte _CardTypeGlobal;

        public PayerAccountData()
        {
        }

        public int Id { get { return _Id; } set { _Id = value; } }
        public string AccountNumber { get { return _AccountNumber; } set { _AccountNumber = value; } }
        public string DisplayAccountNumber { get { return _DisplayAccountNumber; } set { _DisplayAccountNumber = value; } }
        public string Currency { get { return _Currency; } set { _Currency = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public AccountType Type { get { return _Type; } set { _Type = value; } }
        public string AccessType { get { return _AccessType; } set { _AccessType = value; } }
        public string DisplayType { get { return _DisplayType; } set { _DisplayType = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public decimal? Balance { get { return _Balance; } set { _Balance = value; } }
        public string CardNumber { get { return _CardNumber; } set { _CardNumber = value; } }
        public string CardType { get { return _CardType; } set { _CardType = value; } }
        public string DisplayCardType { get { return _DisplayCardType; } set { _DisplayCardType = value; } }
        public string CardTypeColor { get { return _CardTypeColor; } set { _CardTypeColor = value; } }
        public string CardDesign { get { return _CardDesign; } set { _CardDesign = value; } }
        public string CardImageUrl { get { return _CardImageUrl; } set { _CardImageUrl = value; } }
        public string CardSmallImageUrl { get { return _CardSmallImageUrl; } set { _CardSmallImageUrl = value; } }
        public byte CardTypeGlobal { get { return _CardTypeGlobal; } set { _CardTypeGlobal = value; } }
    }
}
