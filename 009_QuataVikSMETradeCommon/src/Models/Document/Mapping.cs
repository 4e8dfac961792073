/*
 * Maps a short document type code to its model Type. MTBillConst yields typeof(MTBill), and any
 * other code throws ArgumentException("Wrong document type").
 */
using QuataVik.SME.Trade.Common.Models.Documents;

namespace QuataVik.SME.Trade.Common.Models.Document
{
    public static class Mapping
    {
        public static Type GetDocModel(short docType) 
        {
            switch (docType)
            {
                // A case label must be a constant, so MTBillConst has to be a const value.
                case SmartEnums.DocumentTypeSE.MTBillConst:
                    return typeof(MTBill);
                default:
                    throw new ArgumentException("Wrong document type");
            }
        }
    }
}
