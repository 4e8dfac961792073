/*
 * Looks up property tax debts. It copies every field of a request-parameter object into a
 * name-keyed map, posts that map as JSON to the propertyTaxDebts endpoint, and unwraps the debt
 * list from the response envelope.
 */
using QuataVik.InternetBank.Web.API.Common.Models;

namespace QuataVik.InternetBank.APIClient.Core;

public class PropertyTaxManager : BaseManager
{
    /// <summary>
    /// Internal, so only this assembly can create the manager. The client goes to the base class
    /// and backs every later call.
    /// </summary>
    internal PropertyTaxManager(Client client) : base(client)
    {
    }

    public async Task<List<PropertyTaxDebt>> GetPropertyTaxDebtsAsync(PropertyTaxDebtRequestParams propertyTaxDebtRequestParams)
    {
        // Keys come from nameof, so each key is the property's own name, and renaming a property
        // changes the key that is sent. Properties left null are still added as entries.
        var queryParams = new Dictionary<string, object>
        {
            { nameof(PropertyTaxDebtRequestParams.PropertyTaxOwnerSocialCard), propertyTaxDebtRequestParams.PropertyTaxOwnerSocialCard },
            { nameof(PropertyTaxDebtRequestParams.PropertyTaxOwnerTaxCode), propertyTaxDebtRequestParams.PropertyTaxOwnerTaxCode },
            { nameof(PropertyTaxDebtRequestParams.PropertyTaxOwnerLegalStatus), propertyTaxDebtRequestParams.PropertyTaxOwnerLegalStatus },
            { nameof(PropertyTaxDebtRequestParams.PropertyTaxDebtPeriod), propertyTaxDebtRequestParams.PropertyTaxDebtPeriod },
            { nameof(PropertyTaxDebtRequestParams.VehicleRegistrationCertificateNumber), propertyTaxDebtRequestParams.VehicleRegistrationCertificateNumber },
            { nameof(PropertyTaxDebtRequestParams.VehicleLicensePlateNumber), propertyTaxDebtRequestParams.VehicleLicensePlateNumber },
            { nameof(PropertyTaxDebtRequestParams.PropertyTaxCode), propertyTaxDebtRequestParams.PropertyTaxCode },
            { nameof(PropertyTaxDebtRequestParams.PropertyType), propertyTaxDebtRequestParams.PropertyType },
            { nameof(PropertyTaxDebtRequestParams.PropertySearchMethod), propertyTaxDebtRequestParams.PropertySearchMethod }
        };
        // The reply is read as a ResponseResult wrapper around the debt list.
        var response = await client.PostAsync<ResponseResult<List<PropertyTaxDebt>>>("propertyTaxDebts", true, postBody: queryParams, contentType: "application/json");
        // Only Value is handed back, and any other wrapper fields are dropped.
        return response.Value;
    }
}
