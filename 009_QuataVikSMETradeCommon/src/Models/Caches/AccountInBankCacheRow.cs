using QuataVik.SME.Common.Models.Caches;

namespace QuataVik.SME.Trade.Common.Models.Caches
{
    /// <summary>
    /// Класс для работы с данными из таблицы "P_SERVBANKACCOUNT" с таблицей доп. данных "P_SYSTEM_RW".
    /// </summary>
    public class AccountInBankCacheRow : CacheRowBase<string>
    {
        #region Constructors
        /// <summary>
        /// Создает строку кэша по данным расчетного счета.
        /// </summary>
        /// <param name="code"></param>
        /// <param name="caption"></param>
        /// <param name="curr"></param>
        /// <param name="settlAccount"></param>
        /// <param name="isDefault"></param>
        /// <param name="nextNum"></param>
        /// <param name="bankingModeCode"></param>
        /// <param name="bankingModeCaption"></param>
        /// <param name="ts"></param>
        public AccountInBankCacheRow(string code, string caption, string curr, string settlAccount, bool isDefault,
            string nextNum, string bankingModeCode, string bankingModeCaption, byte[] ts)
        {
            // Copies each argument into its property as given; nothing is checked, so null values
            // are kept as they are.
            Code = code;
            Caption = caption;
            Curr = curr;
            SettlAccount = settlAccount;
            IsDefault = isDefault;
            NextNum = nextNum;
            BankingModeCode = bankingModeCode;
            BankingModeCaption = bankingModeCaption;
            // The array is stored by reference, not copied, so later changes to the caller's array
            // show through this row.
            TS = ts;
        }

        /// <summary>
        /// Parameterless constructor; it leaves every property at its default, so Code is null
        /// until it is set.
        /// </summary>
        public AccountInBankCacheRow()
        {
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Код расчетного счета
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Наименование расчетного счета
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Код валюты
        /// </summary>
        public string Curr { get; set; }

        /// <summary>
        /// Номер расчетного счета
        /// </summary>
        public string SettlAccount { get; set; }

        /// <summary>
        /// По умолчанию
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// Очередной № документа
        /// </summary>
        public string NextNum { get; set; }
        /// <summary>
        /// Режим работы
        /// </summary>
        public string BankingModeCode { get; set; }

        /// <summary>
        /// Режим работы
        /// </summary>
        public string BankingModeCaption { get; set; }
        #endregion

        /// <summary>
        /// The cache key is Code written as a JSON string. For example, code 01 gives "01" with the
        /// quotes, and a null Code gives null. Changing Code changes the key, so a row already in
        /// the cache can no longer be found by its old key.
        /// </summary>
        public override string KeyJSON => System.Text.Json.JsonSerializer.Serialize(this.Code);
    }
}
