/*
 * Extends Payment with an attached card's id and number, kept in plain backing fields.
 */
namespace QuataVik.InternetBank.Web.API.Common.Models
{
    using Newtonsoft.Json;

    public class AttachedCardPayment : Payment
    {
        private int _AttachedCardId;
        private string _AttachedCardNumber;

        public AttachedCardPayment()
        {
        }

        /// <summary>
        /// An int is never null, so this setting never drops the id: it is serialized as 0 when
        /// unset. Only a null card number is left out.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int AttachedCardId { get => _AttachedCardId; set => _AttachedCardId = value; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string AttachedCardNumber { get => _AttachedCardNumber; set => _AttachedCardNumber = value; }
    }
}
