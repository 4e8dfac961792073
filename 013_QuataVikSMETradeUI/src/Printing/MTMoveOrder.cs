/*
 * Print data for a move order: the shared move header plus a supply date, a made flag and one item
 * list bound under "MTListWithAll".
 */
using System.ComponentModel;
using QuataVik.SME.Common.Printing;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.UI.Printing
{
	[PrintModel(PrintTemplateDocumentTypeSE.MTMoveOrderConst)]
	public class MTMoveOrder : MTMoveBase
	{
		[PrintDataMember]
		public DateOnly SupplyDate { get; set; }
		[PrintDataMember]
		public bool IsMade { get; set; }

		[PrintDataMember("MTListWithAll")]
		public BindingList<MTMoveWithoutPartiesGridRow>? MTListUncompressed { get; set; }
	}
}
