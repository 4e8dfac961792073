/*
 * Serves a ready list of united b2b product rows through the data provider interface. GetSchema
 * names eight display columns, and Execute hands back the list given to the constructor. Nothing
 * is queried, filtered or sorted, and every Execute argument is ignored.
 */
using QuataVik.SME.Client.Models.b2b;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Data;
using System.Collections.Generic;

namespace QuataVik.SME.Client.Data
{
    public class b2bUnitedProductsDataProvider: DataProvider<b2bUnitedProductRowBase, b2bUnitedProductsDataProvider.Param>
    {
        /// <summary>
        /// Stored as the caller's own list instance, not a copy, so later changes the caller makes
        /// to it are visible to every Execute.
        /// </summary>
        private readonly List<b2bUnitedProductRowBase> _rows;
        public override string Name => "b2bUnitedProducts";
        public b2bUnitedProductsDataProvider(List<b2bUnitedProductRowBase> rows): base(null)
        {
            this._rows = rows;
        }

        public override Schema GetSchema()
        {
            var schema = new Schema()
            {
                Name = "b2bUnitedProducts",
                Caption = "b2bUnitedProducts"
            };
            // Captions come from the Resources strings, while Name and Source stay fixed
            // identifiers that name the row properties; no column sets a Type.
            var Columns = new List<Column> {
                new Column
                {
                    Name = "Barcode",
                    Caption = Resources.BarCode,
                    Source = "Barcode"
                },
                new Column
                {
                    Name = "Name",
                    Caption = Resources.Name,
                    Source = "Name"
                },
                new Column
                {
                    Name = "FullName",
                    Caption = Resources.FullName,
                    Source = "FullName"
                },
                new Column
                {
                    Name = "CPACode",
                    Caption = Resources.CPACodeShort,
                    Source = "CPACode"
                },
                new Column
                {
                    Name = "CPACaption",
                    Caption = Resources.CPACaption,
                    Source = "CPACaption"
                },
                new Column
                {
                    Name = "IsWeight",
                    Caption = Resources.IsWeight,
                    Source = "IsWeight"
                },
                new Column
                {
                    Name = "IsVatTaxable",
                    Caption = Resources.OptionsVAT,
                    Source = "IsVatTaxable"
                },
                new Column
                {
                    Name = "Description",
                    Caption = Resources.Description,
                    Source = "Description"
                }
            };
            schema.Columns = Columns;
            return schema;
        }
        
        /// <summary>
        /// Returns the stored list itself, so a consumer that adds, removes or reorders result rows
        /// changes the provider's data too; a null list gives a result whose Rows is null.
        /// </summary>
        public override DataProviderResult<b2bUnitedProductRowBase> Execute(Param param, ExecutionSettings settings, List<object> keys = null, bool withoutAccessCheck = false, HashSet<string> columns = null)
        {
            return new DataProviderResult<b2bUnitedProductRowBase>()
            {
                Rows = _rows
            };
        }

        /// <summary>
        /// Has no members, and Execute does not read it.
        /// </summary>
        public class Param
        {
        }

    }
}
