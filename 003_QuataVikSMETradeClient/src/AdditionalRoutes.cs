using QuataVik.SME.Client;
using QuataVik.SME.Client.Models;
using QuataVik.SME.Common.Models;
using System.Net.Http;
using System.Text;

namespace QuataVik.SME.Trade.Client;

/// <summary>
/// Builds Additional controller URLs on the shared client; each sync method blocks on its async
/// twin through AsyncHelper.RunSync.
/// </summary>
public class AdditionalRoutes
{
    private readonly TradeClient client;

    internal AdditionalRoutes(TradeClient client)
    {
        this.client = client;
    }


    /// <summary>
    /// Возвращает эскиз ТМЦ по его ID и единице числа измерения
    /// </summary>
    public Task<byte[]> GetMTImageAsync(int mtID, string qntUnit, int? userId = null, CancellationToken cancellationToken = default)
    {
        UrlQuery query = new();
        query.Add("mtID", mtID);
        // The third argument false differs from the other parameters here; how it changes the
        // query depends on UrlQuery.Add.
        query.Add("qntUnit", qntUnit, false);
        // A null userId is passed to UrlQuery as is, so the request can be sent without a user.
        query.Add("userId", userId);

        StringBuilder urlBuilder = client.CreateURLBuilder("/api/Additional/GetGoodImage", query);

        // The thumbnail comes back as raw bytes, so any image decoding is left to the caller.
        return client.ExecuteAsync<byte[]>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }

    /// <summary>
    /// Возвращает эскиз ТМЦ по его ID и единице числа измерения
    /// </summary>
    public byte[] GetMTImage(int mtID, string qntUnit, int? userId = null)
    {
        // The sync wrapper takes no token, so a blocked call cannot be cancelled from here.
        return AsyncHelper.RunSync(async () => await GetMTImageAsync(mtID, qntUnit, userId));
    }


    /// <summary>
    /// Возвращает список состояний документа
    /// </summary>
    public Task<List<CodeName>> GetDocumentStates(CancellationToken cancellationToken)
    {
        // The query stays empty; it is built only so the URL builder gets the same input as the
        // other routes.
        UrlQuery query = new();
        StringBuilder urlBuilder = client.CreateURLBuilder("/api/Additional/GetDocumentStates", query);

        return client.ExecuteAsync<List<CodeName>>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }


    /// <summary>
    /// Возвращает основную информацию о документе закупки или продажи для предварительного просмотра
    /// </summary>
    public Task<DocInfoForPreview?> GetDocInfoForPreviewAsync(Guid docISN, CancellationToken cancellationToken = default)
    {
        UrlQuery query = new();
        query.Add("docISN", docISN);

        StringBuilder urlBuilder = client.CreateURLBuilder("/api/Additional/DocInfoForPreview", query);

        // The result is nullable, so callers must handle a document without preview data.
        return client.ExecuteAsync<DocInfoForPreview>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }

    /// <summary>
    /// Меняет положения двух ТМЦ в списке запрошенных ТМЦ
    /// </summary>
    public void SwapTwoMTs(int userID, int orderNum1, int orderNum2, CancellationToken cancellationToken = default)
    {
        // The token is passed through, unlike the sync thumbnail and partner wrappers.
        AsyncHelper.RunSync(async () => await SwapTwoMTsAsync(userID, orderNum1, orderNum2, cancellationToken));
    }

    /// <summary>
    /// Меняет положения двух ТМЦ в списке запрошенных ТМЦ
    /// </summary>
    public async Task SwapTwoMTsAsync(int userID, int orderNum1, int orderNum2, CancellationToken cancellationToken = default)
    {
        UrlQuery query = new();
        query.Add("userID", userID);
        query.Add("orderNum1", orderNum1);
        query.Add("orderNum2", orderNum2);

        StringBuilder urlBuilder = client.CreateURLBuilder("/api/Additional/SwapTwoMTs", query);

        // The swap changes server state yet goes out as GET, so the server keeps no record of
        // which pair was swapped by repeating it; calling twice swaps back.
        await client.ExecuteAsync(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }


    /// <summary>
    /// Меняет положения двух групп в группах избранного
    /// </summary>
    public void SwapTwoFavGroups(int userID, int orderNum1, int orderNum2, CancellationToken cancellationToken = default)
    {
        AsyncHelper.RunSync(async () => await SwapTwoFavGroupsAsync(userID, orderNum1, orderNum2, cancellationToken));
    }

    /// <summary>
    /// Меняет положения двух групп в группах избранного
    /// </summary>
    public async Task SwapTwoFavGroupsAsync(int userID, int orderNum1, int orderNum2, CancellationToken cancellationToken = default)
    {
        UrlQuery query = new();
        query.Add("userID", userID);
        query.Add("orderNum1", orderNum1);
        query.Add("orderNum2", orderNum2);

        StringBuilder urlBuilder = client.CreateURLBuilder("/api/Additional/SwapTwoFavGroups", query);

        // A second identical call swaps the two groups back, so retries are not harmless.
        await client.ExecuteAsync(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }

    /// <summary>
    /// Проверяет существование партнера с кодом, ИНН и/или серией и номером паспорта и если находится - возвращает его атрибуты
    /// </summary>
    public List<string> ExistPartnerWithSamePropertiesMsg(string? code, string? taxCode, string? passportNum)
    {
        // Blocks the calling thread and passes no cancellation token.
        return AsyncHelper.RunSync(async () => await ExistPartnerWithSamePropertiesMsgAsync(code, taxCode, passportNum));
    }

    /// <summary>
    /// Проверяет существование партнера с кодом, ИНН и/или серией и номером паспорта и если находится - возвращает его атрибуты
    /// </summary>
    public async Task<List<string>> ExistPartnerWithSamePropertiesMsgAsync(string? code, string? taxCode, string? passportNum, CancellationToken cancellationToken = default)
    {
        UrlQuery query = new();
        // Any of the three values may be null, so the check can run on code, tax code or passport
        // number alone.
        query.Add("code", code, false);
        query.Add("taxCode", taxCode, false);
        query.Add("passportNum", passportNum, false);

        StringBuilder urlBuilder = client.CreateURLBuilder("/api/Additional/ExistPartnerWithSamePropertiesMsg", query);

        // Each string is one attribute message of a matching partner; the list is empty when no
        // partner matches.
        return await client.ExecuteAsync<List<string>>(HttpMethod.Get, urlBuilder.ToString(), cancellationToken);
    }

}
