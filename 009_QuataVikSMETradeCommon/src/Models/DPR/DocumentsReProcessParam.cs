/*
 * Options for reprocessing documents: the document types, an end actualness date, and settings for
 * bringing incomes, expenses, complectations and moves.
 */
namespace QuataVik.SME.Trade.Common.Models.DPR
{
    public class DocumentsReProcessParam
    {
        public List<short>? DocTypes { get; set; }
        public DateOnly EndActualnessDate { get; set; }
        public bool BringIncomesToDayBegin { get; set; }
        public bool BringExpensesToDayEnd { get; set; }
        public string? BringComplectationsType { get; set; }
        public string? BringMovesType { get; set; }
    }
}
