/*
 * Lists the processes attached to one online license: the constructor stores the license
 * identifier, and before each load ApplyParametersToDataProvider parses it into a Guid for the
 * provider's query parameter.
 */
namespace QuataVik.SME.Core.UI.DataViews
{
    using QuataVik.SME.Common;
    using QuataVik.SME.Core.UI.DataViewsData;
    using System;

    public class OnlineLicenseInstances : DataView<OnlineLicenseInstancesDataProvider.DataRow, OnlineLicenseInstancesDataProvider.Param>
    {
        private readonly string _licenseId;

        public OnlineLicenseInstances(string licenseId)
        {
            _licenseId = licenseId;
            DataProvider = new OnlineLicenseInstancesDataProvider();
            FillColumnsFromDataProvider();
        }

        public override string Caption
        {
            get
            {
                return Resources.ProcessesAttachedToTheLicense;
            }
        }

        protected override void ApplyParametersToDataProvider()
        {
            // Guid.Parse throws FormatException when the stored string is not a valid Guid.
            ParametersProvider.LicenseId = Guid.Parse(_licenseId);
        }
    }
}
