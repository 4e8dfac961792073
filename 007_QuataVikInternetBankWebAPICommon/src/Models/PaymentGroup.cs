/*
 * Describes one payment group: an int id, a localizable title, an icon URL, its list of
 * PaymentGroupItem entries and a subgroup flag.
 */
using System.Collections.Generic;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class PaymentGroup
    {
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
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
        /// The class never creates this list, so Items is null until assigned and readers must
        /// allow for that.
        /// </summary>
        private List<PaymentGroupItem> _Items;
        public List<PaymentGroupItem> Items
        {
            get { return _Items; }
            set { _Items = value; }
        }

        private bool _IsSubgroup ;
        public bool IsSubgroup
        {
            get { return _IsSubgroup; }
            set { _IsSubgroup = value; }
        }
    }
}
