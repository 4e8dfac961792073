/*
 * Declares a contract exposing a filter key and a FilterMatched test that takes a key and a path.
 */
namespace QuataVik.SME.Trade.Client.Data
{
  public interface IMatchedFilterKey
  {
    public object FilterKey { get; }
    public bool FilterMatched(object key, object path);
  }
}
