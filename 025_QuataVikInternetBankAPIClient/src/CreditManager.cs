/*
 * Reads a customer's credits and their details, repayment schedules, transactions and repayment
 * documents from the bank API. Each method copies its arguments into a parameter object and posts
 * it to a fixed path. Most operations have a blocking form and an asynchronous form that share the
 * same path and body. Credit lists, details, schedules and transactions come back as the bare
 * type, while the repayment document list is unwrapped from a Core.ResponseResult.
 */
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.APIClient
{
    public class CreditManager : BaseManager
    {
        internal CreditManager(Client client) : base(client) { }

        /// <summary>
        /// Defaults to View access, so callers that need wider rights must ask for them.
        /// </summary>
        public List<Credit> GetCredits(CreditAccessLevels desiredAccess = CreditAccessLevels.View)
        {
            CreditsParams creditsParams = new CreditsParams
            {
                DesiredAccess = desiredAccess
            };

            // Returns the deserialized List<Credit> directly; unlike the commission calls, there
            // is no ResponseResult to unwrap.
            return client.Post<List<Credit>>("credits", true, null, null,
                creditsParams);
        }

        public async Task<List<Credit>> GetCreditsAsync(CreditAccessLevels desiredAccess = CreditAccessLevels.View)
        {
            CreditsParams creditsParams = new CreditsParams
            {
                DesiredAccess = desiredAccess
            };

            return await client.PostAsync<List<Credit>>("credits", true, null, null,
                creditsParams);
        }

        /// <summary>
        /// This blocking form does not set IncludePrematureRepaymentFee, so the request carries
        /// whatever default CreditDetailsParams holds. Use the async form to choose that value.
        /// </summary>
        public Credit GetCreditDetails(string contractNumber, RepaymentType repaymentType, decimal amount, bool isFullRepayment)
        {
            var creditDetailsParams = new CreditDetailsParams
            {
                ContractNumber = contractNumber,
                RepaymentType = repaymentType,
                Amount = amount,
                IsFullRepayment = isFullRepayment
            };

            return client.Post<Credit>("v2/credits/details", true, null, null,
                creditDetailsParams);
        }

        /// <summary>
        /// Returns the PostAsync task directly instead of awaiting it, so this method needs no
        /// async state machine of its own.
        /// </summary>
        public Task<Credit> GetCreditDetailsAsync(string contractNumber, RepaymentType repaymentType, decimal amount, bool isFullRepayment, bool includePrematureRepaymentFee)
        {
            var creditDetailsParams = new CreditDetailsParams
            {
                ContractNumber = contractNumber,
                RepaymentType = repaymentType,
                Amount = amount,
                IsFullRepayment = isFullRepayment,
                IncludePrematureRepaymentFee = includePrematureRepaymentFee
            };

            return client.PostAsync<Credit>("v2/credits/details", true, null, null,
                creditDetailsParams);
        }

        /// <summary>
        /// count defaults to null and is copied into the request unchanged.
        /// </summary>
        public List<CreditSchedule> GetCreditSchedule(string contractNumber, int? count = null)
        {
            var creditScheduleParams = new CreditScheduleParams
            {
                ContractNumber = contractNumber,
                Count = count
            };

            return client.Post<List<CreditSchedule>>("credits/schedule", true, null, null,
                creditScheduleParams);
        }

        public Task<List<CreditSchedule>> GetCreditScheduleAsync(string contractNumber, int? count = null)
        {
            var creditScheduleParams = new CreditScheduleParams
            {
                ContractNumber = contractNumber,
                Count = count
            };

            return client.PostAsync<List<CreditSchedule>>("credits/schedule", true, null, null,
                creditScheduleParams);
        }

        /// <summary>
        /// period defaults to Last3Months here but to null in GetCreditTransactionsAsync, so the
        /// two forms send different requests when callers omit it.
        /// </summary>
        public List<CreditTransaction> GetCreditTransactions(string contractNumber,
            Period? period = Period.Last3Months,
            DateTime? dateFrom = null,
            DateTime? dateTo = null,
            bool showAmd = false,
            int? count = null,
            TransactionFilterOption filterOption = TransactionFilterOption.All)
        {
            // All filters go into one body together. Explicit dateFrom and dateTo are sent
            // alongside period rather than replacing it.
            var creditTransactionsParams = new CreditTransactionsParams
            {
                ContractNumber = contractNumber,
                Period = period,
                DateFrom = dateFrom,
                DateTo = dateTo,
                ShowAMD = showAmd,
                Count = count,
                FilterOption = filterOption
            };

            return client.Post<List<CreditTransaction>>("credits/transactions", true, null, null,
                creditTransactionsParams);
        }

        /// <summary>
        /// Defaults match the blocking form except for period, which is null here.
        /// </summary>
        public Task<List<CreditTransaction>> GetCreditTransactionsAsync(string contractNumber,
            Period? period = null,
            DateTime? dateFrom = null,
            DateTime? dateTo = null,
            bool showAmd = false,
            int? count = null,
            TransactionFilterOption filterOption = TransactionFilterOption.All)
        {
            var creditTransactionsParams = new CreditTransactionsParams
            {
                ContractNumber = contractNumber,
                Period = period,
                DateFrom = dateFrom,
                DateTo = dateTo,
                ShowAMD = showAmd,
                Count = count,
                FilterOption = filterOption
            };

            return client.PostAsync<List<CreditTransaction>>("credits/transactions", true, null, null,
                creditTransactionsParams);
        }

        #region COMMISSION

        /// <summary>
        /// Posts documentType, contractNo and repaymentType, and returns the list of DocumentInfo
        /// for repaying that credit.
        /// </summary>
        public async Task<List<DocumentInfo>> GetDocumentInfoListForCreditRepaymentAsync(string documentType, string contractNo, RepaymentType repaymentType)
        {
            CreditRepaymentDocumentInfoParams commissionParams = new CreditRepaymentDocumentInfoParams
            {
                DocumentType = documentType,
                ContractNo = contractNo,
                RepaymentType = repaymentType
            };

            // This endpoint wraps its list in Core.ResponseResult, so Value is read after
            // awaiting. The local is named commissionParams but holds
            // CreditRepaymentDocumentInfoParams.
            return (await client.PostAsync<Core.ResponseResult<List<DocumentInfo>>>("v2/creditRepaymentDocumentInfos", true, null, null,
                commissionParams)).Value;
        }
        #endregion
    }
}
