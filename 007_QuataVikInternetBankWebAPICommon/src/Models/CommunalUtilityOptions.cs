/*
 * Holds boolean switches that say which search inputs a utility accepts. Each property only wraps
 * a backing field, and every flag starts false.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class CommunalUtilityOptions
    {
        private bool _IsSupportLocation;
        /// <summary>
        /// IsRequireLocation is set independently of IsSupportLocation. Nothing here forces
        /// location support on when location is required.
        /// </summary>
        private bool _IsRequireLocation;
        private bool _IsSupportAbonentType;
        private bool _IsSupportIdentifier;
        private bool _IsSupportPhone;
        /// <summary>
        /// IsAbonentCodePhoneNumber is separate from IsSupportPhone, and the two are not checked
        /// against each other.
        /// </summary>
        private bool _IsAbonentCodePhoneNumber;

        public bool IsSupportLocation
        {
            get { return _IsSupportLocation; }
            set { _IsSupportLocation = value; }
        }

        public bool IsRequireLocation
        {
            get { return _IsRequireLocation; }
            set { _IsRequireLocation = value; }
        }

        public bool IsSupportAbonentType
        {
            get { return _IsSupportAbonentType; }
            set { _IsSupportAbonentType = value; }
        }

        public bool IsSupportIdentifier
        {
            get { return _IsSupportIdentifier; }
            set { _IsSupportIdentifier = value; }
        }

        public bool IsSupportPhone
        {
            get { return _IsSupportPhone; }
            set { _IsSupportPhone = value; }
        }

        public bool IsAbonentCodePhoneNumber
        {
            get { return _IsAbonentCodePhoneNumber; }
            set { _IsAbonentCodePhoneNumber = value; }
        }
    }
}
