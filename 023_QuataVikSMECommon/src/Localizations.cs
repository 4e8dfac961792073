/*
 * Same numbers as Language, other names: Armenia 1 against Armenian, Georgia 2 against Russian.
 */
namespace QuataVik.SME.Common;

public enum Localizations : short{
  Armenia = 1,
  Georgia = 2,
  English = 3,
}
