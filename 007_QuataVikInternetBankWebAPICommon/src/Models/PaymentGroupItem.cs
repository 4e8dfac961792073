/*
 * Describes one entry of a payment group: a code, a localizable title and search-field name, icon
 * and target URLs, a row type, a utility type, and two flags marking the item as new or as
 * containing new items.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class PaymentGroupItem
    {
        /// <summary>
        /// UtilityType starts as Unknown, the enum's zero member, for items which are not utilities.
        /// </summary>
        public PaymentGroupItem()
        {
            this.UtilityType = UtilityType.Unknown;
        }

        private string _Code;
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        private LocalizableString _Title;
        public LocalizableString Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        private string _IconUrl;
        public string IconUrl
        {
            get { return _IconUrl; }
            set { _IconUrl = value; }
        }

        /// <summary>
        /// Url and IconUrl are independent strings with no format checks.
        /// </summary>
        private string _Url;
        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }

        private LocalizableString _SearchFieldName;
        public LocalizableString SearchFieldName
        {
            get { return _SearchFieldName; }
            set { _SearchFieldName = value; }
        }

        /// <summary>
        /// Until set, Type holds the PaymentGroupRowType value 0, unlike UtilityType, which the
        /// constructor sets explicitly.
        /// </summary>
        private PaymentGroupRowType _Type ;
        public PaymentGroupRowType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private UtilityType _UtilityType;
        public UtilityType UtilityType
        {
            get { return _UtilityType; }
            set { _UtilityType = value; }
        }

        /// <summary>
        /// Both flags start false, and nothing in the class links IsNew to IsContainNewItem, so
        /// callers set each one.
        /// </summary>
        private bool _IsNew = false;
        public bool IsNew
        {
            get { return _IsNew; }
            set { _IsNew = value; }
        }

        private bool _IsContainNewItem = false;
        public bool IsContainNewItem
        {
            get
            {
                return _IsContainNewItem;
            }
            set
            {
                _IsContainNewItem = value;
            }
        }
    }
}
