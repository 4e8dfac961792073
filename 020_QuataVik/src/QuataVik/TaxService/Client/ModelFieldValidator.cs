/*
 * Checks string fields of invoice and accounting-document models against maximum lengths before
 * they are sent to the service. Any violation raises an ApiException whose message names the field
 * through a resource key and states the limit. Each Validate overload covers one model type:
 * address fields are capped at 356 characters and additional-info fields at 256. Every overload
 * routes through ValidateLength. The overload is chosen by the argument's static type; for
 * example, InvoiceVatRefundClient.CreateDraftAsync passes a VatRefund.
 */
using QuataVik.TaxService.Models;
using QuataVik.TaxService.Models.AccDocs;
using QuataVik.TaxService.Models.Invoices;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel;
using Task = System.Threading.Tasks.Task;

namespace QuataVik.TaxService.Client
{
    public static class ModelFieldValidator
    {
        /// <summary>
        /// Checks run in the order written, so when several fields are too long, only the first one
        /// checked is reported.
        /// </summary>
        public static void Validate(Good invoice)
        {
            ValidateLength(invoice.SourceFullAddress, 356, ResourceKey.PlaceFromWhereGoodsAreSupplied);
            ValidateLength(invoice.DestinationFullAddress, 356, ResourceKey.DestinationAddressOfGoods);
            ValidateLength(invoice.SupplierAdditionalInfo, 256, ResourceKey.AdditionalInfoPersonSupplyingGoods);
            ValidateLength(invoice.BuyerAdditionalInfo, 256, ResourceKey.AdditionalInfoPersonPurchasingGoods);
            ValidateLength(invoice.AdditionalInfo, 256, ResourceKey.AdditionalInfo);
        }

        public static void Validate(Excise invoice)
        {
            ValidateLength(invoice.SourceFullAddress, 356, ResourceKey.PlaceFromWhereGoodsAreSupplied);
            ValidateLength(invoice.DestinationFullAddress, 356, ResourceKey.DestinationAddressOfGoods);
            ValidateLength(invoice.SupplierAdditionalInfo, 256, ResourceKey.AdditionalInfoPersonSupplyingGoods);
            ValidateLength(invoice.BuyerAdditionalInfo, 256, ResourceKey.AdditionalInfoPersonPurchasingGoods);
            ValidateLength(invoice.AdditionalInfo, 256, ResourceKey.AdditionalInfo);
        }

        /// <summary>
        /// Service invoices carry no address fields here, so only the three additional-info fields
        /// are checked.
        /// </summary>
        public static void Validate(Service invoice)
        {
            ValidateLength(invoice.SupplierAdditionalInfo, 256, ResourceKey.AdditionalInfoPersonProvidingServices);
            ValidateLength(invoice.BuyerAdditionalInfo, 256, ResourceKey.AdditionalInfoPersonReceivingServices);
            ValidateLength(invoice.AdditionalInfo, 256, ResourceKey.AdditionalInfo);
        }

        public static void Validate(Leasing invoice)
        {
            ValidateLength(invoice.LessorFullAddress, 356, ResourceKey.LessorActivityCarriedOutPlaceAddress);
            ValidateLength(invoice.DeliveryFullAddress, 356, ResourceKey.LessorDeliveryHandoverLeasingObjectPlaceAddress);
            ValidateLength(invoice.LesseeFullAddress, 356, ResourceKey.LesseeActivityCarriedOutPlaceAddress);
            ValidateLength(invoice.DestinationFullAddress, 356, ResourceKey.LesseeDestinationLeasingObjectPlaceAddress);
            ValidateLength(invoice.LessorAdditionalInfo, 256, ResourceKey.LessorAdditionalInfo);
            ValidateLength(invoice.LesseeAdditionalInfo, 256, ResourceKey.LesseeAdditionalInfo);
            ValidateLength(invoice.AdditionalInfo, 256, ResourceKey.AdditionalInfo);
        }

        /// <summary>
        /// Only the source address and the supplier info are checked for a refund document.
        /// </summary>
        public static void Validate(VatRefund invoice)
        {
            ValidateLength(invoice.SourceFullAddress, 356, ResourceKey.PlaceFromWhereGoodsAreSupplied);
            ValidateLength(invoice.SupplierAdditionalInfo, 256, ResourceKey.AdditionalInfoPersonSupplyingGoods);
        }

        public static void Validate(AccDocGoods invoice)
        {
            ValidateLength(invoice.SourceFullAddress, 356, ResourceKey.PlaceFromWhereGoodsAreSupplied);
            ValidateLength(invoice.DestinationFullAddress, 356, ResourceKey.DestinationAddressOfGoods);
            ValidateLength(invoice.SupplierAdditionalInfo, 256, ResourceKey.AdditionalInfoPersonSupplyingGoods);
            ValidateLength(invoice.BuyerAdditionalInfo, 256, ResourceKey.AdditionalInfoPersonPurchasingGoods);
            ValidateLength(invoice.AdditionalInfo, 256, ResourceKey.AdditionalInfo);
        }

        public static void Validate(AccDocServices invoice)
        {
            ValidateLength(invoice.SupplierAdditionalInfo, 256, ResourceKey.AdditionalInfoPersonProvidingServices);
            ValidateLength(invoice.BuyerAdditionalInfo, 256, ResourceKey.AdditionalInfoPersonReceivingServices);
            ValidateLength(invoice.AdditionalInfo, 256, ResourceKey.AdditionalInfo);
        }

        public static void Validate(AccDocTransportation invoice)
        {
            ValidateLength(invoice.SourceFullAddress, 356, ResourceKey.PlaceFromWhereGoodsAreSupplied);
            ValidateLength(invoice.DestinationFullAddress, 356, ResourceKey.DestinationAddressOfGoods);
            ValidateLength(invoice.SupplierAdditionalInfo, 256, ResourceKey.AdditionalInfoPersonSupplyingGoods);
            ValidateLength(invoice.AdditionalInfo, 256, ResourceKey.AdditionalInfo);
        }

        /// <summary>
        /// The limit is inclusive: with maxLength 356, a 356-character value passes and a
        /// 357-character value throws. Null, empty and whitespace-only values are skipped before
        /// any length is read, so even a 400-character string of spaces passes.
        /// </summary>
        private static void ValidateLength(string value, int maxLength, ResourceKey errorResourceKey)
        {
            if (!string.IsNullOrWhiteSpace(value) && value.Length > maxLength)
            {
                // The message combines the localized field caption from errorResourceKey with the
                // numeric limit, both inserted into a shared format string.
                throw new ApiException($"{string.Format(Resources.Get(ResourceKey.FieldValueCannotExceedLength), Resources.Get(errorResourceKey), maxLength)}");
            }
        }
    }
}
