/*
 * Shared constants for the common layer: enums for classifiers, document description modes, B2B
 * states, partner statuses, bank and payment codes, plus operation date bounds and a long set of
 * field lengths, precisions, timeouts, masks and culture codes. The only logic is four helpers
 * that turn the sum-precision setting of an IParametersService into a total width and a precision
 * for sums and prices. As a static class it holds no instance state, so no call order applies.
 */
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Parameters;
using System;
using System.Net.NetworkInformation;

namespace QuataVik.SME.Common.Constants;

public static class Common
{
	public enum Classifiers : byte
	{
		CNFEA = 1,
		CPA = 2,
		All = 4
	}

	[Flags]
	public enum DocumentDescriptionMode
	{
		TypeNum = 0,
		TypeDateNum = 1,
		DateNum = 2,
		ChangeDayOrderNumber = 3,
		ChangeActualnessDay = 4,
		// The cash-document forms of DocumentHelpers.ConfigureDocumentDescription.
		Default = TypeNum,
		CashIn = 5,
		CashOut = 6,
		CashRegister = 7,
		WithoutAutonow = 8,
		BriefDifferentValues = 9
	}

	/// <summary>
	/// Short-backed states spaced by tens, from Proposed at 10 to Rejected at 50, with Undefined
	/// set apart at 90.
	/// </summary>
	public enum B2bDocStates : short
	{
		Proposed = 10,	// Առաջարկված
		Pending = 20,	// Սպասվում է
		Sent = 30,	// Առակայանված
		Confirmed = 40,	// Հաստատված
		Rejected = 50,	// Մերժված
		Undefined = 90
	}

	#region InternalMalls
	/// <summary>
	/// Codes are stored as short; each value here has three digits or fewer, which fits LenBankMain
	/// of 3.
	/// </summary>
	public enum BankCodeAM : short
	{
		AEB = 163,		// "Արդշինբանկ" ԲԲԸ
        ACBA = 220,		// «Ընթացիկ գործարքների բանկ» ՓԲԸ
        HSBC = 217,		// «ԷՉԲԻ ՀԻԶԲԷՅԶ ԲԱՆԿ ԱՐՄԵՆԻԱ» ԲԲԸ
        BP = 9          // "Բանկ Փոխառություն" ԲԲԸ
    }

	//Համակարգի Գրասենյակ Ծրագրի օգտագործման բանալու կոդը
	public enum KeyApplication : byte
	{
		/// <summary>
		/// Value 4 is not assigned, so a stored 4 maps to no named key application.
		/// </summary>
		Accountant = 1,     //Հաշվապահություն
		BookKeeper = 2,     //Գրանցամատյան
		Trade = 3,          //Առևտուր
		MarketPlace = 5,     //Թվային շուկա
		SalesManagment = 6    //Վաճառքի կառավարում
	}

	/// <summary>
	/// Byte-backed: 0 through 14 are partner states, while NotFound and NotExist take 254 and 255
	/// at the top of the byte range, leaving 15 to 253 unassigned between them.
	/// </summary>
	public enum Partnerb2bStatus : byte
	{
		Active = 0,
		NewRegistered = 1,
		TmpInactive = 2,
		Liquidated = 3,
		Liquidating = 4,
		LiquidatedAffiliated = 5,
		LiquidatedMerged = 6,
		Bankrupt = 7,
		Dead = 8,
		ProvidedByMistake = 9,
		ExclusionFromRegister = 10,
		Reorganized = 11,
		SpinOff = 12,
		Bankrupting = 13,
		WithdrawnFromAccountingHMK = 14,
		NotFound = 254,
		NotExist = 255,
	}
	#endregion

	// Ուշադրություն. Դատարկ ամսաթվի սահմաններ - InputControlFactory.cs-ի բջջի արժեքի ստեղծման մեթոդի compare-ին
	// Ուշադրություն. Դատարկ ամսաթվի սահմաններ - IntQueryHelpers.GetSQLDate-ի minDate-ի ստուգման նույն compare-ին
	public static readonly DateTime minOPDate = new(1951, 1, 1);

	/// <summary>
	/// The DateTime range for operation dates runs from 1951-01-01 to 2050-01-01, while the
	/// DateOnly pair below reaches 2079-01-01, so the two upper bounds differ.
	/// </summary>
	public static readonly DateTime maxOPDate = new(2050, 1, 1);

	public static readonly DateOnly MinOPDateOnly = new(1951, 1, 1);

	public static readonly DateOnly MaxOPDateOnly = new(2079, 1, 1);

	public static readonly DateTime B2BDateNothing = new(1900, 1, 1);
	public static readonly DateOnly DefaultDate = new(2001, 1, 1);	// ProviderBase.cs DateOnly Database default
	public static readonly DateOnly MinDateForCPACodes = new(2024, 1, 1);

	/// <summary>
	/// The width is 14 integer digits (the same as LenSumIntegerPart) plus the configured
	/// precision: with 2 digits it gives 16, equal to LenSum. Convert.ToInt16 throws
	/// OverflowException if the total exceeds 32767.
	/// </summary>
	public static short LenSumFromParam(IParametersService parametersService) =>
		Convert.ToInt16(14 + parametersService.SumPrecisionDigitsCount());

	/// <summary>
	/// This is a plain cast of the same precision count that LenSumFromParam adds to 14, so the two
	/// values always agree for one parameter service.
	/// </summary>
	public static short LenSumPrecisionFromParam(IParametersService parametersService) =>
		(short)parametersService.SumPrecisionDigitsCount();

	/// <summary>
	/// Price width reads the same sum-precision setting as LenSumFromParam, so for any parameter
	/// value the two methods return equal widths.
	/// </summary>
	public static short LenPriceFromParam(IParametersService parametersService) =>
		Convert.ToInt16(14 + parametersService.SumPrecisionDigitsCount());

	public static short LenPricePrecisionFromParam(IParametersService parametersService) =>
		(short)parametersService.SumPrecisionDigitsCount();

	/// <summary>
	/// These codes are string constants, not an enum, and run "0", "1", then "10" to "18". They are
	/// numbered apart from NonCashPaymentType; Telcell, for example, is "10" here but 9 there.
	/// </summary>
	public struct ECRPaymentTypes
	{
		public const string None = "0";
		public const string CardPayment = "1";
		public const string Telcell = "10";
		public const string EasyPay = "11";
		public const string MobiDram = "12";  //IdBank.
		public const string IDram = "13";
		public const string StakProcessing = "14";
		public const string FastShift = "15";
		public const string TeamPay = "16";
		public const string PayX = "17";
		public const string InecoPay = "18";
	}

	/// <summary>
	/// Members are declared out of numeric order, with CardPayment at 11 and MIR at 10 among 1 to
	/// 9, yet 0 through 14 are each used exactly once, so every short in that range maps to one
	/// name.
	/// </summary>
	public enum NonCashPaymentType : short
	{
		None = 0,
		CardPayment = 11,
		ARCA = 1,
		VISA = 2,
		MASTER = 3,
		AMEX = 4,
		MIR = 10,
		PayX = 5,
		Idram = 6,
		InecoPay = 7,
		EasyPay = 8,
		Telcell = 9,
		BankCredit = 12,
		AmeriaBranch = 13,
		Prasslor = 14
	}

	/// <summary>
	/// Terminal choices occupy 10 to 13, with None at 0 and 1 to 9 unassigned.
	/// </summary>
	public enum NonCashPaymentTypeForSaleWindow : short
	{
		None = 0,
		BankCardWithNoPOS = 10,
		BankCardWithECRPOS = 11,
		BankCardWithIngenicoPOS = 12,
		BankCardWithFeitianPOS = 13,
	}

	/// <summary>
	/// Each string equals the name of the matching member of NonCashPaymentType, including the
	/// spelling Idram rather than the IDram used in ECRPaymentTypes, so a name comparison links the
	/// two.
	/// </summary>
	public struct NonCashPaymentStringTypes
	{
		public const string PayX = "PayX";
		public const string Idram = "Idram";
		public const string EasyPay = "EasyPay";
		public const string InecoPay = "InecoPay";
		public const string Telcell = "Telcell";
	}

	#region Lengths
	/// <summary>
	/// 30000 is stored as short, whose maximum is 32767; a value above that would not compile here.
	/// </summary>
	public const short LockTimeout = 30000;
	/// <summary>
	/// nameof makes the value the identifier text itself, "SourceContext", and it follows any
	/// rename of the constant; Exchange, Unknown and Image work the same way.
	/// </summary>
	public const string SourceContext = nameof(SourceContext);
	public const string ContextFunctions = nameof(ContextFunctions);
	public const int ProgressCodeMaxCount = 25;
	public const int ExtendLifetime = 10;
	public const int ExtendPOLifetime = 5;
	public const int TileSizeLarge = 298;
	public const int TileSizeSmall = 144;

    // DO NOT CHANGE under any circumstances
    public const short LenTimeStamp = 8;

	/// <summary>
	/// The three timeouts are ordered: 3600 is 120 times and 300 is ten times the 30 of
	/// QueryTimeout.
	/// </summary>
	public const int LongQueryTimeout = 3600;
	public const int ReportQueryTimeout = 300;
	public const int QueryTimeout = 30;

	public const short LenDirectoryCodeMax = 50;	// used for AutoNumber and AutoCode(unique text) parameter
	public const short LenDirectoryNameMax = 500;   // parameters of Stored procedures: @LenNewDirectoryCodeMax, @LenNewDirectoryNameMax

	/// <summary>
	/// These are the carriage return plus line feed pair and a tab, written as literals.
	/// </summary>
	public const string VBCrLf = "\r\n";
	public const string VBTab = "\t";
	public const short UserAWPSubSystemId = 100;

	/// <summary>
	/// SQL Server CONVERT style 112 yields yyyymmdd, and style 121 yields yyyy-mm-dd hh:mi:ss.mmm,
	/// which is 23 characters long, the length given here.
	/// </summary>
	public const short LenDateFormatWithMilliseconds = 23;
	public const short SqlDateISOFormat = 112;
	public const short SQlDateISOFormatWithMilliseconds = 121;
	public const short LenLogOp = 4;
	public const short LenDocState = 2;
	public const short LenUserId = 7;
	public const short LenParamId = 5;
	public const short LenOnlineReportParamCode = 30;
	public const short LenUserName = 50;
	public const string LockKeyword = "#Lock#";

	public const string UnDefinedValueForKeyOfInnerDirectories = "???";

	public const short LenMaxUsrPasswd = 16;
	public const short LenServerName = 32;
	public const short LenDBName = 20;
	public const short LenFullCaption = 255;
	public const short LenCaption = 50;
	public const short LenDoubleCaption = 100;
	public const short LenMTCaption = 200;

	public const short LenItemDescription = 255;

	public const short LenPost = 50;

	public const string Exchange = nameof(Exchange);

	public const string AdminUserName = "ADMIN";
	public const int PrilaLorUserId = 27335;	//QuataVik Admin ֆիքսված user_id արժեքը:
	public const string PrilaLorUserName = "QuataVik Admin";

	public const string TestServiceAddressStart = "https://test.services.example";
	public const string MasterDB = "master";

	/// <summary>
	/// Three letters fit ISO 4217 codes such as the AMD in NCC; CreateCurrency uses the same 3 for
	/// its Code field.
	/// </summary>
	public const short LenCurrency = 3;
	public const short LenCurrUnitCentName = 10;

	public const string Unknown = nameof(Unknown);

	public const short LenIBANCODE = 2;  //ՀՀ բանկի կոդի առաջին 2 նշանը:
	/// <summary>
	/// SWIFT/BIC codes have 8 or 11 characters, so 11 fits the longer form; CreateBank uses 11 for
	/// its SWIFTCODE field.
	/// </summary>
	public const short LenSWIFTCODE = 11;

	public const short LenTemplateName = 20;  //Եթե փոխվեր՝ Config-ը կփչանար
	public const short LenTemplateCaption = 50;
	public const short LenTemplateFile = 512;

	public const string XmlNS = "http://www.vendor.example/Accountant/6.0";

	/// <summary>
	/// The rate has 11 digits with 4 after the point, and the base has 5 digits.
	/// CreateRatesOfExchange repeats 11, 4 and 5 as literals, so a change here must be matched
	/// there.
	/// </summary>
	public const short LenExchangeRate = 11;
	public const short LenExchangeRatePrecision = 4;
	public const short LenExchangeBase = 5;

	public const short LenCompName = 32;

	public const short LenAttachDescription = 50;   //329
	public const short LenAttachLink = 256;

	public const short SpinControlMaxValue = 99;

	public const int BestFitMaxRowCount = 50;

	public const short LenComment = 50;
	public const short LenLongComment = 255;

	public const short LenResourceName = 50;
	public const short LenResourceCulture = 6;
	public const short LenResourceValue = 500;

	public const short LenString = 512;
	public const short LenDialogName = 30;
	public const short LenDialogTemplateCaption = 100;
	public const short LenDataViewName = 30;
	public const short LenDataViewGroup = 30;
	public const short LenUserReportName = 30;

	public const short LenAWPName = 20;
	public const short LenContextFunctionDefName = 20;
	public const short LenUnboundColumnName = 20;

	public const short LenDataProviderName = 50;

	public const short DialogDataViewNameCodeWidth = 10;

	public const short AppKeyCodeLength = 8;

	public const short LenUserScriptNameLength = 32;
	public const short LenUserScriptCaptionLength = 150;
	public const short LenColor = 9;
	public const short LenUserCardNumber = 50;

	public const short LenDocType = 2;
	public const short LenDirType = 2;
	public const short LenIBFieldLength = 32;


	public const short LenCoeff = 3;
	public const short LenCoeffForMTReval = 8;
	public const short LenCoeffPrecision = 4;

	public const int LenFieldSelectionMethod = 1;	//PeriodicReporting.cs ReplaceFieldCodesByValues (ver. 6.2.0.)
	public const int LenLegilativeParamSelectionMethod = 3;    //PeriodicReporting.cs ReplaceLegislativeParamCodesByValues (ver. 6.2.0.)

	public const short LenHotKey = 15;

	public const int LenStatisticType = 20;
	public const int LenStatisticKey = 100;
	public const int MinDurationInSForRecord = 10;
	public const int MinDurationForDocInSForRecord = 5;
	public const int MinAutoSaveInterval = 1;
	public const int MaxAutoSaveInterval = 60;
	public const short TimeToLiveMsBoxInSeconds = 60;

	public const short LenAddress = 255;
	public const short LenEmail = 129;
	public const short LenPhone = 16;
	public const short LenUserRole = 3;

	public const double ImageWidthm = 31.5;
	public const double ImageHeightm = 31.5;
	public const double ImageResizeCoef = 31.5;

	/// <summary>
	/// Calendar spans are whole days: a month is 30, a quarter 90 and a year 365, so 31-day months
	/// and leap days are not reflected.
	/// </summary>
	public const short WeekLong = 7;
	public const short MonthLong = 30;
	public const short Quarter = 90;
	public const short YearLong = 365;

	/// <summary>
	/// ISO 4217 code of the Armenian dram.
	/// </summary>
	public const string NCC = "AMD";
	public const short ImageWidthp = 119;
	public const short ImageHeightp = 119;

	/// <summary>
	/// These are WPF pack URIs: this one points into the Images folder of the QuataVik.SME.Core.UI
	/// assembly, AppUri into the running application's Images folder. Both end with a slash so a
	/// file name can be appended.
	/// </summary>
	public const string BaseUri = "pack://application:,,,/QuataVik.SME.Core.UI;component/Images/";

	public const string AppUri = "pack://application:,,,/Images/";

	public const string PathDelimiter = "!";

	public const int LenHour = 6;
	public const int LenDay = 4;
	public const int LenMonth = 2;

	/// <summary>
	/// A binary Latin1 collation compares by code point, so the comparison is case- and
	/// accent-sensitive; the surrounding spaces let it be concatenated between SQL tokens.
	/// </summary>
	public const string CollateCondition = " COLLATE Latin1_General_BIN ";

	public const string MaleCode = "1";
	public const string FemaleCode = "2";

	public const string CaptionCode = "1";
	public const string FullCaptionCode = "2";

	/// <summary>
	/// Culture names are upper case; .NET culture lookup ignores case, so EN-US resolves like
	/// en-US.
	/// </summary>
	public const string Culture_EN = "EN-US";
	public const string Culture_AM = "HY-AM";
	public const string Culture_GE = "KA-GE";
	public const string Culture_RU = "RU-RU";
	public const string Culture_AR = "AR-SY";
	public const string TeamViewer = "TeamViewer";
	public const string AnyDesk = "AnyDesk";
	public const string Telegram = "Telegram";

	public const string householdandgroceryCode = "1";
	public const string medicineCode = "2";

	public const string OSMTileUriTemplate = "https://maps.vendor.example/tile/{tileLevel}/{tileX}/{tileY}.png";

	public const string OpenStreetMapUri = "https://maps.vendor.example/";

	public const string MapWebRequestCoreUserAgent = "core.vendor.example";

	/// <summary>
	/// The year has two digits, so 2024 prints as 24; the second format drops the seconds.
	/// </summary>
	public const string DateTimeFormat = "dd/MM/yy HH:mm:ss";

	public const string DateTimeFormatWithoutSeconds = "dd/MM/yy HH:mm";

	/// <summary>
	/// 1024 * 1024 = 1048576 bytes per megabyte in the binary sense.
	/// </summary>
	public const int ByteToMBConvertRate = 1024 * 1024;
	public const int LenDocumentState = 2;
	public const short LenBank = 5;
	public const short LenBankMain = 3;

	public const string ArtsakhTINCode = "9";
	public const char SpaceChar = ' ';
	public const short DropDownTypeLen = 10;
	public const short LenTreeName = 8;
	public const string TreeNamePrefix = "Tree_";

	public const short LenTreeCaption = 150;
	public const short LenTreeCode = 20;
	public const short LenTreePath = 255;
	public const short LenTreeSpec = 255;
	public const short LenTreeBody = 3000;

	public const string TreeName = "Tree";
	public const string MyTreeViewItemName = "MyTreeViewItem";

	/// <summary>
	/// CPA codes have up to 12 characters, the width CreateCPACodes uses for Code.
	/// </summary>
	public const short LenCPAClassifier = 12;
	public const short LenCPAClassifierBase = 4;

	public const short LenMaxUserName = 50;

	public const short LenLayoutName = 50;
	public const short LenLayoutCaption = 50;

	/// <summary>
	/// A coordinate of 10 digits with 6 after the point fits a value such as 44.512646, and the
	/// four city-centre constants below each carry exactly six decimals.
	/// </summary>
	public const short LenGeoCoordLength = 10;
	public const short LenGeoCoordPrecision = 6;
	public const double YerevanHeartLatitude = 40.177624;
	public const double YerevanHeartLongitude = 44.512646;
	public const double TbilisiHeartLatitude = 41.693443;
	public const double TbilisiHeartLongitude = 44.801499;

	public const short StartUserAWPNavigationId = 5000;

	public const string Image = nameof(Image);

	public const string UserAWPNavigationName = "UserAPW";

	public const short LenAssemblyName = 50;

	public const short LenAppKeyVersion = 20;

	public const string b2bQuataVikServiceBaseAddress = "https://services.vendor.example:4443/";
	public const string b2bSite = "https://b2b.vendor.example";

	public const short LenExactTaxCode = 8;

	public const short LenTaxAreaCode = 2;

	public const short Lenb2bProduct = 20;
	public const short Lenb2bProductName = 50;
	public const short Lenb2bProductFullName = 250;

	public const short Lenb2bDescription = 4000;
	public const short Lenb2bCPACode = 8;
	public const short Lenb2bCategoryCode = 50;
	public const short Lenb2bCategoryCaption = 100;
	public const short Lenb2bCategoryComment = 100;
	public const string b2bCategoryPathDelimiter = "/";
	public const string ArmenianPhoneMask = "+374(00)00-00-00";
	public const string IPAddressMask = @"([1-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])(\.([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5])){3}";
	/// <summary>
	/// Six hex pairs joined by hyphens make 17 characters, equal to LenMacAddress; colon-separated
	/// addresses do not match.
	/// </summary>
	public const string MacAddressMask = @"([0-9A-Fa-f]{2}-){5}[0-9A-Fa-f]{2}";
	/// <summary>
	/// Accepts 1 to 65535 without leading zeros, at most the 5 digits of LenTCPPortNumber; 0 does
	/// not match.
	/// </summary>
	public const string TCPPortMask = @"([1-9][0-9]{0,3}|[1-5][0-9]{4}|6[0-4][0-9]{3}|65[0-4][0-9]{2}|655[0-2][0-9]|6553[0-5])";
	/// <summary>
	/// This adds a colon and a port, but this port group also accepts 0 through its first [0-9]
	/// branch, so it allows 0 to 65535. The longest match, 15 + 1 + 5, has 21 characters, equal to
	/// LenIP4WithPort.
	/// </summary>
	public const string IPAddressWithPortMask = IPAddressMask + @"(:([0-9]|[1-9][0-9]{1,3}|[1-5][0-9]{4}|6([0-4][0-9]{3}|5([0-4][0-9]{2}|5([0-2][0-9]|3[0-5])))))";

	public const short LenBarCode = 20;
	public const short LenTaxCode = 20;
	public const short LenSocCode = 11;
	public const short LenContract = 3;
	public const short LenSettlAcc = 22;
	public const short LenTaxDocumentSettlAcc = 34;
	public const short LenIBSettlAcc = 50;
	public const short LenBankAcc = 8;
	public const short LenExternalCode = 60;

	public const short LenItemCode = 20;
	public const short LenItemType = 1;

	public const short LenTaxInvoiceType = 1;
	public const short LenExpType = 1;

	public const short LenTaxDocumentSerial = 1;
	public const short LenTaxDocumentNumber = 10;
	public const short LenPurchasedDocN = 20;
	public const short LenTaxDocumentDocStatus = 2;
	public const short LenTaxDocumentName = 512;
	public const short LenTaxDocumentComment = 256;
	public const short TaxVATRate20 = 20;

	public const short LenSupBookN = 10;
	public const short LenSupBookPageN = 6;
	public const short LenSupBookRowN = 6;

	public const short LenCustomerPassport = 50;
	public const short LenPartPassport = 32;
	public const short LenShowComm = 50;
	public const short LenShortComment = 32;

	public const short LenDocNum = 12;
	public const short LenGuid = 36;
	public const short LenQuantity = 13;
	public const short LenQuantityPrecision = 3;
	public const short LenPercent = 6;
	public const short LenPercentPrecision = 2;
	/// <summary>
	/// The fixed sum and price widths equal what LenSumFromParam and LenPriceFromParam return when
	/// the precision setting is 2: 14 + 2 = 16.
	/// </summary>
	public const short LenSum = 16;
	public const short LenSumPrecision = 2;
	public const short LenPrice = 16;
	public const short LenPricePrecision = 2;

	public const short LenFieldType = 15;

	/// <summary>
	/// The longest price string has 19 characters; MaxLenPrice and MaxLenSum are one less, 18.
	/// </summary>
	public const short LenMaxPriceString = 19;
	public const short LenSumIntegerPart = 14;
	public const short MaxLenPricePrecision = 4;
	public const short MaxLenPrice = LenMaxPriceString - 1;
	public const short MaxLenSumPrecision = 4;
	public const short MaxLenSum = LenMaxPriceString - 1;
	public const short LenPoint = 3;

	public const short LenPriceForTax = 18;
	public const short LenPricePrecisionForTax = 5;
	public const short LenSumPrecisionForTax = 2;

	public const short LenPercentForTax = 7;
	public const short LenPercentPrecisionForTax = 4;
	public const short LenQuantityForTax = 17;
	public const short LenQuantityPrecisionForTax = 4;

	public const short LenExcisePrecisionForTax = 3;
	public const short LenTaxesPrecisionForTax = 2;

	/// <summary>
	/// StringLenCoefficient evaluates to 11.0, and ShortStringLenCoefficient to 11.0 / 4.4 = 2.5.
	/// </summary>
	public const double ClickDropDownLenCoefficient = 9.5;
	public const double StringLenCoefficient = 9.5 + 1.5;
	public const double LongStringLenCoefficient = 4.5;
	public const double LongStringLenTimesOnePointTwo = 1.2;
	public const double LongStringLenTimesOnePointThree = 1.3;
	public const double LongStringLenTimesOnePointSix = 1.6;
	public const double LongStringLenTimesFour = 4.0;
	public const double ShortStringLenCoefficient = StringLenCoefficient / 4.4;
	public const double NumberLenCoefficient = 9.0;

	public const short LenMeasureUnit = 6;
	public const short LenOverHeadExpCoeff = 7;

	public const string QuataVikTIN = "00807555";
	public const int LenMaximumArrayQuotaB2B = 1000000;
	public const int LenHashSize = 64;
	public const int LenUserPIN = 4;

	public const short LenEmployeeCode = 12;
	public const short LenDepartmentCode = 3;
	public const short LenDepartmentName = 255;

	public const short MerchantIdLength = 100;
	public const short TokenLength = 250;
	public const short NonCashPaymentIdLength = 100;
	public const short POSTerminalIdLength = 12;

	/// <summary>
	/// Eight X characters, the same length as ECRCheckNumLen, so the placeholder fills an
	/// 8-character check-number field.
	/// </summary>
	public const string ECREmptyNum = "XXXXXXXX";
	public const int ECRCheckNumLen = 8;
	public const int ECRPrintDelay = 180;

	public const int LenECRCRN = 12;
	public const short LenECRDeviceNumber = 20;
	public const short LenIP4Address = 15;
	public const short LenIP4WithPort = 21;
	public const short LenTCPPortNumber = 5;
	public const short LenMacAddress = 17;
	public const short LenECRPasswordField = 255;
	public const short LenECRPassword = 20;
	public const short LenECRDepartment = 20;
	public const short LenECROperator = 12;
	public const short LenECROperatorPasswordField = 255;
	public const short LenECROperatorPassword = 16;
	public const short LenMark = 200;
	public const short LenEMarkMax = 110;  // 97 - Flex; 110 - Ocean
	public const short LenEMarkMin = 29;   // 29 - Ocean
	public const short LenInternalBarcodeEAN = 10;
	public const short LenInternalBarcodeMin = 4;
	public const short LenIBComment = 140;
	public const short LenIBCorrName = 140;
	public const short LenIBDocId = 20;
	public const short LenIBDocNum = 6;
	public const short LenIBOpCode = 5;
	public const short LenIBPassport = 100;
	public const short LenIBAddress = 33;

	public const short UserParamImageDefaultActualHeight = 20;

	public const string SqliteDBExtension = ".db3";

	public const string ZipExtension = ".zip";

	public const string ApiKey = "apiKey";

	public const string Token = "token";

	public const string AcceptLanguage = "Accept-Language";

	public const decimal CashSummLimit = 300000;

	public const int MinDay = 1;
	public const int MaxDay = 31;

	public const int MinMonth = 1;
	public const int MaxMonth = 12;

	/// <summary>
	/// Each default lies inside its range: daily 35 within 1 to 45, monthly 11 within 1 to 15, and
	/// annual 5 at its maximum of 5.
	/// </summary>
	public const int AutoBackupMinCount = 1;
	public const int DailyAutoBackupMaxCount = 45;
	public const int MonthlyAutoBackupMaxCount = 15;
	public const int AnnualAutoBackupMaxCount = 5;
	public const int DailyBackupDefaultCount = 35;
	public const int MonthlyBackupDefaultCount = 11;
	public const int AnnualBackupDefaultCount = 5;

	/// <summary>
	/// Monthly backups default to day 1, and annual ones to January 15.
	/// </summary>
	public const int MonthlyBackupDefaultDay = 1;
	public const int AnnualBackupDefaultDay = 15;
	public const int AnnualBackupDefaultMonth = 1;

	public const short DemoModeDocsCount = 200;
	#endregion

	/// <summary>
	/// The products show these values in seconds: a default of 300, bounds of 60 and 900, and a
	/// step of 30, which gives 29 reachable values from 60 to 900.
	/// </summary>
	public const short DefaultNotificationsCheckInterval = 5 * 60;       // 5 min
	public const short NotificationsCheckIntervalMinValue = 1 * 60;      // 1 min
	public const short NotificationsCheckIntervalMaxValue = 15 * 60;     // 15 min
	public const short NotificationsCheckIntervalIncrement = 1 * 30;     // 30 sec
}
