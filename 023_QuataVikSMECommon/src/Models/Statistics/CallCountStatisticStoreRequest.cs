/*
 * Request form of a call count, holding only type, key, caption and count, without the Id, date
 * and cloud user that CallCountStatistic adds.
 */
namespace QuataVik.SME.Common.Models.Statistics;

public class CallCountStatisticStoreRequest
{
    public CallCountStatisticStoreRequest() { }

    public CallCountStatisticStoreRequest(string type, string key, string keyCaption, int count)
    {
        Type = type;

        Key = key;

        KeyCaption = keyCaption;

        Count = count;
    }

    public string Type { get; set; }

    public string Key { get; set; }

    public string KeyCaption { get; set; }

    public int Count { get; set; }
}
