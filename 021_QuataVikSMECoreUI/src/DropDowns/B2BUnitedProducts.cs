/*
 * Shows a list of b2bUnitedProductRowBase rows supplied by the caller, under the BarCodes caption.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Client.Models.b2b;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Common;
using System.Collections.Generic;

namespace QuataVik.SME.Core.UI.DropDowns
{
    [DropDown(7)]
    public class b2bUnitedProducts : DropDownView<b2bUnitedProductRowBase, b2bUnitedProductsDataProvider.Param>
    {
        public override string Caption => Resources.BarCodes;

        /// <summary>
        /// Leaves DataProvider unset. Columns are filled only by the constructor that takes a list.
        /// </summary>
        public b2bUnitedProducts()
        {
        }

        public b2bUnitedProducts(List<b2bUnitedProductRowBase> rows)
        {
            // The provider is built from the given list rather than from an API client.
            DataProvider = new b2bUnitedProductsDataProvider(rows);
            FillColumnsFromDataProvider();
        }
    }
}
