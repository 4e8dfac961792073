/*
 * Builds the list of VAT calculation types for drop-downs from the VatTypesSE values, without any
 * cache or server query. Execute gathers code/caption pairs in a dictionary according to three
 * Param flags and can append the configured included-VAT rate to captions. It then turns the pairs
 * into DataRow objects sorted by code. GetSchema describes the matching Code and Caption columns.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Trade.Common;
using System.Linq;
using QuataVik.SME.Common;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using System;
using Resources = QuataVik.SME.Common.Resources;
using TradeCommonResources = QuataVik.SME.Trade.Common.Resources;


namespace QuataVik.SME.Trade.UI.DropDownDataProvider
{
    public class VATTypesDataProvider : DataProvider<VATTypesDataProvider.DataRow, VATTypesDataProvider.Param>
    {
        #region constructors

        public VATTypesDataProvider() : base(null) { }

        #endregion

        #region Name

        public override string Name => "VatTypes";

        #endregion

        #region Methods

        public override Schema GetSchema()
        {
            Schema schema = new Schema
            {
                Name = Name,
                Caption = Resources.VATCalculationType,
            };

            List<Column> gridColumns = new List<Column>
            {
                new() { Name = "Code", Caption = Resources.Code, Source = "Code" },
                new() { Name = "Caption", Caption = Resources.Name, Source = "Caption" }
            };

            schema.Columns = gridColumns;

            return schema;
        }

        public override Task<Schema> GetSchemaAsync(Param param, ExecutionSettings settings, HashSet<string> columns = null, CancellationToken cancellationToken = default)
        {
            return base.GetSchemaAsync(param, settings, cancellationToken: cancellationToken);
        }

        /// <summary>
        /// The result has between three and five rows. CostWithInVAT, CostWithoutVAT and
        /// CostZeroVAT are always present. CostWithVAT is added unless OnlyVATRetailTypes is set,
        /// and CostWithInVATRetail is added only when IncludeVATRetail is set. param must not be
        /// null.
        /// </summary>
        public override DataProviderResult<DataRow> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            DataProviderResult<DataRow> dataProviderResult =
                new DataProviderResult<DataRow>();

            dataProviderResult.Rows = new List<DataRow>();

            // Dictionary.Add throws on a repeated key, so the VatTypesSE values used here must all
            // differ.
            Dictionary<string, string> rows = new Dictionary<string, string>();

            if (!param.OnlyVATRetailTypes)
            {
                rows.Add(VatTypesSE.CostWithVAT.Value, VatTypesSE.CostWithVAT.Caption);
            }
            // With VATRetailCaption set, the caption gets a space, the rate from VATIncluded() and
            // the percent symbol. For a rate of 20 and a symbol of "%", it reads "<caption> 20%".
            if (param.VATRetailCaption)
            {
                rows.Add(VatTypesSE.CostWithInVAT.Value, VatTypesSE.CostWithInVAT.Caption + " " + TradeSettings.ParametersService.VATIncluded().ToString() + TradeCommonResources.PercentSymbol);
            }
            else
            {
                rows.Add(VatTypesSE.CostWithInVAT.Value, VatTypesSE.CostWithInVAT.Caption);
            }
            rows.Add(VatTypesSE.CostWithoutVAT.Value, VatTypesSE.CostWithoutVAT.Caption);
            rows.Add(VatTypesSE.CostZeroVAT.Value, VatTypesSE.CostZeroVAT.Caption);

            if (param.IncludeVATRetail)
            {
                // The retail entry has its own code but borrows the CostWithInVAT caption plus the
                // rate, regardless of VATRetailCaption.
                rows.Add(VatTypesSE.CostWithInVATRetail.Value, VatTypesSE.CostWithInVAT.Caption + " " + TradeSettings.ParametersService.VATIncluded().ToString() + TradeCommonResources.PercentSymbol);
            }

            DataRow drow;

            foreach (KeyValuePair<string, string> item in rows)
            {
                drow = new DataRow { Code = item.Key, Caption = item.Value };

                dataProviderResult.Rows.Add(drow);
            }

            // The final order is by Code, so the insertion order above does not affect what the
            // user sees.
            dataProviderResult.Rows = dataProviderResult.Rows.OrderBy(x => x.Code).ToList();

            return dataProviderResult;
        }

        public override Task<DataProviderResult<DataRow>> ExecuteAsync(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null, CancellationToken cancellationToken = default)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Nested types

        /// <summary>
        /// Row holding one VAT type's code and display caption.
        /// </summary>
        public class DataRow : ExtendableRow
        {
            public string Code { get; set; }

            public string Caption { get; set; }
        }
        #region Param
        
        /// <summary>
        /// All flags default to false, which gives CostWithVAT, CostWithInVAT, CostWithoutVAT and
        /// CostZeroVAT with plain captions.
        /// </summary>
        public class Param
        {
            #region Properties

            public bool IncludeVATRetail { get; set; }
            public bool OnlyVATRetailTypes { get; set; }
            public bool VATRetailCaption { get; set; }

            #endregion
        }

        #endregion

        #endregion
    }
}
