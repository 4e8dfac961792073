/*
 * Defines a catalogue of typed settings. Each setting is a ParameterDefinition<T> that holds a
 * short id cast from CoreParameterId, a caption delegate, user and role scope flags, two cache
 * flags, and a default already turned into stored text. The generic constructors turn the typed
 * default into text through GetDefaultValueString, which calls Convertor for dates. The untyped
 * base keeps only that text plus typeof(T). Convertor's ConvertStringTo* methods turn such text
 * into typed values, falling back to "", 0 or null where the input is unusable. Every catalogue
 * entry is an expression-bodied property, so each read builds a new definition object.
 */
namespace QuataVik.SME.Common.Parameters
{
	using System.Text.Json.Serialization;

	using global::QuataVik.SME.Common.Constants;
	using global::QuataVik.SME.Common.Helpers;
	using global::QuataVik.SME.Common.Models.SmartEnums;
	using ParametersEnum = global::QuataVik.SME.Common.Parameters.CoreParameterId;

	/// <summary>
	/// Has only static members on top of the empty AllParamDefinitions base, so it is used through
	/// its properties. roleParam is false on every entry here. An entry's id is whatever its
	/// CoreParameterId value casts to, so two entries naming the same enum value would share an id.
	/// </summary>
	public class Definitions : AllParamDefinitions
	{
		/// <summary>
		/// Because of =&gt;, each read runs the constructor again, and two reads give distinct
		/// objects with equal contents. ParameterDefinition does not override Equals, so compare by
		/// Id rather than by reference. The decimal 20 falls to the ToString arm and is stored as
		/// "20".
		/// </summary>
		public static ParameterDefinition<decimal> VAT => new (
                (short)ParametersEnum.VAT,
                () => Resources.OptionsVAT,
                userParam: false,
				roleParam: false,
				useFromCacheService: true,
				useFromCacheUI: true,
                defaultValue: 20);

		/// <summary>
		/// A string default passes through ToString unchanged, so DefaultValue is exactly "1".
		/// </summary>
		public static ParameterDefinition<string> VATType => new (
			(short)ParametersEnum.VATType, 
            () => Resources.VATType,
			userParam: false, 
            roleParam: false, 
            useFromCacheService: true,
			useFromCacheUI: true,
			defaultValue: "1");

		/// <summary>
		/// All four flags are given and defaultValue is not, so overload resolution picks the
		/// six-argument constructor, which needs no optional arguments. DefaultValue is therefore
		/// "" rather than "0", and ConvertStringToInt still reads "" as 0.
		/// </summary>
		public static ParameterDefinition<int> DBVersion => new (
			(short)ParametersEnum.DBVersion, 
            () => Resources.DBVersion,
			userParam: false, 
            roleParam: false, 
			useFromCacheService: false, 
            useFromCacheUI: true);

		public static ParameterDefinition<string> CompanyName => new (
			(short)ParametersEnum.CompanyName, 
            () => Resources.CompanyName,
			userParam: false,
			roleParam: false, 
			useFromCacheService: true, 
			useFromCacheUI: true);

		public static ParameterDefinition<bool> QuestWhenCloseWind => new (
			(short)ParametersEnum.QuestWhenCloseWind, 
			() => Resources.ConfirmWhenClosingWindow,
			userParam: true, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true, 
			defaultValue: true);

		public static ParameterDefinition<string> TaxCode => new (
			(short)ParametersEnum.TaxCode, 
            () => Resources.OptionsTaxCode,
			userParam: false, 
			roleParam: false, 
			useFromCacheService: true, 
			useFromCacheUI: true);

		/// <summary>
		/// The resource is formatted with Environment.NewLine as its first placeholder each time
		/// Caption is read, not when the definition is built.
		/// </summary>
		public static ParameterDefinition<bool> SpreadsheetMode => new (
			(short)ParametersEnum.SpreadsheetMode, 
			() => string.Format(Resources.SpreadSheetMode, Environment.NewLine),
			userParam: true, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true, 
			defaultValue: false);

		public static ParameterDefinition<bool> FilterPopupModeExcel => new (
			(short)ParametersEnum.FilterPopupModeExcel,
			() => Resources.FilterPopupModeExcel,
			userParam: true,
			roleParam: false,
			useFromCacheService: false,
			useFromCacheUI: true,
			defaultValue: true);

		public static ParameterDefinition<bool> AutoFilterRowOldStyle => new (
			(short)ParametersEnum.AutoFilterRowOldStyle, 
			() => Resources.AutoFilterRowOldStyle,
			userParam: true, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true,
			defaultValue: false);

		public static ParameterDefinition<bool> DBExclusiveMode => new (
			(short)ParametersEnum.DBExclusiveMode, 
			() => Resources.Unknown,
			userParam: false,
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true, 
			defaultValue: false);

		public static ParameterDefinition<string> DBExclusiveModeMsg => new (
			(short)ParametersEnum.DBExclusiveModeMsg, 
			() => Resources.Unknown, 
			userParam: false, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true);

		public static ParameterDefinition<bool> AutoBackUp => new (
			(short)ParametersEnum.AutoBackUp,
			() => Resources.OptionAutoBackUpTab,
			userParam: false, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true,
			defaultValue: true);

		public static ParameterDefinition<int> AutoBackUpInterval => new (
			(short)ParametersEnum.AutoBackUpInterval, 
			() => Resources.OptionAutoBackUpDay,
			userParam: false, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true,
			defaultValue: 1);

		public static ParameterDefinition<bool> BackUpPrompt => new (
			(short)ParametersEnum.BackUpPrompt, 
			() => Resources.OptionAutoBackUpPrompt,
			userParam: false, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true,
			defaultValue: false);

		public static ParameterDefinition<bool> OnlineBackUp => new (
			(short)ParametersEnum.OnlineBackUp, 
			() => Resources.OnlineBackups,
			userParam: false, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true,
			defaultValue: false);

		public static ParameterDefinition<bool> LocalBackUp => new (
			(short)ParametersEnum.LocalBackUp, 
			() => Resources.LocalBackups,
			userParam: false, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true,
			defaultValue: false);

		public static ParameterDefinition<string> LocalBackUpPath => new (
			(short)ParametersEnum.LocalBackUpPath, 
			() => Resources.SelectLocalDefaultBackupPath,
			userParam: false, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true);

		public static ParameterDefinition<string> DropBoxAccountEMail => new (
			(short)ParametersEnum.DropBoxAccountEMail, 
            () => Resources.DropboxUser,
            userParam: false, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true);

		public static ParameterDefinition<string> DropBoxAccountToken => new (
			(short)ParametersEnum.DropBoxAccountToken,
			() => Resources.Unknown, 
			userParam: false, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true);

		public static ParameterDefinition<string> UserAWPNavigatorName => new (
			(short)ParametersEnum.UserAWPNavigatorName,
			() => Resources.AssignUserAWPNavName,
			userParam: true, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true);

		public static ParameterDefinition<string> UserCardNumber => new (
			(short)ParametersEnum.UserCardNumber,
			() => Resources.Unknown,
			userParam: true, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true);

		public static ParameterDefinition<bool> AllowOpFromHistoryPanel => new (
			(short)ParametersEnum.AllowOpFromHistoryPanel, 
			() => Resources.AllowOpFromHistoryPanel,
			userParam: true, 
			roleParam: false, 
			useFromCacheService: false,
			useFromCacheUI: true, 
			defaultValue: true);

		public static ParameterDefinition<bool> UseWindowsNotifications => new (
			(short)ParametersEnum.UseWindowsNotifications,
			() => Resources.UseWindowsOSNotifications, 
			userParam: true, 
			roleParam: false,
			useFromCacheService: false, 
			useFromCacheUI: true, 
			defaultValue: false);

		/// <summary>
		/// The defaults here (30) and in ReportQueryTimeout (300) are stored as "30" and "300";
		/// both entries set both cache flags.
		/// </summary>
		public static ParameterDefinition<int> QueryTimeout => new (
			(short)ParametersEnum.QueryTimeout,
			() => Resources.QueryTimeout,
			userParam: false,
			roleParam: false,
			useFromCacheService: true,
			useFromCacheUI: true,
			defaultValue:  30);

		public static ParameterDefinition<int> ReportQueryTimeout => new (
			(short)ParametersEnum.ReportQueryTimeout,
			() => Resources.ReportQueryTimeout,
			userParam: false,
			roleParam: false,
			useFromCacheService: true,
			useFromCacheUI: true,
			defaultValue:  300);

		/// <summary>
		/// Unlike DBVersion, this entry is a string whose dotted default is stored verbatim, and
		/// both cache flags are off.
		/// </summary>
		public static ParameterDefinition<string> DBVersionNew => new (
			(short)ParametersEnum.DBVersionNew, 
			() => Resources.DBVersion, 
			userParam: false, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: false, 
			defaultValue: "9.0.0");

		/// <summary>
		/// The explicit defaultValue: 0 forces the optional-parameter constructor, so DefaultValue
		/// is "0". DBVersion, which gives no default, gets "" instead.
		/// </summary>
		public static ParameterDefinition<int> DBVersionChangeNum => new (
			(short)ParametersEnum.DBVersionChangeNum, 
			() => Resources.Unknown, 
			userParam: false, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: false, 
			defaultValue: 0);

        public static ParameterDefinition<bool> IsBetaVersion => new (
            (short)ParametersEnum.IsBetaVersion,
			() => Resources.Unknown, 
			userParam: false, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: false, 
			defaultValue: false);

		public static ParameterDefinition<string> FavoriteItems => new (
			(short)ParametersEnum.FavoriteItems, 
			() => Resources.RibbonPageFavorites,
			userParam: true, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true);

		public static ParameterDefinition<string> NavigatorState => new (
			(short)ParametersEnum.NavigatorState, 
			() => Resources.Explorer,
			userParam: true, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true);

		public static ParameterDefinition<string> DefaultTemplate => new (
			(short)ParametersEnum.DefaultTemplate, 
			() => Resources.PrintTemplate,
			userParam: true, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true);

		public static ParameterDefinition<bool> KeepUICacheUpToDate => new (
			(short)ParametersEnum.KeepUICacheUpToDate, 
			() => Resources.KeepUICacheUpToDate,
			userParam: true, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true,
			defaultValue: true);

		public static ParameterDefinition<bool> ImportExchangeRates => new (
			(short)ParametersEnum.ImportExchangeRates,
			() => Resources.ImportExchangeRatesOnLogin, 
			userParam: false, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true, 
			defaultValue: true);

		/// <summary>
		/// This is the only user-scoped entry in the class that also sets useFromCacheService.
		/// </summary>
		public static ParameterDefinition<bool> StoreImagesLocal => new (
			(short)ParametersEnum.StoreImagesLocal, 
			() => Resources.StoreImagesLocal,
			userParam: true, 
			roleParam: false, 
			useFromCacheService: true, 
			useFromCacheUI: true, 
			defaultValue: true);

		/// <summary>
		/// SumFieldByParamDefinition and PriceFieldByParamDefinition pass this as their precision
		/// source. If the service returns the default 2, NumberFieldDefinition.LengthFromParam
		/// gives 14 + 2 = 16.
		/// </summary>
		public static ParameterDefinition<int> SumPrecisionDigitsCount => new (
			(short)ParametersEnum.SumPrecisionDigitsCount, 
			() => Resources.PrecisionDigitsCount,
			userParam: false, 
			roleParam: false, 
			useFromCacheService: true, 
			useFromCacheUI: true, 
			defaultValue:  2);

		/// <summary>
		/// The default "3" equals the fixed precision of QuantityFieldDefinition, but that class
		/// does not read this entry.
		/// </summary>
		public static ParameterDefinition<int> QuantityPrecisionDigitsCount => new (
			(short)ParametersEnum.QuantityPrecisionDigitsCount, 
			() => $"Resources.Unknown",
			userParam: false, 
			roleParam: false, 
			useFromCacheService: true, 
			useFromCacheUI: true, 
			defaultValue:  3);

		public static ParameterDefinition<string> UserPIN => new (
			(short)ParametersEnum.UserPIN,
			() => Resources.PINCode,
			userParam: true, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true);

		/// <summary>
		/// T is DateOnly?, so a non-null default matches the DateOnly arm of GetDefaultValueString
		/// and is formatted by Convertor.ConvertDateOnlyToString. The UI cache flag is off.
		/// </summary>
		public static ParameterDefinition<DateOnly?> CPACodesLastSyncDate => new (
			(short)ParametersEnum.CPACodesLastSyncDate, 
			() => Resources.RefreshCPACodes,
			userParam: false, 
			roleParam: false, 
			useFromCacheService: true, 
			useFromCacheUI: false,
			defaultValue: Common.MinDateForCPACodes);

		public static ParameterDefinition<bool> AutoSave => new (
			(short)ParametersEnum.AutoSave, 
			() => Resources.AutoSave,
			userParam: false, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true,
			defaultValue: true);

		public static ParameterDefinition<int> AutoSaveInterval => new (
			(short)ParametersEnum.AutoSaveInterval, 
			() => Resources.AutoSaveInterval,
			userParam: false, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true, 
			defaultValue:  5);

		public static ParameterDefinition<bool> AllowEditCodeOfDirectories => new (
			(short)ParametersEnum.AllowEditCodeOfDirectories, 
			() => Resources.EditCodeOfDirectories, 
			userParam: true, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true, 
			defaultValue: false);

		/// <summary>
		/// The default is whatever EncryptHelper.Encrypt returns for an empty string, computed
		/// again on every read because of =&gt;. This entry and the next three have both cache
		/// flags off.
		/// </summary>
		public static ParameterDefinition<string> EInvoicingTin => new (
			(short)ParametersEnum.EInvoicingTin, 
			() => $"Resources.Unknown",
			userParam: true, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: false,
			defaultValue: EncryptHelper.Encrypt(""));

		public static ParameterDefinition<string> EInvoicingLogin => new (
			(short)ParametersEnum.EInvoicingLogin, 
			() => $"Resources.Unknown",
			userParam: true, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: false,
			defaultValue: EncryptHelper.Encrypt(""));

		public static ParameterDefinition<string> EInvoicingPassword => new (
			(short)ParametersEnum.EInvoicingPassword, 
			() => $"Resources.Unknown",
			userParam: true, 
			roleParam: false, 
			useFromCacheService:false, 
			useFromCacheUI: false,
			defaultValue: EncryptHelper.Encrypt(""));

		public static ParameterDefinition<bool> EInvoicingSaveUser => new (
			(short)ParametersEnum.EInvoicingSaveUser, 
			() => $"Resources.Unknown",
			userParam: true, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: false,
			defaultValue: false);

		public static ParameterDefinition<int> DemoModeDbSizeMB => new (
			(short)ParametersEnum.DemoModeDbSizeMB, 
			() => $"Resources.Unknown",
			userParam: false, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: false, 
			defaultValue: 70);

		public static ParameterDefinition<int> NotificationsCheckInterval => new (
			(short)ParametersEnum.NotificationsCheckInterval,
			() => Resources.CheckFrequencyInSeconds, 
			userParam: false, 
			roleParam: false, 
			useFromCacheService: true, 
			useFromCacheUI: true, 
			defaultValue: 300);

		/// <summary>
		/// An explicit null for DateOnly? hits the null arm, so DefaultValue is "", which
		/// ConvertStringToDateOnly reads back as null.
		/// </summary>
		public static ParameterDefinition<DateOnly?> BanksLastSyncDate => new (
			(short)ParametersEnum.BanksLastSyncDate, 
			() => Resources.ImportBanksFromB2B,
			userParam: false, 
			roleParam: false, 
			useFromCacheService: true, 
			useFromCacheUI: false,
			defaultValue: null);

		/// <summary>
		/// The default is JSON object text with eleven keys, each mapped to "0". It is kept as one
		/// verbatim string, so edits must stay valid JSON.
		/// </summary>
		public static ParameterDefinition<string> BanksConnectionModes => new (
			(short)ParametersEnum.BanksConnectionModes, 
			() => Resources.Banks,
			userParam: false, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true,
			defaultValue: "{\"157\":\"0\",\"115\":\"0\",\"151\":\"0\",\"250\":\"0\",\"214\":\"0\",\"166\":\"0\",\"193\":\"0\",\"247\":\"0\",\"163\":\"0\",\"777\":\"0\",\"888\":\"0\"}");

		public static ParameterDefinition<string> CPACodeForServices => new (
			(short)ParametersEnum.CPACodeForServices, 
			() => Resources.CPACodeForServices,
			userParam: false, 
			roleParam: false, 
			useFromCacheService: false, 
			useFromCacheUI: true,
			defaultValue: "4");
	}

	public partial class ParameterDefinition<T> : ParameterDefinition
	{
		/// <summary>
		/// Turns the typed default into text before calling the base and records typeof(T). A call
		/// binds here when it omits a flag or passes defaultValue. If a call omits every optional
		/// argument, T's default is converted, for example 0 becomes "0" and false becomes "0".
		/// </summary>
		public ParameterDefinition(
			short id,
			Func<string> captionDelegate,
			bool userParam = false,
			bool roleParam = false,
			bool useFromCacheService = false,
			bool useFromCacheUI = false,
			T defaultValue = default!)
			: base(id, captionDelegate, userParam, roleParam, useFromCacheService, useFromCacheUI, GetDefaultValueString(defaultValue), typeof(T))
		{
		}

		/// <summary>
		/// C# prefers the overload that needs no optional arguments, so a call giving exactly the
		/// four flags lands here. DefaultValue is then "" for every T.
		/// </summary>
		public ParameterDefinition(
			short id,
			Func<string> captionDelegate,
			bool userParam,
			bool roleParam,
			bool useFromCacheService,
			bool useFromCacheUI) : base(id, captionDelegate, userParam, roleParam, useFromCacheService,
			useFromCacheUI, "", typeof(T))
		{
		}

		/// <summary>
		/// The stored form of a typed default: flags as "1"/"0", dates as the Convertor writes them,
		/// null as "", anything else as its text.
		/// </summary>
		private static string GetDefaultValueString(T defaultValue)
		{
			// Arm order matters: null is tested first, so a null string or an empty DateOnly?
			// gives "" before any type test. A DateOnly? with a value matches the DateOnly arm.
			// Numbers fall to ToString, which uses the current culture.
			return defaultValue switch
			{
				null => "",
				bool value => value ? "1" : "0",
				DateTime value => Convertor.ConvertDateToString(value),
				DateOnly value => Convertor.ConvertDateOnlyToString(value),
				_ => defaultValue.ToString()!
			};
		}
	}

	/// <summary>
	/// Untyped base for all definitions, so entries of different T can share one collection typed
	/// as ParameterDefinition. Every field is readonly and set once in the constructor.
	/// </summary>
	public class ParameterDefinition
	{
		public readonly short Id;

		/// <summary>
		/// Caption below invokes this delegate on every read, so the text reflects the resource at
		/// that moment.
		/// </summary>
		[JsonIgnore]
		private readonly Func<string> _captionDelegate;

		public string Caption => _captionDelegate();

		/// <summary>
		/// A definition stands for its id where a setting is stored by id.
		/// </summary>
		public static implicit operator short(ParameterDefinition definition) => definition.Id;

		public readonly bool UseFromCacheService;
		public readonly bool UseFromCacheUI;
		public readonly bool UserParam;
		public readonly bool RoleParam;
		/// <summary>
		/// Always text. It is "" when the six-argument constructor was used or when the default was
		/// null.
		/// </summary>
		public readonly string DefaultValue;
		/// <summary>
		/// Holds typeof(T) as given; for the sync-date entries that is Nullable&lt;DateOnly&gt;,
		/// not DateOnly.
		/// </summary>
		public readonly Type Type;

		public ParameterDefinition(short id, Func<string> captionDelegate, bool userParam, bool roleParam, bool useFromCacheService, bool useFromCacheUI, string defaultValue, Type type)
		{
			Id = id;
			_captionDelegate = captionDelegate;
			UserParam = userParam;
			RoleParam = roleParam;
			UseFromCacheService = useFromCacheService;
			UseFromCacheUI = useFromCacheUI;
			DefaultValue = defaultValue;
			Type = type;
		}
	}

	public class AllParamDefinitions
	{
	}

	/// <summary>
	/// Static converters between stored text and typed values. The string, int and decimal readers
	/// return "", 0 or 0 on null or unparsable input instead of throwing, and both date readers
	/// return null for blank input.
	/// </summary>
	public static class Convertor
	{
		public static string ConvertStringToString(string? value)
		{
			// A null value becomes ""; any other string is returned as is, since ToString on a
			// string returns the string itself.
			if (value == null)
			{
				return "";
			}

			return value.ToString()!;
		}

		public static DateTime? ConvertStringToDate(string? parValue)
		{
			// Null, empty or whitespace input returns null before the extension is called. Other
			// text is passed untrimmed, unlike ConvertStringToDateOnly.
			if (string.IsNullOrWhiteSpace(parValue))
			{
				return null;
			}

			return QuataVik.SME.Common.Extensions.DateExtension.YYYYMMDDHHMMSSToNullableDate(parValue);
		}

		public static DateOnly? ConvertStringToDateOnly(string? parValue)
		{
			// Trims first, so " 00000000 " counts as the eight-zero text and yields null, as do
			// blank and null input. Anything else goes to YYYYMMDDToDateOnly.
			parValue = parValue?.Trim();
			if (parValue != "00000000" && !string.IsNullOrWhiteSpace(parValue))
			{
				return QuataVik.SME.Common.Extensions.StringExtensions.YYYYMMDDToDateOnly(parValue);
			}

			return null;
		}

		public static int ConvertStringToInt(string? parValue)
		{
			// Uses int.TryParse with the current culture. Null, "", "abc" and out-of-range text
			// such as "3000000000" all give 0, so a stored 0 cannot be told apart from a failed
			// parse.
			if (int.TryParse(parValue, out var result))
			{
				return result;
			}

			return 0;
		}

		public static decimal ConvertStringToDecimal(string? parValue)
		{
			// Also returns 0 on failure. decimal.TryParse follows the current culture, so how
			// "20.5" is read depends on that culture's separators.
			if (decimal.TryParse(parValue, out var result))
			{
				return result;
			}

			return decimal.Zero;
		}

		public static bool ConvertStringToBool(string? parValue)
		{
			return QuataVik.SME.Common.Extensions.StringExtensions.CBool(parValue);
		}

		public static string ConvertDateToString(DateTime? parValue)
		{
			// Formatting is left entirely to NullableDateToYYYYMMDDHHMMSS; GetDefaultValueString's
			// DateTime arm calls this.
			return QuataVik.SME.Common.Extensions.DateExtension.NullableDateToYYYYMMDDHHMMSS(parValue)!;
		}

		public static string ConvertDateOnlyToString(DateOnly? parValue)
		{
			return QuataVik.SME.Common.Extensions.DateOnlyExtension.FormatYYYYMMDD(parValue)!;
		}

	}
}
