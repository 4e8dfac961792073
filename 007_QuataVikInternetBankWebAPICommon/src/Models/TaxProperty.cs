/*
 * Holds one tax property record: a string id, a TaxPropertyType, info and name strings, a social
 * card and a tax code.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System;
using System.Runtime.CompilerServices;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class TaxProperty
    {
        private string _Id;
        /// <summary>
        /// Holds the enum's zero value until set. Unlike TaxPropertyCriteria, the constructor
        /// initializes nothing, so every string starts null.
        /// </summary>
        private TaxPropertyType _Type;
        private string _Info;
        private string _Name;
        private string _SocialCard;
        private string _TaxCode;

        public TaxProperty()
        {
        }
        public string Id { get => _Id; set => _Id = value; }
        public TaxPropertyType Type { get => _Type; set => _Type = value; }
        public string Info { get => _Info; set => _Info = value; }
        public string Name { get => _Name; set => _Name = value; }
        public string SocialCard { get => _SocialCard; set => _SocialCard = value; }
        public string TaxCode { get => _TaxCode; set => _TaxCode = value; }
    }
}
