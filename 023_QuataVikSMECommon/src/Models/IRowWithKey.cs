/*
 * Exposes a row's key as object, plus its code and name as strings.
 */
namespace QuataVik.SME.Common.Models;

public interface IRowWithKey {
	object GetKey();
	
	string GetCode();
	
	string GetName();
}
