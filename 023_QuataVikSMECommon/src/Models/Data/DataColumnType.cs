/*
 * Short column kinds 0 to 9; Unknown is 6, not the last, so later kinds follow it.
 */
namespace QuataVik.SME.Common.Models.Data;

public enum DataColumnType : short {
  String = 0,
  DateTime = 1,
  Decimal = 2,
  Integer = 3,
  Boolean = 4,
  ButtonToolTip = 5,
  Unknown = 6,
  DateOnly = 7,
  Numeric4Digit = 8,
  Image = 9
}
