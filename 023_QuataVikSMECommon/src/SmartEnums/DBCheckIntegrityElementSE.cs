/*
 * Kinds of database integrity check; only DBCC, with value 0, exists here, and the protected
 * constructor lets derived types add further kinds.
 */
namespace QuataVik.SME.Common.SmartEnums {
    [SmartEnumPartial(SmartEnumType.Base)]
    public class DBCheckIntegrityElementSE : ASSmartEnum<DBCheckIntegrityElementSE, short> {
        protected DBCheckIntegrityElementSE(string name, short value, Func<string> caption) : base(name, value, caption) { }
        public static readonly DBCheckIntegrityElementSE DBCC = new DBCheckIntegrityElementSE(nameof(DBCC), 0, () => Resources.CheckPhysicalIntegrity);//DBCC CHECKDB
    }
}
