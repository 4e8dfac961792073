/*
 * Three dialog data kinds whose name and value are the same single letter; they are built without
 * a caption, so Caption returns an empty string.
 */
namespace QuataVik.SME.Common.SmartEnums {
    public class DialogDataTypeSE : ASSmartEnum<DialogDataTypeSE, string> {
        private DialogDataTypeSE(string name, string value) : base(name, value) { }

        public static readonly DialogDataTypeSE Setting = new("S", "S");
        public static readonly DialogDataTypeSE Values = new("V", "V");
        public static readonly DialogDataTypeSE Filters = new("F", "F");
    }
}
