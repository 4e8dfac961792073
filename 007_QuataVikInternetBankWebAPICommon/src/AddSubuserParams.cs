/*
 * Carries the fields for creating a subuser in one mutable object: login credentials, first and
 * last name, birth date, passport and social card numbers, mobile, email and a warnings flag. Each
 * property is a plain get/set over its own private field, with no validation or conversion, so
 * checks on format or presence happen wherever the object is consumed.
 */
using System;

namespace QuataVik.InternetBank.Web.API.Common
{
	public class AddSubuserParams
	{
        private string _Username;
        public string Username
        {
            get { return _Username; }
            set { _Username = value; }
        }

        private string _Password;
        /// <summary>
        /// The getter returns the password string exactly as it was assigned, with no
        /// transformation in this class.
        /// </summary>
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        private string _FirstName;
        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }
        private string _LastName;
        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }

        /// <summary>
        /// BirthDate is a non-nullable DateTime, so a value that is never assigned reads as
        /// DateTime.MinValue instead of null.
        /// </summary>
        private DateTime _BirthDate;
        public DateTime BirthDate
        {
            get { return _BirthDate; }
            set { _BirthDate = value; }
        }

        private string _Passport;
        public string Passport
        {
            get { return _Passport; }
            set { _Passport = value; }
        }


        private string _SocialCard;
        public string SocialCard
        {
            get { return _SocialCard; }
            set { _SocialCard = value; }
        }

        private string _Mobile;
        public string Mobile
        {
            get { return _Mobile; }
            set { _Mobile = value; }
        }

        /// <summary>
        /// ელ. ფოსტა
        /// </summary>
        private string _Email;
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        /// <summary>
        /// გაფრთხილებების იგნორირება
        /// </summary>
        private bool _IgnoreWarnings;
        /// <summary>
        /// No constructor sets this flag, so it is false unless a caller assigns true.
        /// </summary>
        public bool IgnoreWarnings
        {
            get { return _IgnoreWarnings; }
            set { _IgnoreWarnings = value; }
        }
    }
}
