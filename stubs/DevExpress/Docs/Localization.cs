// Stand-in for the DevExpress localizer base and the print preview's localizer (not served): a table
// of the strings the project sets for the ids it names, answered back by id.
namespace DevExpress.Utils.Localization
{
    /// <summary>A table of strings by id; PopulateStringTable fills it, Active is the one in use.</summary>
    public abstract class XtraLocalizer<T> where T : struct, Enum
    {
        private readonly Dictionary<T, string> _strings = new Dictionary<T, string>();

        protected XtraLocalizer() => PopulateStringTable();

        protected virtual void PopulateStringTable() { }

        protected void AddString(T id, string value) => _strings[id] = value;

        public virtual string GetLocalizedString(T id) => _strings.TryGetValue(id, out var value) ? value : id.ToString();
    }
}

namespace DevExpress.XtraPrinting.Localization
{
    public enum PreviewStringId
    {
        ApplyButton,
        Menu_ParametersPanel,
        ResetButton
    }

    public class PreviewLocalizer : DevExpress.Utils.Localization.XtraLocalizer<PreviewStringId>
    {
        public static PreviewLocalizer Active { get; set; } = new PreviewLocalizer();
    }
}
