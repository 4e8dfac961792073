using System.Diagnostics.CodeAnalysis;
using QuataVik.SME.Trade.Common.Models.Directories;

namespace QuataVik.SME.Trade.Common.Models.Directories;

/// <summary>
/// Интерфейсом <code>IStdCom</code> определены свойства,
/// используемые в справочнике <code>Хранящиеся компоненты</code>
/// </summary>
[SuppressMessage("ReSharper", "InconsistentNaming")]
public class StdCom : TradeDirectory
{
}
