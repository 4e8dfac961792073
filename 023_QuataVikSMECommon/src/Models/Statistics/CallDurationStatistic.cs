/*
 * Stores a timed call: type, key and caption, a Guid Id, the duration in seconds, an optional row
 * count, a text body, the day and the cloud user id.
 */
namespace QuataVik.SME.Common.Models.Statistics;

public class CallDurationStatistic
{
    public CallDurationStatistic() { }

    public CallDurationStatistic(Guid id, string type, string key, string keyCaption, double durationInS, string data, int? rowCount, DateOnly date, int cloudUserId)
    {
        Id = id;
        Type = type;
        Key = key;
        KeyCaption = keyCaption;
        DurationInS = durationInS;
        // The constructor's data parameter is stored in Body; no property named Data exists.
        Body = data;
        RowCount = rowCount;
        Date = date;
        CloudUserId = cloudUserId;
    }

    public string Type { get; set; }

    public string Key { get; set; }

    public string KeyCaption { get; set; }

    public Guid Id { get; set; }

    public int? RowCount { get; set; }

    public double DurationInS { get; set; }

    public string Body { get; set; }

    public DateOnly Date { get; set; }

    public int CloudUserId { get; set; }
}
