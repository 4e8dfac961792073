namespace QuataVik.SME.Common.Constants;

/// <summary>
/// Bank codes are kept as strings and are used as JSON keys below.
/// </summary>
public static class IBBanksCodes{
	/// <summary>
	/// Ameriabank
	/// </summary>
	public const string Ameria = "157";
	/// <summary>
	/// Fentevex Bank
	/// </summary>
	public const string Fentevex = "115";
	/// <summary>
	/// Ararat Bank
	/// </summary>
	public const string Ararat = "151";
	/// <summary>
	/// ArmSwiss Bank
	/// </summary>
	public const string ArmSwiss = "250";
	/// <summary>
	/// Byblos Bank
	/// </summary>
	public const string Byblos = "214";
	/// <summary>
	/// Alronor Bank
	/// </summary>
	public const string Alronor = "166";
	/// <summary>
	/// Converse Bank
	/// </summary>
	public const string Converse = "193";
	/// <summary>
	/// Ardshin_Bank
	/// </summary>
	public const string Ardshin = "247";
	/// <summary>
	/// Ardshin_Bank
	/// </summary>
	public const string Ardshin1 = "217";
	/// <summary>
	/// AEB
	/// </summary>
	public const string AEB = "163";

	/// <summary>
	/// QuataVik Demo
	/// </summary>
	public const string QuataVikDemo777 = "777";
	/// <summary>
	/// QuataVik Demo
	/// </summary>
	public const string QuataVikDemo888 = "888";

	/// <summary>
	/// Interpolated JSON object mapping each code to "0". Doubled quotes and braces are escapes.
	/// Ardshin1 is not listed, so a new code must be added here by hand.
	/// </summary>
	public const string BanksCodesMixJson =
    $@"{{""{Ameria}"":""0"",""{Fentevex}"":""0"",""{Ararat}"":""0"",""{ArmSwiss}"":""0"",""{Byblos}"":""0"",""{Alronor}"":""0"",""{Converse}"":""0"",""{Ardshin}"":""0"",""{AEB}"":""0"",""{QuataVikDemo777}"":""0"",""{QuataVikDemo888}"":""0""}}";
}
