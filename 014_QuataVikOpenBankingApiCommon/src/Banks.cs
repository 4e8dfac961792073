/*
 * Bank directory data: the full Bank record with validation attributes and a culture-aware display
 * name, a static table of known three-digit codes, a normalizer for incoming codes, and short
 * lookup shapes. Bank's rules run through DataAnnotations validation, while BankCodeValidator
 * trims and checks codes in code. NameByCulture reads the current thread's culture on every call.
 * The same object can therefore give different names on threads with different cultures.
 */
using System.Threading;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace QuataVik.OpenBanking.Api.Common;

public class Bank
{
    /// <summary>
    /// The three rules overlap: "12" fails the length check, while "12a" passes the length check
    /// but fails the digits pattern, and each failure has its own message.
    /// </summary>
    [Required(ErrorMessage = "Bank ID is required.")]
    [StringLength(3, MinimumLength = 3, ErrorMessage = "Bank ID must contain exactly 3 characters.")]
    [RegularExpression("^\\d{3}$", ErrorMessage = "Bank ID must contain exactly 3 digits.")]
    public required string Id { get; set; }
    [MaxLength(1024, ErrorMessage = "Armenian name cannot exceed 1024 characters.")]
    public string ArmName { get; set; }
    [Required(ErrorMessage = "English name is required.")]
    [MaxLength(1024, ErrorMessage = "English name cannot exceed 1024 characters.")]
    public required string EngName { get; set; }
    [MaxLength(1024, ErrorMessage = "Russian name cannot exceed 1024 characters.")]
    public string RusName { get; set; }
    /// <summary>
    /// UrlAttribute treats null as valid, so LogoUrl may be left out; only non-null text is
    /// checked.
    /// </summary>
    [Url(ErrorMessage = "Logo URL must be a valid URL.")]
    public string LogoUrl { get; set; }
    public BankStatus Status { get; set; }
    [MaxLength(1000, ErrorMessage = "Authentication page URL cannot exceed 1000 characters.")]
    public string AuthenticationPageUrl { get; set; }
    [MaxLength(1000, ErrorMessage = "Authentication API URL cannot exceed 1000 characters.")]
    public string AuthenticationApiUrl { get; set; }
    [MaxLength(200, ErrorMessage = "Client ID cannot exceed 200 characters.")]
    public string ClientId { get; set; }
    public string? Secret { get; set; }
    [Required(ErrorMessage = "Available modules is required.")]
    public required List<string> AvailableModules { get; set; }
    [Required(ErrorMessage = "Service URL is required.")]
    [MaxLength(1000, ErrorMessage = "Service URL cannot exceed 1000 characters.")]
    [Url(ErrorMessage = "Service URL must be a valid URL.")]
    public required string ServiceUrl { get; set; }
    public string NameByCulture
    {
        get
        {
            // Matches the exact culture name, so only hy-AM picks ArmName and only ru-RU picks
            // RusName; ru, ru-KZ and en-US all take EngName.
            var value = Thread.CurrentThread.CurrentCulture.Name switch
            {
                "hy-AM" => ArmName,
                "ru-RU" => RusName,
                _ => EngName
            };

            // A null or whitespace pick falls back to EngName, for example ru-RU with an empty
            // RusName.
            return string.IsNullOrWhiteSpace(value) ? EngName : value;
        }
    }
}

public static class BankCode
{
    public const string Alrabex = "157";
    public const string Ararat = "151";
    public const string Fentevex = "115";
    public const string PrisaLia = "250";
    public const string Obroza = "214";
    public const string Converse = "193";
    public const string Alronor = "166";
    public const string Fenrinia = "247";
    public const string Alteto = "163";
    
    public const string UniversalBank = "666";
    public const string HatisBank = "777";
    public const string OrinakeliBank = "776";
    public const string KarbiBank = "888";
    public const string DemoBank = "999";

    public static IEnumerable<string> GetAll()
    {
        // Reads every public static field by reflection, so each such field must be a string
        // constant or the cast throws. The order of the result is not guaranteed to follow the
        // declarations.
        return typeof(BankCode)
            .GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
            .Select(x => (string)x.GetValue(null));
    }
}

public static class BankCodeValidator
{
    private static readonly Regex BankCodePattern = new("^[0-9]{3}$", RegexOptions.Compiled | RegexOptions.CultureInvariant);

    /// <summary>
    /// Always assigns the trimmed input, even when it returns false, and null becomes empty and
    /// fails. " 042 " gives "042" and true, while "42" or "0 42" gives false. The [0-9] class
    /// admits ASCII digits only.
    /// </summary>
    public static bool TryNormalize(string? bankCode, out string normalizedBankCode)
    {
        normalizedBankCode = (bankCode ?? string.Empty).Trim();
        return BankCodePattern.IsMatch(normalizedBankCode);
    }
}

public class BankInfo
{
    public required string Id { get; set; }
    public required string Name { get; set; }
    public string IconUrl { get; set; }
    public BankStatus Status { get; set; }
    public required List<string> AvailableModules { get; set; }
}

public class GetBankParams
{
    [DefaultValue("")]
    public required string Code { get; set; }
}
