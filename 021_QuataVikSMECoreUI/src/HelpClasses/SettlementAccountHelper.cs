/*
 * Works on settlement account numbers held as strings. It builds a copy of an account with a
 * computed check value, tests account prefixes, removes characters and takes the three-character
 * bank code. GetBankMainCode is used by the same-bank check and by GetAccountType. GetAccountType
 * rejects accounts whose code is not an IBBankSE value and maps the banking mode to a
 * SettlementAccountType. Failures are raised as ASException with resource messages.
 */
using QuataVik.SME.Accountant.UI.Enums;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.SmartEnums;
using Ardalis.SmartEnum;

namespace QuataVik.SME.Core.UI.HelpClasses;

public static class SettlementAccountHelper
{
    /// <summary>
    /// Метод формирует уникальную контрольную сумму, для РС
    /// </summary>
    /// <param name="receiverSettlementAcc">Счет получателя</param>
    /// <returns>Результат</returns>
    public static string GetSettlementAccountKey(string receiverSettlementAcc)
    {
        int chAcc, temp, temp2 = 0;
        
        var rAcc = StringExtensions.Left(receiverSettlementAcc, 5);
        var ch1 = StringExtensions.Mid(receiverSettlementAcc, 6);
        
        // An account of five characters or fewer has nothing after the prefix and gives an empty
        // key.
        if (string.IsNullOrWhiteSpace(ch1))
        {
            return "";
        }
        
        ch1 = StringExtensions.LeftAlign(ch1, 11);
        
        var strCheck = StringExtensions.Left(rAcc, 5) + StringExtensions.Left(ch1, 6);
        strCheck = strCheck.Replace(" ", "0");
        
        // Weighted digit sum over the 11 check characters. Odd positions are doubled, and a
        // product above 9 is reduced to its digit sum. The running total is cut back by 10 when it
        // goes over 10, so a total of exactly 10 is kept. E.g. digit 7 at position 1 gives 14 and
        // adds 5, while at position 2 it adds 7; a non-digit counts as 1.
        for (var i = 1; i <= 11; i++)
        {
            if (!int.TryParse(StringExtensions.Mid(strCheck, i, 1), out temp))
            {
                temp = 1;
            }
            
            temp = temp * (1 + i % 2);
            temp2 = temp2 + (temp > 9 ? 1 + temp - 10 : temp);
            temp2 = temp2 > 10 ? temp2 - 10 : temp2;
        }
        
        chAcc = 10 - temp2;
        
        // The check value is placed between the first six and the last four characters of the
        // padded remainder.
        return rAcc + StringExtensions.Left(ch1, 6) + Convert.ToString(chAcc) + StringExtensions.Right(ch1, 4);
    }

    public static bool Is_HSBC_Account(string settlementAccount)
    {
        if (settlementAccount.Length < 3)
        {
            return false;
        }
        
        var mainCode = StringExtensions.Left(settlementAccount, 3);
        
        short hscb = 217;

        return mainCode == hscb.ToString();
    }
    
    public static bool Is_Budget_Account(string settlementAccount)
    {
        if (settlementAccount.Length < 1)
        {
            return false;
        }
        
        var mainCode = StringExtensions.Left(settlementAccount, 1);
        
        short budget = 9;

        return mainCode == budget.ToString();
    }
    
    /// <summary>
    /// Removes the sixth and seventh characters by keeping the first five and everything from the
    /// eighth on; an account shorter than eight characters is returned unchanged.
    /// </summary>
    public static string GetEating6And7SSymbolsHSBCAccount(string settlementAccount)
    {
        if (settlementAccount.Length < 8)
        {
            return settlementAccount;
        }
        
        return StringExtensions.Left(settlementAccount, 5) + StringExtensions.Mid(settlementAccount, 8);
    }
    
    public static string GetBankMainCode(this string settlementAccount)
    {
        if (settlementAccount.Length < 3)
        {
            return settlementAccount;
        }
        
        return StringExtensions.Left(settlementAccount, 3);
    }
    
    public static void CheckBelongToSameBank(List<string> accounts)
    {
        // An empty list gives zero groups and throws as well.
        var count = accounts.GroupBy(GetBankMainCode).Count();
        
        if (count != 1)
        {
            throw new ASException(Resources.BelongToSameBankAccount);
        }
    }
    
    public static SettlementAccountType GetAccountType(string settlementAccount, string bankingMode = "")
    {
        if (!string.IsNullOrWhiteSpace(settlementAccount))
        {
            bankingMode = bankingMode.Trim();
            
            var mainCode = GetBankMainCode(settlementAccount);
            
            // The bank code must be an IBBankSE value. If it is not, the message names the bank
            // found for the code with "00" appended.
            if (!SmartEnum<IBBankSE, string>.TryFromValue(mainCode, out var bankSe))
            {
                throw new ASException(string.Format(Resources.IntegrationWithBankIsNotAvailable, Settings.CoreCacheService.Bank.GetBankCaptionBySettlementAccount(mainCode + "00", out _)));
            }

            // For a known bank with no mode given, the mode becomes "1".
            if (string.IsNullOrWhiteSpace(bankingMode))
            {
                short defaultValue = 1;
                bankingMode = defaultValue.ToString();
            }
        }
        
        // For a blank account the bank check is skipped and bankingMode is used as passed,
        // untrimmed. Only a mode equal to the InternetBank value maps to InternetBank; any other
        // mode maps to None.
        if (string.IsNullOrWhiteSpace(bankingMode))
        {
            return SettlementAccountType.None;
        }
        else if (bankingMode == BankingModesSE.InternetBank.Value)
        {
            return SettlementAccountType.InternetBank;
        }
        else
        {
            return SettlementAccountType.None;
        }
    }
}
