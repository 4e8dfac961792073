/*
 * Saves images for materials, then for favourite groups; because of &&, a failed materials save
 * skips the second save and returns false.
 */
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Services
{
    public class TradeImagesService : ImagesService
    {
        public override bool SaveItemsImages()
        {
            return base.SaveItemsImages((short)ImageItemTypeSE.Materials) && base.SaveItemsImages((short)ImageItemTypeSE.FavGroups);
        }
    }
}
