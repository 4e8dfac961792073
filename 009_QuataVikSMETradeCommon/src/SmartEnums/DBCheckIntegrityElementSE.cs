/*
 * Defines the integrity-check elements as smart-enum instances keyed by a short, each with a
 * caption lambda that reads its resource when invoked; the protected constructor limits creation
 * to this class or a subclass.
 */
#nullable disable
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumPartial(SmartEnumType.Construct)]
[SmartEnumPartial(SmartEnumType.Export)]
public class DBCheckIntegrityElementSE : ASSmartEnum<DBCheckIntegrityElementSE, short>
{
    protected DBCheckIntegrityElementSE(string name, short value, Func<string> caption) : base(name, value, caption) { }

    public static readonly DBCheckIntegrityElementSE PartnersCashesAccounts = new DBCheckIntegrityElementSE("PartnersCashesAccounts", 1, () => { return Resources.PartnersCashesAccounts; });
    public static readonly DBCheckIntegrityElementSE GoodsServices = new DBCheckIntegrityElementSE("GoodsServices", 2, () => { return Resources.MaterialsAndServices; });
    public static readonly DBCheckIntegrityElementSE Sales = new DBCheckIntegrityElementSE("Sales", 3, () => { return SME.Common.Resources.Sales; });
    /// <summary>
    /// Declared last but given value 0, so declaration order and numeric order differ, and an
    /// ascending sort by value puts it first.
    /// </summary>
    public static readonly DBCheckIntegrityElementSE DBCC = new DBCheckIntegrityElementSE("DBCC", 0, () => { return SME.Common.Resources.CheckPhysicalIntegrity; });
}
