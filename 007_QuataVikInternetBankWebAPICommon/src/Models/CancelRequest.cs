/*
 * A Document subtype that records a target by its Guid id and by string copies of its amount,
 * date, number, category, type and display type, plus an optional list of links.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    [ComVisible(true)]
    [Guid("3EA44AF0-6B74-48CB-88DB-AD5B4E073A01")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class CancelRequest : Document
    {
        private Guid _TargetId;
        private string _TargetAmount;
        private string _TargetDate;
        private string _TargetNum;
        private string _TargetCategory;
        private string _TargetType;
        private string _DisplayTargetType;
        private List<Link> _Links;

        public CancelRequest()
        {
        }
        /// <summary>
        /// As a Guid this is never null, so it reads Guid.Empty when unset.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Guid TargetId { get => _TargetId; set => _TargetId = value; }
        /// <summary>
        /// Amount and date are held as strings, so no numeric or date parsing or format check
        /// happens here.
        /// </summary>
        public string TargetAmount { get => _TargetAmount; set => _TargetAmount = value; }
        public string TargetDate { get => _TargetDate; set => _TargetDate = value; }
        public string TargetNum { get => _TargetNum; set => _TargetNum = value; }
        public string TargetCategory { get => _TargetCategory; set => _TargetCategory = value; }
        public string TargetType { get => _TargetType; set => _TargetType = value; }
        public string DisplayTargetType { get => _DisplayTargetType; set => _DisplayTargetType = value; }
        /// <summary>
        /// Links starts null and is left out of JSON while null, so the key appears only once a
        /// list is assigned.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<Link> Links { get => _Links; set => _Links = value; }
    }
}
