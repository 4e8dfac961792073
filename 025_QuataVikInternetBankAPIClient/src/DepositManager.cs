/*
 * Wraps the deposit endpoints of the web API. Each public method copies its arguments into a
 * request-parameter object and passes it, or nothing in the case of templates, to the shared
 * Client inherited from BaseManager, then returns the deserialized result. Methods come in pairs:
 * a blocking one that calls Post or Get, and an Async one that awaits PostAsync or GetAsync. Both
 * members of a pair use identical parameter objects and paths, so a change to one has to be copied
 * to the other. Every call passes true as the second argument, the position that NewsManager's
 * PostAsync call names requireAuthorization.
 */
using QuataVik.InternetBank.APIClient.Core;
using QuataVik.InternetBank.Web.API.Common;
using QuataVik.InternetBank.Web.API.Common.Models;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.InternetBank.APIClient;

public class DepositManager : BaseManager
{
    /// <summary>
    /// The constructor is internal, so code outside this assembly cannot create a DepositManager
    /// directly.
    /// </summary>
    internal DepositManager(Client client) : base(client) {}

    /// <summary>
    /// The deposit list is read with POST rather than GET because the access level travels in the
    /// request body. With no argument it asks for DepositAccessLevels.View.
    /// </summary>
    public List<Deposit> GetDeposits(DepositAccessLevels desiredAccess = DepositAccessLevels.View)
    {
        var sendParams = new DepositsParams { DesiredAccess = desiredAccess };
        return client.Post<List<Deposit>>("deposits", true, postBody: sendParams);
    }

    public async Task<List<Deposit>> GetDepositsAsync(DepositAccessLevels desiredAccess = DepositAccessLevels.View)
    {
        var sendParams = new DepositsParams { DesiredAccess = desiredAccess };
        return await client.PostAsync<List<Deposit>>("deposits", true, postBody: sendParams);
    }

    /// <summary>
    /// contractNumber is not validated here, so what happens with a null or empty value is up to
    /// the server.
    /// </summary>
    public Deposit GetDepositDetails(string contractNumber)
    {
        var sendParams = new DepositDetailsParams { ContractNumber = contractNumber };
        return client.Post<Deposit>("deposits/details", true, postBody: sendParams);
    }

    public async Task<Deposit> GetDepositDetailsAsync(string contractNumber)
    {
        var sendParams = new DepositDetailsParams { ContractNumber = contractNumber };
        return await client.PostAsync<Deposit>("deposits/details", true, postBody: sendParams);
    }

    /// <summary>
    /// Period defaults to CurrentMonth and is sent alongside dateFrom and dateTo; all three reach the
    /// server together, so passing explicit dates does not clear the period.
    /// </summary>
    public List<DepositTransaction> GetDepositTransactions(string contractNumber, Period? period = Period.CurrentMonth, DateTime? dateFrom = null, DateTime? dateTo = null,
        bool showAmd = false, int? count = null, TransactionFilterOption filterOption = TransactionFilterOption.All)
    {
        // Every argument is copied into the body without checks. For example, a call with only a
        // contract number sends Period CurrentMonth, null DateFrom and DateTo, ShowAMD false, a
        // null Count and FilterOption All.
        var sendParams = new DepositTransactionsParams
        {
            ContractNumber = contractNumber,
            Period = period,
            DateFrom = dateFrom,
            DateTo = dateTo,
            ShowAMD = showAmd,
            Count = count,
            FilterOption = filterOption,
        };

        return client.Post<List<DepositTransaction>>("deposits/transactions", true, postBody: sendParams);
    }

    public async Task<List<DepositTransaction>> GetDepositTransactionsAsync(string contractNumber, Period? period = Period.CurrentMonth, DateTime? dateFrom = null, DateTime? dateTo = null,
        bool showAmd = false, int? count = null, TransactionFilterOption filterOption = TransactionFilterOption.All)
    {
        // This object must stay field for field identical to the one built by the synchronous
        // overload above.
        var sendParams = new DepositTransactionsParams
        {
            ContractNumber = contractNumber,
            Period = period,
            DateFrom = dateFrom,
            DateTo = dateTo,
            ShowAMD = showAmd,
            Count = count,
            FilterOption = filterOption,
        };

        return await client.PostAsync<List<DepositTransaction>>("deposits/transactions", true, postBody: sendParams);
    }

    public List<DepositTemplate> GetDepositTemplates()
    {
        // This is the only call in this class made with GET and no body, since templates take no
        // parameters.
        return client.Get<List<DepositTemplate>>("depositTemplates", true);
    }

    public async Task<List<DepositTemplate>> GetDepositTemplatesAsync()
    {
        return await client.GetAsync<List<DepositTemplate>>("depositTemplates", true);
    }

    public List<DepositSchedule> GetDepositSchedule(string contractNumber, int? count = null)
    {
        // A null count is copied as is, which leaves any limit on the number of schedule rows to
        // the server.
        var sendParams = new DepositScheduleParams
        {
            ContractNumber = contractNumber,
            Count = count
        };

        return client.Post<List<DepositSchedule>>("deposits/schedule", true, postBody: sendParams);
    }

    public async Task<List<DepositSchedule>> GetDepositScheduleAsync(string contractNumber, int? count = null)
    {
        var sendParams = new DepositScheduleParams
        {
            ContractNumber = contractNumber,
            Count = count
        };

        return await client.PostAsync<List<DepositSchedule>>("deposits/schedule", true, postBody: sendParams);
    }

    public DepositCalculatedInterestAmount GetDepositCalculatedInterestAmount(DateTime dateBegin, DateTime dateEnd, decimal amount, string currency,
        bool capitalized, string floatingRateCode, InterestPayPeriod payPeriod, string passOverDirection, string passOverType, int rateDiv, decimal rate)
    {
        // Argument names differ from the wire fields: dateBegin and dateEnd become DateFrom and
        // DateTo, capitalized becomes Capitalize and rateDiv becomes RateDivisor. The server does
        // the calculation, and nothing is computed or checked on this side.
        var sendParams = new DepositCalculatedInterestAmountParams
        {
            DateFrom = dateBegin,
            DateTo = dateEnd,
            Amount = amount,
            Currency = currency,
            Capitalize = capitalized,
            FloatingRateCode = floatingRateCode,
            PayPeriod = payPeriod,
            PassOverDirection = passOverDirection,
            PassOverType = passOverType,
            RateDivisor = rateDiv,
            Rate = rate
        };

        return client.Post<DepositCalculatedInterestAmount>("depositCalculatedInterestAmount", true, postBody: sendParams);
    }

    public async Task<DepositCalculatedInterestAmount> GetDepositCalculatedInterestAmountAsync(DateTime dateBegin, DateTime dateEnd, decimal amount, string currency,
        bool capitalized, string floatingRateCode, InterestPayPeriod payPeriod, string passOverDirection, string passOverType, int rateDiv, decimal rate)
    {
        // The mapping must match the synchronous overload above, including the renamed fields.
        var sendParams = new DepositCalculatedInterestAmountParams
        {
            DateFrom = dateBegin,
            DateTo = dateEnd,
            Amount = amount,
            Currency = currency,
            Capitalize = capitalized,
            FloatingRateCode = floatingRateCode,
            PayPeriod = payPeriod,
            PassOverDirection = passOverDirection,
            PassOverType = passOverType,
            RateDivisor = rateDiv,
            Rate = rate
        };

        return await client.PostAsync<DepositCalculatedInterestAmount>("depositCalculatedInterestAmount", true, postBody: sendParams);
    }
}
