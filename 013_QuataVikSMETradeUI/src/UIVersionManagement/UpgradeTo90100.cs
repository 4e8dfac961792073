/*
 * Upgrade step for UI version 90100 that defines no changes of its own.
 */
using QuataVik.SME.Core.UI.VersionManagement;

namespace QuataVik.SME.Trade.UI.UIVersionManagement
{
    public class UpgradeTo90100 : UpgradeTo
    {
        public UpgradeTo90100() : base()
        {
            ;
        }       
    }
}
