using QuataVik.SME.Common.Models.Directories;

namespace QuataVik.SME.Trade.Common.Models.Directories;

/// <summary>
/// Класс DirectoryBase инкапсулирует поля и методы, общие для распространенных справочников.
/// </summary>
public class TradeDirectory : QuataVik.SME.Common.Models.Directories.Directory
{
}
