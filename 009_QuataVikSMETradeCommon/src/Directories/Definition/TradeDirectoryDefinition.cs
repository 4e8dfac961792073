/*
 * Ties a directory definition to a DirectoryTypeSE: after the base constructor runs, it copies the
 * type's Value into POType along with its caption and full caption delegates.
 */
using QuataVik.SME.Common.Directories;
using QuataVik.SME.Trade.Common.SmartEnums;


namespace QuataVik.SME.Trade.Common.Directories.Definition
{
    public class TradeDirectoryDefinition : DirectoryDefinition
    {
        public TradeDirectoryDefinition(DirectoryTypeSE dirType) : base()
        {
            POType = dirType.Value;
            CaptionDelegate = dirType.CaptionDelegate;
            FullCaptionDelegate = dirType.FullCaptionDelegate;
        }
    }
}
