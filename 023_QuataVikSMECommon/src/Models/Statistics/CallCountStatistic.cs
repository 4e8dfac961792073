/*
 * Stores a call count tagged with an Id, a type, a key and its caption, a DateOnly day and a cloud
 * user id. The full constructor sets every property from the parameter of the same name, while the
 * parameterless one leaves all of them at their defaults.
 */
namespace QuataVik.SME.Common.Models.Statistics;

public class CallCountStatistic
{
    public CallCountStatistic() { }

    public CallCountStatistic(Guid id, string type, string key, string keyCaption, int count, DateOnly date, int cloudUserId)
    {
        Id = id;
        Type = type;
        Key = key;
        KeyCaption = keyCaption;
        Count = count;
        Date = date;
        CloudUserId = cloudUserId;
    }

    public Guid Id { get; set; }

    public string Type { get; set; }

    public string Key { get; set; }

    public string KeyCaption { get; set; }

    public int Count { get; set; }

    public DateOnly Date { get; set; }

    public int CloudUserId { get; set; }
}
