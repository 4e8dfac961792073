/*
 * Request form of a timed call, without the date and cloud user fields of CallDurationStatistic.
 * Its two constructors differ only in where the Id comes from: the caller passes it, or a new one
 * is generated.
 */
namespace QuataVik.SME.Common.Models.Statistics;

public class CallDurationStatisticStoreRequest
{
    public CallDurationStatisticStoreRequest() { }

    public CallDurationStatisticStoreRequest(string type, string key, string keyCaption, Guid id, double durationInS, string data = null, int? rowCount = null)
    {
        Id = id;
        Type = type;
        Key = key;
        KeyCaption = keyCaption;
        DurationInS = durationInS;
        // The optional data argument is stored in Body and defaults to null, as rowCount does.
        Body = data;
        RowCount = rowCount;
    }

    public CallDurationStatisticStoreRequest(string type, string key, string keyCaption, double durationInS, string data = null, int? rowCount = null)
    {
        // When no id is passed, each instance gets a fresh random Guid, so separately built
        // requests carry separate Ids.
        Id = Guid.NewGuid();
        Type = type;
        Key = key;
        KeyCaption = keyCaption;
        DurationInS = durationInS;
        Body = data;
        RowCount = rowCount;
    }

    public string Type { get; set; }

    public string Key { get; set; }

    public string KeyCaption { get; set; }

    public Guid Id { get; set; }

    public int? RowCount { get; set; }

    public double DurationInS { get; set; }

    public string Body { get; set; }
}
