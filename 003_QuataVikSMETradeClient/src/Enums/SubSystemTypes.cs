namespace QuataVik.SME.Trade.Client.Enums;

/// <summary>
/// The values are stored as short. PointOfSaleSS is 7 and eInvoicingSS is 8, even though
/// eInvoicingSS is listed first.
/// </summary>
public enum SubSystemTypes : short
{
  PurchasesSS = 1,
  SalesSS = 2,
  StorageSS = 3,
  CashBankSS = 4,
  AnalysisReports = 5,
  b2bSS = 6,
  eInvoicingSS = 8,
  PointOfSaleSS = 7,
  AdminTools = 9,
  // The user's own workstation tree: kept under subsystem 100, its root command is 5000, and the
  // navigation page asks for it by that root when shown for SystemUI, the same subsystem.
  UserAWP = 100,
  SystemUI = UserAWP
}
