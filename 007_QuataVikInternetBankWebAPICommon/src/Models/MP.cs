/*
 * Extends AccountPayment with a list of MPRow entries plus a tax code and a social card value, and
 * is COM-visible with its own fixed Guid. Rows is null until assigned. TaxCode and SocialCard are
 * left out of JSON when null, while Rows carries no such mark.
 */
using QuataVik.InternetBank.Web.API.Common.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    [ComVisible(true)]
    [Guid("3351ac37-d37d-46d4-9b4c-ba7dbac1ddf0")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MP : AccountPayment
    {
        // Fields
        private List<MPRow> _Rows;
        private string _TaxCode;
        private string _SocialCard;

        // Methods
        public MP()
            : base()
        {
        }

        // Properties
        public List<MPRow> Rows
        {
            // The getter hands out the stored list itself, so changes made through it change this
            // object.
            get { return _Rows; }
            set { _Rows = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string TaxCode
        {
            get { return _TaxCode; }
            set { _TaxCode = value; }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SocialCard
        {
            get { return _SocialCard; }
            set { _SocialCard = value; }
        }
    }
}
