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
	// The other products of the shared UI core compare against these; this program never runs as them.
	AB_B = 9, APraatoHrah = 10, AccessManagement = 11, AccountingSystemUserConsole = 12, Admin = 13,
	App = 14, Bank = 15, Banker_LF = 16, Budget = 17, BusinessProcess = 18, CB = 19, CMS = 20,
	ClientServer = 21, CloudSaaS = 22, Convert = 23, Debet = 24, Diler = 25, FMU = 26, Hrahatvak = 27,
	IIS_PCRS = 28, Instalment = 29, Invoices = 30, Job = 31, Local = 32, OBA = 33, OneTime = 34,
	PaymentKiosk = 35, Payroll = 36, PurchaseManagement = 37, Purchases = 38, QuataVik = 39,
	ResidentialService = 40, Restaurant = 41, SME = 42, SOLVIBEX = 43, Server = 44, ServerDB = 45,
	Service = 46, ShopAccount = 47, StudAdmin = 48, TAdmin = 49, TariffRegulation = 50,
	TaxMarketPlace = 51, TradeUI = 52, Warehouse = 53, Wellness = 54,
}
