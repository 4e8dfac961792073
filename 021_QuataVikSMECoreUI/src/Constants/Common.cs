/*
 * Holds shared UI constants, plus a dialog-name length that is computed from the configured system
 * type.
 */
namespace QuataVik.SME.Core.UI.Constants;

public class Common
{
    public const string StartTime = "00:00";
    public const double LenBetweenDateAndDocNum = 10;
    public const string SingleElementsDataProviderName = "SingleElements";
    public const string AutoHideLeftName = "AutoHideLeft";
    public static short LenDialogName
    {
        get
        {
            // Yields 35 for the OBA, Bank and Convert system types and 20 for any other, and is
            // re-evaluated on each read.
            return (Settings.SystemType == QuataVik.SME.Common.SystemTypes.OBA
             || Settings.SystemType == QuataVik.SME.Common.SystemTypes.Bank
             || Settings.SystemType == QuataVik.SME.Common.SystemTypes.Convert) ? (short)35 : (short)20;
        }
    }
}
