using QuataVik.SME.Common.Models.Directories;

namespace QuataVik.SME.Trade.Common.Models.Directories
{
    /// <summary>
    /// Интерфейс <code>ICPACodes</code> определяет свойства, используемые в справочниках. 
    /// </summary>
    public class CPACodes : CPACodesBase
    {
    }
}
