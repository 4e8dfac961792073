/*
 * Gives client code typed calls to the server's CommonServices endpoints: balances and turnovers,
 * prices, storage and cash desk checks, document order numbers, card uniqueness checks and bonus
 * data. Most operations come as a pair. The async method fills a UrlQuery with named values, has
 * the TradeClient build the URL for a fixed /api/CommonServices route, and runs the request
 * through ExecuteAsync. The sync method waits on that async method through AsyncHelper.RunSync.
 * Some operations exist only in sync form and call the client directly. The class keeps no state
 * beyond the TradeClient it was given, and it imposes no call order of its own.
 */
using QuataVik.SME.Client;
using static QuataVik.SME.Common.Constants.Common;
using static QuataVik.SME.Trade.Common.CommonConst;
using QuataVik.SME.Common.CustomTypes;
using QuataVik.SME.Trade.Client.Data.Directories;
using QuataVik.SME.Trade.Common.CustomTypes;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Models.Other;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using static QuataVik.SME.Trade.Common.CommonConst;

namespace QuataVik.SME.Trade.Client.Routes;

/// <summary>
/// Each public method maps to one endpoint. The string keys passed to UrlQuery.Add are what the
/// server receives. Renaming a C# parameter changes nothing on the wire, but editing a key string
/// changes the request.
/// </summary>
public class CommonServicesRoutes
{
    /// <summary>
    /// The one client that every method here goes through. It builds the URLs and executes the
    /// requests, so anything about addresses or how replies are read lives in TradeClient, not
    /// here.
    /// </summary>
    private readonly TradeClient _client;
    /// <summary>
    /// The constructor is internal, so only code in this assembly can create the class.
    /// </summary>
    internal CommonServicesRoutes(TradeClient client)
    {
        // The client is stored without a null check. A null client is only noticed at the first
        // request, when calling CreateURLBuilder on it throws a NullReferenceException.
        _client = client;
    }

    /// <summary>
    /// Blocking form of GetPartSummaByDocSummaAsync. It passes no token, so the request cannot be
    /// cancelled from here. RunSync waits for the task and returns its decimal.
    /// </summary>
    public decimal GetPartSummaByDocSumma(string docCurrCode, decimal docSumma, decimal docSummaNCC, DateOnly docDate, string contractCurrCode)
    {
        return AsyncHelper.RunSync(async () => await GetPartSummaByDocSummaAsync(docCurrCode, docSumma, docSummaNCC, docDate, contractCurrCode));
    }

    /// <summary>
    /// Forwards all five arguments as query values on a GET and returns the server's decimal. No
    /// arithmetic happens on the client side, so any rounding or currency conversion implied by the
    /// arguments is the server's.
    /// </summary>
    public async Task<decimal> GetPartSummaByDocSummaAsync(string docCurrCode, decimal docSumma, decimal docSummaNCC, DateOnly docDate, string contractCurrCode, CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("docCurrCode", docCurrCode);
        urlBuilder.Add("docSumma", docSumma);
        urlBuilder.Add("docSummaNCC", docSummaNCC);
        // The DateOnly goes to UrlQuery unchanged. How it is written into the URL is decided
        // inside UrlQuery, and the server has to accept that form.
        urlBuilder.Add("docDate", docDate);
        urlBuilder.Add("contractCurrCode", contractCurrCode);

        // CreateURLBuilder joins the fixed route with the filled query. The builder's ToString
        // text is the address handed to ExecuteAsync.
        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/PartSummaByDocSumma", urlBuilder);

        // This method is async and awaits. An exception while building the query or the URL is
        // therefore stored in the returned task instead of being thrown at the call site.
        return await _client.ExecuteAsync<decimal>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Расчет мат-ой суммы продаж партнера с учетом договора</summary>
    public decimal GetMTSaleSumByPartnerAndContract(SummaTypes summaType, DateOnly startDate, DateOnly endDate, int partID, string contract, Guid docISN)
    {
        // Waits on the async version without a cancellation token. The caller's thread is held
        // until the reply is read.
        return AsyncHelper.RunSync(async () => await GetMTSaleSumByPartnerAndContractAsync(summaType, startDate, endDate, partID, contract, docISN));
    }

    /// <summary> Расчет мат-ой суммы продаж партнера с учетом договора</summary>
    public async Task<decimal> GetMTSaleSumByPartnerAndContractAsync(SummaTypes summaType, DateOnly startDate, DateOnly endDate, int partID, string contract, Guid docISN, CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // The enum is sent as its integer value. For example, a member declared with value 2 goes
        // out as 2. Renumbering or reordering SummaTypes members changes which sum the server is
        // asked for.
        urlBuilder.Add("summaType", (int)summaType);
        urlBuilder.Add("startDate", startDate);
        urlBuilder.Add("endDate", endDate);
        urlBuilder.Add("partID", partID);
        urlBuilder.Add("contract", contract);
        // docISN is a plain Guid, so a value is always present. Guid.Empty would be sent like any
        // other value.
        urlBuilder.Add("docISN", docISN);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/MTSaleSumByPartnerAndContract", urlBuilder);

        // Awaited, like GetPartSummaByDocSummaAsync. Errors from building the request surface
        // through the task.
        return await _client.ExecuteAsync<decimal>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Возвращаем остаток по бонусам от выбранного партнера по договору </summary>
    public decimal GetBonusRemByPartnerAndContract(
        int intPartID,
        string contractCode
    )
    {
        // Waits on the async version without a token.
        return AsyncHelper.RunSync(async () => await GetBonusRemByPartnerAndContractAsync(intPartID, contractCode));
    }

    /// <summary> Возвращаем остаток по бонусам от выбранного партнера по договору </summary>
    public Task<decimal> GetBonusRemByPartnerAndContractAsync(
        int intPartID,
        string contractCode,
        CancellationToken cancellationToken = default
    )
    {
        var urlBuilder = new UrlQuery();
        // The partner id travels under the key intPartID, the same key the contract checks and
        // remainder calls below use.
        urlBuilder.Add("intPartID", intPartID);
        urlBuilder.Add("contractCode", contractCode);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/BonusRemByPartnerAndContract", urlBuilder);
        // This method is not marked async and returns the ExecuteAsync task directly. An exception
        // thrown while filling the query or building the URL therefore escapes synchronously from
        // the call, before any task exists.
        return _client.ExecuteAsync<decimal>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }
    /// <summary>  Возвращяем остаток на текущую дату </summary>
    public SummCurrSummNccPair GetCurrentPartnerRemByContract(
        int intPartID,
        string contractCode,
        string currCode, Guid? isn = default
    )
    {
        // Forwards isn as given. When the sync caller omits it, the null default is passed on to
        // the async method.
        return AsyncHelper.RunSync(async () => await GetCurrentPartnerRemByContractAsync(intPartID, contractCode, currCode, isn));
    }

    /// <summary>  Возвращяем остаток на текущую дату </summary>
    public Task<SummCurrSummNccPair> GetCurrentPartnerRemByContractAsync(
        int intPartID,
        string contractCode,
        string currCode, Guid? isn = default,
        CancellationToken cancellationToken = default
    )
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("intPartID", intPartID);
        urlBuilder.Add("contractCode", contractCode);
        urlBuilder.Add("currCode", currCode);
        // isn is a nullable Guid with a null default, and it is added to the query even then. How
        // a null value is written, or whether it is written at all, is left to UrlQuery.
        urlBuilder.Add("isn", isn);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/CurrentPartnerRemByContract", urlBuilder);
        // The reply is read as a SummCurrSummNccPair, the same type GetAccRemAsync and
        // GetPartRemByPartIDByDateAsync return.
        return _client.ExecuteAsync<SummCurrSummNccPair>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Проверка на движения по договору  </summary>
    public bool CheckEntriesExistenceByContract(
        string contractCode,
        int intPartID
    )
    {
        // Sync form. The argument order is contract first, then partner, as in the async
        // signature.
        return AsyncHelper.RunSync(async () => await CheckEntriesExistenceByContractAsync(contractCode, intPartID));
    }

    /// <summary> Проверка на движения по договору  </summary>
    public Task<bool> CheckEntriesExistenceByContractAsync(
        string contractCode,
        int intPartID,
        CancellationToken cancellationToken = default
    )
    {
        var urlBuilder = new UrlQuery();
        // Only a yes/no comes back. The bonus-contract check further down sends the same two
        // values to a separate route and under the key contract.
        urlBuilder.Add("contractCode", contractCode);
        urlBuilder.Add("intPartID", intPartID);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/CheckEntriesExistenceByContract", urlBuilder);
        // Returns the task directly, so errors raised while building the request are thrown at the
        // call, not stored in the task.
        return _client.ExecuteAsync<bool>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Обращаемся к курсовке </summary>
    public ExchangeRate GetExchangeRates(string currCode, DateOnly date)
    {
        // Waits on GetExchangeRatesAsync without a token.
        return AsyncHelper.RunSync(async () => await GetExchangeRatesAsync(currCode, date));
    }

    /// <summary> Обращаемся к курсовке </summary>
    public Task<ExchangeRate> GetExchangeRatesAsync(string currCode, DateOnly date, CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("currCode", currCode);
        // The currency code and date are the only inputs. Picking the rate for that date is done
        // by the server.
        urlBuilder.Add("date", date);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/ExchangeRate", urlBuilder);
        // The reply is deserialized as an ExchangeRate object, not a bare number.
        return _client.ExecuteAsync<ExchangeRate>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Проверка доступности склада </summary>
    public bool IsStorageAvailable(
        string code,
        int userID = -1, bool isViewAccess = false
    )
    {
        // Both methods declare the defaults userID = -1 and isViewAccess = false, and the sync one
        // forwards its own values explicitly. Changing a default in only one declaration makes the
        // two forms send different requests for the same call.
        return AsyncHelper.RunSync(async () => await IsStorageAvailableAsync(code, userID, isViewAccess));
    }

    /// <summary> Проверка доступности склада </summary>
    public Task<bool> IsStorageAvailableAsync(
        string code,
        int userID = -1, bool isViewAccess = false,
        CancellationToken cancellationToken = default
    )
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("code", code);
        // With the default, the literal -1 is sent as userID. This method gives the value no
        // meaning of its own.
        urlBuilder.Add("userID", userID);
        // isViewAccess is always sent, false unless the caller asks otherwise.
        urlBuilder.Add("isViewAccess", isViewAccess);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/IsStorageAvailable", urlBuilder);
        // Returns the ExecuteAsync task without awaiting, as most async methods in this class do.
        return _client.ExecuteAsync<bool>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Проверка доступности кассы </summary>
    public bool IsCashDeskAvailable(
        string code,
        int userID = -1
    )
    {
        // Sync form. The userID default of -1 is repeated here and forwarded.
        return AsyncHelper.RunSync(async () => await IsCashDeskAvailableAsync(code, userID));
    }

    /// <summary> Проверка доступности кассы </summary>
    public Task<bool> IsCashDeskAvailableAsync(
        string code,
        int userID = -1,
        CancellationToken cancellationToken = default
    )
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("code", code);
        // As in IsStorageAvailableAsync, the default -1 is sent literally when no user is given.
        urlBuilder.Add("userID", userID);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/IsCashDeskAvailable", urlBuilder);
        // Returns the server's bool directly.
        return _client.ExecuteAsync<bool>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Проверка на доступность хотя бы одной кассы  </summary>
    public bool ExistsAvailableCashDesk()
    {
        // Waits on ExistsAvailableCashDeskAsync. The method takes no arguments, so nothing but the
        // route identifies the question.
        return AsyncHelper.RunSync(async () => await ExistsAvailableCashDeskAsync());
    }

    /// <summary> Проверка на доступность хотя бы одной кассы  </summary>
    public Task<bool> ExistsAvailableCashDeskAsync(
        CancellationToken cancellationToken = default
    )
    {
        // An empty UrlQuery is passed instead of using the path-only overload that
        // GetServerDateAsync uses. This call contributes no arguments either way.
        var urlBuilder = new UrlQuery();

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/ExistsAvailableCashDesk", urlBuilder);
        // The result says only whether at least one cash desk qualifies. It does not say which
        // one; GetAvailableCashesDelimited lists them.
        return _client.ExecuteAsync<bool>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Проверка на доступность хотя бы одного склада  </summary>
    public bool ExistsAvailableStorage()
    {
        // Sync counterpart. It waits on the storage check without a token.
        return AsyncHelper.RunSync(async () => await ExistsAvailableStorageAsync());
    }

    /// <summary> Проверка на доступность хотя бы одного склада  </summary>
    public Task<bool> ExistsAvailableStorageAsync(
        CancellationToken cancellationToken = default
    )
    {
        // Same empty-query pattern as ExistsAvailableCashDeskAsync.
        var urlBuilder = new UrlQuery();

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/ExistsAvailableStorage", urlBuilder);
        // For the list of storages rather than a yes/no, GetAvailableStoragesDelimited is the
        // matching call.
        return _client.ExecuteAsync<bool>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Является ли склад розничным </summary>
    public bool IsStorageRetail(string code)
    {
        // Waits on IsStorageRetailAsync.
        return AsyncHelper.RunSync(async () => await IsStorageRetailAsync(code));
    }

    /// <summary> Является ли склад розничным </summary>
    public Task<bool> IsStorageRetailAsync(
        string code,
        CancellationToken cancellationToken = default
    )
    {
        var urlBuilder = new UrlQuery();
        // The storage code is the only query value, under the key code.
        urlBuilder.Add("code", code);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/IsStorageRetail", urlBuilder);
        // The returned bool is the server's answer as is.
        return _client.ExecuteAsync<bool>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Разрешен ли отрицательный расход на складе </summary>
    public bool IsNegativExpAllow(string code)
    {
        // The sync parameter is named code and the async one storage. The value is the same and is
        // sent under the key storage, unlike IsStorageRetail, which uses the key code.
        return AsyncHelper.RunSync(async () => await IsNegativExpAllowAsync(code));
    }

    /// <summary> Разрешен ли отрицательный расход на складе </summary>
    public Task<bool> IsNegativExpAllowAsync(string storage,
        CancellationToken cancellationToken = default
    )
    {
        var urlBuilder = new UrlQuery();
        // The query key is storage. Renaming the parameter would not change it, but editing this
        // string would.
        urlBuilder.Add("storage", storage);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/IsNegativExpAllow", urlBuilder);
        // Returns the task directly.
        return _client.ExecuteAsync<bool>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> получение цены отпускной цены на определенную дату с учетом ставки НДС </summary>
    public decimal GetPriceForGivenPriceListAndVATType(string priceListType, string vatType, int mtId, string unit, DateOnly date, string currency)
    {
        // Forwards all six arguments unchanged to the async form.
        return AsyncHelper.RunSync(async () => await GetPriceForGivenPriceListAndVATTypeAsync(priceListType, vatType, mtId, unit, date, currency));
    }

    /// <summary> получение цены отпускной цены на определенную дату с учетом ставки НДС </summary>
    public Task<decimal> GetPriceForGivenPriceListAndVATTypeAsync(string priceListType, string vatType, int mtId, string unit, DateOnly date, string currency,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // Price list type and VAT type are passed as plain strings. Nothing here checks that they
        // exist.
        urlBuilder.Add("priceListType", priceListType);
        urlBuilder.Add("vatType", vatType);
        urlBuilder.Add("mtId", mtId);
        urlBuilder.Add("unit", unit);
        urlBuilder.Add("date", date);
        // The currency is a required argument here, whereas GetPriceAsync makes it optional with
        // an empty default.
        urlBuilder.Add("currency", currency);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/PriceForGivenPriceListAndVATType", urlBuilder);
        // The price comes back as a bare decimal. Use GetPriceAsync when the whole price row is
        // needed.
        return _client.ExecuteAsync<decimal>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Получает код единицы измерения (у услуг без обработки кода единицы выбирается из таблицы HARG) </summary>
    public string GetMTQntUnitByMTIDPriceTypeAndDocDate(int servID, string code, DateOnly docDate)
    {
        // Waits on the async form.
        return AsyncHelper.RunSync(async () => await GetMTQntUnitByMTIDPriceTypeAndDocDateAsync(servID, code, docDate));
    }

    /// <summary> Получает код единицы измерения (у услуг без обработки кода единицы выбирается из таблицы HARG) </summary>
    public Task<string> GetMTQntUnitByMTIDPriceTypeAndDocDateAsync(int servID, string code, DateOnly docDate,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // The int argument is sent under the key servID. The route name speaks of an MT id, but
        // the query carries servID.
        urlBuilder.Add("servID", servID);
        urlBuilder.Add("code", code);
        urlBuilder.Add("docDate", docDate);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/MTQntUnitByMTIDPriceTypeAndDocDate", urlBuilder);
        // The unit code comes back as a string, possibly a value looked up on the server as the
        // summary describes. No lookup happens in the client.
        return _client.ExecuteAsync<string>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Получает данные открытой кассовой смены из кассы </summary>
    public string GetOpenCashierShiftNumberByCashDesk(string cashDaskCode)
    {
        // Waits on GetOpenCashierShiftNumberByCashDeskAsync.
        return AsyncHelper.RunSync(async () => await GetOpenCashierShiftNumberByCashDeskAsync(cashDaskCode));
    }

    /// <summary> Получает данные открытой кассовой смены из кассы </summary>
    public Task<string> GetOpenCashierShiftNumberByCashDeskAsync(string cashDaskCode,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // The key is spelled cashDaskCode, the same as in ExistPostponedSaleDocsWithCashierShift.
        // The bonus shift-turn call uses cashDeskCode, so each key must match its own server
        // parameter exactly.
        urlBuilder.Add("cashDaskCode", cashDaskCode);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetOpenCashierShiftNumberByCashDesk", urlBuilder);
        // This route string keeps the Get prefix, unlike most routes here. It is literal and has
        // to match the server route as written.
        return _client.ExecuteAsync<string>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Проверяем, есть ли в отложенных продажах документы по кассе и номеру кассовой смены </summary>
    public bool ExistPostponedSaleDocsWithCashierShift(string cashDaskCode, string shiftNumber)
    {
        // This method has no async counterpart and takes no token. The shift number it needs has
        // the same string type that GetOpenCashierShiftNumberByCashDesk returns, so the two can be
        // chained: read the open shift, then check it for postponed documents.
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("cashDaskCode", cashDaskCode);
        urlBuilder.Add("shiftNumber", shiftNumber);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/ExistPostponedSaleDocsWithCashierShift", urlBuilder);
        // Calls the client's blocking Execute directly instead of going through
        // AsyncHelper.RunSync, so the wait happens inside TradeClient.
        return _client.Execute<bool>(HttpMethod.Get, urlBuilder_.ToString());
    }

    /// <summary> Получение цены на определенную дату </summary>
    public PricesDataProvider.DataRow GetPrice(string priceType, int mtID, string unit, DateOnly date, string curr = "")
    {
        // Sync form. It forwards curr, empty by default, to the async method.
        return AsyncHelper.RunSync(async () => await GetPriceAsync(priceType, mtID, unit, date, curr));
    }

    /// <summary> Получение цены на определенную дату </summary>
    public Task<PricesDataProvider.DataRow> GetPriceAsync(string priceType, int mtID, string unit, DateOnly date, string curr = "",
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("priceType", priceType);
        urlBuilder.Add("mtID", mtID);
        urlBuilder.Add("unit", unit);
        urlBuilder.Add("date", date);
        // When curr is left at its default, the empty string is still added to the query. This
        // method attaches no special meaning to it.
        urlBuilder.Add("curr", curr);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/Price", urlBuilder);
        // The reply is a full PricesDataProvider.DataRow, not just a number, so callers can read
        // more than the price from it.
        return _client.ExecuteAsync<PricesDataProvider.DataRow>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Gets the server date. </summary>
    public DateTime GetServerDate()
    {
        // Waits on GetServerDateAsync without a token.
        return AsyncHelper.RunSync(async () => await GetServerDateAsync());
    }

    /// <summary> Gets the server date. </summary>
    public Task<DateTime> GetServerDateAsync(
        CancellationToken cancellationToken = default)
    {
        // No arguments are sent, so the overload of CreateURLBuilder that takes only the path is
        // used.
        var urlBuilder = _client.CreateURLBuilder("/api/CommonServices/ServerDate");
        // The DateTime is the server's value. Callers can rely on the server's clock instead of
        // the local machine's.
        return _client.ExecuteAsync<DateTime>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }

    /// <summary> Проверка на движения по договору бонусов</summary>
    public bool CheckEntriesExistenceByBonusContract(string contract, int intPartID)
    {
        // Waits on the bonus-contract check.
        return AsyncHelper.RunSync(async () => await CheckEntriesExistenceByBonusContractAsync(contract, intPartID));
    }

    /// <summary> Проверка на движения по договору бонусов</summary>
    public Task<bool> CheckEntriesExistenceByBonusContractAsync(string contract, int intPartID,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // This endpoint's key is contract, while CheckEntriesExistenceByContract sends
        // contractCode. The two keys must not be unified on the client alone.
        urlBuilder.Add("contract", contract);
        urlBuilder.Add("intPartID", intPartID);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/CheckEntriesExistenceByBonusContract", urlBuilder);
        // Returns the task directly.
        return _client.ExecuteAsync<bool>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);

    }

    /// <summary> Возвращает словарь с ценами для заданной МТ и # "%" (т.е. для всех) единиц измерения # Используется в МТ(Группы услуг) форме "Цены услуг".BtnFormLoading </summary>
    public Dictionary<string, MTPrice> GetMTPricesByTypesAndBaseUnit(int mtID, List<string> priceTypes = null)
    {
        // Sync form. It forwards priceTypes, which may be null.
        return AsyncHelper.RunSync(async () => await GetMTPricesByTypesAndBaseUnitAsync(mtID, priceTypes));
    }

    /// <summary> Возвращает словарь с ценами для заданной МТ и # "%" (т.е. для всех) единиц измерения # Используется в МТ(Группы услуг) форме "Цены услуг".BtnFormLoading </summary>
    public Task<Dictionary<string, MTPrice>> GetMTPricesByTypesAndBaseUnitAsync(int mtID, List<string> priceTypes = null,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // Only mtID goes into the query. The price type list travels as the request body, which is
        // why this call is a POST.
        urlBuilder.Add("mtID", mtID);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetMTPricesByTypesAndBaseUnit", urlBuilder);
        // priceTypes defaults to null and is handed to ExecuteAsync unchanged, so what a null body
        // becomes is decided in the client. The reply is a dictionary keyed by string.
        return _client.ExecuteAsync<Dictionary<string, MTPrice>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, priceTypes);
    }

    /// <summary> Ищет в словаре Prices поля Price и Curr по всем единицам МТ </summary>
    public Dictionary<string, MTPrice> GetMTPricesByTypesAndAltUnit(int mtID, List<string> priceTypes = null)
    {
        // Waits on the alternate-unit version.
        return AsyncHelper.RunSync(async () => await GetMTPricesByTypesAndAltUnitAsync(mtID, priceTypes));
    }

    /// <summary> Ищет в словаре Prices поля Price и Curr по всем единицам МТ </summary>
    public Task<Dictionary<string, MTPrice>> GetMTPricesByTypesAndAltUnitAsync(int mtID, List<string> priceTypes = null,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // Same request shape as GetMTPricesByTypesAndBaseUnitAsync, with a different route.
        // Changes to one usually need the same change in the other.
        urlBuilder.Add("mtID", mtID);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetMTPricesByTypesAndAltUnit", urlBuilder);
        // POST with priceTypes as the body. A null list is passed through the same way as in the
        // base-unit call.
        return _client.ExecuteAsync<Dictionary<string, MTPrice>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken, priceTypes);
    }

    /// <summary> Остаток на заданную дату по конкретному аналитическому счету</summary>
    public SummCurrSummNccPair GetAccRem(
        AccountingsTypes accType,
        string accCode,
        int intPartID,
        string currCode,
        DateOnly dRemDate)
    {
        // Forwards the five arguments in order to GetAccRemAsync.
        return AsyncHelper.RunSync(async () => await GetAccRemAsync(accType, accCode, intPartID, currCode, dRemDate));
    }

    /// <summary> Остаток на заданную дату по конкретному аналитическому счету</summary>
    public Task<SummCurrSummNccPair> GetAccRemAsync(
        AccountingsTypes accType,
        string accCode,
        int intPartID,
        string currCode,
        DateOnly dRemDate,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // AccountingsTypes is sent as its integer value. The server must share the enum's
        // numbering, so changing member values changes which account type is asked for.
        urlBuilder.Add("accType", (int)accType);
        urlBuilder.Add("accCode", accCode);
        urlBuilder.Add("intPartID", intPartID);
        urlBuilder.Add("currCode", currCode);
        // The remainder date goes last. It is the single point in time the remainder is asked for.
        urlBuilder.Add("dRemDate", dRemDate);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/AccRem", urlBuilder);
        // The reply has the same SummCurrSummNccPair shape as the other remainder calls.
        return _client.ExecuteAsync<SummCurrSummNccPair>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Обороты на период от даты по конкретному аналитическому счету</summary>
    public TurnSumms GetAccTurn(
        AccountingsTypes accType,
     string accCode,
     int intPartID,
     string currCode,
     DateOnly startDate,
     DateOnly endDate)
    {
        // Waits on GetAccTurnAsync with both period bounds.
        return AsyncHelper.RunSync(async () => await GetAccTurnAsync(accType, accCode, intPartID, currCode, startDate, endDate));
    }

    /// <summary> Обороты на период от даты по конкретному аналитическому счету</summary>
    public Task<TurnSumms> GetAccTurnAsync(
        AccountingsTypes accType,
     string accCode,
     int intPartID,
     string currCode,
     DateOnly startDate,
     DateOnly endDate,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // As in GetAccRemAsync, the account type is sent as an int.
        urlBuilder.Add("accType", (int)accType);
        urlBuilder.Add("accCode", accCode);
        urlBuilder.Add("intPartID", intPartID);
        urlBuilder.Add("currCode", currCode);
        urlBuilder.Add("startDate", startDate);
        // Both period bounds are sent. Whether the end date is inclusive is decided by the server.
        urlBuilder.Add("endDate", endDate);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetAccTurn", urlBuilder);
        // Turnovers come back as a TurnSumms object rather than the remainder pair.
        return _client.ExecuteAsync<TurnSumms>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Остаток на заданную дату по конкретному партнеру</summary>
    public SummCurrSummNccPair GetPartRemByPartIDByDate(
        AccountingsTypes accType,
        DateOnly dRemDate,
        int intPartID,
        string currCode)
    {
        // The argument order here is accType, dRemDate, intPartID, currCode. In GetAccRem the date
        // comes last, so call sites should be checked against the signature.
        return AsyncHelper.RunSync(async () => await GetPartRemByPartIDByDateAsync(accType, dRemDate, intPartID, currCode));
    }

    /// <summary> Остаток на заданную дату по конкретному партнеру</summary>
    public Task<SummCurrSummNccPair> GetPartRemByPartIDByDateAsync(
        AccountingsTypes accType,
        DateOnly dRemDate,
        int intPartID,
        string currCode,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // Unlike GetAccRemAsync, no account code is sent. The remainder is asked for by account
        // type, partner, currency and date alone.
        urlBuilder.Add("accType", (int)accType);
        urlBuilder.Add("intPartID", intPartID);
        urlBuilder.Add("currCode", currCode);
        urlBuilder.Add("dRemDate", dRemDate);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/PartRemByPartIDByDate", urlBuilder);
        // Returns a SummCurrSummNccPair, like GetAccRemAsync.
        return _client.ExecuteAsync<SummCurrSummNccPair>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Возвращает список операций с партнерами </summary>
    public List<PartCashBankAccOperJournalShortRow> GetPartnerOperJournal(DateOnly periodStart, DateOnly periodEnd, int partId, string contractCode)
    {
        // Waits on the async journal request. The lambda only spans two lines.
        return AsyncHelper.RunSync(async () =>
            await GetPartnerOperJournalAsync(periodStart, periodEnd, partId, contractCode));
    }

    /// <summary> Возвращает список операций с партнерами </summary>
    public Task<List<PartCashBankAccOperJournalShortRow>> GetPartnerOperJournalAsync(
        DateOnly periodStart,
        DateOnly periodEnd,
        int partId,
        string contractCode,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("periodStart", periodStart);
        // The period start and end are sent as separate DateOnly values.
        urlBuilder.Add("periodEnd", periodEnd);
        urlBuilder.Add("partId", partId);
        // The contract code narrows the journal to one contract of the partner.
        urlBuilder.Add("contractCode", contractCode);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/PartnerOperJournal", urlBuilder);
        // The reply is a list of rows, which may be empty.
        return _client.ExecuteAsync<List<PartCashBankAccOperJournalShortRow>>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Строка-описание по документу ТМЦ </summary>
    public string GetDocumentDescription(Guid isn, DocumentDescriptionMode mode)
    {
        // Sync description, waiting on GetDocumentDescriptionAsync.
        return AsyncHelper.RunSync(async () => await GetDocumentDescriptionAsync(isn, mode));
    }

    /// <summary> Строка с дополнительными наименованиями по документу ТМЦ для отчетов </summary>
    public string GetDocumentAdditionalCaptionForReports(Guid isn)
    {
        // Waits on GetDocumentAdditionalCaptionForReportsAsync. The document's ISN is its only
        // input.
        return AsyncHelper.RunSync(async () => await GetDocumentAdditionalCaptionForReportsAsync(isn));
    }

    /// <summary> Строка-описание по документу ТМЦ </summary>
    public Task<string> GetDocumentDescriptionAsync(Guid isn, DocumentDescriptionMode mode,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("isn", isn);
        // DocumentDescriptionMode is sent as its integer value. Renumbering its members changes
        // the mode the server receives.
        urlBuilder.Add("mode", (int)mode);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/DocumentDescription", urlBuilder);
        // The description is built on the server and comes back as a string.
        return _client.ExecuteAsync<string>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Строка с дополнительными наименованиями по документу ТМЦ для отчетов </summary>
    public Task<string> GetDocumentAdditionalCaptionForReportsAsync(Guid isn,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // Only the ISN is sent.
        urlBuilder.Add("isn", isn);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetDocumentAdditionalCaptionForReports", urlBuilder);
        // Returns the caption string from the server.
        return _client.ExecuteAsync<string>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Список партионных строк по строкам документа из партионной таблицы ТМЦ, исключая строки обратной партии
    /// (так как они записываются только в строки документа) </summary>
    public List<PartyRow> GetMTDocRowsInMTHI(Guid isn)
    {
        // Sync form of the party-row lookup.
        return AsyncHelper.RunSync(async () => await GetMTDocRowsInMTHIAsync(isn));
    }

    /// <summary> Список партионных строк по строкам документа из партионной таблицы ТМЦ, исключая строки обратной партии
    /// (так как они записываются только в строки документа) </summary>
    public Task<List<PartyRow>> GetMTDocRowsInMTHIAsync(Guid isn,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // The document ISN is the only input.
        urlBuilder.Add("isn", isn);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/MTDocRowsInMTHI", urlBuilder);
        // The exclusion of reverse-party rows named in the summary happens on the server. This
        // method returns the list as received.
        return _client.ExecuteAsync<List<PartyRow>>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Цена прихода для данной МТ по данной единице, валюте, партнеру.
    /// Цена с базовой единицы МТ пересчитывается на данную единицу </summary>
    public MTPriceForUnit GetMTIncomeImportPrice(int mtId, string unitCode, Guid isn, string currCode, int partId, DateOnly date)
    {
        // Waits on GetMTIncomeImportPriceAsync with all six arguments.
        return AsyncHelper.RunSync(async () => await GetMTIncomeImportPriceAsync(mtId, unitCode, isn, currCode, partId, date));
    }

    /// <summary> Цена прихода для данной МТ по данной единице, валюте, партнеру.
    /// Цена с базовой единицы МТ пересчитывается на данную единицу </summary>
    public Task<MTPriceForUnit> GetMTIncomeImportPriceAsync(int mtId, string unitCode, Guid isn, string currCode, int partId, DateOnly date,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("mtId", mtId);
        // All six arguments go into the query. Converting the price from the base unit to unitCode
        // is the server's work; this method does none.
        urlBuilder.Add("unitCode", unitCode);
        urlBuilder.Add("isn", isn);
        urlBuilder.Add("currCode", currCode);
        urlBuilder.Add("partId", partId);
        urlBuilder.Add("date", date);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/MTIncomeImportPrice", urlBuilder);
        // The reply is an MTPriceForUnit object.
        return _client.ExecuteAsync<MTPriceForUnit>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Проверка карты c подключенной дисконтной системой b2bQuatavik  </summary>
    public bool BonusCardValidation(string partnerCode, string contractCode, DateOnly? docDate, bool connectTob2bquatavikDiscountServer)
    {
        // Waits on BonusCardValidationAsync. The flag for the discount server is passed through.
        return AsyncHelper.RunSync(async () => await BonusCardValidationAsync(partnerCode, contractCode, docDate, connectTob2bquatavikDiscountServer));
    }

    /// <summary> Проверка карты c подключенной дисконтной системой b2bQuatavik  </summary>
    public Task<bool> BonusCardValidationAsync(string partnerCode, string contractCode, DateOnly? docDate, bool connectTob2bquatavikDiscountServer,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("partnerCode", partnerCode);
        urlBuilder.Add("contractCode", contractCode);
        // docDate is nullable. A null date is still handed to UrlQuery, which decides how it is
        // written.
        urlBuilder.Add("docDate", docDate);
        // The flag's key is connectTob2bquatavikDiscountServer, spelled exactly as in the
        // parameter.
        urlBuilder.Add("connectTob2bquatavikDiscountServer", connectTob2bquatavikDiscountServer);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/BonusCardValidation", urlBuilder);
        // Only a bool comes back.
        return _client.ExecuteAsync<bool>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> GetPriceTypeRoungDgr </summary>
    public string GetPriceTypeRoungDgr(string priceType)
    {
        // Waits on GetPriceTypeRoungDgrAsync.
        return AsyncHelper.RunSync(async () => await GetPriceTypeRoungDgrAsync(priceType));
    }

    /// <summary> GetPriceTypeRoungDgr </summary>
    public Task<string> GetPriceTypeRoungDgrAsync(string priceType,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // The price type code is the only query value.
        urlBuilder.Add("priceType", priceType);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/PriceTypeRoungDgr", urlBuilder);
        // The value is returned as a string, not a number, so any parsing is left to the caller.
        return _client.ExecuteAsync<string>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> GetMTFromMapping </summary>
    public PartnersGoodsDataProvider.DataRow GetMTFromMapping(int partId, string partMTCode, string unitName)
    {
        // Sync form of the mapping lookup.
        return AsyncHelper.RunSync(async () => await GetMTFromMappingAsync(partId, partMTCode, unitName));
    }

    /// <summary> GetMTFromMapping </summary>
    public Task<PartnersGoodsDataProvider.DataRow> GetMTFromMappingAsync(int partId, string partMTCode, string unitName,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("partId", partId);
        urlBuilder.Add("partMTCode", partMTCode);
        // The partner id, the partner's goods code and the unit name together form the lookup.
        urlBuilder.Add("unitName", unitName);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/MTFromMapping", urlBuilder);
        // The reply is a PartnersGoodsDataProvider.DataRow.
        return _client.ExecuteAsync<PartnersGoodsDataProvider.DataRow>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Получение остатка по номенклатуре </summary>
    public decimal GetGoodAvailability(int goodId, string storage = "")
    {
        // storage defaults to an empty string on both methods and is forwarded.
        return AsyncHelper.RunSync(async () => await GetGoodAvailabilityAsync(goodId, storage));
    }

    /// <summary> Получение остатка по номенклатуре </summary>
    public Task<decimal> GetGoodAvailabilityAsync(
        int goodId,
        string storage = "",
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("goodId", goodId);
        // The empty default is still sent, so a call without a storage carries the key with an
        // empty value.
        urlBuilder.Add("storage", storage);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GoodAvailability", urlBuilder);
        // Returns the remaining quantity as a decimal.
        return _client.ExecuteAsync<decimal>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Цена и цена со скидкой прихода для данной МТ по данной единице, валюте, партнеру.
    /// Цена с базовой единицы МТ пересчитывается на данную единицу </summary>
    public MaterialIncomeDiscountPrices GetMTIncomePriceAndDiscountPrice(int mtId, string unitCode, Guid isn, string currCode, int partId, DateOnly date)
    {
        // Waits on GetMTIncomePriceAndDiscountPriceAsync.
        return AsyncHelper.RunSync(async () => await GetMTIncomePriceAndDiscountPriceAsync(mtId, unitCode, isn, currCode, partId, date));
    }

    /// <summary> Цена и цена со скидкой прихода для данной МТ по данной единице, валюте, партнеру.
    /// Цена с базовой единицы МТ пересчитывается на данную единицу </summary>
    public Task<MaterialIncomeDiscountPrices> GetMTIncomePriceAndDiscountPriceAsync(int mtId, string unitCode, Guid isn, string currCode, int partId, DateOnly date,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // The query is the same as in GetMTIncomeImportPriceAsync. Only the route and the reply
        // type differ.
        urlBuilder.Add("mtId", mtId);
        urlBuilder.Add("unitCode", unitCode);
        urlBuilder.Add("isn", isn);
        urlBuilder.Add("currCode", currCode);
        urlBuilder.Add("partId", partId);
        urlBuilder.Add("date", date);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetMTIncomePriceAndDiscountPrice", urlBuilder);
        // The reply is a MaterialIncomeDiscountPrices object holding both the price and the
        // discounted price.
        return _client.ExecuteAsync<MaterialIncomeDiscountPrices>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary>
    /// List form of GetMTIncomePriceAndDiscountPrice. A single request object goes out and a list
    /// of MaterialIncomeDiscountPrices comes back, waited on synchronously without a token.
    /// </summary>
    public List<MaterialIncomeDiscountPrices> GetMTIncomePriceAndDiscountPriceForList(MTIncomePriceAndDiscountPriceForListRequest request)
    {
        return AsyncHelper.RunSync(async () => await GetMTIncomePriceAndDiscountPriceForListAsync(request));
    }

    public Task<List<MaterialIncomeDiscountPrices>> GetMTIncomePriceAndDiscountPriceForListAsync(MTIncomePriceAndDiscountPriceForListRequest request,
        CancellationToken cancellationToken = default)
    {
        // There is no query: the path-only overload of CreateURLBuilder is used.
        var urlBuilder = _client.CreateURLBuilder("/api/CommonServices/GetMTIncomePriceAndDiscountPriceForList");
        // The request object becomes the POST body. A null request is handed to ExecuteAsync
        // unchanged.
        return _client.ExecuteAsync<List<MaterialIncomeDiscountPrices>>(HttpMethod.Post, urlBuilder.ToString(), cancellationToken, request);
    }

    /// <summary> Расчет мат-ой суммы продаж партнера </summary>
    public decimal GetMTSaleSumByPartner(bool getQty, SummaTypes summaType, SaleSumTypes saleSumType, int mtId, string mtGroup,
        DateOnly startDate, DateOnly endDate, int partId, bool getByDescr = false, string description = "", string segment = "",
        bool segmentNegation = false)
    {
        // Forwards all twelve arguments, including the defaulted ones, so the sync and async forms
        // send identical queries.
        return AsyncHelper.RunSync(async () => await GetMTSaleSumByPartnerAsync(getQty, summaType, saleSumType, mtId, mtGroup, startDate, endDate, partId, getByDescr, description, segment, segmentNegation));
    }

    /// <summary> Расчет мат-ой суммы продаж партнера </summary>
    public Task<decimal> GetMTSaleSumByPartnerAsync(bool getQty, SummaTypes summaType, SaleSumTypes saleSumType, int mtId, string mtGroup,
        DateOnly startDate, DateOnly endDate, int partId, bool getByDescr = false, string description = "", string segment = "",
        bool segmentNegation = false,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("getQty", getQty);
        // Both enums, summaType and saleSumType, are sent as integers.
        urlBuilder.Add("summaType", (int)summaType);
        urlBuilder.Add("saleSumType", (int)saleSumType);
        urlBuilder.Add("mtId", mtId);
        // mtGroup is sent alongside mtId. This method does not choose between them; the server
        // does.
        urlBuilder.Add("mtGroup", mtGroup);
        urlBuilder.Add("startDate", startDate);
        urlBuilder.Add("endDate", endDate);
        urlBuilder.Add("partId", partId);
        // Every optional argument is sent even at its default. A call that leaves them alone still
        // carries getByDescr false, an empty description, an empty segment and segmentNegation
        // false.
        urlBuilder.Add("getByDescr", getByDescr);
        urlBuilder.Add("description", description);
        urlBuilder.Add("segment", segment);
        urlBuilder.Add("segmentNegation", segmentNegation);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/MTSaleSumByPartner", urlBuilder);
        // Returns a decimal. It is a quantity or a sum depending on what getQty asks the server
        // for.
        return _client.ExecuteAsync<decimal>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Calculate discount by scale. Discount calculated by partners scale default </summary>
    public decimal CalculateDiscountByScale(decimal summa, string discountCode = "001")
    {
        // Waits on CalculateDiscountByScaleAsync and forwards the discount code, "001" unless the
        // caller gives another.
        return AsyncHelper.RunSync(async () => await CalculateDiscountByScaleAsync(summa, discountCode));
    }

    /// <summary> Calculate discount by scale. Discount calculated by partners scale default </summary>
    public Task<decimal> CalculateDiscountByScaleAsync(decimal summa, string discountCode = "001",
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // The amount is sent as a decimal. Its text form in the URL comes from UrlQuery.
        urlBuilder.Add("summa", summa);
        // The default discountCode "001" is declared on both methods. The sync one forwards its
        // own value, so both declarations must be kept equal.
        urlBuilder.Add("discountCode", discountCode);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/CalculateDiscountByScale", urlBuilder);
        // The discount comes back as a decimal.
        return _client.ExecuteAsync<decimal>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Внутренняя проверка правильности даты актуальности курса </summary>
    public bool InnerIsActualnessDateCorrect()
    {
        // Waits on the actualness check.
        return AsyncHelper.RunSync(async () => await InnerIsActualnessDateCorrectAsync());
    }

    /// <summary> Внутренняя проверка правильности даты актуальности курса </summary>
    public Task<bool> InnerIsActualnessDateCorrectAsync(
        CancellationToken cancellationToken = default)
    {
        // There are no arguments, so the path-only overload is used, as in GetServerDateAsync.
        var urlBuilder = _client.CreateURLBuilder("/api/CommonServices/InnerIsActualnessDateCorrect");
        // Returns only a bool.
        return _client.ExecuteAsync<bool>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }

    /// <summary>
    /// Выборка из строки накладной
    /// </summary>
    public DataFromInvoiceListRow GetDataFromInvoiceListRow(Guid iSN, int rowID)
    {
        // Waits on GetDataFromInvoiceListRowAsync.
        return AsyncHelper.RunSync(async () => await GetDataFromInvoiceListRowAsync(iSN, rowID));
    }

    /// <summary>
    /// Выборка из строки накладной
    /// </summary>
    public Task<DataFromInvoiceListRow> GetDataFromInvoiceListRowAsync(Guid iSN, int rowID,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // The key iSN keeps the parameter's capitalization. It has to match the server's name.
        urlBuilder.Add("iSN", iSN);
        // rowID picks the row inside the document named by iSN.
        urlBuilder.Add("rowID", rowID);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetDataFromInvoiceListRow", urlBuilder);
        // The reply is a DataFromInvoiceListRow object.
        return _client.ExecuteAsync<DataFromInvoiceListRow>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Расчет средневзвешенной себестоимости (для услуг без обработки) </summary>
    public decimal GetSelfCostsSummByDocMTAndRow(Guid isn, int mtId, int rowID, bool isMTMoveDoc)
    {
        // Waits on the self-cost request.
        return AsyncHelper.RunSync(async () => await GetSelfCostsSummByDocMTAndRowAsync(isn, mtId, rowID, isMTMoveDoc));
    }

    /// <summary> Расчет средневзвешенной себестоимости (для услуг без обработки) </summary>
    public Task<decimal> GetSelfCostsSummByDocMTAndRowAsync(Guid isn, int mtId, int rowID, bool isMTMoveDoc,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("isn", isn);
        urlBuilder.Add("mtId", mtId);
        urlBuilder.Add("rowID", rowID);
        // isMTMoveDoc is sent with the other three values. The flag only changes what the server
        // is asked.
        urlBuilder.Add("isMTMoveDoc", isMTMoveDoc);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/SelfCostsSummByDocMTAndRow", urlBuilder);
        // Returns the computed sum as a decimal. The averaging happens on the server.
        return _client.ExecuteAsync<decimal>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Получение сумм последней закупки </summary>
    public CostAmountsFromLastPurchase GetCostAmountsFromLastPurchase(int mtID, DateOnly date)
    {
        // Waits on GetCostAmountsFromLastPurchaseAsync.
        return AsyncHelper.RunSync(async () => await GetCostAmountsFromLastPurchaseAsync(mtID, date));
    }

    /// <summary> Получение сумм последней закупки </summary>
    public Task<CostAmountsFromLastPurchase> GetCostAmountsFromLastPurchaseAsync(int mtID, DateOnly date,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("mtID", mtID);
        // The date limits which purchase counts as the last one. The choice is made on the server.
        urlBuilder.Add("date", date);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetCostAmountsFromLastPurchase", urlBuilder);
        // The reply is a CostAmountsFromLastPurchase object.
        return _client.ExecuteAsync<CostAmountsFromLastPurchase>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary>
    /// Возвращает текущую расчетную сумму остатка и текущее расчетное кол-во остатка
    /// </summary>
    public MTStateForAvgPrimeCostForming GetMTCurrentStateForAvgPrimeCostForming(int mtID, DateOnly date)
    {
        // Waits on the current-state request.
        return AsyncHelper.RunSync(async () => await GetMTCurrentStateForAvgPrimeCostFormingAsync(mtID, date));
    }

    /// <summary>
    /// Возвращает текущую расчетную сумму остатка и текущее расчетное кол-во остатка
    /// </summary>
    public Task<MTStateForAvgPrimeCostForming> GetMTCurrentStateForAvgPrimeCostFormingAsync(int mtID, DateOnly date,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("mtID", mtID);
        // The MT id and the date are the only inputs.
        urlBuilder.Add("date", date);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetMTCurrentStateForAvgPrimeCostForming", urlBuilder);
        // Returns an MTStateForAvgPrimeCostForming holding the remaining sum and quantity.
        return _client.ExecuteAsync<MTStateForAvgPrimeCostForming>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary>
    /// ExistInHIOrSales
    /// </summary>
    public bool ExistInHIOrSales(int mtId, string type)
    {
        // This method has no async form. It builds the query itself and waits on ExecuteAsync
        // through RunSync, with no token.
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("mtId", mtId);
        // type is sent as a plain string. It is not checked here.
        urlBuilder.Add("type", type);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/ExistInHIOrSales", urlBuilder);
        // RunSync receives the ExecuteAsync task directly, not an async lambda, and returns its
        // bool.
        return AsyncHelper.RunSync(() => _client.ExecuteAsync<bool>(HttpMethod.Get, urlBuilder_.ToString()));
    }

    /// <summary>
    /// ExistInPrices
    /// </summary>
    public bool ExistInPrices(int mtId, string qntUnit, bool throwError = true)
    {
        // This method has no async form and takes no token.
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("mtId", mtId);
        urlBuilder.Add("qntUnit", qntUnit);
        // throwError defaults to true and is sent as a query value. This method does no checking
        // of its own; the flag only tells the server how to respond.
        urlBuilder.Add("throwError", throwError);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/ExistInPrices", urlBuilder);
        // Returns the server's bool by waiting on ExecuteAsync.
        return AsyncHelper.RunSync(() => _client.ExecuteAsync<bool>(HttpMethod.Get, urlBuilder_.ToString()));
    }

    /// <summary>
    /// GetPartyBaseRowForAverage
    /// </summary>
    public Guid GetPartyBaseRowForAverage(int mtId)
    {
        // This method has no async form. The MT id is the only input.
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("mtId", mtId);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetPartyBaseRowForAverage", urlBuilder);
        // The reply is read as a Guid.
        return AsyncHelper.RunSync(() => _client.ExecuteAsync<Guid>(HttpMethod.Get, urlBuilder_.ToString()));
    }

    /// <summary>
    /// ExistInMTComplects
    /// </summary>
    public bool ExistInMTComplects(int mtId, string qntUnit)
    {
        // This method has no async form and takes no token.
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("mtId", mtId);
        urlBuilder.Add("qntUnit", qntUnit);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/ExistInMTComplects", urlBuilder);
        // Returns whether the server finds the MT and unit among complects.
        return AsyncHelper.RunSync(() => _client.ExecuteAsync<bool>(HttpMethod.Get, urlBuilder_.ToString()));
    }

    /// <summary>
    /// CheckUserCardsForUnique
    /// </summary>
    public void CheckUserCardsForUnique(string userCardNumber, int userId, bool isForEdit)
    {
        // This method returns nothing and has no async form.
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("userCardNumber", userCardNumber);
        urlBuilder.Add("userId", userId);
        // isForEdit is sent so the server can tell editing an existing user's card from adding a
        // new one.
        urlBuilder.Add("isForEdit", isForEdit);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/CheckUserCardsForUnique", urlBuilder);
        // The non-generic ExecuteAsync is used, so there is no reply value to read. The caller
        // learns only how that call completes.
        AsyncHelper.RunSync(() => _client.ExecuteAsync(HttpMethod.Get, urlBuilder_.ToString()));
    }

    /// <summary>
    /// CheckEmployeeCardForUnique
    /// </summary>
    public void CheckEmployeeCardForUnique(string employeeCard, int userId, bool isForEdit)
    {
        // Same shape as CheckUserCardsForUnique, for an employee card.
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("employeeCard", employeeCard);
        urlBuilder.Add("userId", userId);
        urlBuilder.Add("isForEdit", isForEdit);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/CheckEmployeeCardForUnique", urlBuilder);
        // No reply value is read; the caller only waits for completion.
        AsyncHelper.RunSync(() => _client.ExecuteAsync(HttpMethod.Get, urlBuilder_.ToString()));
    }

    /// <summary>
    /// CheckDiscountCardForUnique
    /// </summary>
    public void CheckDiscountCardForUnique(string discountCard, short partnerId, string contract, bool isForEdit)
    {
        // partnerId is a short here, while the other partner ids in this class are int. An int id
        // needs an explicit cast, which wraps silently in an unchecked context if the value is
        // outside the range of short.
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("discountCard", discountCard);
        urlBuilder.Add("partnerId", partnerId);
        urlBuilder.Add("contract", contract);
        // isForEdit is forwarded so the server can treat the card being edited differently.
        urlBuilder.Add("isForEdit", isForEdit);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/CheckDiscountCardForUnique", urlBuilder);
        // The call only waits for completion; no value is read.
        AsyncHelper.RunSync(() => _client.ExecuteAsync(HttpMethod.Get, urlBuilder_.ToString()));
    }

    /// <summary>
    /// Есть ли избранные МТ
    /// </summary>
    public bool FavoriteMTsExists(int userId)
    {
        // Waits on FavoriteMTsExistsAsync.
        return AsyncHelper.RunSync(async () => await FavoriteMTsExistsAsync(userId));
    }

    /// <summary>
    /// Есть ли избранные МТ
    /// </summary>
    public async Task<bool> FavoriteMTsExistsAsync(int userId, CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // The user id is the only input.
        urlBuilder.Add("userId", userId);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/FavoriteMTsExists", urlBuilder);
        // Awaited, so errors from building the request come back through the task.
        return await _client.ExecuteAsync<bool>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary>
    /// CalculateBonusByScale
    /// </summary>
    public decimal CalculateBonusByScale(string bonusType, decimal summa)
    {
        // Sync form. The argument order is bonus type first, then amount.
        return AsyncHelper.RunSync(async () => await CalculateBonusByScaleAsync(bonusType, summa));
    }

    /// <summary>
    /// CalculateBonusByScale
    /// </summary>
    public async Task<decimal> CalculateBonusByScaleAsync(string bonusType, decimal summa, CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("bonusType", bonusType);
        // The amount is sent as a decimal. Its text form comes from UrlQuery.
        urlBuilder.Add("summa", summa);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/CalculateBonusByScale", urlBuilder);
        // Awaited. Returns the bonus as a decimal.
        return await _client.ExecuteAsync<decimal>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> GetNextDocumentByOrderNumber </summary>
    public Guid? GetNextDocumentByOrderNumber(int orderNumber, DateOnly docDate, bool direction, Guid ignoreISN)
    {
        // Waits on GetNextDocumentByOrderNumberAsync.
        return AsyncHelper.RunSync(async () => await GetNextDocumentByOrderNumberAsync(orderNumber, docDate, direction, ignoreISN));
    }

    /// <summary> GetNextDocumentByOrderNumber </summary>
    public Task<Guid?> GetNextDocumentByOrderNumberAsync(int orderNumber, DateOnly docDate, bool direction, Guid ignoreISN,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("orderNumber", orderNumber);
        urlBuilder.Add("docDate", docDate);
        // The bool direction picks which way the server searches from orderNumber.
        urlBuilder.Add("direction", direction);
        // ignoreISN is sent so the server can leave that document out of the search, typically the
        // one being edited.
        urlBuilder.Add("ignoreISN", ignoreISN);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetNextDocumentByOrderNumber", urlBuilder);
        // The reply type is Guid?, so it may carry no document. Callers should check HasValue
        // before using it.
        return _client.ExecuteAsync<Guid?>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> GetDocumentByOrderNumber </summary>
    public Guid? GetDocumentByOrderNumber(int orderNumber, DateOnly docDate, Guid ignoreISN)
    {
        // Waits on GetDocumentByOrderNumberAsync.
        return AsyncHelper.RunSync(async () => await GetDocumentByOrderNumberAsync(orderNumber, docDate, ignoreISN));
    }

    /// <summary> GetDocumentByOrderNumber </summary>
    public Task<Guid?> GetDocumentByOrderNumberAsync(int orderNumber, DateOnly docDate, Guid ignoreISN,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("orderNumber", orderNumber);
        urlBuilder.Add("docDate", docDate);
        // The same lookup as the next-document call, but without a direction.
        urlBuilder.Add("ignoreISN", ignoreISN);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetDocumentByOrderNumber", urlBuilder);
        // The reply is also a nullable Guid.
        return _client.ExecuteAsync<Guid?>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> GetBasedOvExpenseISNList </summary>
    public List<Guid> GetBasedOvExpenseISNList(Guid mtIncomeISN)
    {
        // Waits on the list request.
        return AsyncHelper.RunSync(async () => await GetBasedOvExpenseISNListAsync(mtIncomeISN));
    }

    /// <summary> GetBasedOvExpenseISNList </summary>
    public Task<List<Guid>> GetBasedOvExpenseISNListAsync(Guid mtIncomeISN,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // The ISN of the income document is the only input.
        urlBuilder.Add("mtIncomeISN", mtIncomeISN);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetBasedOvExpenseISNList", urlBuilder);
        // Returns a list of Guids, which may be empty.
        return _client.ExecuteAsync<List<Guid>>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Get documents by order number </summary>
    public List<DocumentDayOrder> GetDocumentsByOrderNumbers(int orderNumber, DateOnly docDate, bool direction, Guid ignoreISN)
    {
        // Waits on GetDocumentsByOrderNumbersAsync.
        return AsyncHelper.RunSync(async () => await GetDocumentsByOrderNumbersAsync(orderNumber, docDate, direction, ignoreISN));
    }

    /// <summary> Get documents by order number </summary>
    public Task<List<DocumentDayOrder>> GetDocumentsByOrderNumbersAsync(int orderNumber, DateOnly docDate, bool direction, Guid ignoreISN,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("orderNumber", orderNumber);
        urlBuilder.Add("docDate", docDate);
        urlBuilder.Add("direction", direction);
        // Same four arguments as GetNextDocumentByOrderNumberAsync.
        urlBuilder.Add("ignoreISN", ignoreISN);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetDocumentsByOrderNumbers", urlBuilder);
        // Unlike GetNextDocumentByOrderNumberAsync, the reply is a list of DocumentDayOrder
        // instead of one nullable ISN.
        return _client.ExecuteAsync<List<DocumentDayOrder>>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Изменение номера документа по ISN </summary>
    public void ChangeDocumentOrderNumber(Guid isn, int orderNumber, bool updateMaxOrderNum = true)
    {
        // This method has no async form and takes no token.
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("isn", isn);
        urlBuilder.Add("orderNumber", orderNumber);
        // updateMaxOrderNum defaults to true and is always sent with the ISN and the new number.
        urlBuilder.Add("updateMaxOrderNum", updateMaxOrderNum);

        // The request is a GET with all three values in the query; there is no body.
        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/ChangeDocumentOrderNumber", urlBuilder);
        // The non-generic ExecuteAsync is used, so nothing is read back.
        AsyncHelper.RunSync(() => _client.ExecuteAsync(HttpMethod.Get, urlBuilder_.ToString()));
    }

    /// <summary> GetPreviousFreeOrderNumber </summary>
    public int GetPreviousFreeOrderNumber(Guid isn, int orderNumber, DateOnly docDate)
    {
        // Waits on GetPreviousFreeOrderNumberAsync.
        return AsyncHelper.RunSync(async () => await GetPreviousFreeOrderNumberAsync(isn, orderNumber, docDate));
    }

    /// <summary> GetPreviousFreeOrderNumber </summary>
    public Task<int> GetPreviousFreeOrderNumberAsync(Guid isn, int orderNumber, DateOnly docDate,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("isn", isn);
        urlBuilder.Add("orderNumber", orderNumber);
        // Takes the same three values as GetNextFreeOrderNumberAsync. Only the route differs.
        urlBuilder.Add("docDate", docDate);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetPreviousFreeOrderNumber", urlBuilder);
        // Returns the number as an int.
        return _client.ExecuteAsync<int>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> GetNextFreeOrderNumber </summary>
    public int GetNextFreeOrderNumber(Guid isn, int orderNumber, DateOnly docDate)
    {
        // Waits on GetNextFreeOrderNumberAsync.
        return AsyncHelper.RunSync(async () => await GetNextFreeOrderNumberAsync(isn, orderNumber, docDate));
    }

    /// <summary> GetNextFreeOrderNumber </summary>
    public Task<int> GetNextFreeOrderNumberAsync(Guid isn, int orderNumber, DateOnly docDate,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("isn", isn);
        urlBuilder.Add("orderNumber", orderNumber);
        // isn is sent so the server can treat the current document's own number separately.
        urlBuilder.Add("docDate", docDate);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetNextFreeOrderNumber", urlBuilder);
        // Returns the number as an int.
        return _client.ExecuteAsync<int>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> SetCompanyData </summary>
    public void SetCompanyData(string cashDeskcode, string taxCode, string companyName, string companyAddress, string ecrCrn)
    {
        // RunSync is used with a task that carries no value, only to wait for completion.
        AsyncHelper.RunSync(async () => await SetCompanyDataAsync(cashDeskcode, taxCode, companyName, companyAddress, ecrCrn));
    }

    /// <summary> SetCompanyData </summary>
    public Task SetCompanyDataAsync(string cashDeskcode, string taxCode, string companyName, string companyAddress, string ecrCrn,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // All five values go into the query, even though this request is a POST; no body is sent.
        urlBuilder.Add("cashDeskcode", cashDeskcode);
        urlBuilder.Add("taxCode", taxCode);
        urlBuilder.Add("companyName", companyName);
        urlBuilder.Add("companyAddress", companyAddress);
        urlBuilder.Add("ecrCrn", ecrCrn);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/SetCompanyData", urlBuilder);
        // Returns the task of the non-generic ExecuteAsync, so callers only wait for completion.
        return _client.ExecuteAsync(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary>
    /// Получение остатка и оборота по бонусовым картам - Remainder and turnover of bonus cards
    /// </summary>
    public List<BonusSumsComparisonDataRow> GetBonusCardsRemAndTurn(string cardNumber)
    {
        // Waits on GetBonusCardsRemAndTurnAsync.
        return AsyncHelper.RunSync(async () => await GetBonusCardsRemAndTurnAsync(cardNumber));
    }

    /// <summary>
    /// Получение остатка и оборота по бонусовым картам - Remainder and turnover of bonus cards
    /// </summary>
    public Task<List<BonusSumsComparisonDataRow>> GetBonusCardsRemAndTurnAsync(string cardNumber,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // The card number goes in the query and no body is sent, though the method is POST.
        urlBuilder.Add("cardNumber", cardNumber);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetBonusCardsRemAndTurn", urlBuilder);
        // Returns a list of BonusSumsComparisonDataRow, which may be empty.
        return _client.ExecuteAsync<List<BonusSumsComparisonDataRow>>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Возвращается оборот по бонусам от выбранного партнера по договору за кассовую смену </summary>
    public BonusTurnRow GetPartnerBonusCardTurnByCashierShift(int partnerID, string contractCode, string cashDeskCode, string shiftNumber)
    {
        // Waits on the shift-turn request.
        return AsyncHelper.RunSync(async () => await GetPartnerBonusCardTurnByCashierShiftAsync(partnerID, contractCode, cashDeskCode, shiftNumber));
    }

    /// <summary> Возвращается оборот по бонусам от выбранного партнера по договору за кассовую смену </summary>
    public Task<BonusTurnRow> GetPartnerBonusCardTurnByCashierShiftAsync(int partnerID, string contractCode, string cashDeskCode, string shiftNumber,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("partnerID", partnerID);
        urlBuilder.Add("contractCode", contractCode);
        // The key here is cashDeskCode, unlike the cashDaskCode key used by the two shift calls
        // above.
        urlBuilder.Add("cashDeskCode", cashDeskCode);
        urlBuilder.Add("shiftNumber", shiftNumber);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetPartnerBonusCardTurnByCashierShift", urlBuilder);
        // POST with everything in the query. The reply is a BonusTurnRow.
        return _client.ExecuteAsync<BonusTurnRow>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Edits the discount server data. </summary>
    public bool EditDiscountServerData(int partID, string contractCode, bool exportedToDiscountServer)
    {
        // Waits on EditDiscountServerDataAsync.
        return AsyncHelper.RunSync(async () => await EditDiscountServerDataAsync(partID, contractCode, exportedToDiscountServer));
    }

    /// <summary> Edits the discount server data. </summary>
    public Task<bool> EditDiscountServerDataAsync(int partID, string contractCode, bool exportedToDiscountServer,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("partID", partID);
        urlBuilder.Add("contractCode", contractCode);
        // exportedToDiscountServer is the value to store for the partner and contract.
        urlBuilder.Add("exportedToDiscountServer", exportedToDiscountServer);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/EditDiscountServerData", urlBuilder);
        // POST without a body. The server's bool is returned.
        return _client.ExecuteAsync<bool>(HttpMethod.Post, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> GetUserIdByCardNumber </summary>
    public int GetUserIdByCardNumber(string cardNumber)
    {
        // This method has no async form. The card number is the only input.
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("cardNumber", cardNumber);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetUserIdByCardNumber", urlBuilder);
        // Calls the client's blocking Execute directly, as ExistPostponedSaleDocsWithCashierShift
        // does.
        return _client.Execute<int>(HttpMethod.Get, urlBuilder_.ToString());
    }

    /// <summary> GetAvailableCashesDelimited </summary>
    public string GetAvailableCashesDelimited()
    {
        // Waits on GetAvailableCashesDelimitedAsync.
        return AsyncHelper.RunSync(async () => await GetAvailableCashesDelimitedAsync());
    }

    /// <summary> GetAvailableCashesDelimited </summary>
    public Task<string> GetAvailableCashesDelimitedAsync(
        CancellationToken cancellationToken = default)
    {
        // There are no arguments, so the path-only overload is used.
        var urlBuilder = _client.CreateURLBuilder("/api/CommonServices/AvailableCashesDelimited");
        // The codes come back as one string. Splitting it, and the delimiter, are left to the
        // caller.
        return _client.ExecuteAsync<string>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }

    /// <summary> Gets the available storages delimited. </summary>
    public string GetAvailableStoragesDelimited(bool isViewAccess = true)
    {
        // isViewAccess defaults to true here, while IsStorageAvailable defaults it to false. Calls
        // that rely on the defaults ask different questions.
        return AsyncHelper.RunSync(async () => await GetAvailableStoragesDelimitedAsync(isViewAccess));
    }

    /// <summary> Gets the available storages delimited. </summary>
    public Task<string> GetAvailableStoragesDelimitedAsync(bool isViewAccess = true,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // The flag is the only query value.
        urlBuilder.Add("isViewAccess", isViewAccess);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/AvailableStoragesDelimited", urlBuilder);
        // The result is a single string like GetAvailableCashesDelimited, so splitting is left to
        // the caller.
        return _client.ExecuteAsync<string>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Получение списка isn'ов МТ документов с указанным номером чека </summary>
    public List<Guid> GetDocISNByECRN(string ecrCheckNum, DateOnly endDate, short docType)
    {
        // Waits on GetDocISNByECRNAsync.
        return AsyncHelper.RunSync(async () => await GetDocISNByECRNAsync(ecrCheckNum, endDate, docType));
    }

    /// <summary> Получение списка isn'ов МТ документов с указанным номером чека </summary>
    public Task<List<Guid>> GetDocISNByECRNAsync(string ecrCheckNum, DateOnly endDate, short docType,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        urlBuilder.Add("ecrCheckNum", ecrCheckNum);
        urlBuilder.Add("endDate", endDate);
        // The short docType is widened to int before it is added. The numeric value is the same.
        urlBuilder.Add("docType", (int)docType);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/GetDocISNByECRN", urlBuilder);
        // Returns a list of document ISNs, which may be empty.
        return _client.ExecuteAsync<List<Guid>>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Проверка на движения по банковскому счету  </summary>
    public bool CheckEntriesExistenceByBank(string accBankCode)
    {
        // Waits on the bank-account check.
        return AsyncHelper.RunSync(async () => await CheckEntriesExistenceByBankAsync(accBankCode));
    }

    /// <summary> Проверка на движения по банковскому счету  </summary>
    public Task<bool> CheckEntriesExistenceByBankAsync(string accBankCode,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // The bank account code is the only input.
        urlBuilder.Add("accBankCode", accBankCode);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/CheckEntriesExistenceByBank", urlBuilder);
        // Returns only a bool.
        return _client.ExecuteAsync<bool>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }

    /// <summary> Есть ли вообще в базе документ данного типа </summary>
    public bool ExistAnyDocByType(short docType)
    {
        // Waits on ExistAnyDocByTypeAsync.
        return AsyncHelper.RunSync(async () => await ExistAnyDocByTypeAsync(docType));
    }

    /// <summary> Есть ли вообще в базе документ данного типа </summary>
    public Task<bool> ExistAnyDocByTypeAsync(short docType,
        CancellationToken cancellationToken = default)
    {
        var urlBuilder = new UrlQuery();
        // As in GetDocISNByECRNAsync, the short docType is widened to int without changing its
        // value.
        urlBuilder.Add("docType", (int)docType);

        var urlBuilder_ = _client.CreateURLBuilder("/api/CommonServices/ExistAnyDocByType", urlBuilder);
        // The bool says only whether at least one document of the type exists.
        return _client.ExecuteAsync<bool>(HttpMethod.Get, urlBuilder_.ToString(), cancellationToken);
    }
}
