/*
 * Producer entries add no members, so they carry only what TradeDirectory inherits from Directory.
 */
using QuataVik.SME.Trade.Common.Models.Directories;

namespace QuataVik.SME.Trade.Common.Models.Directories
{
    public class Producers : TradeDirectory
    {

    }
}
