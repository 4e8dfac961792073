/*
 * Extension methods copy values from the OnlineBanking.Common.Enums AccountType and
 * AccountAccessLevels enums onto the AccountType and AccountAccessLevels types named here without
 * qualification. They match members by name, not by number. Any value outside the listed members,
 * such as an undefined number cast to the enum, falls back to NotSet or None rather than throwing.
 */
using QuataVik.OnlineBanking.Common;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.SME.Core.UI.InternetBank
{
    public static class Converter
    {
        /// <summary>
        /// Example: Card returns Card; a value cast from a number outside the four listed members
        /// returns NotSet.
        /// </summary>
        public static AccountType Convert(this OnlineBanking.Common.Enums.AccountType accountType)
        {
            return accountType switch
            {
                OnlineBanking.Common.Enums.AccountType.NotSet => AccountType.NotSet,
                OnlineBanking.Common.Enums.AccountType.Settlement => AccountType.Settlement,
                OnlineBanking.Common.Enums.AccountType.Card => AccountType.Card,
                OnlineBanking.Common.Enums.AccountType.Other => AccountType.Other,
                _ => AccountType.NotSet
            };
        }

        /// <summary>
        /// Five members map by name; any other value returns None.
        /// </summary>
        public static AccountAccessLevels Convert(this OnlineBanking.Common.Enums.AccountAccessLevels accessLevel)
        {
            return accessLevel switch
            {
                OnlineBanking.Common.Enums.AccountAccessLevels.None => AccountAccessLevels.None,
                OnlineBanking.Common.Enums.AccountAccessLevels.View => AccountAccessLevels.View,
                OnlineBanking.Common.Enums.AccountAccessLevels.MakeOperation => AccountAccessLevels.MakeOperation,
                OnlineBanking.Common.Enums.AccountAccessLevels.ViewDocument => AccountAccessLevels.ViewDocument,
                OnlineBanking.Common.Enums.AccountAccessLevels.FullControl => AccountAccessLevels.FullControl,
                _ => AccountAccessLevels.None
            };
        }
    }
}
