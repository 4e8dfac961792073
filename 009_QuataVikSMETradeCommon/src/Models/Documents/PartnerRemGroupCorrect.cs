/*
 * Group partner balance correction that uses the base's row list unchanged.
 */
namespace QuataVik.SME.Trade.Common.Models.Documents;

public class PartnerRemGroupCorrect : PartnerBonusRemGroupCorrectBase
{
}
