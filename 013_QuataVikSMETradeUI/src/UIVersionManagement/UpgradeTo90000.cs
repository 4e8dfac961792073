/*
 * An upgrade step that has only an empty constructor and declares no change methods of its own.
 */
using System.Data.SqlTypes;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.VersionManagement;
using QuataVik.SME.Trade.Common;

namespace QuataVik.SME.Trade.UI.UIVersionManagement;

public class UpgradeTo90000 : UpgradeTo
{
    public UpgradeTo90000()
    {
    }
}
