/*
 * Operations recorded in the directory log, stored as byte values with localised captions.
 */
namespace QuataVik.SME.Common.SmartEnums {
    public class DirectoryLogOpSE : ASSmartEnum<DirectoryLogOpSE, byte> {
        /// <summary>
        /// The values are 1, 2, 4, 5, 10, 12 and 15, with gaps, so a lookup by a missing value such
        /// as 3 finds no instance. A byte caps any new value at 255, and the protected constructor
        /// lets derived types add operations.
        /// </summary>
        protected DirectoryLogOpSE(string name, byte value, Func<string> caption) : base(name, value, caption) { }
        public static readonly DirectoryLogOpSE Created = new DirectoryLogOpSE(nameof(Created), 1, () => Resources.Created);
        public static readonly DirectoryLogOpSE Edited = new DirectoryLogOpSE(nameof(Edited), 2, () => Resources.Edited);
        public static readonly DirectoryLogOpSE Imported = new DirectoryLogOpSE(nameof(Imported), 4, () => Resources.DocImported);
        public static readonly DirectoryLogOpSE Converted = new DirectoryLogOpSE(nameof(Converted), 5, () => Resources.Converted);
        public static readonly DirectoryLogOpSE EditedOnlyCodeOfDirectories = new DirectoryLogOpSE(nameof(EditedOnlyCodeOfDirectories), 10, () => Resources.EditedCodeOfDirectories);
        public static readonly DirectoryLogOpSE VersionUpgraded = new DirectoryLogOpSE(nameof(VersionUpgraded), 12, () => Resources.VersionUpgraded);
        public static readonly DirectoryLogOpSE Deleted = new DirectoryLogOpSE(nameof(Deleted), 15, () => Resources.Deleted);
    }
}
