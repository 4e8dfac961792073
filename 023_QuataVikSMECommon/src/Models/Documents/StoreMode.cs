/*
 * Store modes 1 to 5; no member is 0, so default(StoreMode) has no name.
 */
namespace QuataVik.SME.Common.Models.Documents;

public enum StoreMode : int {
	TimeStamp = 1,
	All = 2,
	WithRegenerateSystemEntriesOrDeleteEntries = 3,
	ReProcessingDoc = 4,
	AfterCallProcedure = 5
}
