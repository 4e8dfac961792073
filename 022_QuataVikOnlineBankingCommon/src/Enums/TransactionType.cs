namespace QuataVik.OnlineBanking.Common.Enums
{
    /// <summary>
    /// Codes are explicit, from 0 to 16, so reordering members does not change them; the next free
    /// code is 17.
    /// </summary>
    public enum TransactionType : byte
    {
        /// <summary>
        /// Not Set / Unknoun.
        /// </summary>
        NotSet = 0,

        /// <summary>
        /// продажа валюты.
        /// </summary>
        TransferToMyAccount = 1,

        /// <summary>
        /// прямая продажа валюты.
        /// </summary>
        TransferToAnotherBeneficiary = 2,

        /// <summary>
        /// покупка валюты.
        /// </summary>
        InternationalPayment = 3,

        /// <summary>
        /// безналичные платежи.
        /// </summary>
        Payment = 4,

        /// <summary>
        /// конвертация валюты.
        /// </summary>
        CurrencyConversion = 5,

        /// <summary>
        /// перевод между счетами в др. банках, внецентробанковый перевод или Вестерн Юнион.
        /// </summary>
        TransferOutsideOfBank = 6,

        /// <summary>
        /// снятие со счета (вызов курьера за перечислением денег по счёту).
        /// </summary>
        CashOut = 7,
        
        /// <summary>
        /// Codes from 8 onward carry no summary. Each number must stay unique and within the byte
        /// range, up to 255.
        /// </summary>
        CreditRepayment = 8,
        
        DepositReplenishment = 9,
        
        QrPayment = 10,
        
        TransferToCard = 11,
        
        IntrabankTransfer = 12,
        
        CashWithdrawalApplication = 13,
        
        TransferToCardOutsideOfBank = 14,
        
        ArCaPayTransfer = 15,
        
        AccountReplenishment = 16
    }
}
