/*
 * Declares a contract exposing a filter key and a filter path, both as untyped objects.
 */
namespace QuataVik.SME.Trade.Client.Data;

public interface IFilterKey
{
  public object FilterKey { get; }
  public object FilterPath { get; }
}
