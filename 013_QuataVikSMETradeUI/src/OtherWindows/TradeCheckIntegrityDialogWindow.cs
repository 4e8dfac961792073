/*
 * Trade-module integrity check dialog that supplies only its own name constant.
 */
namespace QuataVik.SME.Trade.UI.OtherWindows;

public class TradeCheckIntegrityDialogWindow : Core.UI.DBIntegrity.CheckIntegrityDialogWindow
{
    protected override string DprNameConst => "TradeDBIntegrityCheck";
}
