/*
 * Declares two models for digital gift cards: a design group record and a type that extends
 * AlronorGiftCardType with currency and commission data. Both only wrap private backing fields,
 * with no checks.
 */
using QuataVik.OnlineBanking.Common.Alronor;

namespace QuataVik.InternetBank.Web.API.Common.Models.Alronor
{
    /// <summary>
    /// Design entry for digital cards; Code is an int like AlronorGiftCardType.Code.
    /// </summary>
    public class AlronorDigitalGiftCardGroup
    {
        private int _Id;
        private string _Design;
        private int _Code;

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string Design
        {
            get { return _Design; }
            set { _Design = value; }
        }

        public int Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
    }

    /// <summary>
    /// Inherits every AlronorGiftCardType property, including MinAmount, MaxAmount and
    /// DeliveryAmount, and adds three fields of its own.
    /// </summary>
    public class AlronorDigitalGiftCardType : AlronorGiftCardType
    {
        private string _Currency;
        private decimal _Commission;
        /// <summary>
        /// Commission and CommissionType are set separately, and nothing here relates one to the
        /// other.
        /// </summary>
        private AlronorDigitalGiftCardCommissionType _CommissionType;

        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }

        public decimal Commission
        {
            get { return _Commission; }
            set { _Commission = value; }
        }

        public AlronorDigitalGiftCardCommissionType CommissionType
        {
            get { return _CommissionType; }
            set { _CommissionType = value; }
        }
    }
}
