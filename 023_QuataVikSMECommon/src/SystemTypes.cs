namespace QuataVik.SME.Common;

/// <summary>
/// Values are not in declaration order, and 4 is unused.
/// </summary>
public enum SystemTypes : short
{
	Accountant = 1, // Accountant
	Trade = 3, // Trade
	BookKeeper = 2, //BookKeeper
	MarketPlace = 5, // MarketPlace
	SalesManagement = 6,// SalesManagement
	InternetTradeAdmin = 7, // InternetTradeAdmin
	Cabinet = 8, // Cabinet
}
