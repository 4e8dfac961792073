/*
 * Holds the string names of actions offered on banking items such as documents, cards, deposits,
 * credits and statements. Most values come from nameof, so each string equals its member name, and
 * renaming a member changes the string that is sent or stored. CardSettings, CardLimits and
 * EditNote are the exceptions: they hold literal strings that differ from their member names. All
 * members are const, so the compiler copies their values into calling assemblies, and a changed
 * value only reaches callers once they are rebuilt.
 */
using System;

namespace QuataVik.OnlineBanking.Common.Constants;

public static class ActionName
{
    public const string View = nameof(View);
    public const string Print = nameof(Print);
    public const string History = nameof(History);
    public const string Edit = nameof(Edit);
    public const string Copy = nameof(Copy);
    public const string Sign = nameof(Sign);
    public const string Delete = nameof(Delete);
    public const string CancelDocument = nameof(CancelDocument);
    public const string CancelOnlineTransfer = nameof(CancelOnlineTransfer);
    public const string SavePayee = nameof(SavePayee);
    public const string SwiftGpiTracker = nameof(SwiftGpiTracker);
    public const string ViewSignatures = nameof(ViewSignatures);
    public const string ShareAction = nameof(ShareAction);
    public const string Extend = nameof(Extend);
    public const string Reject = nameof(Reject);
    public const string RefuseDocument = nameof(RefuseDocument);
    public const string SendToEdit = nameof(SendToEdit);
    public const string Details = nameof(Details);
    public const string Transactions = nameof(Transactions);
    public const string Schedule = nameof(Schedule);
    public const string CreditRepayment = nameof(CreditRepayment);
    public const string FactoringSubcontracts = nameof(FactoringSubcontracts);
    public const string BankRequisites = nameof(BankRequisites);
    public const string CreateCashWithdrawal = nameof(CreateCashWithdrawal);
    public const string QrReceiveMoney = nameof(QrReceiveMoney);
    public const string OnlineTransactions = nameof(OnlineTransactions);
    public const string BlockCard = nameof(BlockCard);
    public const string UnblockCard = nameof(UnblockCard);
    /// <summary>
    /// The value is UpdateCardSettings, not CardSettings, so code that matches on the string must
    /// use the longer form.
    /// </summary>
    public const string CardSettings = "UpdateCardSettings";
    /// <summary>
    /// As with CardSettings, the value (UpdateCardLimits) differs from the member name.
    /// </summary>
    public const string CardLimits = "UpdateCardLimits";
    public const string ChangePin = nameof(ChangePin);
    /// <summary>
    /// The Obsolete attribute makes every use raise a compiler warning. Its value,
    /// UpdateAccountNote, differs from UpdateNote's value, so a check against one never matches the
    /// other.
    /// </summary>
    [Obsolete("Use UpdateNote instead. Remove when mobile min version is 8.12.0.")]
    public const string EditNote = "UpdateAccountNote";
    public const string UpdateNote = nameof(UpdateNote);
    public const string MerchantTransactions = nameof(MerchantTransactions);
    public const string CBStatement = nameof(CBStatement);
    public const string StatementGenerationRequest = nameof(StatementGenerationRequest);
    public const string CancelStatementGenerationRequest = nameof(CancelStatementGenerationRequest);
    public const string CBCardStatement = nameof(CBCardStatement);
    public const string Statement = nameof(Statement);
    public const string DepositReduction = nameof(DepositReduction);
    public const string DepositTermination = nameof(DepositTermination);
    public const string MakePayment = nameof(MakePayment);
    public const string ActivateCard = nameof(ActivateCard);
    public const string ActivateCardAndSetPin = nameof(ActivateCardAndSetPin);
    public const string DepositReplenishment = nameof(DepositReplenishment);
    public const string StateRevenueCommitteeStatement = nameof(StateRevenueCommitteeStatement);
    public const string CreateDocument = nameof(CreateDocument);
    public const string Enable = nameof(Enable);
    public const string Disable = nameof(Disable);
}
