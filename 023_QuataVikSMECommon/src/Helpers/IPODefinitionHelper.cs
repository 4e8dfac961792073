/*
 * Declares two queries, each returning type codes as a list of short values.
 */
namespace QuataVik.SME.Common.Helpers;

public interface IPODefinitionHelper{
	List<short> GetExchangableDirectoryTypes();
	List<short> GetLoggablePOTypes();
}
