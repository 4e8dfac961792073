/*
 * Builds a default partner contract for a discount card and fills the bonus fields only when
 * bonuses are turned on in the parameters.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.Common;
using static QuataVik.SME.Trade.Common.Models.Directories.Partner;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Helpers;

public static class PartnerContractHelper
{
    public static PartnerContractRow AddDefaultContract(string cardCode, decimal discontPercent, bool isBonusCard = false, decimal bonusPercent = 0)
    {
        // The currency is fixed to AMD, and the contract number comes from NextDocNum applied to
        // "000" with width 3. The row is only built and returned here.
        var partnerContract = new PartnerContractRow
        {
            Caption = QuataVik.SME.Trade.Common.Resources.DefaultContract,
            CurrCode = "AMD",
            IsDefault = true,
            DiscountCard = cardCode,
            Percent = discontPercent,
            Contract = new string('0', 3).NextDocNum(3),
        };

        if (Settings.ParametersService.UseBonus())
        {
            partnerContract.IsBonusCard = isBonusCard;
            if (isBonusCard)
            {
                partnerContract.BonusCardValidPeriodStart = Settings.HostingEnvironment.CurrentDate;
            }

            // The same bonusPercent argument becomes a percentage in Bonus or a point value in
            // Point, depending on the configured bonus type.
            if (Settings.ParametersService.BonusType() == BonusTypeSE.ByPercent.Value)
            {
                partnerContract.Bonus = bonusPercent;
            }
            else
            {
                partnerContract.Point = bonusPercent;
            }
        }

        return partnerContract;
    }
}
