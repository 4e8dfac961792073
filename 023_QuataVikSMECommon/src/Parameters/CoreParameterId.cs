/*
 * Names short parameter ids; IParametersService documents its Dictionary<short, string> keys as
 * these ids. The values are out of order and leave gaps, so the next free id cannot be read off
 * the last member.
 */
namespace QuataVik.SME.Common.Parameters;

public enum CoreParameterId : short{
	#region register
	VAT = 10,
	VATType = 344,
	/// <summary>
	/// DBVersion is 2, separate from DBVersionNew, which is 1000 in the user region.
	/// </summary>
	DBVersion = 2,
	CompanyName = 50,
	QuestWhenCloseWind = 35,
	TaxCode = 63,
	SpreadsheetMode = 350,
	FilterPopupModeExcel = 373,
	AutoFilterRowOldStyle = 378,
	DBExclusiveMode = 374,
	DBExclusiveModeMsg = 375,
	AutoBackUp = 21, // ==> to user CloudDB
	AutoBackUpInterval = 22, // ==> to user CloudDB
	BackUpPrompt = 23, // ==> to user CloudDB
	OnlineBackUp = 370,
	LocalBackUp = 371,
	LocalBackUpPath = 372,
	DropBoxAccountEMail = 376,
  DropBoxAccountToken = 377,
  UserAWPNavigatorName = 7010,
  UserCardNumber = 379,
  AllowOpFromHistoryPanel = 385,
  UseWindowsNotifications = 386,
	/// <summary>
	/// These reuse TimeoutType names, but TimeoutType's values 0 and 1 are not these ids.
	/// </summary>
	QueryTimeout = 387,
	ReportQueryTimeout = 388,
  #endregion
  // __NEW_PARAMETRS__
  #region user
  DBVersionNew = 1000, // ==> to global
  DBVersionChangeNum = 1001, // ==> to global
  IsBetaVersion = 1002, // ==> to global

  FavoriteItems = 6000, // ==> to global
  NavigatorState = 7000, // ==> to global
  
  /// <summary>
  /// 400 equals RangeStart.TemplateParamsOffset.
  /// </summary>
  DefaultTemplate = 400, // ==> to global
  
  KeepUICacheUpToDate = 1101, // ==> to global
  ImportExchangeRates = 219, // ==> to global
  StoreImagesLocal = 1004,
  SumPrecisionDigitsCount = 1005,
  QuantityPrecisionDigitsCount = 1006,
  UserPIN = 1007,
  CPACodesLastSyncDate = 1008,
  AutoSave = 1009,
  AutoSaveInterval = 1010,
  AllowEditCodeOfDirectories = 1011,
  EInvoicingTin = 1012,
  EInvoicingLogin = 1013,
  EInvoicingPassword = 1014,
  EInvoicingSaveUser = 1015,
  DemoModeDbSizeMB = 1016,
  NotificationsCheckInterval = 1017,
  BanksLastSyncDate = 1018,
  BanksConnectionModes = 1019,
  CPACodeForServices = 1020
  #endregion
}
