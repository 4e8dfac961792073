/*
 * Bonus group correction document that adds no members to PartnerBonusRemGroupCorrectBase.
 */
namespace QuataVik.SME.Trade.Common.Models.Documents
{
    public class BonusGroupCorrect : PartnerBonusRemGroupCorrectBase
    {
    }
}
