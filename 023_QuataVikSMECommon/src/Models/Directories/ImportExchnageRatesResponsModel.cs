/*
 * Import result holding a SuccessCount and a list of failures, each of which pairs a Curr string
 * with an ExceptionModel.
 */
using System.Collections.Generic;

namespace QuataVik.SME.Common.Models.Directories
{
    public class ImportExchnageRatesResponsModel
    {
        public int SuccessCount { get; set; }
        public List<ImportExchnageRateResponsModel> Exceptions { get; set; }
    }

    public class ImportExchnageRateResponsModel
    {
        public string Curr {  get; set; }
        public ExceptionModel Exception { get; set; }
    }
}
