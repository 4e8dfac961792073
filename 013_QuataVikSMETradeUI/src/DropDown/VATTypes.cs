/*
 * A drop-down of VAT types with a one-character value member, backed by VATTypesDataProvider and
 * sorted on Code. Three boolean options, all false by default, are stored on the view and copied
 * into the provider parameters by ApplyParametersToDataProvider.
 */
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Common.Services;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.DropDowns;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Client.Data;
using QuataVik.SME.Trade.UI.DropDownDataProvider;

namespace QuataVik.SME.Trade.UI.DropDown
{
    public class VATTypes : DropDownView<VATTypesDataProvider.DataRow, VATTypesDataProvider.Param>
    {
        public bool IncludeVATRetail { get; set; }
        public bool OnlyVATRetailTypes { get; set; }
        public bool VATRetailCaption { get; set; }

        /// <summary>
        /// The options are assigned after the provider and columns are set up. They have no effect
        /// until ApplyParametersToDataProvider copies them to the parameters.
        /// </summary>
        public VATTypes(bool includeVATRetail = false, bool onlyVATRetailTypes = false, bool vatRetailCaption = false)
        {
            DataProvider = new VATTypesDataProvider();
            FillColumnsFromDataProvider();
            Columns.AddSorting("Code", false);
            IncludeVATRetail = includeVATRetail;
            OnlyVATRetailTypes = onlyVATRetailTypes;
            VATRetailCaption = vatRetailCaption;
        }

        public override string Caption => QuataVik.SME.Common.Resources.VATTypes;
        /// <summary>
        /// The fixed name "VatTypes" replaces the base class's Name for this view.
        /// </summary>
        public override string Name => "VatTypes";

        public override string ValueMember(int index)
        {
            return Data[index].Code;
        }

        public override string CommentMember(int index)
        {
            return Data[index].Caption;
        }

        /// <summary>
        /// VAT type values are one character long, unlike the five-character codes of the storage
        /// and group lists.
        /// </summary>
        public override short ValueMemberLength()
        {
            return 1;
        }

        protected override void ApplyParametersToDataProvider()
        {
            ParametersProvider.IncludeVATRetail = IncludeVATRetail;
            ParametersProvider.OnlyVATRetailTypes = OnlyVATRetailTypes;
            ParametersProvider.VATRetailCaption = VATRetailCaption;
        }
    }
}
