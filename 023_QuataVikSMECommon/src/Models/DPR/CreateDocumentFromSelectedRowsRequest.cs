/*
 * Generic request pairing parameters of type P with selected rows of type T.
 */
namespace QuataVik.SME.Common.Models.DPR
{
    public class CreateDocumentFromSelectedRowsRequest<T, P>
    {
        public P Params { get; set; }
        public List<T> SelectedRows { get; set; }
    }
}
