/*
 * Holds one payee as plain properties: a version byte array, a Guid id, name, bank and receiver
 * strings, a note, a payee type, a card type and an availability flag. No property is validated or
 * derived from another.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class Payee
    {
        /// <summary>
        /// The getter and setter pass the array reference straight through, so changing the
        /// returned array changes this payee's Version.
        /// </summary>
        private byte[] _Version;
        public byte[] Version
        {
            get { return this._Version; }
            set { this._Version = value; }
        }

        /// <summary>
        /// Until set, Id is Guid.Empty.
        /// </summary>
        private Guid _Id;
        public Guid Id
        {
            get { return this._Id; }
            set { this._Id = value; }
        }

        private string _Name;
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }

        private string _DisplayPayeeBank;
        public string DisplayPayeeBank
        {
            get { return this._DisplayPayeeBank; }
            set { this._DisplayPayeeBank = value; }
        }

        private string _Note;
        public string Note
        {
            get { return this._Note; }
            set { this._Note = value; }
        }

        /// <summary>
        /// Type and CardTypeGlobal each hold their enum's value 0 until set.
        /// </summary>
        private PayeeType _Type;
        public PayeeType Type
        {
            get { return this._Type; }
            set { this._Type = value; }
        }

        private CardTypeGlobal _CardTypeGlobal;
        public CardTypeGlobal CardTypeGlobal
        {
            get { return this._CardTypeGlobal; }
            set { this._CardTypeGlobal = value; }
        }

        private bool _IsAvailableForClient;
        public bool IsAvailableForClient
        {
            get { return this._IsAvailableForClient; }
            set { this._IsAvailableForClient = value; }
        }


        /// <summary>
        /// ReceiverId and DisplayReceiverId are stored separately, and neither is computed from the
        /// other.
        /// </summary>
        private string _ReceiverId;
        public string ReceiverId
        {
            get { return this._ReceiverId; }
            set { this._ReceiverId = value; }
        }

        private string _DisplayReceiverId;
        public string DisplayReceiverId
        {
            get { return this._DisplayReceiverId; }
            set { this._DisplayReceiverId = value; }
        }


    }

}
