using System.Globalization;
using System.Reflection;
using QuataVik.SME.Common.Models.Caches;

namespace QuataVik.SME.Common.MetaData
{
  /// <summary>
  /// What the metadata parsers need while reading an extension's XML: identifier checks, value
  /// parsing and the text of string resources.
  /// </summary>
  public class Environment
  {
    /// <summary>
    /// "true" or "1" (any case, as XML attributes write them) is true; anything else is false.
    /// </summary>
    public static bool ParseBoolean(string text)
    {
      return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Names ("File, Link") or the number of the flags.
    /// </summary>
    public static Enums.AttachType ParseAttachType(string text)
    {
      return Enum.Parse<Enums.AttachType>(text, true);
    }

    public static decimal ParseDecimal(string text)
    {
      return decimal.Parse(text, NumberStyles.Number, CultureInfo.InvariantCulture);
    }

    public short ParseShort(string text)
    {
      return short.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A letter or underscore, followed by letters, digits or underscores.
    /// </summary>
    public bool IsIdentifier(string name)
    {
      if (string.IsNullOrEmpty(name) || !(char.IsLetter(name[0]) || name[0] == '_'))
      {
        return false;
      }
      return name.All(c => char.IsLetterOrDigit(c) || c == '_');
    }

    /// <summary>
    /// The text of the <see cref="Resources"/> property of that name in the current language; an
    /// id that names no resource comes back as it is.
    /// </summary>
    public virtual string GetStringResource(string id)
    {
      var property = typeof(Resources).GetProperty(id, BindingFlags.Public | BindingFlags.Static);
      return property?.GetValue(null) as string ?? id;
    }

    /// <summary>
    /// The folder of the extension file being read; script file names are relative to it.
    /// </summary>
    public string CurrentDirectory { get; set; }

    /// <summary>
    /// Named constants the extension file defines, by name.
    /// </summary>
    public Dictionary<string, string> Constants { get; } = new();

    public virtual string LoadScriptFromFile(string fileRelativeName)
    {
      return File.ReadAllText(Path.Combine(CurrentDirectory ?? "", fileRelativeName));
    }

    /// <summary>
    /// The tree of that id; without a tree cache here, none is known.
    /// </summary>
    public virtual TreeCacheRow Tree(string treeId)
    {
      return null;
    }
  }
}
