/*
 * Requests commission quotes for payment and transfer operations from the bank API. Each method
 * either forwards a parameter object or builds one, posts it to a fixed path through the client
 * given to the constructor, and returns the quote. Most calls read the response as a
 * Core.ResponseResult and return its Value. The currency conversion call instead deserializes
 * Commission directly. The synchronous variants use the blocking client.Post, and the rest await
 * client.PostAsync.
 */
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.InternetBank.Web.API.Common.Models;

namespace QuataVik.InternetBank.APIClient
{
    public class CommissionManager : BaseManager
    {
        /// <summary>
        /// The constructor is internal, so only code in this assembly can create the manager. The
        /// client goes to BaseManager, and every request below is sent through it.
        /// </summary>
        internal CommissionManager(Client client) : base(client) { }

        public async Task<Commission> GetInnerPaymentCommissionAsync(InnerPaymentCommissionParams commissionParams) =>
            (await client.PostAsync<Core.ResponseResult<Commission>>("v2/commission/innerPayment", true, null, null,
                commissionParams)).Value;

        /// <summary>
        /// Uses the same path and body as the async variant below, but goes through the blocking
        /// client.Post.
        /// </summary>
        public Commission GetOuterPaymentCommission(OuterTransferCommissionParams commissionParams) =>
            client.Post<Core.ResponseResult<Commission>>("v2/commission/outerPayment", true, null, null,
                commissionParams).Value;

        public async Task<Commission> GetOuterPaymentCommissionAsync(OuterTransferCommissionParams commissionParams) =>
            (await client.PostAsync<Core.ResponseResult<Commission>>("v2/commission/outerPayment", true, null, null,
                commissionParams)).Value;

        /// <summary>
        /// Unlike its neighbours, this reads the response body as a bare Commission with no
        /// ResponseResult wrapper, and its path has no v2 prefix.
        /// </summary>
        public async Task<Commission> GetCurrencyConversionCommissionAsync(CommissionParams commissionParams) =>
            await client.PostAsync<Commission>("commission/currencyConversion", true, null, null, commissionParams);

        public async Task<Commission> GetCashOutByPhoneCommissionAsync(CashOutCommissionParams commissionParams) =>
            (await client.PostAsync<Core.ResponseResult<Commission>>("v2/commission/cashOutByPhone", true, null, null,
                commissionParams)).Value;

        public async Task<Commission> GetCardTransferCommissionAsync(string payerAccount,
            string receiverCardNumber, decimal amount, string currency)
        {
            // Packs the four scalars into the request object, so callers do not build
            // CardTransferCommissionParams themselves.
            var commissionParams = new CardTransferCommissionParams { PayerAccount = payerAccount, ReceiverCardNumber = receiverCardNumber, Amount = amount, Currency = currency };

            return (await client.PostAsync<Core.ResponseResult<Commission>>("v2/commission/cardTransfer", true, null, null, commissionParams)).Value;
        }

        public async Task<Commission> GetUtilityPaymentCommissionAsync(UtilityPaymentCommissionParams commissionParams) =>
            (await client.PostAsync<Core.ResponseResult<Commission>>("commission/utilityPayment", true, null, null,
                commissionParams)).Value;

        public MultipleUtilityCommission GetMultipleUtilityPaymentCommission(List<UtilityPaymentCommissionParams> utilityAmounts)
        {
            // The list reference is assigned as given, with no copy and no checks. One request
            // quotes every utility amount, and the reply is a single MultipleUtilityCommission.
            var commissionParams = new MultipleUtilityPaymentCommissionParams { UtilityAmounts = utilityAmounts };
            return client.Post<Core.ResponseResult<MultipleUtilityCommission>>("commission/multipleUtilityPayment", true, null, null,
                commissionParams).Value;
        }

        public async Task<MultipleUtilityCommission> GetMultipleUtilityPaymentCommissionAsync(List<UtilityPaymentCommissionParams> utilityAmounts)
        {
            // Same body and path as the blocking form above; only the transport call differs.
            var commissionParams = new MultipleUtilityPaymentCommissionParams { UtilityAmounts = utilityAmounts };
            return (await client.PostAsync<Core.ResponseResult<MultipleUtilityCommission>>("commission/multipleUtilityPayment", true, null, null,
                commissionParams)).Value;
        }

        public async Task<Commission> GetArcaPayTransferCommissionAsync(ArCaP2PTransferCommissionParams commissionParams) =>
            (await client.PostAsync<Core.ResponseResult<Commission>>("commission/arcaP2PTransfer", true, null, null,
                commissionParams)).Value;

        public async Task<Commission> GetCashWithdrawalCommissionAsync(CashWithdrawalCommissionParams commissionParams) =>
            (await client.PostAsync<Core.ResponseResult<Commission>>("commission/cashWithdrawal", true, null, null,
                commissionParams)).Value;
    }
}
