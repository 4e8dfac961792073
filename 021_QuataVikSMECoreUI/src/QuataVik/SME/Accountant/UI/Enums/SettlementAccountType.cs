/*
 * Short-backed settlement account kinds: none (0) and internet bank (1).
 */
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.DropDownsData;

namespace QuataVik.SME.Accountant.UI.Enums;

public enum SettlementAccountType : short
{
    None = 0,
    InternetBank = 1
}
