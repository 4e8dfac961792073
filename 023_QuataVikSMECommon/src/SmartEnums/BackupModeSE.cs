/*
 * Two backup modes with the string values "1" and "2" and localised captions; a lookup by value
 * needs the exact string, so "01" matches neither.
 */
namespace QuataVik.SME.Common.SmartEnums {
    [SmartEnumProviderSupport(1, nameof(Resources.VersionCapital))]
    public class BackupModeSE : ASSmartEnum<BackupModeSE, string> {
        public BackupModeSE(string name, string value, Func<string> caption) : base(name, value, caption) { }
        public static readonly BackupModeSE NewMode = new BackupModeSE(nameof(NewMode), "1", () => Resources.NewBackUpMode);
        public static readonly BackupModeSE OldMode = new BackupModeSE(nameof(OldMode), "2", () => Resources.OldBackUpMode);
    }
}
