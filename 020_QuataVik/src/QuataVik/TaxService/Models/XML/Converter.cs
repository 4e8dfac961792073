/*
 * Converts tax documents both ways between the API models (goods, excise, service and leasing
 * invoices; goods, service and transportation accounting documents) and the XML schema classes
 * that are signed and exchanged. Each outbound single-model overload wraps its model in a
 * one-element list, calls the list overload and returns element 0; the list overload builds one
 * XML object per input, in input order. Inbound converters cast a signed envelope's SignableData
 * to the XML type, copy fields back, and parse submission and co-sign dates from the envelope's
 * metadata. All methods are static and share no state, so no call order is required.
 */
namespace QuataVik.TaxService.Models.XML
{
    using QuataVik.TaxService.Enums;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Holds no fields. Each method only reads its argument and allocates fresh result objects, so
    /// the result of one call can be serialized or changed without touching the input model or any
    /// other call's output.
    /// </summary>
    public static class Converter
    {
        #region Converter for Invoice

        //API Goods invoice to xml invoice
        public static Invoice ConvertGoodToXMLInvoice(Models.Invoices.Good apiModel)
        {
            // Wrapping the one model keeps the whole mapping in the list overload. A null apiModel
            // goes into the list as is and fails with NullReferenceException on the first property
            // read inside the loop. Index 0 is always the right result, because the list overload
            // adds exactly one entry per input.
            return ConvertGoodToXMLInvoice(new List<Models.Invoices.Good>() { apiModel })[0];
        }
        /// <summary>
        /// Maps every goods API model to a goods-type XML invoice. An empty input list returns an
        /// empty list, and a null list throws as soon as foreach starts. Output order equals input
        /// order, so callers can pair results with inputs by index.
        /// </summary>
        public static List<Invoice> ConvertGoodToXMLInvoice(List<Models.Invoices.Good> apiModels)
        {
            List<Invoice> xmlModels = new List<Invoice>();
            foreach (Models.Invoices.Good apiModel in apiModels)
            {
                // Each iteration builds a new Invoice, and every nested section below (general,
                // supplier, buyer, on-behalf, goods, total) is allocated fresh even when its API
                // fields are empty, so no two results share nested objects.
                Invoice xmlModel = new Invoice();

                // Version is a fixed string. Type stores the integer value of
                // XMLInvoiceDocType.Goods rather than the enum itself, so the XML holds a number.
                xmlModel.Version = "1.0";
                xmlModel.Type = (int)QuataVik.TaxService.Enums.XMLInvoiceDocType.Goods;

                // Each ...Specified flag marks its paired value-type field as present. Assigning
                // the value without setting the flag means the field is treated as absent, so
                // Traceable is always emitted here, whether true or false.
                xmlModel.TraceableSpecified = true;
                xmlModel.Traceable = apiModel.Traceable;

                xmlModel.GeneralInfo = new GeneralInfo();
                // SupplyDate is always marked present, so DeliveredAt must hold a real date; a
                // default DateTime would be written as it is.
                xmlModel.GeneralInfo.SupplyDateSpecified = true;
                xmlModel.GeneralInfo.SupplyDate = apiModel.DeliveredAt;
                xmlModel.GeneralInfo.ProcedureSpecified = true;
                // The procedure code comes from EncodeDecodeTypes.EncodeBehalfOf, given the
                // document kind TaxDocType.Invoice and the API's BehalfOf value. The inbound
                // converter reverses it with DecodeBehalfOf and the same kind.
                xmlModel.GeneralInfo.Procedure = EncodeDecodeTypes.EncodeBehalfOf(TaxDocType.Invoice, apiModel.BehalfOf);
                xmlModel.GeneralInfo.AdjustmentAccountSpecified = true;
                // AdjustmentAccount is always present. ParentInvoiceNumber is copied whether or
                // not IsCorrector is true, so a model that is not a corrector but has a
                // CorrectorNo still carries that number.
                xmlModel.GeneralInfo.AdjustmentAccount = apiModel.IsCorrector;
                xmlModel.GeneralInfo.ParentInvoiceNumber = apiModel.CorrectorNo;
                // The parent invoice date and its flag are set only when CorrectorWrittenOfAt has
                // a value; when it is null both keep their defaults.
                if (apiModel.CorrectorWrittenOfAt != null)
                {
                    xmlModel.GeneralInfo.ParentInvoiceSubmitDateSpecified = true;
                    xmlModel.GeneralInfo.ParentInvoiceSubmitDate = apiModel.CorrectorWrittenOfAt ?? DateTime.Now;
                }
                // EcrReceipt and AdditionalData are strings and need no presence flag, so a null
                // CrmNo or AdditionalInfo just leaves the element null.
                xmlModel.GeneralInfo.EcrReceipt = apiModel.CrmNo;
                xmlModel.GeneralInfo.AdditionalData = apiModel.AdditionalInfo;

                // DealInfo is always created, even with no deal data. The inbound converters test
                // DealInfo for null, so an invoice built here always takes the deal branch when it
                // is read back.
                xmlModel.GeneralInfo.DealInfo = new DealInfo();
                if (apiModel.DealtAt != null)
                {
                    xmlModel.GeneralInfo.DealInfo.DealDateSpecified = true;
                    xmlModel.GeneralInfo.DealInfo.DealDate = apiModel.DealtAt ?? DateTime.Now;
                }
                xmlModel.GeneralInfo.DealInfo.DealNumber = apiModel.DealNo;

                //SupplierInfo
                xmlModel.SupplierInfo = new SupplierInfo();
                // The test is on SupplierTin, not SupplierVatTin. If SupplierTin is blank or
                // whitespace, VATNumber stays null even when SupplierVatTin has text. If
                // SupplierTin is set, SupplierVatTin is copied even when it is null.
                if (!string.IsNullOrWhiteSpace(apiModel.SupplierTin))
                {
                    xmlModel.SupplierInfo.VATNumber = apiModel.SupplierVatTin;
                }
                // SourceFullAddress fills both SupplyLocation and FactualSupplierAddress. The
                // inbound goods converter reads only SupplyLocation back into SourceFullAddress.
                xmlModel.SupplierInfo.SupplyLocation = apiModel.SourceFullAddress;
                xmlModel.SupplierInfo.FactualSupplierAddress = apiModel.SourceFullAddress;
                xmlModel.SupplierInfo.Taxpayer = new TaxpayerInfo();
                // Taxpayer.Item carries the supplier's TIN string; reading it back puts Item into
                // SupplierTin, with an empty-string default.
                xmlModel.SupplierInfo.Taxpayer.Item = apiModel.SupplierTin;
                xmlModel.SupplierInfo.Taxpayer.Name = apiModel.SupplierName;
                xmlModel.SupplierInfo.Taxpayer.Address = apiModel.SupplierAddress;
                xmlModel.SupplierInfo.Taxpayer.AdditionalData = apiModel.SupplierAdditionalInfo;
                //SupplierInfo.BankAccount
                xmlModel.SupplierInfo.Taxpayer.BankAccount = new BankAccount();
                // A BankAccount object is always attached to the supplier taxpayer, even when both
                // the bank name and the account number are null.
                xmlModel.SupplierInfo.Taxpayer.BankAccount.BankName = apiModel.SupplierBank;
                xmlModel.SupplierInfo.Taxpayer.BankAccount.BankAccountNumber = apiModel.SupplierAccNo;

                //SourceCarInfo
                xmlModel.SupplierInfo.SourceIsCar = apiModel.SourceIsCar;
                xmlModel.SupplierInfo.SourceIsCarSpecified = true;
                // SourceIsCar is always emitted, but CarInfo is attached only when it is true;
                // when it is false, SourceCarInfo stays null. Make and PlateNumber are copied even
                // if they are empty.
                if (apiModel.SourceIsCar)
                {
                    xmlModel.SupplierInfo.SourceCarInfo = new CarInfo() { Make = apiModel.SourceCarMake, PlateNumber = apiModel.SourceCarPlateNumber };
                }

                //BuyerInfo
                xmlModel.BuyerInfo = new BuyerInfo();
                // BuyerUser goes into BuyerEmail. DeliveryMethod, DestinationFullAddress and
                // DestinationResidence land in the buyer section, while BuyerAddress feeds both
                // FactualBuyerAddress here and Taxpayer.Address below.
                xmlModel.BuyerInfo.VATNumber = apiModel.BuyerVatTin;
                xmlModel.BuyerInfo.BuyerEmail = apiModel.BuyerUser;
                xmlModel.BuyerInfo.DeliveryMethod = apiModel.DeliveryMethod;
                xmlModel.BuyerInfo.DeliveryLocation = apiModel.DestinationFullAddress;
                xmlModel.BuyerInfo.BuyerResidenceAddress = apiModel.DestinationResidence;
                xmlModel.BuyerInfo.FactualBuyerAddress = apiModel.BuyerAddress;
                xmlModel.BuyerInfo.Taxpayer = new TaxpayerInfo();
                xmlModel.BuyerInfo.Taxpayer.Item = apiModel.BuyerTin;
                xmlModel.BuyerInfo.Taxpayer.Passport = apiModel.BuyerIdentityNo;
                // The code subtracts one from the API enum's underlying integer before casting, so
                // an API identity value of 3 becomes PIDType value 2. With None the assignment is
                // skipped and PIDTypeSpecified stays false. The inbound side adds one to undo the
                // shift.
                if (apiModel.BuyerIdentityType != Enums.IdentityType.None)
                {
                    xmlModel.BuyerInfo.Taxpayer.PIDTypeSpecified = true;
                    xmlModel.BuyerInfo.Taxpayer.PIDType = (PIDType)(apiModel.BuyerIdentityType - 1);
                }
                xmlModel.BuyerInfo.Taxpayer.Name = apiModel.BuyerName;
                xmlModel.BuyerInfo.Taxpayer.Address = apiModel.BuyerAddress;
                xmlModel.BuyerInfo.Taxpayer.AdditionalData = apiModel.BuyerAdditionalInfo;
                // TinNotRequired and IsNatural are always flagged, so a false value is written out
                // explicitly rather than left out.
                xmlModel.BuyerInfo.Taxpayer.TinNotRequiredSpecified = true;
                xmlModel.BuyerInfo.Taxpayer.TinNotRequired = apiModel.BuyerHasNoTin;
                xmlModel.BuyerInfo.Taxpayer.IsNaturalSpecified = true;
                xmlModel.BuyerInfo.Taxpayer.IsNatural = apiModel.BuyerIsNatural;
                // PSNOrAbsence is filled only for a natural person whose BuyerSsn has
                // non-whitespace text. A legal-entity buyer with an SSN, or a blank SSN, leaves it
                // null.
                if (apiModel.BuyerIsNatural && !string.IsNullOrWhiteSpace(apiModel.BuyerSsn))
                {
                    xmlModel.BuyerInfo.Taxpayer.PSNOrAbsence = apiModel.BuyerSsn;
                }
                //BuyerInfo.BankAccount
                xmlModel.BuyerInfo.Taxpayer.BankAccount = new BankAccount();
                xmlModel.BuyerInfo.Taxpayer.BankAccount.BankName = apiModel.BuyerBank;
                xmlModel.BuyerInfo.Taxpayer.BankAccount.BankAccountNumber = apiModel.BuyerAccNo;
                //BuyerInfo.Mediator
                xmlModel.BuyerInfo.Mediator = new Mediator();
                // Mediator is always created. Name and LicenseNumber may be null, and LicenseDate
                // is flagged only when AuthPersonPoaIssuedAt has a value.
                xmlModel.BuyerInfo.Mediator.Name = apiModel.AuthPersonName;
                xmlModel.BuyerInfo.Mediator.LicenseNumber = apiModel.AuthPersonPoaNo;
                if (apiModel.AuthPersonPoaIssuedAt != null)
                {
                    xmlModel.BuyerInfo.Mediator.LicenseDateSpecified = true;
                    xmlModel.BuyerInfo.Mediator.LicenseDate = apiModel.AuthPersonPoaIssuedAt ?? DateTime.Now;
                }

                //OnBehalfOfSupplierInfo
                xmlModel.OnBehalfOfSupplierInfo = new OnBehalfOfSupplierInfo();
                // The on-behalf section is built for every goods invoice, whatever BehalfOf holds.
                // Empty beneficiary fields produce a section with null strings, and
                // PrincipalTinNotRequired is still set explicitly.
                xmlModel.OnBehalfOfSupplierInfo.VATNumber = apiModel.BeneficiaryVatTin;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer = new TaxpayerInfo();
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Item = apiModel.BeneficiaryTin;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Name = apiModel.BeneficiaryName;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Address = apiModel.BeneficiaryAddress;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.AdditionalData = apiModel.BeneficiaryAdditionalInfo;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.PrincipalTinNotRequiredSpecified = true;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.PrincipalTinNotRequired = apiModel.BeneficiaryHasNoTin;
                //OnBehalfOfSupplierInfo.BankAccount
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount = new BankAccount();
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankName = apiModel.BeneficiaryBank;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankAccountNumber = apiModel.BeneficiaryAccNo;

                //GoodsInfo
                xmlModel.GoodsInfo = new GoodsInfo();
                // The XML array is sized from Items.Count, so Items must not be null. An empty
                // item list gives a zero-length Good array rather than null, and Good[i] always
                // describes Items[i].
                xmlModel.GoodsInfo.Good = new Good[apiModel.Items.Count];
                for (int i = 0; i < apiModel.Items.Count; i++)
                {
                    xmlModel.GoodsInfo.Good[i] = new Good();
                    // GoodParentId is written only for items that have a parent. ParentId's string
                    // form is what the inbound side parses with new Guid, so both sides must keep
                    // the same Guid text format.
                    if (apiModel.Items[i].ParentId != null)
                    {
                        xmlModel.GoodsInfo.Good[i].GoodParentId = apiModel.Items[i].ParentId.ToString();
                    }
                    xmlModel.GoodsInfo.Good[i].ClassifierCode = apiModel.Items[i].Classifier;
                    // GoodId is always the string form of Id. None of the inbound converters in
                    // this class reads GoodId back into an item.
                    xmlModel.GoodsInfo.Good[i].GoodId = apiModel.Items[i].Id.ToString();
                    xmlModel.GoodsInfo.Good[i].Description = apiModel.Items[i].Name;
                    xmlModel.GoodsInfo.Good[i].Unit = apiModel.Items[i].Unit;
                    // Amount and PricePerUnit are always flagged, so a zero quantity or price is
                    // written as 0 rather than dropped.
                    xmlModel.GoodsInfo.Good[i].AmountSpecified = true;
                    xmlModel.GoodsInfo.Good[i].Amount = apiModel.Items[i].Quantity;
                    xmlModel.GoodsInfo.Good[i].PricePerUnitSpecified = true;
                    xmlModel.GoodsInfo.Good[i].PricePerUnit = apiModel.Items[i].UnitPrice;
                    // Discount is written only when it has a non-zero value. Null and 0 both leave
                    // DiscountSpecified false, while 5 becomes 5m and is flagged.
                    // Convert.ToDecimal receives the nullable value after the null check.
                    if (apiModel.Items[i].Discount != null && apiModel.Items[i].Discount != 0)
                    {
                        xmlModel.GoodsInfo.Good[i].DiscountSpecified = true;
                        xmlModel.GoodsInfo.Good[i].Discount = Convert.ToDecimal(apiModel.Items[i].Discount);
                    }
                    xmlModel.GoodsInfo.Good[i].PriceSpecified = true;
                    // Price takes the item's TotalWithoutTaxes as given and is never recomputed
                    // from Quantity, UnitPrice or Discount. An item of 2 × 50 sent with
                    // TotalWithoutTaxes 90 is written as 90.
                    xmlModel.GoodsInfo.Good[i].Price = apiModel.Items[i].TotalWithoutTaxes;
                    // ContainerValue maps to TarePrice and is flagged only when it is non-null.
                    // Unlike Discount, a zero container value is still written.
                    if (apiModel.Items[i].ContainerValue != null)
                    {
                        xmlModel.GoodsInfo.Good[i].TarePriceSpecified = true;
                        xmlModel.GoodsInfo.Good[i].TarePrice = Convert.ToDecimal(apiModel.Items[i].ContainerValue);
                    }
                    // Only VatRate.Vat20 produces a VAT rate, written as 20; every other API rate
                    // leaves VATRate unflagged. The inbound side maps a rate of exactly 20 back to
                    // Vat20.
                    if (apiModel.Items[i].VatRate == VatRate.Vat20)
                    {
                        xmlModel.GoodsInfo.Good[i].VATRateSpecified = true;
                        xmlModel.GoodsInfo.Good[i].VATRate = Convert.ToDecimal(20);
                    }
                    // The VAT amount depends on VatAmount, not on the rate, so an item with a
                    // VatAmount but a rate other than Vat20 still gets a flagged VAT element.
                    if (apiModel.Items[i].VatAmount != null)
                    {
                        xmlModel.GoodsInfo.Good[i].VATSpecified = true;
                        xmlModel.GoodsInfo.Good[i].VAT = Convert.ToDecimal(apiModel.Items[i].VatAmount);
                    }
                    xmlModel.GoodsInfo.Good[i].TotalPriceSpecified = true;
                    xmlModel.GoodsInfo.Good[i].TotalPrice = apiModel.Items[i].Total;
                    // IncEnvTax goes to EnvironmentalFee only when it is non-null. A zero fee is
                    // written.
                    if (apiModel.Items[i].IncEnvTax != null)
                    {
                        xmlModel.GoodsInfo.Good[i].EnvironmentalFeeSpecified = true;
                        xmlModel.GoodsInfo.Good[i].EnvironmentalFee = Convert.ToDecimal(apiModel.Items[i].IncEnvTax);
                    }
                    // DealType is cast by underlying integer, so the API and XML DealType enums
                    // must keep matching numeric values. Reading back goes through the enum member
                    // name instead, using DecodeInvoiceDealType.
                    if (apiModel.Items[i].DealType != null)
                    {
                        xmlModel.GoodsInfo.Good[i].DealTypeSpecified = true;
                        xmlModel.GoodsInfo.Good[i].DealType = (DealType)apiModel.Items[i].DealType.Value;
                    }
                }

                //total
                xmlModel.GoodsInfo.Total = new Total();
                // Totals are copied from the API model's own totals, not summed from the items.
                // With item prices 100 and 50 and a TotalWithoutTaxes of 140, Price is written as
                // 140. Price, VAT and TotalPrice are always flagged; the environmental fee and
                // tare totals only when they are non-null.
                xmlModel.GoodsInfo.Total.Price = apiModel.TotalWithoutTaxes;
                xmlModel.GoodsInfo.Total.PriceSpecified = true;
                xmlModel.GoodsInfo.Total.VAT = apiModel.TotalVatAmount;
                xmlModel.GoodsInfo.Total.VATSpecified = true;
                xmlModel.GoodsInfo.Total.TotalPrice = apiModel.Total;
                xmlModel.GoodsInfo.Total.TotalPriceSpecified = true;
                if (apiModel.TotalIncEnvTax != null)
                {
                    xmlModel.GoodsInfo.Total.TotalEnvironmentalFee = apiModel.TotalIncEnvTax.Value;
                    xmlModel.GoodsInfo.Total.TotalEnvironmentalFeeSpecified = true;
                }
                if (apiModel.TotalContainerValue != null)
                {
                    xmlModel.GoodsInfo.Total.TotalTarePrice = apiModel.TotalContainerValue.Value;
                    xmlModel.GoodsInfo.Total.TotalTarePriceSpecified = true;
                }

                // The invoice is added only after it is fully built. If any model throws partway
                // through, the exception leaves the method and none of the invoices built so far
                // are returned.
                xmlModels.Add(xmlModel);
            }
            return xmlModels;
        }


        //API excise invoice to xml invoice
        public static Invoice ConvertExciseToXMLInvoice(this Models.Invoices.Excise apiModel)
        {
            // The method is declared as an extension, so a caller can write
            // excise.ConvertExciseToXMLInvoice(). The one-element list resolves to the list
            // extension, and index 0 is its only result.
            return ConvertExciseToXMLInvoice(new List<Models.Invoices.Excise>() { apiModel })[0];
        }
        /// <summary>
        /// Produces excise-type invoices with the same general, party and item mapping as the goods
        /// converter, plus a per-item excise amount, rate and volume and an excise total. It can be
        /// called as an extension on a List of Excise, and an empty list returns an empty result.
        /// </summary>
        public static List<Invoice> ConvertExciseToXMLInvoice(this List<Models.Invoices.Excise> apiModels)
        {
            List<Invoice> xmlModels = new List<Invoice>();
            foreach (Models.Invoices.Excise apiModel in apiModels)
            {
                Invoice xmlModel = new Invoice();

                xmlModel.Version = "1.0";
                // Type is the integer of XMLInvoiceDocType.Excise. Together with the extra excise
                // fields, this tag is what sets the output apart from a goods invoice, since both
                // use the same Invoice and Good classes.
                xmlModel.Type = (int)QuataVik.TaxService.Enums.XMLInvoiceDocType.Excise;

                xmlModel.TraceableSpecified = true;
                xmlModel.Traceable = apiModel.Traceable;

                xmlModel.GeneralInfo = new GeneralInfo();
                xmlModel.GeneralInfo.SupplyDateSpecified = true;
                xmlModel.GeneralInfo.SupplyDate = apiModel.DeliveredAt;
                xmlModel.GeneralInfo.ProcedureSpecified = true;
                // Procedure is encoded with the invoice document kind, as for goods, so excise and
                // goods invoices share one BehalfOf encoding.
                xmlModel.GeneralInfo.Procedure = EncodeDecodeTypes.EncodeBehalfOf(TaxDocType.Invoice, apiModel.BehalfOf);
                xmlModel.GeneralInfo.AdjustmentAccountSpecified = true;
                xmlModel.GeneralInfo.AdjustmentAccount = apiModel.IsCorrector;
                xmlModel.GeneralInfo.ParentInvoiceNumber = apiModel.CorrectorNo;

                // The parent invoice date is optional; when CorrectorWrittenOfAt is null the date
                // flag stays false.
                if (apiModel.CorrectorWrittenOfAt != null)
                {
                    xmlModel.GeneralInfo.ParentInvoiceSubmitDateSpecified = true;
                    xmlModel.GeneralInfo.ParentInvoiceSubmitDate = apiModel.CorrectorWrittenOfAt ?? DateTime.Now;
                }
                xmlModel.GeneralInfo.EcrReceipt = apiModel.CrmNo;
                xmlModel.GeneralInfo.AdditionalData = apiModel.AdditionalInfo;

                xmlModel.GeneralInfo.DealInfo = new DealInfo();
                if (apiModel.DealtAt != null)
                {
                    xmlModel.GeneralInfo.DealInfo.DealDateSpecified = true;
                    xmlModel.GeneralInfo.DealInfo.DealDate = apiModel.DealtAt ?? DateTime.Now;
                }
                xmlModel.GeneralInfo.DealInfo.DealNumber = apiModel.DealNo;


                //SupplierInfo
                xmlModel.SupplierInfo = new SupplierInfo();
                // Whether VATNumber is written depends on SupplierTin being non-blank, not on
                // SupplierVatTin itself.
                if (!string.IsNullOrWhiteSpace(apiModel.SupplierTin))
                {
                    xmlModel.SupplierInfo.VATNumber = apiModel.SupplierVatTin;
                }
                // The same source address feeds both the supply location and the factual supplier
                // address.
                xmlModel.SupplierInfo.SupplyLocation = apiModel.SourceFullAddress;
                xmlModel.SupplierInfo.FactualSupplierAddress = apiModel.SourceFullAddress;
                xmlModel.SupplierInfo.Taxpayer = new TaxpayerInfo();
                xmlModel.SupplierInfo.Taxpayer.Item = apiModel.SupplierTin;
                xmlModel.SupplierInfo.Taxpayer.Name = apiModel.SupplierName;
                xmlModel.SupplierInfo.Taxpayer.Address = apiModel.SupplierAddress;
                xmlModel.SupplierInfo.Taxpayer.AdditionalData = apiModel.SupplierAdditionalInfo;
                //SupplierInfo.BankAccount
                xmlModel.SupplierInfo.Taxpayer.BankAccount = new BankAccount();
                xmlModel.SupplierInfo.Taxpayer.BankAccount.BankName = apiModel.SupplierBank;
                xmlModel.SupplierInfo.Taxpayer.BankAccount.BankAccountNumber = apiModel.SupplierAccNo;

                //SourceCarInfo
                xmlModel.SupplierInfo.SourceIsCar = apiModel.SourceIsCar;
                xmlModel.SupplierInfo.SourceIsCarSpecified = true;
                // Car details are attached only when SourceIsCar is true, but SourceIsCar itself
                // is always flagged.
                if (apiModel.SourceIsCar)
                {
                    xmlModel.SupplierInfo.SourceCarInfo = new CarInfo() { Make = apiModel.SourceCarMake, PlateNumber = apiModel.SourceCarPlateNumber };
                }

                //BuyerInfo
                xmlModel.BuyerInfo = new BuyerInfo();
                xmlModel.BuyerInfo.VATNumber = apiModel.BuyerVatTin;
                xmlModel.BuyerInfo.BuyerEmail = apiModel.BuyerUser;
                xmlModel.BuyerInfo.DeliveryMethod = apiModel.DeliveryMethod;
                xmlModel.BuyerInfo.DeliveryLocation = apiModel.DestinationFullAddress;
                xmlModel.BuyerInfo.BuyerResidenceAddress = apiModel.DestinationResidence;
                xmlModel.BuyerInfo.FactualBuyerAddress = apiModel.BuyerAddress;
                xmlModel.BuyerInfo.Taxpayer = new TaxpayerInfo();

                xmlModel.BuyerInfo.Taxpayer.Item = apiModel.BuyerTin;
                xmlModel.BuyerInfo.Taxpayer.Passport = apiModel.BuyerIdentityNo;
                // The same minus-one shift as the goods path applies: an API identity value of 2
                // becomes PIDType 1, and None is skipped.
                if (apiModel.BuyerIdentityType != Enums.IdentityType.None)
                {
                    xmlModel.BuyerInfo.Taxpayer.PIDTypeSpecified = true;
                    xmlModel.BuyerInfo.Taxpayer.PIDType = (PIDType)(apiModel.BuyerIdentityType - 1);
                }
                xmlModel.BuyerInfo.Taxpayer.Name = apiModel.BuyerName;
                xmlModel.BuyerInfo.Taxpayer.Address = apiModel.BuyerAddress;
                xmlModel.BuyerInfo.Taxpayer.AdditionalData = apiModel.BuyerAdditionalInfo;
                xmlModel.BuyerInfo.Taxpayer.TinNotRequiredSpecified = true;
                xmlModel.BuyerInfo.Taxpayer.TinNotRequired = apiModel.BuyerHasNoTin;
                xmlModel.BuyerInfo.Taxpayer.IsNaturalSpecified = true;
                xmlModel.BuyerInfo.Taxpayer.IsNatural = apiModel.BuyerIsNatural;
                // A natural-person buyer's SSN is written only when it has non-whitespace text.
                // For a legal entity it is never written.
                if (apiModel.BuyerIsNatural && !string.IsNullOrWhiteSpace(apiModel.BuyerSsn))
                {
                    xmlModel.BuyerInfo.Taxpayer.PSNOrAbsence = apiModel.BuyerSsn;
                }
                //BuyerInfo.BankAccount
                xmlModel.BuyerInfo.Taxpayer.BankAccount = new BankAccount();
                xmlModel.BuyerInfo.Taxpayer.BankAccount.BankName = apiModel.BuyerBank;
                xmlModel.BuyerInfo.Taxpayer.BankAccount.BankAccountNumber = apiModel.BuyerAccNo;
                //BuyerInfo.Mediator
                xmlModel.BuyerInfo.Mediator = new Mediator();
                xmlModel.BuyerInfo.Mediator.Name = apiModel.AuthPersonName;
                xmlModel.BuyerInfo.Mediator.LicenseNumber = apiModel.AuthPersonPoaNo;
                if (apiModel.AuthPersonPoaIssuedAt != null)
                {
                    xmlModel.BuyerInfo.Mediator.LicenseDateSpecified = true;
                    xmlModel.BuyerInfo.Mediator.LicenseDate = apiModel.AuthPersonPoaIssuedAt ?? DateTime.Now;
                }

                //OnBehalfOfSupplierInfo
                xmlModel.OnBehalfOfSupplierInfo = new OnBehalfOfSupplierInfo();
                // The beneficiary VAT TIN is copied unconditionally, unlike the supplier's, which
                // depends on SupplierTin.
                xmlModel.OnBehalfOfSupplierInfo.VATNumber = apiModel.BeneficiaryVatTin;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer = new TaxpayerInfo();
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Item = apiModel.BeneficiaryTin;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Name = apiModel.BeneficiaryName;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Address = apiModel.BeneficiaryAddress;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.AdditionalData = apiModel.BeneficiaryAdditionalInfo;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.PrincipalTinNotRequiredSpecified = true;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.PrincipalTinNotRequired = apiModel.BeneficiaryHasNoTin;
                //OnBehalfOfSupplierInfo.BankAccount
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount = new BankAccount();
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankName = apiModel.BeneficiaryBank;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankAccountNumber = apiModel.BeneficiaryAccNo;

                xmlModel.GoodsInfo = new GoodsInfo();
                // Items must be non-null. Good[i] mirrors Items[i] one to one, and an empty list
                // gives an empty array.
                xmlModel.GoodsInfo.Good = new Good[apiModel.Items.Count];
                for (int i = 0; i < apiModel.Items.Count; i++)
                {
                    xmlModel.GoodsInfo.Good[i] = new Good();
                    if (apiModel.Items[i].ParentId != null)
                    {
                        xmlModel.GoodsInfo.Good[i].GoodParentId = apiModel.Items[i].ParentId.ToString();
                    }
                    xmlModel.GoodsInfo.Good[i].ClassifierCode = apiModel.Items[i].Classifier;
                    xmlModel.GoodsInfo.Good[i].GoodId = apiModel.Items[i].Id.ToString();
                    xmlModel.GoodsInfo.Good[i].Description = apiModel.Items[i].Name;
                    xmlModel.GoodsInfo.Good[i].Unit = apiModel.Items[i].Unit;
                    xmlModel.GoodsInfo.Good[i].AmountSpecified = true;
                    xmlModel.GoodsInfo.Good[i].Amount = apiModel.Items[i].Quantity;
                    xmlModel.GoodsInfo.Good[i].PricePerUnitSpecified = true;
                    xmlModel.GoodsInfo.Good[i].PricePerUnit = apiModel.Items[i].UnitPrice;
                    // Both zero and null discounts leave the discount element unflagged.
                    if (apiModel.Items[i].Discount != null && apiModel.Items[i].Discount != 0)
                    {
                        xmlModel.GoodsInfo.Good[i].DiscountSpecified = true;
                        xmlModel.GoodsInfo.Good[i].Discount = Convert.ToDecimal(apiModel.Items[i].Discount);
                    }
                    xmlModel.GoodsInfo.Good[i].PriceSpecified = true;
                    xmlModel.GoodsInfo.Good[i].Price = apiModel.Items[i].TotalWithoutTaxes;
                    if (apiModel.Items[i].ContainerValue != null)
                    {
                        xmlModel.GoodsInfo.Good[i].TarePriceSpecified = true;
                        xmlModel.GoodsInfo.Good[i].TarePrice = Convert.ToDecimal(apiModel.Items[i].ContainerValue);
                    }
                    // Only the Vat20 rate is written, and it is written as 20.
                    if (apiModel.Items[i].VatRate == VatRate.Vat20)
                    {
                        xmlModel.GoodsInfo.Good[i].VATRateSpecified = true;
                        xmlModel.GoodsInfo.Good[i].VATRate = Convert.ToDecimal(20);
                    }
                    if (apiModel.Items[i].VatAmount != null)
                    {
                        xmlModel.GoodsInfo.Good[i].VATSpecified = true;
                        xmlModel.GoodsInfo.Good[i].VAT = Convert.ToDecimal(apiModel.Items[i].VatAmount);
                    }
                    xmlModel.GoodsInfo.Good[i].TotalPriceSpecified = true;
                    xmlModel.GoodsInfo.Good[i].TotalPrice = apiModel.Items[i].Total;
                    if (apiModel.Items[i].IncEnvTax != null)
                    {
                        xmlModel.GoodsInfo.Good[i].EnvironmentalFeeSpecified = true;
                        xmlModel.GoodsInfo.Good[i].EnvironmentalFee = Convert.ToDecimal(apiModel.Items[i].IncEnvTax);
                    }

                    // Excise amount and rate are always flagged, so every excise item carries both
                    // even when they are zero. The inbound excise converter reads them back into
                    // ExcTaxAmount and ExcTaxRate.
                    xmlModel.GoodsInfo.Good[i].Excise = apiModel.Items[i].ExcTaxAmount;
                    xmlModel.GoodsInfo.Good[i].ExciseSpecified = true;
                    xmlModel.GoodsInfo.Good[i].ExciseRate = apiModel.Items[i].ExcTaxRate;
                    xmlModel.GoodsInfo.Good[i].ExciseRateSpecified = true;
                    // VolumeLiters is optional. A null volume leaves Volume unflagged, while 0 is
                    // written.
                    if (apiModel.Items[i].VolumeLiters != null)
                    {
                        xmlModel.GoodsInfo.Good[i].VolumeSpecified = true;
                        xmlModel.GoodsInfo.Good[i].Volume = Convert.ToDecimal(apiModel.Items[i].VolumeLiters);
                    }
                    if (apiModel.Items[i].DealType != null)
                    {
                        xmlModel.GoodsInfo.Good[i].DealTypeSpecified = true;
                        xmlModel.GoodsInfo.Good[i].DealType = (DealType)apiModel.Items[i].DealType.Value;
                    }
                }

                //total
                xmlModel.GoodsInfo.Total = new Total();
                // The excise total VAT is written only when TotalVatAmount is non-null, whereas
                // the goods path always writes it. Price and TotalPrice are always flagged.
                xmlModel.GoodsInfo.Total.Price = apiModel.TotalWithoutTaxes;
                xmlModel.GoodsInfo.Total.PriceSpecified = true;
                if (apiModel.TotalVatAmount != null)
                {
                    xmlModel.GoodsInfo.Total.VATSpecified = true;
                    xmlModel.GoodsInfo.Total.VAT = Convert.ToDecimal(apiModel.TotalVatAmount);
                }
                xmlModel.GoodsInfo.Total.TotalPrice = apiModel.Total;
                xmlModel.GoodsInfo.Total.TotalPriceSpecified = true;
                if (apiModel.TotalIncEnvTax != null)
                {
                    xmlModel.GoodsInfo.Total.TotalEnvironmentalFeeSpecified = true;
                    xmlModel.GoodsInfo.Total.TotalEnvironmentalFee = Convert.ToDecimal(apiModel.TotalIncEnvTax);
                }

                // Total.Excise is always flagged and is not checked against the item amounts.
                // Items of 30 and 20 with a TotalExcTaxAmount of 60 are written as 60.
                xmlModel.GoodsInfo.Total.ExciseSpecified = true;
                xmlModel.GoodsInfo.Total.Excise = apiModel.TotalExcTaxAmount;

                if (apiModel.TotalContainerValue != null)
                {
                    xmlModel.GoodsInfo.Total.TotalTarePrice = apiModel.TotalContainerValue.Value;
                    xmlModel.GoodsInfo.Total.TotalTarePriceSpecified = true;
                }

                xmlModels.Add(xmlModel);
            }
            return xmlModels;
        }


        //API service invoice to xml invoice
        public static Invoice ConvertServiceToXMLInvoice(Models.Invoices.Service apiModel)
        {
            // Wraps the single service model in a one-element list and returns the list overload's
            // only result. A null model throws inside the loop.
            return ConvertServiceToXMLInvoice(new List<Models.Invoices.Service>() { apiModel })[0];
        }
        /// <summary>
        /// Builds services-type invoices. Compared with goods, there is no Traceable flag, no car,
        /// delivery, classifier, tare or environmental fee data. In their place, the buyer section
        /// gains the insuring-employer and social-cost data.
        /// </summary>
        public static List<Invoice> ConvertServiceToXMLInvoice(List<Models.Invoices.Service> apiModels)
        {
            List<Invoice> xmlModels = new List<Invoice>();
            foreach (Models.Invoices.Service apiModel in apiModels)
            {
                Invoice xmlModel = new Invoice();

                xmlModel.Version = "1.0";
                // Type uses XMLInvoiceDocType.Services. Traceable is never assigned on this path,
                // so its flag keeps its default.
                xmlModel.Type = (int)QuataVik.TaxService.Enums.XMLInvoiceDocType.Services;

                //invoice general info
                xmlModel.GeneralInfo = new GeneralInfo();
                xmlModel.GeneralInfo.SupplyDateSpecified = true;
                xmlModel.GeneralInfo.SupplyDate = apiModel.DeliveredAt;
                xmlModel.GeneralInfo.ProcedureSpecified = true;
                xmlModel.GeneralInfo.Procedure = EncodeDecodeTypes.EncodeBehalfOf(TaxDocType.Invoice, apiModel.BehalfOf);
                xmlModel.GeneralInfo.AdjustmentAccountSpecified = true;
                xmlModel.GeneralInfo.AdjustmentAccount = apiModel.IsCorrector;
                xmlModel.GeneralInfo.ParentInvoiceNumber = apiModel.CorrectorNo;
                // The date is read with .Value only after the null test, so a null
                // CorrectorWrittenOfAt leaves the date unflagged.
                if (apiModel.CorrectorWrittenOfAt != null)
                {
                    xmlModel.GeneralInfo.ParentInvoiceSubmitDateSpecified = true;
                    xmlModel.GeneralInfo.ParentInvoiceSubmitDate = apiModel.CorrectorWrittenOfAt.Value;
                }
                xmlModel.GeneralInfo.EcrReceipt = apiModel.CrmNo;
                xmlModel.GeneralInfo.AdditionalData = apiModel.AdditionalInfo;

                //invoice deal info
                xmlModel.GeneralInfo.DealInfo = new DealInfo();
                if (apiModel.DealtAt != null)
                {
                    xmlModel.GeneralInfo.DealInfo.DealDateSpecified = true;
                    xmlModel.GeneralInfo.DealInfo.DealDate = apiModel.DealtAt.Value;
                }
                xmlModel.GeneralInfo.DealInfo.DealNumber = apiModel.DealNo;

                //Invoice SupplierInfo
                xmlModel.SupplierInfo = new SupplierInfo();
                // The supplier VAT number is written only when SupplierTin has non-whitespace
                // text.
                if (!string.IsNullOrWhiteSpace(apiModel.SupplierTin))
                {
                    xmlModel.SupplierInfo.VATNumber = apiModel.SupplierVatTin;
                }
                // SupplierAddress fills both SupplyLocation and Taxpayer.Address. The inbound
                // service converter reads SupplyLocation first and then lets Taxpayer.Address
                // overwrite it.
                xmlModel.SupplierInfo.SupplyLocation = apiModel.SupplierAddress;
                xmlModel.SupplierInfo.Taxpayer = new TaxpayerInfo();
                xmlModel.SupplierInfo.Taxpayer.Item = apiModel.SupplierTin;
                xmlModel.SupplierInfo.Taxpayer.Name = apiModel.SupplierName;
                xmlModel.SupplierInfo.Taxpayer.Address = apiModel.SupplierAddress;
                xmlModel.SupplierInfo.Taxpayer.AdditionalData = apiModel.SupplierAdditionalInfo;
                //SupplierInfo.BankAccount
                xmlModel.SupplierInfo.Taxpayer.BankAccount = new BankAccount();
                xmlModel.SupplierInfo.Taxpayer.BankAccount.BankName = apiModel.SupplierBank;
                xmlModel.SupplierInfo.Taxpayer.BankAccount.BankAccountNumber = apiModel.SupplierAccNo;

                //OnBehalfOfSupplierInfo
                xmlModel.OnBehalfOfSupplierInfo = new OnBehalfOfSupplierInfo();
                // As with goods, the on-behalf section and its taxpayer and bank account objects
                // are always created.
                xmlModel.OnBehalfOfSupplierInfo.VATNumber = apiModel.BeneficiaryVatTin;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer = new TaxpayerInfo();
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Item = apiModel.BeneficiaryTin;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Name = apiModel.BeneficiaryName;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Address = apiModel.BeneficiaryAddress;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.AdditionalData = apiModel.BeneficiaryAdditionalInfo;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.PrincipalTinNotRequiredSpecified = true;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.PrincipalTinNotRequired = apiModel.BeneficiaryHasNoTin;
                //OnBehalfOfSupplierInfo.BankAccount
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount = new BankAccount();
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankName = apiModel.BeneficiaryBank;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankAccountNumber = apiModel.BeneficiaryAccNo;

                //Invoice BuyerInfo
                xmlModel.BuyerInfo = new BuyerInfo();
                // The services buyer section carries no delivery method, delivery location or
                // residence address, only VAT TIN, email and factual address.
                xmlModel.BuyerInfo.VATNumber = apiModel.BuyerVatTin;
                xmlModel.BuyerInfo.BuyerEmail = apiModel.BuyerUser;
                xmlModel.BuyerInfo.FactualBuyerAddress = apiModel.BuyerAddress;
                xmlModel.BuyerInfo.Taxpayer = new TaxpayerInfo();
                xmlModel.BuyerInfo.Taxpayer.Item = apiModel.BuyerTin;
                // When InsuringEmployer is true, the buyer's personal identity is withheld:
                // Passport stays null and, because of the next test, PIDType stays unflagged.
                if (!apiModel.InsuringEmployer)
                {
                    xmlModel.BuyerInfo.Taxpayer.Passport = apiModel.BuyerIdentityNo;
                }                
                // The minus-one PIDType shift applies only when the buyer is not an insuring
                // employer and the identity type is not None.
                if (!apiModel.InsuringEmployer && apiModel.BuyerIdentityType != Enums.IdentityType.None)
                {
                    xmlModel.BuyerInfo.Taxpayer.PIDTypeSpecified = true;
                    xmlModel.BuyerInfo.Taxpayer.PIDType = (PIDType)(apiModel.BuyerIdentityType - 1);
                }
                xmlModel.BuyerInfo.Taxpayer.Name = apiModel.BuyerName;
                xmlModel.BuyerInfo.Taxpayer.Address = apiModel.BuyerAddress;
                xmlModel.BuyerInfo.Taxpayer.AdditionalData = apiModel.BuyerAdditionalInfo;
                xmlModel.BuyerInfo.Taxpayer.TinNotRequiredSpecified = true;
                // With InsuringEmployer true, TinNotRequired and IsNatural are forced to false
                // whatever the API flags say, and they are still written because their flags are
                // set. For example, InsuringEmployer true with BuyerIsNatural true writes
                // IsNatural false.
                xmlModel.BuyerInfo.Taxpayer.TinNotRequired = apiModel.InsuringEmployer == false && apiModel.BuyerHasNoTin;
                xmlModel.BuyerInfo.Taxpayer.IsNaturalSpecified = true;
                xmlModel.BuyerInfo.Taxpayer.IsNatural = apiModel.InsuringEmployer == false && apiModel.BuyerIsNatural;
                // PSNOrAbsence needs all three conditions at once: the buyer is not an insuring
                // employer, is a natural person, and has a non-blank BuyerSsn.
                if (apiModel.InsuringEmployer == false && apiModel.BuyerIsNatural && !string.IsNullOrWhiteSpace(apiModel.BuyerSsn))
                {
                    xmlModel.BuyerInfo.Taxpayer.PSNOrAbsence = apiModel.BuyerSsn;
                }
                //BuyerInfo.BankAccount
                xmlModel.BuyerInfo.Taxpayer.BankAccount = new BankAccount();
                xmlModel.BuyerInfo.Taxpayer.BankAccount.BankName = apiModel.BuyerBank;
                xmlModel.BuyerInfo.Taxpayer.BankAccount.BankAccountNumber = apiModel.BuyerAccNo;
                //BuyerInfo.Mediator
                xmlModel.BuyerInfo.Mediator = new Mediator();
                xmlModel.BuyerInfo.Mediator.Name = apiModel.AuthPersonName;
                xmlModel.BuyerInfo.Mediator.LicenseNumber = apiModel.AuthPersonPoaNo;
                if (apiModel.AuthPersonPoaIssuedAt != null)
                {
                    xmlModel.BuyerInfo.Mediator.LicenseDateSpecified = true;
                    xmlModel.BuyerInfo.Mediator.LicenseDate = apiModel.AuthPersonPoaIssuedAt.Value;
                }
                //BuyerInfo.SocialCostPerson
                xmlModel.BuyerInfo.IsCitizenArmeniaSpecified = true;
                // IsCitizenArmenia is written as false whenever InsuringEmployer is true, even if
                // CitizenArmenia was set. InsuringEmployer itself is copied as it is, and both are
                // always flagged.
                xmlModel.BuyerInfo.IsCitizenArmenia = apiModel.InsuringEmployer == false && apiModel.CitizenArmenia;
                xmlModel.BuyerInfo.InsuringEmployerSpecified = true;
                xmlModel.BuyerInfo.InsuringEmployer = apiModel.InsuringEmployer;
                // SocialCostPerson exists only when CitizenArmenia or InsuringEmployer is true.
                // With both false the element stays null, and every social-cost API field is left
                // out of the XML.
                if (apiModel.CitizenArmenia || apiModel.InsuringEmployer)
                {
                    xmlModel.BuyerInfo.SocialCostPerson = new SocialCostPerson();
                    // For an insuring employer the cost type is fixed to HEALTH_INSURANCE and
                    // SocialCostType is not consulted. Otherwise a SocialCostType other than None
                    // is shifted down by one and flagged, so API value 2 becomes XML value 1. None
                    // leaves CostType unflagged.
                    if (apiModel.InsuringEmployer)
                    {
                        xmlModel.BuyerInfo.SocialCostPerson.CostType = SocialCostType.HEALTH_INSURANCE;
                    }
                    else if (apiModel.SocialCostType != Enums.SocialCostType.None)
                    {
                        xmlModel.BuyerInfo.SocialCostPerson.CostTypeSpecified = true;
                        xmlModel.BuyerInfo.SocialCostPerson.CostType = (SocialCostType)(apiModel.SocialCostType - 1);
                    }

                    // The reference, full name and serial number are copied only when they contain
                    // non-whitespace text, so blank strings stay null in the XML.
                    if (!string.IsNullOrWhiteSpace(apiModel.SocialCostReference))
                    {
                        xmlModel.BuyerInfo.SocialCostPerson.PSNOrAbsence = apiModel.SocialCostReference;
                    }
                    if (!string.IsNullOrWhiteSpace(apiModel.SocialCostPersonFullName))
                    {
                        xmlModel.BuyerInfo.SocialCostPerson.FullName = apiModel.SocialCostPersonFullName;
                    }
                    // The document type is mapped member by member, not by integer: RAPassport,
                    // IdCard, BirthCert and BiometricPassport each pick their XML counterpart. Any
                    // other value except None sets IdentitySpecified but leaves Identity at the
                    // XML enum's default.
                    if (apiModel.SocialCostPersonDocType != Enums.IdentityType.None)
                    {
                        xmlModel.BuyerInfo.SocialCostPerson.IdentitySpecified = true;
                        if (apiModel.SocialCostPersonDocType == Enums.IdentityType.RAPassport)
                        {
                            xmlModel.BuyerInfo.SocialCostPerson.Identity = IdentityType.RA_PASSPORT;
                        }
                        else if (apiModel.SocialCostPersonDocType == Enums.IdentityType.IdCard)
                        {
                            xmlModel.BuyerInfo.SocialCostPerson.Identity = IdentityType.ID_CARD;
                        }
                        else if (apiModel.SocialCostPersonDocType == Enums.IdentityType.BirthCert)
                        {
                            xmlModel.BuyerInfo.SocialCostPerson.Identity = IdentityType.BIRTH_CERT;
                        }
                        else if (apiModel.SocialCostPersonDocType == Enums.IdentityType.BiometricPassport)
                        {
                            xmlModel.BuyerInfo.SocialCostPerson.Identity = IdentityType.BIOMETRIC_PASSPORT;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(apiModel.SocialCostPersonSerialNum))
                    {
                        xmlModel.BuyerInfo.SocialCostPerson.SerialNumber = apiModel.SocialCostPersonSerialNum;
                    }
                }

                //Invoice GoodsInfo
                xmlModel.GoodsInfo = new GoodsInfo();
                // Service items must be non-null, and Good[i] tracks Items[i]. An empty list gives
                // an empty array.
                xmlModel.GoodsInfo.Good = new Good[apiModel.Items.Count];
                for (int i = 0; i < apiModel.Items.Count; i++)
                {
                    xmlModel.GoodsInfo.Good[i] = new Good();
                    if (apiModel.Items[i].ParentId != null)
                    {
                        xmlModel.GoodsInfo.Good[i].GoodParentId = apiModel.Items[i].ParentId.ToString();
                    }                    
                    // Service items carry no ClassifierCode, tare price or environmental fee, only
                    // id, description, unit, amounts, discount, VAT and deal type.
                    xmlModel.GoodsInfo.Good[i].GoodId = apiModel.Items[i].Id.ToString();
                    xmlModel.GoodsInfo.Good[i].Description = apiModel.Items[i].Name;
                    xmlModel.GoodsInfo.Good[i].Unit = apiModel.Items[i].Unit;
                    xmlModel.GoodsInfo.Good[i].AmountSpecified = true;
                    xmlModel.GoodsInfo.Good[i].Amount = apiModel.Items[i].Quantity;
                    xmlModel.GoodsInfo.Good[i].PricePerUnitSpecified = true;
                    xmlModel.GoodsInfo.Good[i].PricePerUnit = apiModel.Items[i].UnitPrice;
                    // A discount is written only when it is present and non-zero.
                    if (apiModel.Items[i].Discount != null && apiModel.Items[i].Discount != 0)
                    {
                        xmlModel.GoodsInfo.Good[i].DiscountSpecified = true;
                        xmlModel.GoodsInfo.Good[i].Discount = Convert.ToDecimal(apiModel.Items[i].Discount);
                    }
                    xmlModel.GoodsInfo.Good[i].PriceSpecified = true;
                    xmlModel.GoodsInfo.Good[i].Price = apiModel.Items[i].TotalWithoutTaxes;
                    // Only Vat20 produces a rate element, written as 20.
                    if (apiModel.Items[i].VatRate == VatRate.Vat20)
                    {
                        xmlModel.GoodsInfo.Good[i].VATRateSpecified = true;
                        xmlModel.GoodsInfo.Good[i].VATRate = Convert.ToDecimal(20);
                    }
                    if (apiModel.Items[i].VatAmount != null)
                    {
                        xmlModel.GoodsInfo.Good[i].VATSpecified = true;
                        xmlModel.GoodsInfo.Good[i].VAT = Convert.ToDecimal(apiModel.Items[i].VatAmount);
                    }
                    xmlModel.GoodsInfo.Good[i].TotalPriceSpecified = true;
                    xmlModel.GoodsInfo.Good[i].TotalPrice = apiModel.Items[i].Total;
                    if (apiModel.Items[i].DealType != null)
                    {
                        xmlModel.GoodsInfo.Good[i].DealTypeSpecified = true;
                        xmlModel.GoodsInfo.Good[i].DealType = (DealType)apiModel.Items[i].DealType.Value;
                    }
                }

                //Invoice total
                xmlModel.GoodsInfo.Total = new Total();
                // Service totals have no environmental fee or tare. Price, VAT and TotalPrice are
                // always flagged and copied straight from the API totals.
                xmlModel.GoodsInfo.Total.Price = apiModel.TotalWithoutTaxes;
                xmlModel.GoodsInfo.Total.PriceSpecified = true;
                xmlModel.GoodsInfo.Total.VATSpecified = true;
                xmlModel.GoodsInfo.Total.VAT = apiModel.TotalVatAmount;
                xmlModel.GoodsInfo.Total.TotalPrice = apiModel.Total;
                xmlModel.GoodsInfo.Total.TotalPriceSpecified = true;

                xmlModels.Add(xmlModel);
            }
            return xmlModels;
        }


        //API leasing invoice to xml invoice
        public static Invoice ConvertLeasingToXMLInvoice(Models.Invoices.Leasing apiModel)
        {
            // Wraps one leasing model in a list and returns the list overload's single result.
            return ConvertLeasingToXMLInvoice(new List<Models.Invoices.Leasing>() { apiModel })[0];
        }
        /// <summary>
        /// Builds leasing-type invoices from lessor and lessee data: the lessor fills the supplier
        /// section and the lessee the buyer section. There are no corrector, Traceable, car or
        /// on-behalf fields, and items carry no parent, classifier, discount or deal type.
        /// </summary>
        public static List<Invoice> ConvertLeasingToXMLInvoice(List<Models.Invoices.Leasing> apiModels)
        {
            List<Invoice> xmlModels = new List<Invoice>();
            foreach (Models.Invoices.Leasing apiModel in apiModels)
            {
                Invoice xmlModel = new Invoice();

                xmlModel.Version = "1.0";
                // Type is the integer of XMLInvoiceDocType.Leasing.
                xmlModel.Type = (int)QuataVik.TaxService.Enums.XMLInvoiceDocType.Leasing;

                //invoice general info
                xmlModel.GeneralInfo = new GeneralInfo();
                xmlModel.GeneralInfo.SupplyDateSpecified = true;
                xmlModel.GeneralInfo.SupplyDate = apiModel.DeliveredAt;
                xmlModel.GeneralInfo.ProcedureSpecified = true;
                // Procedure is not derived from a BehalfOf value. It is always the integer of
                // InvoiceProcedure.Leasing.
                xmlModel.GeneralInfo.Procedure = (int)InvoiceProcedure.Leasing;
                xmlModel.GeneralInfo.EcrReceipt = apiModel.CrmNo;
                xmlModel.GeneralInfo.AdditionalData = apiModel.AdditionalInfo;

                //invoice deal info
                xmlModel.GeneralInfo.DealInfo = new DealInfo();
                if (apiModel.DealtAt != null)
                {
                    xmlModel.GeneralInfo.DealInfo.DealDateSpecified = true;
                    xmlModel.GeneralInfo.DealInfo.DealDate = apiModel.DealtAt.Value;
                }
                xmlModel.GeneralInfo.DealInfo.DealNumber = apiModel.DealNo;

                //Invoice LessorInfo
                xmlModel.SupplierInfo = new SupplierInfo();
                // The lessor's VAT TIN is written only when LessorTin has non-whitespace text.
                if (!string.IsNullOrWhiteSpace(apiModel.LessorTin))
                {
                    xmlModel.SupplierInfo.VATNumber = apiModel.LessorVatTin;
                }
                // The supply location comes from DeliveryFullAddress, while the lessor's own full
                // address becomes FactualSupplierAddress. On reading, SupplyLocation is what fills
                // LessorFullAddress.
                xmlModel.SupplierInfo.SupplyLocation = apiModel.DeliveryFullAddress;
                xmlModel.SupplierInfo.FactualSupplierAddress = apiModel.LessorFullAddress;
                xmlModel.SupplierInfo.Taxpayer = new TaxpayerInfo();
                xmlModel.SupplierInfo.Taxpayer.Item = apiModel.LessorTin;
                xmlModel.SupplierInfo.Taxpayer.Name = apiModel.LessorName;
                xmlModel.SupplierInfo.Taxpayer.Address = apiModel.LessorAddress;
                xmlModel.SupplierInfo.Taxpayer.AdditionalData = apiModel.LessorAdditionalInfo;
                //SupplierInfo.BankAccount
                xmlModel.SupplierInfo.Taxpayer.BankAccount = new BankAccount();
                xmlModel.SupplierInfo.Taxpayer.BankAccount.BankName = apiModel.LessorBank;
                xmlModel.SupplierInfo.Taxpayer.BankAccount.BankAccountNumber = apiModel.LessorAccNo;

                //Invoice LesseeInfo
                xmlModel.BuyerInfo = new BuyerInfo();
                // The lessee section has no email field. VAT TIN, TIN, identity and name map the
                // same way as a goods buyer.
                xmlModel.BuyerInfo.VATNumber = apiModel.LesseeVatTin;                
                xmlModel.BuyerInfo.Taxpayer = new TaxpayerInfo();
                xmlModel.BuyerInfo.Taxpayer.Item = apiModel.LesseeTin;
                xmlModel.BuyerInfo.Taxpayer.Passport = apiModel.LesseeIdentityNo;
                // The minus-one enum shift applies to the lessee identity type, and None is
                // skipped.
                if (apiModel.LesseeIdentityType != Enums.IdentityType.None)
                {
                    xmlModel.BuyerInfo.Taxpayer.PIDTypeSpecified = true;
                    xmlModel.BuyerInfo.Taxpayer.PIDType = (PIDType)(apiModel.LesseeIdentityType - 1);
                }
                xmlModel.BuyerInfo.Taxpayer.Name = apiModel.LesseeName;
                xmlModel.BuyerInfo.Taxpayer.Address = apiModel.LesseeAddress;
                //BuyerInfo.BankAccount
                xmlModel.BuyerInfo.Taxpayer.BankAccount = new BankAccount();
                xmlModel.BuyerInfo.Taxpayer.BankAccount.BankName = apiModel.LesseeBank;
                xmlModel.BuyerInfo.Taxpayer.BankAccount.BankAccountNumber = apiModel.LesseeAccNo;
                // AdditionalData is assigned after the bank account here, but each assignment
                // targets its own property, so the order does not change the result.
                xmlModel.BuyerInfo.Taxpayer.AdditionalData = apiModel.LesseeAdditionalInfo;
                xmlModel.BuyerInfo.Taxpayer.TinNotRequiredSpecified = true;
                xmlModel.BuyerInfo.Taxpayer.TinNotRequired = apiModel.LesseeHasNoTin;
                xmlModel.BuyerInfo.Taxpayer.IsNaturalSpecified = true;
                xmlModel.BuyerInfo.Taxpayer.IsNatural = apiModel.LesseeIsNatural;
                // The lessee's SSN is written only for a natural person with non-blank text.
                if (apiModel.LesseeIsNatural && !string.IsNullOrWhiteSpace(apiModel.LesseeSsn))
                {
                    xmlModel.BuyerInfo.Taxpayer.PSNOrAbsence = apiModel.LesseeSsn;
                }
                //BuyerInfo.Mediator
                xmlModel.BuyerInfo.Mediator = new Mediator();
                xmlModel.BuyerInfo.Mediator.Name = apiModel.AuthPersonName;
                xmlModel.BuyerInfo.Mediator.LicenseNumber = apiModel.AuthPersonPoaNo;
                if (apiModel.AuthPersonPoaIssuedAt != null)
                {
                    xmlModel.BuyerInfo.Mediator.LicenseDateSpecified = true;
                    xmlModel.BuyerInfo.Mediator.LicenseDate = apiModel.AuthPersonPoaIssuedAt.Value;
                }
                //BuyerInfo Delivery
                xmlModel.BuyerInfo.DeliveryLocation = apiModel.DestinationFullAddress;
                // Delivery data is placed on the buyer at the end: DestinationFullAddress is the
                // delivery location, LesseeResidenceAddress the residence and LesseeFullAddress
                // the factual buyer address.
                xmlModel.BuyerInfo.BuyerResidenceAddress = apiModel.LesseeResidenceAddress;
                xmlModel.BuyerInfo.FactualBuyerAddress = apiModel.LesseeFullAddress;

                //Invoice GoodsInfo
                xmlModel.GoodsInfo = new GoodsInfo();
                // Items must be non-null. An empty list gives a zero-length array, and Good[i]
                // describes Items[i].
                xmlModel.GoodsInfo.Good = new Good[apiModel.Items.Count];
                for (int i = 0; i < apiModel.Items.Count; i++)
                {
                    xmlModel.GoodsInfo.Good[i] = new Good();
                    // Leasing items are written with GoodId, description, unit, quantity, unit
                    // price, price, VAT and total only.
                    xmlModel.GoodsInfo.Good[i].GoodId = apiModel.Items[i].Id.ToString();
                    xmlModel.GoodsInfo.Good[i].Description = apiModel.Items[i].Name;
                    xmlModel.GoodsInfo.Good[i].Unit = apiModel.Items[i].Unit;
                    xmlModel.GoodsInfo.Good[i].AmountSpecified = true;
                    xmlModel.GoodsInfo.Good[i].Amount = apiModel.Items[i].Quantity;
                    xmlModel.GoodsInfo.Good[i].PricePerUnitSpecified = true;
                    xmlModel.GoodsInfo.Good[i].PricePerUnit = apiModel.Items[i].UnitPrice;
                    xmlModel.GoodsInfo.Good[i].PriceSpecified = true;
                    xmlModel.GoodsInfo.Good[i].Price = apiModel.Items[i].TotalWithoutTaxes;
                    // VATRateSpecified is set for every leasing item before the rate test, so an
                    // item whose rate is not Vat20 is still written with VATRate at its default of
                    // 0. Goods, excise and service items leave the element out in that case.
                    xmlModel.GoodsInfo.Good[i].VATRateSpecified = true;
                    if (apiModel.Items[i].VatRate == VatRate.Vat20)
                    {
                        xmlModel.GoodsInfo.Good[i].VATRate = Convert.ToDecimal(20);
                    }
                    if (apiModel.Items[i].VatAmount != null)
                    {
                        xmlModel.GoodsInfo.Good[i].VATSpecified = true;
                        xmlModel.GoodsInfo.Good[i].VAT = Convert.ToDecimal(apiModel.Items[i].VatAmount);
                    }
                    xmlModel.GoodsInfo.Good[i].TotalPriceSpecified = true;
                    xmlModel.GoodsInfo.Good[i].TotalPrice = apiModel.Items[i].Total;
                }

                //Invoice total
                xmlModel.GoodsInfo.Total = new Total();
                xmlModel.GoodsInfo.Total.PriceSpecified = true;
                xmlModel.GoodsInfo.Total.Price = apiModel.TotalWithoutTaxes;
                // Total VAT is written only when TotalVatAmount has a value. Price and total price
                // are always flagged.
                if (apiModel.TotalVatAmount != null)
                {
                    xmlModel.GoodsInfo.Total.VATSpecified = true;
                    xmlModel.GoodsInfo.Total.VAT = apiModel.TotalVatAmount.Value;
                }
                xmlModel.GoodsInfo.Total.TotalPriceSpecified = true;
                xmlModel.GoodsInfo.Total.TotalPrice = apiModel.Total;

                xmlModels.Add(xmlModel);
            }
            return xmlModels;
        }

        #endregion


        #region Converter for invoice

        //xml data to api model
        public static Models.Invoices.Good ConvertXMLInvoiceToGood(SignedData signedData)
        {
            // Reverses the goods outbound mapping. Fields that are absent keep the API model's
            // defaults, and string fields read through ?? string.Empty come out as empty strings
            // rather than null.
            Models.Invoices.Good apiModel = new Models.Invoices.Good();

            // The cast requires the envelope's SignableData to be an Invoice; anything else throws
            // InvalidCastException. The invoice's Type value is not checked, and InvoiceType is
            // set from the chosen method, so callers must pick the converter that matches the
            // document kind.
            var xmlModel = (Invoice)signedData.Data.SignableData;

            //Invoice
            apiModel.InvoiceType = XMLInvoiceDocType.Goods;
            apiModel.Traceable = xmlModel.Traceable;
            apiModel.DeliveredAt = xmlModel.GeneralInfo.SupplyDate;
            apiModel.IsCorrector = xmlModel.GeneralInfo.AdjustmentAccount;
            apiModel.CorrectorNo = xmlModel.GeneralInfo.ParentInvoiceNumber ?? string.Empty;
            // DecodeBehalfOf with TaxDocType.Invoice is the inverse of the EncodeBehalfOf call
            // used when writing.
            apiModel.BehalfOf = EncodeDecodeTypes.DecodeBehalfOf(TaxDocType.Invoice, xmlModel.GeneralInfo.Procedure);
            // A DateTime that was never set equals DateTime.MinValue. This test keeps
            // CorrectorWrittenOfAt null when the XML had no parent invoice date, instead of
            // storing year 1.
            if (xmlModel.GeneralInfo.ParentInvoiceSubmitDate != DateTime.MinValue)
            {
                apiModel.CorrectorWrittenOfAt = xmlModel.GeneralInfo.ParentInvoiceSubmitDate;
            }
            apiModel.CrmNo = xmlModel.GeneralInfo.EcrReceipt ?? string.Empty;
            // SerialNo is formed from InvoiceNumber's Series followed by its Number, so series AA
            // and number 0012 give AA0012 when both are strings. InvoiceNumber must be present, or
            // this throws NullReferenceException.
            apiModel.SerialNo = xmlModel.GeneralInfo.InvoiceNumber.Series + xmlModel.GeneralInfo.InvoiceNumber.Number;
            apiModel.AdditionalInfo = xmlModel.GeneralInfo.AdditionalData ?? string.Empty;
            // Deal data is read only when a DealInfo element exists; otherwise DealtAt and DealNo
            // keep their defaults.
            if (xmlModel.GeneralInfo.DealInfo != null)
            {
                apiModel.DealtAt = xmlModel.GeneralInfo.DealInfo.DealDate;
                apiModel.DealNo = xmlModel.GeneralInfo.DealInfo.DealNumber ?? string.Empty;
            }

            // Invoice Supplier
            apiModel.SupplierVatTin = xmlModel.SupplierInfo.VATNumber ?? string.Empty;
            // SupplyLocation is read into SourceFullAddress. FactualSupplierAddress is not read
            // back.
            apiModel.SourceFullAddress = xmlModel.SupplierInfo.SupplyLocation ?? string.Empty;
            // The supplier taxpayer and its bank account are optional; when either is absent, the
            // matching API fields keep their defaults.
            if (xmlModel.SupplierInfo.Taxpayer != null)
            {
                apiModel.SupplierTin = xmlModel.SupplierInfo.Taxpayer.Item ?? string.Empty;
                apiModel.SupplierName = xmlModel.SupplierInfo.Taxpayer.Name ?? string.Empty;
                apiModel.SupplierAddress = xmlModel.SupplierInfo.Taxpayer.Address ?? string.Empty;
                apiModel.SupplierAdditionalInfo = xmlModel.SupplierInfo.Taxpayer.AdditionalData ?? string.Empty;
                if (xmlModel.SupplierInfo.Taxpayer.BankAccount != null)
                {
                    apiModel.SupplierBank = xmlModel.SupplierInfo.Taxpayer.BankAccount.BankName ?? string.Empty;
                    apiModel.SupplierAccNo = xmlModel.SupplierInfo.Taxpayer.BankAccount.BankAccountNumber ?? string.Empty;
                }
            }
            //CarInfo
            if (xmlModel.SupplierInfo.SourceIsCarSpecified && xmlModel.SupplierInfo.SourceIsCar)
            {
                // Car fields are read only when SourceIsCar is both flagged and true.
                // SourceCarInfo must then be non-null, and Make and PlateNumber are copied without
                // the empty-string default.
                apiModel.SourceIsCar = xmlModel.SupplierInfo.SourceIsCar;
                apiModel.SourceCarMake = xmlModel.SupplierInfo.SourceCarInfo.Make;
                apiModel.SourceCarPlateNumber = xmlModel.SupplierInfo.SourceCarInfo.PlateNumber;
            }

            //Invoice Buyer
            apiModel.BuyerVatTin = xmlModel.BuyerInfo.VATNumber ?? string.Empty;
            apiModel.BuyerUser = xmlModel.BuyerInfo.BuyerEmail ?? string.Empty;
            apiModel.DeliveryMethod = xmlModel.BuyerInfo.DeliveryMethod ?? string.Empty;
            apiModel.DestinationFullAddress = xmlModel.BuyerInfo.DeliveryLocation ?? string.Empty;
            apiModel.DestinationResidence = xmlModel.BuyerInfo.BuyerResidenceAddress ?? string.Empty;
            apiModel.BuyerAddress = xmlModel.BuyerInfo.FactualBuyerAddress ?? string.Empty;
            apiModel.BuyerTin = xmlModel.BuyerInfo.Taxpayer.Item ?? string.Empty;
            apiModel.BuyerIdentityNo = xmlModel.BuyerInfo.Taxpayer.Passport ?? string.Empty;
            if (xmlModel.BuyerInfo.Taxpayer != null)
            {
                apiModel.BuyerName = xmlModel.BuyerInfo.Taxpayer.Name ?? string.Empty;
                // BuyerAddress was set from FactualBuyerAddress above. When a Taxpayer is present,
                // its Address replaces that value, so the taxpayer address wins.
                apiModel.BuyerAddress = xmlModel.BuyerInfo.Taxpayer.Address ?? string.Empty;
                apiModel.BuyerAdditionalInfo = xmlModel.BuyerInfo.Taxpayer.AdditionalData ?? string.Empty;
                apiModel.BuyerHasNoTin = xmlModel.BuyerInfo.Taxpayer.TinNotRequired;
                apiModel.BuyerIsNatural = xmlModel.BuyerInfo.Taxpayer.IsNatural;
                // Adds one to the XML PIDType integer, undoing the outbound shift, so PIDType 2
                // reads as API value 3. The addition is made whether or not PIDTypeSpecified was
                // set.
                apiModel.BuyerIdentityType = (Enums.IdentityType)xmlModel.BuyerInfo.Taxpayer.PIDType + 1;
                if (xmlModel.BuyerInfo.Taxpayer.BankAccount != null)
                {
                    apiModel.BuyerBank = xmlModel.BuyerInfo.Taxpayer.BankAccount.BankName ?? string.Empty;
                    apiModel.BuyerAccNo = xmlModel.BuyerInfo.Taxpayer.BankAccount.BankAccountNumber ?? string.Empty;
                }
            }
            // Mediator fields are read only when the element exists; strings get empty-string
            // defaults.
            if (xmlModel.BuyerInfo.Mediator != null)
            {
                apiModel.AuthPersonName = xmlModel.BuyerInfo.Mediator.Name ?? string.Empty;
                apiModel.AuthPersonPoaNo = xmlModel.BuyerInfo.Mediator.LicenseNumber ?? string.Empty;
                apiModel.AuthPersonPoaIssuedAt = xmlModel.BuyerInfo.Mediator.LicenseDate;
            }

            //OnBehalfOfSupplierInfo
            if (xmlModel.OnBehalfOfSupplierInfo != null)
            {
                // Beneficiary data needs the on-behalf section, and then its Taxpayer and
                // BankAccount, to be present at each level; any level that is null leaves the
                // fields below it at their defaults.
                apiModel.BeneficiaryVatTin = xmlModel.OnBehalfOfSupplierInfo.VATNumber ?? string.Empty;
                if (xmlModel.OnBehalfOfSupplierInfo.Taxpayer != null)
                {
                    apiModel.BeneficiaryTin = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Item ?? string.Empty;
                    apiModel.BeneficiaryName = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Name ?? string.Empty;
                    apiModel.BeneficiaryAddress = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Address ?? string.Empty;
                    apiModel.BeneficiaryAdditionalInfo = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.AdditionalData ?? string.Empty;
                    apiModel.BeneficiaryHasNoTin = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.PrincipalTinNotRequired;
                    if (xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount != null)
                    {
                        apiModel.BeneficiaryBank = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankName ?? string.Empty;
                        apiModel.BeneficiaryAccNo = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankAccountNumber ?? string.Empty;
                    }
                }
            }

            //metadata
            if (signedData.InvoiceMetadata != null)
            {
                // Submission and co-sign dates are strings on the envelope's InvoiceMetadata.
                // Blank or whitespace strings are skipped, and any other text goes through
                // Convert.ToDateTime, which parses with the current culture and throws
                // FormatException on text it cannot read.
                if (!string.IsNullOrWhiteSpace(signedData.InvoiceMetadata.SubmissionDate))
                {
                    apiModel.IssuedAt = Convert.ToDateTime(signedData.InvoiceMetadata.SubmissionDate);
                }
                if (!string.IsNullOrWhiteSpace(signedData.InvoiceMetadata.CoSignDate))
                {
                    apiModel.ApprovedAt = Convert.ToDateTime(signedData.InvoiceMetadata.CoSignDate);
                }
            }

            //correction type
            if (xmlModel.GeneralInfo.AdjustmentDiffFlagSpecified)
            {
                // Only an AdjustmentDiffFlag of exactly 1 means Increasing; any other flagged
                // value, such as 0 or 2, maps to Decreasing. Without the flag, CorrectionType
                // keeps its default.
                apiModel.CorrectionType = xmlModel.GeneralInfo.AdjustmentDiffFlag == 1 ? Enums.CorrectionType.Increasing : Enums.CorrectionType.Decreasing;
            }

            //Invoice Items
            apiModel.Items = new List<Models.Invoices.Good.Item>();
            // GoodsInfo and its Good array must both be non-null. Each XML good becomes one API
            // item in the same order.
            foreach (var itemInfo in xmlModel.GoodsInfo.Good)
            {
                Models.Invoices.Good.Item item = new Models.Invoices.Good.Item();
                // A non-blank GoodParentId must be valid Guid text; otherwise new Guid throws
                // FormatException and the whole conversion fails.
                if (!string.IsNullOrWhiteSpace(itemInfo.GoodParentId))
                {
                    item.ParentId = new Guid(itemInfo.GoodParentId);
                }
                item.Classifier = itemInfo.ClassifierCode ?? string.Empty;
                item.Name = itemInfo.Description ?? string.Empty;
                item.Unit = itemInfo.Unit ?? string.Empty;
                item.Quantity = itemInfo.Amount;
                item.UnitPrice = itemInfo.PricePerUnit;
                item.Discount = itemInfo.Discount;
                item.TotalWithoutTaxes = itemInfo.Price;
                // A rate of exactly 20 maps to Vat20. Any other rate leaves VatRate at the API
                // default.
                if (itemInfo.VATRate == 20)
                {
                    item.VatRate = Enums.VatRate.Vat20;
                }
                item.ContainerValue = itemInfo.TarePrice;
                item.VatAmount = itemInfo.VAT;
                item.Total = itemInfo.TotalPrice;
                item.IncEnvTax = itemInfo.EnvironmentalFee;
                if (itemInfo.DealTypeSpecified)
                {
                    // DealType is decoded by name: Convert.ToString on the enum yields its member
                    // name, which DecodeInvoiceDealType turns into the API value. An unflagged
                    // deal type leaves the item's DealType unset.
                    item.DealType = EncodeDecodeTypes.DecodeInvoiceDealType(Convert.ToString(itemInfo.DealType));
                }
                apiModel.Items.Add(item);
            }

            //Invoice total
            apiModel.TotalWithoutTaxes = xmlModel.GoodsInfo.Total.Price;
            // Totals are read back as stored, not recomputed from the items, matching the way the
            // outbound side wrote them.
            apiModel.TotalVatAmount = xmlModel.GoodsInfo.Total.VAT;
            apiModel.Total = xmlModel.GoodsInfo.Total.TotalPrice;
            apiModel.TotalIncEnvTax = xmlModel.GoodsInfo.Total.TotalEnvironmentalFee;
            apiModel.TotalContainerValue = xmlModel.GoodsInfo.Total.TotalTarePrice;

            return apiModel;
        }


        //xml excise data to api model
        public static Models.Invoices.Excise ConvertXMLInvoiceToExcise(SignedData signedData)
        {
            Models.Invoices.Excise apiModel = new Models.Invoices.Excise();

            // SignableData must be an Invoice, or the cast throws InvalidCastException.
            // InvoiceType comes from this method, not from the XML.
            var xmlModel = (Invoice)signedData.Data.SignableData;

            //Invoice
            apiModel.InvoiceType = XMLInvoiceDocType.Excise;
            apiModel.Traceable = xmlModel.Traceable;
            apiModel.DeliveredAt = xmlModel.GeneralInfo.SupplyDate;
            apiModel.IsCorrector = xmlModel.GeneralInfo.AdjustmentAccount;
            apiModel.CorrectorNo = xmlModel.GeneralInfo.ParentInvoiceNumber ?? string.Empty;
            apiModel.CorrectorWrittenOfAt = xmlModel.GeneralInfo.ParentInvoiceSubmitDate;
            apiModel.CrmNo = xmlModel.GeneralInfo.EcrReceipt ?? string.Empty;
            apiModel.SerialNo = xmlModel.GeneralInfo.InvoiceNumber.Series + xmlModel.GeneralInfo.InvoiceNumber.Number;
            apiModel.AdditionalInfo = xmlModel.GeneralInfo.AdditionalData ?? string.Empty;
            // BehalfOf is decoded with the invoice document kind, the same kind used for goods.
            apiModel.BehalfOf = EncodeDecodeTypes.DecodeBehalfOf(TaxDocType.Invoice, xmlModel.GeneralInfo.Procedure);
            if (xmlModel.GeneralInfo.DealInfo != null)
            {
                apiModel.DealtAt = xmlModel.GeneralInfo.DealInfo.DealDate;
                apiModel.DealNo = xmlModel.GeneralInfo.DealInfo.DealNumber ?? string.Empty;
            }

            // Invoice Supplier
            apiModel.SupplierVatTin = xmlModel.SupplierInfo.VATNumber ?? string.Empty;
            apiModel.SourceFullAddress = xmlModel.SupplierInfo.SupplyLocation ?? string.Empty;
            if (xmlModel.SupplierInfo.Taxpayer != null)
            {
                apiModel.SupplierTin = xmlModel.SupplierInfo.Taxpayer.Item ?? string.Empty;
                apiModel.SupplierName = xmlModel.SupplierInfo.Taxpayer.Name ?? string.Empty;
                apiModel.SupplierAddress = xmlModel.SupplierInfo.Taxpayer.Address ?? string.Empty;
                apiModel.SupplierAdditionalInfo = xmlModel.SupplierInfo.Taxpayer.AdditionalData ?? string.Empty;
                if (xmlModel.SupplierInfo.Taxpayer.BankAccount != null)
                {
                    apiModel.SupplierBank = xmlModel.SupplierInfo.Taxpayer.BankAccount.BankName ?? string.Empty;
                    apiModel.SupplierAccNo = xmlModel.SupplierInfo.Taxpayer.BankAccount.BankAccountNumber ?? string.Empty;
                }
            }
            //CarInfo
            if (xmlModel.SupplierInfo.SourceIsCarSpecified && xmlModel.SupplierInfo.SourceIsCar)
            {
                apiModel.SourceIsCar = xmlModel.SupplierInfo.SourceIsCar;
                apiModel.SourceCarMake = xmlModel.SupplierInfo.SourceCarInfo.Make;
                apiModel.SourceCarPlateNumber = xmlModel.SupplierInfo.SourceCarInfo.PlateNumber;
            }

            //Invoice Buyer
            apiModel.BuyerVatTin = xmlModel.BuyerInfo.VATNumber ?? string.Empty;
            apiModel.BuyerUser = xmlModel.BuyerInfo.BuyerEmail ?? string.Empty;
            apiModel.DeliveryMethod = xmlModel.BuyerInfo.DeliveryMethod ?? string.Empty;
            apiModel.DestinationFullAddress = xmlModel.BuyerInfo.DeliveryLocation ?? string.Empty;
            apiModel.DestinationResidence = xmlModel.BuyerInfo.BuyerResidenceAddress ?? string.Empty;
            apiModel.BuyerAddress = xmlModel.BuyerInfo.FactualBuyerAddress ?? string.Empty;
            if (xmlModel.BuyerInfo.Taxpayer != null)
            {
                apiModel.BuyerTin = xmlModel.BuyerInfo.Taxpayer.Item ?? string.Empty;
                apiModel.BuyerIdentityNo = xmlModel.BuyerInfo.Taxpayer.Passport ?? string.Empty;
                apiModel.BuyerName = xmlModel.BuyerInfo.Taxpayer.Name ?? string.Empty;
                // The taxpayer's Address overwrites the FactualBuyerAddress value read just above.
                apiModel.BuyerAddress = xmlModel.BuyerInfo.Taxpayer.Address ?? string.Empty;
                apiModel.BuyerAdditionalInfo = xmlModel.BuyerInfo.Taxpayer.AdditionalData ?? string.Empty;
                apiModel.BuyerHasNoTin = xmlModel.BuyerInfo.Taxpayer.TinNotRequired;
                apiModel.BuyerIsNatural = xmlModel.BuyerInfo.Taxpayer.IsNatural;
                // One is added to undo the outbound minus-one shift, so PIDType 1 reads as
                // identity value 2.
                apiModel.BuyerIdentityType = (Enums.IdentityType)xmlModel.BuyerInfo.Taxpayer.PIDType + 1;
                if (xmlModel.BuyerInfo.Taxpayer.BankAccount != null)
                {
                    apiModel.BuyerBank = xmlModel.BuyerInfo.Taxpayer.BankAccount.BankName ?? string.Empty;
                    apiModel.BuyerAccNo = xmlModel.BuyerInfo.Taxpayer.BankAccount.BankAccountNumber ?? string.Empty;
                }
            }
            if (xmlModel.BuyerInfo.Mediator != null)
            {
                apiModel.AuthPersonName = xmlModel.BuyerInfo.Mediator.Name ?? string.Empty;
                apiModel.AuthPersonPoaNo = xmlModel.BuyerInfo.Mediator.LicenseNumber ?? string.Empty;
                apiModel.AuthPersonPoaIssuedAt = xmlModel.BuyerInfo.Mediator.LicenseDate;
            }

            //OnBehalfOfSupplierInfo
            if (xmlModel.OnBehalfOfSupplierInfo != null)
            {
                apiModel.BeneficiaryVatTin = xmlModel.OnBehalfOfSupplierInfo.VATNumber ?? string.Empty;
                if (xmlModel.OnBehalfOfSupplierInfo.Taxpayer != null)
                {
                    apiModel.BeneficiaryTin = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Item ?? string.Empty;
                    apiModel.BeneficiaryName = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Name ?? string.Empty;
                    apiModel.BeneficiaryAddress = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Address ?? string.Empty;
                    apiModel.BeneficiaryAdditionalInfo = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.AdditionalData ?? string.Empty;
                    apiModel.BeneficiaryHasNoTin = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.PrincipalTinNotRequired;
                    if (xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount != null)
                    {
                        apiModel.BeneficiaryBank = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankName ?? string.Empty;
                        apiModel.BeneficiaryAccNo = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankAccountNumber ?? string.Empty;
                    }
                }
            }

            //metadata
            if (signedData.InvoiceMetadata != null)
            {
                if (!string.IsNullOrWhiteSpace(signedData.InvoiceMetadata.SubmissionDate))
                {
                    apiModel.IssuedAt = Convert.ToDateTime(signedData.InvoiceMetadata.SubmissionDate);
                }
                if (!string.IsNullOrWhiteSpace(signedData.InvoiceMetadata.CoSignDate))
                {
                    apiModel.ApprovedAt = Convert.ToDateTime(signedData.InvoiceMetadata.CoSignDate);
                }
            }

            //correction type
            if (xmlModel.GeneralInfo.AdjustmentDiffFlagSpecified)
            {
                apiModel.CorrectionType = xmlModel.GeneralInfo.AdjustmentDiffFlag == 1 ? Enums.CorrectionType.Increasing : Enums.CorrectionType.Decreasing;
            }

            //Invoice Items
            apiModel.Items = new List<Models.Invoices.Excise.Item>();
            // GoodsInfo.Good must be non-null. Items are produced in XML order.
            foreach (var itemInfo in xmlModel.GoodsInfo.Good)
            {
                Models.Invoices.Excise.Item item = new Models.Invoices.Excise.Item();
                if (!string.IsNullOrWhiteSpace(itemInfo.GoodParentId))
                {
                    item.ParentId = new Guid(itemInfo.GoodParentId);
                }
                item.Classifier = itemInfo.ClassifierCode ?? string.Empty;
                item.Name = itemInfo.Description ?? string.Empty;
                item.Unit = itemInfo.Unit ?? string.Empty;
                item.Quantity = itemInfo.Amount;
                item.UnitPrice = itemInfo.PricePerUnit;
                item.Discount = itemInfo.Discount;
                item.TotalWithoutTaxes = itemInfo.Price;
                if (itemInfo.VATRate == 20)
                {
                    item.VatRate = Enums.VatRate.Vat20;
                }
                item.ContainerValue = itemInfo.TarePrice;
                item.VatAmount = itemInfo.VAT;
                item.Total = itemInfo.TotalPrice;
                item.IncEnvTax = itemInfo.EnvironmentalFee;
                // The excise rate, volume and excise amount are read into ExcTaxRate, VolumeLiters
                // and ExcTaxAmount, the reverse of the excise-only outbound fields.
                item.ExcTaxRate = itemInfo.ExciseRate;
                item.VolumeLiters = itemInfo.Volume;
                item.ExcTaxAmount = itemInfo.Excise;
                // The deal type is decoded from its enum member name only when DealTypeSpecified
                // is set.
                if (itemInfo.DealTypeSpecified)
                {
                    item.DealType = EncodeDecodeTypes.DecodeInvoiceDealType(Convert.ToString(itemInfo.DealType));
                }
                apiModel.Items.Add(item);
            }

            //Invoice total
            apiModel.TotalWithoutTaxes = xmlModel.GoodsInfo.Total.Price;
            apiModel.TotalVatAmount = xmlModel.GoodsInfo.Total.VAT;
            apiModel.Total = xmlModel.GoodsInfo.Total.TotalPrice;
            apiModel.TotalIncEnvTax = xmlModel.GoodsInfo.Total.TotalEnvironmentalFee;
            // Total.Excise becomes TotalExcTaxAmount alongside the other totals, with no
            // comparison to the item sums.
            apiModel.TotalExcTaxAmount = xmlModel.GoodsInfo.Total.Excise;
            apiModel.TotalContainerValue = xmlModel.GoodsInfo.Total.TotalTarePrice;

            return apiModel;
        }


        //xml service data to api model
        public static Models.Invoices.Service ConvertXMLInvoiceToService(SignedData signedData)
        {
            Models.Invoices.Service apiModel = new Models.Invoices.Service();

            // SignableData must be an Invoice; the Services tag is set by this method, not read
            // from the XML.
            var xmlModel = (Invoice)signedData.Data.SignableData;

            //Invoice
            apiModel.InvoiceType = XMLInvoiceDocType.Services;
            apiModel.DeliveredAt = xmlModel.GeneralInfo.SupplyDate;
            apiModel.IsCorrector = xmlModel.GeneralInfo.AdjustmentAccount;
            apiModel.CorrectorNo = xmlModel.GeneralInfo.ParentInvoiceNumber ?? string.Empty;
            apiModel.CorrectorWrittenOfAt = xmlModel.GeneralInfo.ParentInvoiceSubmitDate;
            apiModel.CrmNo = xmlModel.GeneralInfo.EcrReceipt ?? string.Empty;
            apiModel.SerialNo = xmlModel.GeneralInfo.InvoiceNumber.Series + xmlModel.GeneralInfo.InvoiceNumber.Number;
            apiModel.AdditionalInfo = xmlModel.GeneralInfo.AdditionalData ?? string.Empty;
            // The procedure is decoded with the invoice kind, the reverse of the service outbound
            // encoding.
            apiModel.BehalfOf = EncodeDecodeTypes.DecodeBehalfOf(TaxDocType.Invoice, xmlModel.GeneralInfo.Procedure);
            if (xmlModel.GeneralInfo.DealInfo != null)
            {
                apiModel.DealtAt = xmlModel.GeneralInfo.DealInfo.DealDate;
                apiModel.DealNo = xmlModel.GeneralInfo.DealInfo.DealNumber ?? string.Empty;
            }

            // Invoice Supplier
            apiModel.SupplierVatTin = xmlModel.SupplierInfo.VATNumber ?? string.Empty;
            // SupplierAddress is first taken from SupplyLocation, mirroring the outbound service
            // mapping, and then replaced by Taxpayer.Address when a Taxpayer exists.
            apiModel.SupplierAddress = xmlModel.SupplierInfo.SupplyLocation ?? string.Empty;
            if (xmlModel.SupplierInfo.Taxpayer != null)
            {
                apiModel.SupplierTin = xmlModel.SupplierInfo.Taxpayer.Item ?? string.Empty;
                apiModel.SupplierName = xmlModel.SupplierInfo.Taxpayer.Name ?? string.Empty;
                apiModel.SupplierAddress = xmlModel.SupplierInfo.Taxpayer.Address ?? string.Empty;
                apiModel.SupplierAdditionalInfo = xmlModel.SupplierInfo.Taxpayer.AdditionalData ?? string.Empty;
                if (xmlModel.SupplierInfo.Taxpayer.BankAccount != null)
                {
                    apiModel.SupplierBank = xmlModel.SupplierInfo.Taxpayer.BankAccount.BankName ?? string.Empty;
                    apiModel.SupplierAccNo = xmlModel.SupplierInfo.Taxpayer.BankAccount.BankAccountNumber ?? string.Empty;
                }
            }

            //OnBehalfOfSupplierInfo
            if (xmlModel.OnBehalfOfSupplierInfo != null)
            {
                apiModel.BeneficiaryVatTin = xmlModel.OnBehalfOfSupplierInfo.VATNumber ?? string.Empty;
                if (xmlModel.OnBehalfOfSupplierInfo.Taxpayer != null)
                {
                    apiModel.BeneficiaryTin = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Item ?? string.Empty;
                    apiModel.BeneficiaryName = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Name ?? string.Empty;
                    apiModel.BeneficiaryAddress = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Address ?? string.Empty;
                    apiModel.BeneficiaryAdditionalInfo = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.AdditionalData ?? string.Empty;
                    apiModel.BeneficiaryHasNoTin = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.PrincipalTinNotRequired;
                    if (xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount != null)
                    {
                        apiModel.BeneficiaryBank = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankName ?? string.Empty;
                        apiModel.BeneficiaryAccNo = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankAccountNumber ?? string.Empty;
                    }
                }
            }

            //Invoice Buyer
            apiModel.BuyerVatTin = xmlModel.BuyerInfo.VATNumber ?? string.Empty;
            apiModel.BuyerUser = xmlModel.BuyerInfo.BuyerEmail ?? string.Empty;
            // BuyerAddress likewise starts from FactualBuyerAddress and is replaced by
            // Taxpayer.Address when a Taxpayer is present.
            apiModel.BuyerAddress = xmlModel.BuyerInfo.FactualBuyerAddress ?? string.Empty;
            if (xmlModel.BuyerInfo.Taxpayer != null)
            {
                apiModel.BuyerTin = xmlModel.BuyerInfo.Taxpayer.Item ?? string.Empty;
                apiModel.BuyerIdentityNo = xmlModel.BuyerInfo.Taxpayer.Passport ?? string.Empty;
                apiModel.BuyerName = xmlModel.BuyerInfo.Taxpayer.Name ?? string.Empty;
                apiModel.BuyerAddress = xmlModel.BuyerInfo.Taxpayer.Address ?? string.Empty;
                apiModel.BuyerAdditionalInfo = xmlModel.BuyerInfo.Taxpayer.AdditionalData ?? string.Empty;
                apiModel.BuyerHasNoTin = xmlModel.BuyerInfo.Taxpayer.TinNotRequired;
                apiModel.BuyerIsNatural = xmlModel.BuyerInfo.Taxpayer.IsNatural;
                apiModel.BuyerIdentityType = (Enums.IdentityType)xmlModel.BuyerInfo.Taxpayer.PIDType + 1;
                // The service reader puts the buyer's PSNOrAbsence back into BuyerSsn, with an
                // empty-string default. The goods, excise and leasing readers do not read it.
                apiModel.BuyerSsn = xmlModel.BuyerInfo.Taxpayer.PSNOrAbsence ?? string.Empty;
                if (xmlModel.BuyerInfo.Taxpayer.BankAccount != null)
                {
                    apiModel.BuyerBank = xmlModel.BuyerInfo.Taxpayer.BankAccount.BankName ?? string.Empty;
                    apiModel.BuyerAccNo = xmlModel.BuyerInfo.Taxpayer.BankAccount.BankAccountNumber ?? string.Empty;
                }
            }
            if (xmlModel.BuyerInfo.Mediator != null)
            {
                apiModel.AuthPersonName = xmlModel.BuyerInfo.Mediator.Name ?? string.Empty;
                apiModel.AuthPersonPoaNo = xmlModel.BuyerInfo.Mediator.LicenseNumber ?? string.Empty;
                apiModel.AuthPersonPoaIssuedAt = xmlModel.BuyerInfo.Mediator.LicenseDate;
            }
            //BuyerInfo.SocialCostPerson
            if (xmlModel.BuyerInfo.SocialCostPerson != null)
            {
                // CostType gets one added to undo the outbound shift, so XML value 1 becomes API
                // value 2. A HEALTH_INSURANCE cost type written for an insuring employer is read
                // back through the same plus-one rule.
                apiModel.SocialCostType = (Enums.SocialCostType)xmlModel.BuyerInfo.SocialCostPerson.CostType + 1;

                apiModel.SocialCostReference = xmlModel.BuyerInfo.SocialCostPerson.PSNOrAbsence ?? string.Empty;
                apiModel.SocialCostPersonFullName = xmlModel.BuyerInfo.SocialCostPerson.FullName ?? string.Empty;
                // Identity is cast directly with no offset, unlike CostType and PIDType, while the
                // outbound side mapped it member by member. The API and XML IdentityType enums
                // must share integer values for this to round-trip.
                apiModel.SocialCostPersonDocType = (Enums.IdentityType)xmlModel.BuyerInfo.SocialCostPerson.Identity;
                apiModel.SocialCostPersonSerialNum = xmlModel.BuyerInfo.SocialCostPerson.SerialNumber ?? string.Empty;
            }

            //metadata
            if (signedData.InvoiceMetadata != null)
            {
                if (!string.IsNullOrWhiteSpace(signedData.InvoiceMetadata.SubmissionDate))
                {
                    apiModel.IssuedAt = Convert.ToDateTime(signedData.InvoiceMetadata.SubmissionDate);
                }
                if (!string.IsNullOrWhiteSpace(signedData.InvoiceMetadata.CoSignDate))
                {
                    apiModel.ApprovedAt = Convert.ToDateTime(signedData.InvoiceMetadata.CoSignDate);
                }
            }

            //correction type
            if (xmlModel.GeneralInfo.AdjustmentDiffFlagSpecified)
            {
                apiModel.CorrectionType = xmlModel.GeneralInfo.AdjustmentDiffFlag == 1 ? Enums.CorrectionType.Increasing : Enums.CorrectionType.Decreasing;
            }

            //Invoice Items
            apiModel.Items = new List<Models.Invoices.Service.Item>();
            // GoodsInfo.Good must be non-null. Each XML good becomes one service item, in order.
            foreach (var itemInfo in xmlModel.GoodsInfo.Good)
            {
                Models.Invoices.Service.Item item = new Models.Invoices.Service.Item();
                if (!string.IsNullOrWhiteSpace(itemInfo.GoodParentId))
                {
                    item.ParentId = new Guid(itemInfo.GoodParentId);
                }                
                item.Name = itemInfo.Description ?? string.Empty;
                item.Unit = itemInfo.Unit ?? string.Empty;
                item.Quantity = itemInfo.Amount;
                item.UnitPrice = itemInfo.PricePerUnit;
                item.Discount = itemInfo.Discount;
                item.TotalWithoutTaxes = itemInfo.Price;
                if (itemInfo.VATRate == 20)
                {
                    item.VatRate = Enums.VatRate.Vat20;
                }
                item.VatAmount = itemInfo.VAT;
                item.Total = itemInfo.TotalPrice;
                if (itemInfo.DealTypeSpecified)
                {
                    item.DealType = EncodeDecodeTypes.DecodeInvoiceDealType(Convert.ToString(itemInfo.DealType));
                }
                apiModel.Items.Add(item);
            }

            //Invoice total
            apiModel.TotalWithoutTaxes = xmlModel.GoodsInfo.Total.Price;
            // Service totals are read as stored: Price into TotalWithoutTaxes, VAT into
            // TotalVatAmount and TotalPrice into Total.
            apiModel.TotalVatAmount = xmlModel.GoodsInfo.Total.VAT;
            apiModel.Total = xmlModel.GoodsInfo.Total.TotalPrice;

            return apiModel;
        }


        //xml leasing data to api model
        public static Models.Invoices.Leasing ConvertXMLInvoiceToLeasing(SignedData signedData)
        {
            Models.Invoices.Leasing apiModel = new Models.Invoices.Leasing();

            // SignableData must be an Invoice, or the cast throws. InvoiceType is fixed to Leasing
            // by this method.
            var xmlModel = (Invoice)signedData.Data.SignableData;

            //Invoice
            apiModel.InvoiceType = XMLInvoiceDocType.Leasing;
            // Leasing reads no corrector, BehalfOf or correction-type data. From GeneralInfo it
            // takes only the supply date, CRM number, serial number, additional info and deal
            // data.
            apiModel.DeliveredAt = xmlModel.GeneralInfo.SupplyDate;
            apiModel.CrmNo = xmlModel.GeneralInfo.EcrReceipt ?? string.Empty;
            // The serial number is formed from Series followed by Number, and InvoiceNumber must
            // be non-null.
            apiModel.SerialNo = xmlModel.GeneralInfo.InvoiceNumber.Series + xmlModel.GeneralInfo.InvoiceNumber.Number;
            apiModel.AdditionalInfo = xmlModel.GeneralInfo.AdditionalData ?? string.Empty;
            if (xmlModel.GeneralInfo.DealInfo != null)
            {
                apiModel.DealtAt = xmlModel.GeneralInfo.DealInfo.DealDate;
                apiModel.DealNo = xmlModel.GeneralInfo.DealInfo.DealNumber ?? string.Empty;
            }

            // Invoice Lessor
            apiModel.LessorVatTin = xmlModel.SupplierInfo.VATNumber ?? string.Empty;
            // SupplyLocation is read into LessorFullAddress, and the lessor taxpayer fields follow
            // when a Taxpayer exists.
            apiModel.LessorFullAddress = xmlModel.SupplierInfo.SupplyLocation ?? string.Empty;
            if (xmlModel.SupplierInfo.Taxpayer != null)
            {
                apiModel.LessorTin = xmlModel.SupplierInfo.Taxpayer.Item ?? string.Empty;
                apiModel.LessorName = xmlModel.SupplierInfo.Taxpayer.Name ?? string.Empty;
                apiModel.LessorAddress = xmlModel.SupplierInfo.Taxpayer.Address ?? string.Empty;
                apiModel.LessorAdditionalInfo = xmlModel.SupplierInfo.Taxpayer.AdditionalData ?? string.Empty;
                if (xmlModel.SupplierInfo.Taxpayer.BankAccount != null)
                {
                    apiModel.LessorBank = xmlModel.SupplierInfo.Taxpayer.BankAccount.BankName ?? string.Empty;
                    apiModel.LessorAccNo = xmlModel.SupplierInfo.Taxpayer.BankAccount.BankAccountNumber ?? string.Empty;
                }
            }

            //Invoice Lessee
            apiModel.LesseeVatTin = xmlModel.BuyerInfo.VATNumber ?? string.Empty;
            // The buyer's email becomes LesseeUser, and the delivery and residence addresses
            // become the destination fields.
            apiModel.LesseeUser = xmlModel.BuyerInfo.BuyerEmail ?? string.Empty;
            apiModel.DestinationFullAddress = xmlModel.BuyerInfo.DeliveryLocation ?? string.Empty;
            apiModel.DestinationResidence = xmlModel.BuyerInfo.BuyerResidenceAddress ?? string.Empty;
            apiModel.LesseeAddress = xmlModel.BuyerInfo.FactualBuyerAddress ?? string.Empty;
            apiModel.DestinationFullAddress = xmlModel.BuyerInfo.DeliveryLocation ?? string.Empty;
            apiModel.DestinationResidence = xmlModel.BuyerInfo.BuyerResidenceAddress ?? string.Empty;
            if (xmlModel.BuyerInfo.Taxpayer != null)
            {
                apiModel.LesseeTin = xmlModel.BuyerInfo.Taxpayer.Item ?? string.Empty;
                apiModel.LesseeIdentityNo = xmlModel.BuyerInfo.Taxpayer.Passport ?? string.Empty;
                apiModel.LesseeName = xmlModel.BuyerInfo.Taxpayer.Name ?? string.Empty;
                // LesseeAddress, first read from FactualBuyerAddress, is replaced by the
                // taxpayer's Address when a Taxpayer is present.
                apiModel.LesseeAddress = xmlModel.BuyerInfo.Taxpayer.Address ?? string.Empty;
                apiModel.LesseeAdditionalInfo = xmlModel.BuyerInfo.Taxpayer.AdditionalData ?? string.Empty;
                apiModel.LesseeHasNoTin = xmlModel.BuyerInfo.Taxpayer.TinNotRequired;
                apiModel.LesseeIsNatural = xmlModel.BuyerInfo.Taxpayer.IsNatural;
                // One is added to the PIDType integer, reversing the outbound shift for the
                // lessee.
                apiModel.LesseeIdentityType = (Enums.IdentityType)xmlModel.BuyerInfo.Taxpayer.PIDType + 1;

                if (xmlModel.BuyerInfo.Taxpayer.BankAccount != null)
                {
                    apiModel.LesseeBank = xmlModel.BuyerInfo.Taxpayer.BankAccount.BankName ?? string.Empty;
                    apiModel.LesseeAccNo = xmlModel.BuyerInfo.Taxpayer.BankAccount.BankAccountNumber ?? string.Empty;
                }
            }
            if (xmlModel.BuyerInfo.Mediator != null)
            {
                apiModel.AuthPersonName = xmlModel.BuyerInfo.Mediator.Name ?? string.Empty;
                apiModel.AuthPersonPoaNo = xmlModel.BuyerInfo.Mediator.LicenseNumber ?? string.Empty;
                apiModel.AuthPersonPoaIssuedAt = xmlModel.BuyerInfo.Mediator.LicenseDate;
            }

            //metadata
            if (signedData.InvoiceMetadata != null)
            {
                if (!string.IsNullOrWhiteSpace(signedData.InvoiceMetadata.SubmissionDate))
                {
                    apiModel.IssuedAt = Convert.ToDateTime(signedData.InvoiceMetadata.SubmissionDate);
                }
                if (!string.IsNullOrWhiteSpace(signedData.InvoiceMetadata.CoSignDate))
                {
                    apiModel.ApprovedAt = Convert.ToDateTime(signedData.InvoiceMetadata.CoSignDate);
                }
            }

            //Invoice Items
            apiModel.Items = new List<Models.Invoices.Leasing.Item>();
            // Leasing items read back name, unit, quantity, unit price, price, VAT and total;
            // there is no parent id, classifier or deal type.
            foreach (var itemInfo in xmlModel.GoodsInfo.Good)
            {
                Models.Invoices.Leasing.Item item = new Models.Invoices.Leasing.Item();
                item.Name = itemInfo.Description ?? string.Empty;
                item.Unit = itemInfo.Unit ?? string.Empty;
                item.Quantity = itemInfo.Amount;
                item.UnitPrice = itemInfo.PricePerUnit;
                item.TotalWithoutTaxes = itemInfo.Price;
                // Only a rate of exactly 20 sets Vat20.
                if (itemInfo.VATRate == 20)
                {
                    item.VatRate = Enums.VatRate.Vat20;
                }
                item.VatAmount = itemInfo.VAT;
                item.Total = itemInfo.TotalPrice;
                apiModel.Items.Add(item);
            }

            //Invoice total
            apiModel.TotalWithoutTaxes = xmlModel.GoodsInfo.Total.Price;
            // The three leasing totals are read back without summing the items.
            apiModel.TotalVatAmount = xmlModel.GoodsInfo.Total.VAT;
            apiModel.Total = xmlModel.GoodsInfo.Total.TotalPrice;

            return apiModel;
        }

        #endregion

        #region Converter for AccDoc


        //API Goods accounting document to xml accounting document
        public static AccDoc.AccountingDocument ConvertGoodToXMLAccDoc(Models.AccDocs.AccDocGoods apiModel)
        {
            // Wraps one goods accounting model in a list and returns the single result of the list
            // overload.
            return ConvertGoodToXMLAccDoc(new List<Models.AccDocs.AccDocGoods>() { apiModel })[0];
        }
        /// <summary>
        /// Builds goods accounting documents. Unlike goods invoices, they carry the supplier user,
        /// a delivery date instead of a supply date, supplier-side delivery data, and totals
        /// without VAT; items have no VAT fields.
        /// </summary>
        public static List<AccDoc.AccountingDocument> ConvertGoodToXMLAccDoc(List<Models.AccDocs.AccDocGoods> apiModels)
        {
            List<AccDoc.AccountingDocument> xmlModels = new List<AccDoc.AccountingDocument>();
            foreach (Models.AccDocs.AccDocGoods apiModel in apiModels)
            {
                AccDoc.AccountingDocument xmlModel = new AccDoc.AccountingDocument();

                xmlModel.Version = "1.0";
                // User comes from SupplierUser, and the inbound accounting converters read it back
                // into SupplierUser.
                xmlModel.User = apiModel.SupplierUser;
                // Type is the integer of XMLAccDocType.AccDocGoods, a separate enum from the
                // invoice document types.
                xmlModel.Type = (int)QuataVik.TaxService.Enums.XMLAccDocType.AccDocGoods;

                xmlModel.TraceableSpecified = true;
                xmlModel.Traceable = apiModel.Traceable;

                xmlModel.GeneralInfo = new AccDoc.AccDocGeneralInfo();
                // DeliveryDate is always flagged, so DeliveredAt must hold a real date.
                xmlModel.GeneralInfo.DeliveryDate = apiModel.DeliveredAt;
                xmlModel.GeneralInfo.DeliveryDateSpecified = true;
                xmlModel.GeneralInfo.AdjustmentAccountSpecified = true;
                xmlModel.GeneralInfo.AdjustmentAccount = apiModel.IsCorrector;
                xmlModel.GeneralInfo.ParentInvoiceNumber = apiModel.CorrectorNo;
                // The procedure is encoded with TaxDocType.AccDoc, so accounting documents pass
                // their own document kind to EncodeBehalfOf.
                xmlModel.GeneralInfo.Procedure = EncodeDecodeTypes.EncodeBehalfOf(TaxDocType.AccDoc, apiModel.BehalfOf);
                // The parent document date is written only when CorrectorWrittenOfAt is non-null.
                if (apiModel.CorrectorWrittenOfAt != null)
                {
                    xmlModel.GeneralInfo.ParentInvoiceSubmitDateSpecified = true;
                    xmlModel.GeneralInfo.ParentInvoiceSubmitDate = apiModel.CorrectorWrittenOfAt ?? DateTime.Now;
                }
                xmlModel.GeneralInfo.EcrReceipt = apiModel.CrmNo;
                xmlModel.GeneralInfo.AdditionalData = apiModel.AdditionalInfo;

                xmlModel.GeneralInfo.DealInfo = new AccDoc.AccDocDealInfo();
                if (apiModel.DealtAt != null)
                {
                    xmlModel.GeneralInfo.DealInfo.DealDateSpecified = true;
                    xmlModel.GeneralInfo.DealInfo.DealDate = apiModel.DealtAt ?? DateTime.Now;
                }
                xmlModel.GeneralInfo.DealInfo.DealNumber = apiModel.DealNo;

                //SupplierInfo
                xmlModel.SupplierInfo = new AccDoc.AccDocSupplierInfo();
                // The supplier VAT TIN is written only when SupplierTin has non-whitespace text.
                if (!string.IsNullOrWhiteSpace(apiModel.SupplierTin))
                {
                    xmlModel.SupplierInfo.VATNumber = apiModel.SupplierVatTin;
                }
                xmlModel.SupplierInfo.SupplyLocation = apiModel.SourceFullAddress;
                // DeliveryMethod is written to the supplier section here and again to the buyer
                // section below. SupplierAdditionalInfo fills both DeliveryAdditionalData and the
                // taxpayer's AdditionalData.
                xmlModel.SupplierInfo.DeliveryMethod = apiModel.DeliveryMethod;
                xmlModel.SupplierInfo.DeliveryAdditionalData = apiModel.SupplierAdditionalInfo;
                xmlModel.SupplierInfo.Taxpayer = new AccDoc.AccDocTaxpayerInfo();
                xmlModel.SupplierInfo.Taxpayer.Item = apiModel.SupplierTin;
                xmlModel.SupplierInfo.Taxpayer.Name = apiModel.SupplierName;
                xmlModel.SupplierInfo.Taxpayer.Address = apiModel.SupplierAddress;
                xmlModel.SupplierInfo.Taxpayer.AdditionalData = apiModel.SupplierAdditionalInfo;
                //SupplierInfo.BankAccount
                xmlModel.SupplierInfo.Taxpayer.BankAccount = new AccDoc.BankAccount();
                xmlModel.SupplierInfo.Taxpayer.BankAccount.BankName = apiModel.SupplierBank;
                xmlModel.SupplierInfo.Taxpayer.BankAccount.BankAccountNumber = apiModel.SupplierAccNo;

                //SourceCarInfo
                xmlModel.SupplierInfo.SourceIsCar = apiModel.SourceIsCar;
                xmlModel.SupplierInfo.SourceIsCarSpecified = true;
                if (apiModel.SourceIsCar)
                {
                    xmlModel.SupplierInfo.SourceCarInfo = new AccDoc.CarInfo() { Make = apiModel.SourceCarMake, PlateNumber = apiModel.SourceCarPlateNumber };
                }

                //BuyerInfo
                xmlModel.BuyerInfo = new AccDoc.AccDocBuyerInfo();
                // The accounting buyer section has no email, residence or factual address, only
                // VAT TIN, delivery method and delivery location.
                xmlModel.BuyerInfo.VATNumber = apiModel.BuyerVatTin;
                xmlModel.BuyerInfo.DeliveryMethod = apiModel.DeliveryMethod;
                xmlModel.BuyerInfo.DeliveryLocation = apiModel.DestinationFullAddress;
                xmlModel.BuyerInfo.Taxpayer = new AccDoc.AccDocTaxpayerInfo();
                xmlModel.BuyerInfo.Taxpayer.Item = apiModel.BuyerTin;
                xmlModel.BuyerInfo.Taxpayer.Passport = apiModel.BuyerIdentityNo;
                // The minus-one shift maps the API identity type into AccDoc.PIDType, and None is
                // skipped.
                if (apiModel.BuyerIdentityType != Enums.IdentityType.None)
                {
                    xmlModel.BuyerInfo.Taxpayer.PIDTypeSpecified = true;
                    xmlModel.BuyerInfo.Taxpayer.PIDType = (AccDoc.PIDType)(apiModel.BuyerIdentityType - 1);
                }
                xmlModel.BuyerInfo.Taxpayer.Name = apiModel.BuyerName;
                xmlModel.BuyerInfo.Taxpayer.Address = apiModel.BuyerAddress;
                xmlModel.BuyerInfo.Taxpayer.AdditionalData = apiModel.BuyerAdditionalInfo;
                xmlModel.BuyerInfo.Taxpayer.TinNotRequiredSpecified = true;
                xmlModel.BuyerInfo.Taxpayer.TinNotRequired = apiModel.BuyerHasNoTin;
                xmlModel.BuyerInfo.Taxpayer.IsNaturalSpecified = true;
                xmlModel.BuyerInfo.Taxpayer.IsNatural = apiModel.BuyerIsNatural;
                // The SSN is written only for a natural-person buyer with non-blank text.
                if (apiModel.BuyerIsNatural && !string.IsNullOrWhiteSpace(apiModel.BuyerSsn))
                {
                    xmlModel.BuyerInfo.Taxpayer.PSNOrAbsence = apiModel.BuyerSsn;
                }
                //BuyerInfo.BankAccount
                xmlModel.BuyerInfo.Taxpayer.BankAccount = new AccDoc.BankAccount();
                xmlModel.BuyerInfo.Taxpayer.BankAccount.BankName = apiModel.BuyerBank;
                xmlModel.BuyerInfo.Taxpayer.BankAccount.BankAccountNumber = apiModel.BuyerAccNo;
                //BuyerInfo.Mediator
                xmlModel.BuyerInfo.Mediator = new AccDoc.Mediator();
                // Mediator is always created; its date is flagged only when AuthPersonPoaIssuedAt
                // has a value.
                xmlModel.BuyerInfo.Mediator.Name = apiModel.AuthPersonName;
                xmlModel.BuyerInfo.Mediator.LicenseNumber = apiModel.AuthPersonPoaNo;
                if (apiModel.AuthPersonPoaIssuedAt != null)
                {
                    xmlModel.BuyerInfo.Mediator.LicenseDateSpecified = true;
                    xmlModel.BuyerInfo.Mediator.LicenseDate = apiModel.AuthPersonPoaIssuedAt ?? DateTime.Now;
                }

                //OnBehalfOfSupplierInfo
                xmlModel.OnBehalfOfSupplierInfo = new AccDoc.AccDocOnBehalfOfSupplierInfo();
                // The accounting on-behalf section has no VATNumber, so BeneficiaryVatTin is not
                // written; only the taxpayer and bank data are.
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer = new AccDoc.AccDocTaxpayerInfo();
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Item = apiModel.BeneficiaryTin;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Name = apiModel.BeneficiaryName;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Address = apiModel.BeneficiaryAddress;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.AdditionalData = apiModel.BeneficiaryAdditionalInfo;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.PrincipalTinNotRequiredSpecified = true;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.PrincipalTinNotRequired = apiModel.BeneficiaryHasNoTin;
                //OnBehalfOfSupplierInfo.BankAccount
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount = new AccDoc.BankAccount();
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankName = apiModel.BeneficiaryBank;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankAccountNumber = apiModel.BeneficiaryAccNo;

                //GoodsInfo
                xmlModel.GoodsInfo = new AccDoc.AccDocGoodsInfo();
                // Items must be non-null, and Good[i] matches Items[i]; an empty list gives an
                // empty array.
                xmlModel.GoodsInfo.Good = new AccDoc.Good[apiModel.Items.Count];
                for (int i = 0; i < apiModel.Items.Count; i++)
                {
                    xmlModel.GoodsInfo.Good[i] = new AccDoc.Good();
                    // The parent id is written as Guid text only for items that have a parent.
                    if (apiModel.Items[i].ParentId != null)
                    {
                        xmlModel.GoodsInfo.Good[i].GoodParentId = apiModel.Items[i].ParentId.ToString();
                    }
                    xmlModel.GoodsInfo.Good[i].ClassifierCode = apiModel.Items[i].Classifier;
                    xmlModel.GoodsInfo.Good[i].GoodId = apiModel.Items[i].Id.ToString();
                    xmlModel.GoodsInfo.Good[i].Description = apiModel.Items[i].Name;
                    xmlModel.GoodsInfo.Good[i].Unit = apiModel.Items[i].Unit;
                    // PricePerUnit and Amount are always flagged, so zeros are written.
                    xmlModel.GoodsInfo.Good[i].PricePerUnitSpecified = true;
                    xmlModel.GoodsInfo.Good[i].PricePerUnit = apiModel.Items[i].UnitPrice;
                    xmlModel.GoodsInfo.Good[i].AmountSpecified = true;
                    xmlModel.GoodsInfo.Good[i].Amount = apiModel.Items[i].Quantity;
                    // A discount is written only when it is non-null and non-zero.
                    if (apiModel.Items[i].Discount != null && apiModel.Items[i].Discount != 0)
                    {
                        xmlModel.GoodsInfo.Good[i].DiscountSpecified = true;
                        xmlModel.GoodsInfo.Good[i].Discount = Convert.ToDecimal(apiModel.Items[i].Discount);
                    }
                    xmlModel.GoodsInfo.Good[i].PriceSpecified = true;
                    xmlModel.GoodsInfo.Good[i].Price = apiModel.Items[i].TotalWithoutTaxes;
                    // The tare price and environmental fee are each written only when their API
                    // value is non-null.
                    if (apiModel.Items[i].ContainerValue != null)
                    {
                        xmlModel.GoodsInfo.Good[i].TarePriceSpecified = true;
                        xmlModel.GoodsInfo.Good[i].TarePrice = Convert.ToDecimal(apiModel.Items[i].ContainerValue);
                    }
                    if (apiModel.Items[i].IncEnvTax != null)
                    {
                        xmlModel.GoodsInfo.Good[i].EnvironmentalFeeSpecified = true;
                        xmlModel.GoodsInfo.Good[i].EnvironmentalFee = Convert.ToDecimal(apiModel.Items[i].IncEnvTax);
                    }
                    // Deal types are cast by integer into AccDoc.DealType, so those numeric values
                    // must match the API enum.
                    if (apiModel.Items[i].DealType != null)
                    {
                        xmlModel.GoodsInfo.Good[i].DealTypeSpecified = true;
                        xmlModel.GoodsInfo.Good[i].DealType = (AccDoc.DealType)apiModel.Items[i].DealType.Value;
                    }
                }

                //total
                xmlModel.GoodsInfo.Total = new AccDoc.AccDocTotal();
                // The document's TotalPrice carries TotalWithoutTaxes, since accounting totals
                // hold no VAT. The inbound converter reads TotalPrice back into TotalWithoutTaxes.
                xmlModel.GoodsInfo.Total.TotalPrice = apiModel.TotalWithoutTaxes;
                xmlModel.GoodsInfo.Total.TotalPriceSpecified = true;
                // The environmental fee and tare totals are flagged only when they are non-null.
                if (apiModel.TotalIncEnvTax != null)
                {
                    xmlModel.GoodsInfo.Total.TotalEnvironmentalFeeSpecified = true;
                    xmlModel.GoodsInfo.Total.TotalEnvironmentalFee = Convert.ToDecimal(apiModel.TotalIncEnvTax);
                }
                if (apiModel.TotalContainerValue != null)
                {
                    xmlModel.GoodsInfo.Total.TotalTarePrice = apiModel.TotalContainerValue.Value;
                    xmlModel.GoodsInfo.Total.TotalTarePriceSpecified = true;
                }

                // The document is added only once fully built, so an exception in one model
                // discards the whole batch.
                xmlModels.Add(xmlModel);
            }
            return xmlModels;
        }


        //API Service accounting document to xml accounting document
        public static AccDoc.AccountingDocument ConvertServiceToXMLAccDoc(this Models.AccDocs.AccDocServices apiModel)
        {
            // Declared as an extension on a single AccDocServices. The one-element list resolves
            // to the list extension below, and its only result is returned.
            return ConvertServiceToXMLAccDoc(new List<Models.AccDocs.AccDocServices>() { apiModel })[0];
        }
        /// <summary>
        /// Builds service accounting documents and can be called as an extension on a List of
        /// AccDocServices. Buyer and social-cost handling follows the service invoice, using the
        /// AccDoc types.
        /// </summary>
        public static List<AccDoc.AccountingDocument> ConvertServiceToXMLAccDoc(this List<Models.AccDocs.AccDocServices> apiModels)
        {
            List<AccDoc.AccountingDocument> xmlModels = new List<AccDoc.AccountingDocument>();
            foreach (Models.AccDocs.AccDocServices apiModel in apiModels)
            {
                AccDoc.AccountingDocument xmlModel = new AccDoc.AccountingDocument();

                xmlModel.Version = "1.0";
                xmlModel.User = apiModel.SupplierUser;
                // Type is the integer of XMLAccDocType.AccDocServices.
                xmlModel.Type = (int)QuataVik.TaxService.Enums.XMLAccDocType.AccDocServices;

                //accounting document general info
                xmlModel.GeneralInfo = new AccDoc.AccDocGeneralInfo();
                xmlModel.GeneralInfo.DeliveryDate = apiModel.DeliveredAt;
                xmlModel.GeneralInfo.DeliveryDateSpecified = true;
                // ProcedureSpecified is set alongside the encoded procedure, so the value is
                // marked present.
                xmlModel.GeneralInfo.Procedure = EncodeDecodeTypes.EncodeBehalfOf(TaxDocType.AccDoc, apiModel.BehalfOf);
                xmlModel.GeneralInfo.ProcedureSpecified = true;
                xmlModel.GeneralInfo.AdjustmentAccountSpecified = true;
                xmlModel.GeneralInfo.AdjustmentAccount = apiModel.IsCorrector;
                xmlModel.GeneralInfo.ParentInvoiceNumber = apiModel.CorrectorNo;
                // The date is read with .Value after the null test; null leaves it unflagged.
                if (apiModel.CorrectorWrittenOfAt != null)
                {
                    xmlModel.GeneralInfo.ParentInvoiceSubmitDateSpecified = true;
                    xmlModel.GeneralInfo.ParentInvoiceSubmitDate = apiModel.CorrectorWrittenOfAt.Value;
                }
                xmlModel.GeneralInfo.EcrReceipt = apiModel.CrmNo;
                xmlModel.GeneralInfo.AdditionalData = apiModel.AdditionalInfo;

                //accounting document deal info
                xmlModel.GeneralInfo.DealInfo = new AccDoc.AccDocDealInfo();
                // The deal date is flagged only when DealtAt has a value, and DealNumber is always
                // copied.
                if (apiModel.DealtAt != null)
                {
                    xmlModel.GeneralInfo.DealInfo.DealDateSpecified = true;
                    xmlModel.GeneralInfo.DealInfo.DealDate = apiModel.DealtAt.Value;
                }
                xmlModel.GeneralInfo.DealInfo.DealNumber = apiModel.DealNo;

                //Accounting document SupplierInfo
                xmlModel.SupplierInfo = new AccDoc.AccDocSupplierInfo();
                // The supplier VAT TIN depends on SupplierTin being non-blank.
                if (!string.IsNullOrWhiteSpace(apiModel.SupplierTin))
                {
                    xmlModel.SupplierInfo.VATNumber = apiModel.SupplierVatTin;
                }
                // SupplierAddress serves as the supply location and SupplierAdditionalInfo as the
                // delivery additional data. The inbound service reader reads these back, then lets
                // the taxpayer fields overwrite them.
                xmlModel.SupplierInfo.SupplyLocation = apiModel.SupplierAddress;
                xmlModel.SupplierInfo.DeliveryAdditionalData = apiModel.SupplierAdditionalInfo;
                xmlModel.SupplierInfo.Taxpayer = new AccDoc.AccDocTaxpayerInfo();
                xmlModel.SupplierInfo.Taxpayer.Item = apiModel.SupplierTin;
                xmlModel.SupplierInfo.Taxpayer.Name = apiModel.SupplierName;
                xmlModel.SupplierInfo.Taxpayer.Address = apiModel.SupplierAddress;
                xmlModel.SupplierInfo.Taxpayer.AdditionalData = apiModel.SupplierAdditionalInfo;
                //SupplierInfo.BankAccount
                xmlModel.SupplierInfo.Taxpayer.BankAccount = new AccDoc.BankAccount();
                xmlModel.SupplierInfo.Taxpayer.BankAccount.BankName = apiModel.SupplierBank;
                xmlModel.SupplierInfo.Taxpayer.BankAccount.BankAccountNumber = apiModel.SupplierAccNo;

                //OnBehalfOfSupplierInfo
                xmlModel.OnBehalfOfSupplierInfo = new AccDoc.AccDocOnBehalfOfSupplierInfo();
                // As for goods accounting documents, the on-behalf section has no VAT number and
                // is always created.
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer = new AccDoc.AccDocTaxpayerInfo();
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Item = apiModel.BeneficiaryTin;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Name = apiModel.BeneficiaryName;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Address = apiModel.BeneficiaryAddress;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.AdditionalData = apiModel.BeneficiaryAdditionalInfo;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.PrincipalTinNotRequiredSpecified = true;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.PrincipalTinNotRequired = apiModel.BeneficiaryHasNoTin;
                //OnBehalfOfSupplierInfo.BankAccount
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount = new AccDoc.BankAccount();
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankName = apiModel.BeneficiaryBank;
                xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankAccountNumber = apiModel.BeneficiaryAccNo;

                //Accounting document BuyerInfo
                xmlModel.BuyerInfo = new AccDoc.AccDocBuyerInfo();
                xmlModel.BuyerInfo.VATNumber = apiModel.BuyerVatTin;
                xmlModel.BuyerInfo.Taxpayer = new AccDoc.AccDocTaxpayerInfo();
                xmlModel.BuyerInfo.Taxpayer.Item = apiModel.BuyerTin;
                // Passport is copied for every buyer; when InsuringEmployer is true, only the
                // identity type is held back.
                xmlModel.BuyerInfo.Taxpayer.Passport = apiModel.BuyerIdentityNo;
                // The identity type is shifted down by one and written only for a buyer who is not
                // an insuring employer and whose type is not None.
                if (!apiModel.InsuringEmployer && apiModel.BuyerIdentityType != Enums.IdentityType.None)
                {
                    xmlModel.BuyerInfo.Taxpayer.PIDTypeSpecified = true;
                    xmlModel.BuyerInfo.Taxpayer.PIDType = (AccDoc.PIDType)(apiModel.BuyerIdentityType - 1);
                }
                xmlModel.BuyerInfo.Taxpayer.Name = apiModel.BuyerName;
                xmlModel.BuyerInfo.Taxpayer.Address = apiModel.BuyerAddress;
                xmlModel.BuyerInfo.Taxpayer.AdditionalData = apiModel.BuyerAdditionalInfo;
                xmlModel.BuyerInfo.Taxpayer.TinNotRequiredSpecified = true;
                // An insuring employer always gets TinNotRequired and IsNatural written as false,
                // whatever the API flags hold.
                xmlModel.BuyerInfo.Taxpayer.TinNotRequired = apiModel.InsuringEmployer==false && apiModel.BuyerHasNoTin;
                xmlModel.BuyerInfo.Taxpayer.IsNaturalSpecified = true;
                xmlModel.BuyerInfo.Taxpayer.IsNatural = apiModel.InsuringEmployer==false && apiModel.BuyerIsNatural;
                // The SSN is written only for a natural person who is not an insuring employer and
                // has non-blank text.
                if (apiModel.InsuringEmployer == false && apiModel.BuyerIsNatural && !string.IsNullOrWhiteSpace(apiModel.BuyerSsn))
                {
                    xmlModel.BuyerInfo.Taxpayer.PSNOrAbsence = apiModel.BuyerSsn;
                }
                //BuyerInfo.BankAccount
                xmlModel.BuyerInfo.Taxpayer.BankAccount = new AccDoc.BankAccount();
                xmlModel.BuyerInfo.Taxpayer.BankAccount.BankName = apiModel.BuyerBank;
                xmlModel.BuyerInfo.Taxpayer.BankAccount.BankAccountNumber = apiModel.BuyerAccNo;
                //BuyerInfo.Mediator
                xmlModel.BuyerInfo.Mediator = new AccDoc.Mediator();
                xmlModel.BuyerInfo.Mediator.Name = apiModel.AuthPersonName;
                xmlModel.BuyerInfo.Mediator.LicenseNumber = apiModel.AuthPersonPoaNo;
                if (apiModel.AuthPersonPoaIssuedAt != null)
                {
                    xmlModel.BuyerInfo.Mediator.LicenseDateSpecified = true;
                    xmlModel.BuyerInfo.Mediator.LicenseDate = apiModel.AuthPersonPoaIssuedAt.Value;
                }
                //BuyerInfo.SocialCostPerson
                xmlModel.BuyerInfo.IsCitizenArmeniaSpecified = true;
                // IsCitizenArmenia is written false for an insuring employer; InsuringEmployer is
                // copied directly, and both are always flagged.
                xmlModel.BuyerInfo.IsCitizenArmenia = apiModel.InsuringEmployer == false && apiModel.CitizenArmenia;
                xmlModel.BuyerInfo.InsuringEmployerSpecified = true;
                xmlModel.BuyerInfo.InsuringEmployer = apiModel.InsuringEmployer;
                // The social-cost section is created only when CitizenArmenia or InsuringEmployer
                // is true.
                if (apiModel.CitizenArmenia || apiModel.InsuringEmployer)
                {
                    xmlModel.BuyerInfo.SocialCostPerson = new AccDoc.SocialCostPerson();
                    // An insuring employer always gets HEALTH_INSURANCE. Otherwise a
                    // SocialCostType other than None is shifted down by one, so API value 3
                    // becomes XML value 2.
                    if (apiModel.InsuringEmployer)
                    {
                        xmlModel.BuyerInfo.SocialCostPerson.CostType = AccDoc.SocialCostType.HEALTH_INSURANCE;
                    }
                    else if (apiModel.SocialCostType != Enums.SocialCostType.None)
                    {
                        xmlModel.BuyerInfo.SocialCostPerson.CostTypeSpecified = true;
                        xmlModel.BuyerInfo.SocialCostPerson.CostType = (AccDoc.SocialCostType)(apiModel.SocialCostType - 1);
                    }

                    // The reference, name and serial number are written only when they have
                    // non-whitespace text.
                    if (!string.IsNullOrWhiteSpace(apiModel.SocialCostReference))
                    {
                        xmlModel.BuyerInfo.SocialCostPerson.PSNOrAbsence = apiModel.SocialCostReference;
                    }
                    if (!string.IsNullOrWhiteSpace(apiModel.SocialCostPersonFullName))
                    {
                        xmlModel.BuyerInfo.SocialCostPerson.FullName = apiModel.SocialCostPersonFullName;
                    }
                    // The document type is mapped member by member into AccDoc.IdentityType. Any
                    // other value except None sets the flag but leaves Identity at its default.
                    if (apiModel.SocialCostPersonDocType != Enums.IdentityType.None)
                    {
                        xmlModel.BuyerInfo.SocialCostPerson.IdentitySpecified = true;
                        if (apiModel.SocialCostPersonDocType == Enums.IdentityType.RAPassport)
                        {
                            xmlModel.BuyerInfo.SocialCostPerson.Identity = AccDoc.IdentityType.RA_PASSPORT;
                        }
                        else if (apiModel.SocialCostPersonDocType == Enums.IdentityType.IdCard)
                        {
                            xmlModel.BuyerInfo.SocialCostPerson.Identity = AccDoc.IdentityType.ID_CARD;
                        }
                        else if (apiModel.SocialCostPersonDocType == Enums.IdentityType.BirthCert)
                        {
                            xmlModel.BuyerInfo.SocialCostPerson.Identity = AccDoc.IdentityType.BIRTH_CERT;
                        }
                        else if (apiModel.SocialCostPersonDocType == Enums.IdentityType.BiometricPassport)
                        {
                            xmlModel.BuyerInfo.SocialCostPerson.Identity = AccDoc.IdentityType.BIOMETRIC_PASSPORT;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(apiModel.SocialCostPersonSerialNum))
                    {
                        xmlModel.BuyerInfo.SocialCostPerson.SerialNumber = apiModel.SocialCostPersonSerialNum;
                    }
                }

                //Accounting document GoodsInfo
                xmlModel.GoodsInfo = new AccDoc.AccDocGoodsInfo();
                // Items must be non-null, one Good per item in order.
                xmlModel.GoodsInfo.Good = new AccDoc.Good[apiModel.Items.Count];
                for (int i = 0; i < apiModel.Items.Count; i++)
                {
                    xmlModel.GoodsInfo.Good[i] = new AccDoc.Good();
                    // Service accounting items carry no parent id or classifier; only id,
                    // description, unit, amounts, discount and deal type are written.
                    xmlModel.GoodsInfo.Good[i].GoodId = apiModel.Items[i].Id.ToString();
                    xmlModel.GoodsInfo.Good[i].Description = apiModel.Items[i].Name;
                    xmlModel.GoodsInfo.Good[i].Unit = apiModel.Items[i].Unit;
                    xmlModel.GoodsInfo.Good[i].PricePerUnitSpecified = true;
                    xmlModel.GoodsInfo.Good[i].PricePerUnit = apiModel.Items[i].UnitPrice;
                    xmlModel.GoodsInfo.Good[i].AmountSpecified = true;
                    xmlModel.GoodsInfo.Good[i].Amount = apiModel.Items[i].Quantity;
                    // Zero and null discounts are both left unflagged.
                    if (apiModel.Items[i].Discount != null && apiModel.Items[i].Discount != 0)
                    {
                        xmlModel.GoodsInfo.Good[i].DiscountSpecified = true;
                        xmlModel.GoodsInfo.Good[i].Discount = Convert.ToDecimal(apiModel.Items[i].Discount);
                    }
                    xmlModel.GoodsInfo.Good[i].PriceSpecified = true;
                    xmlModel.GoodsInfo.Good[i].Price = apiModel.Items[i].TotalWithoutTaxes;
                    if (apiModel.Items[i].DealType != null)
                    {
                        xmlModel.GoodsInfo.Good[i].DealTypeSpecified = true;
                        xmlModel.GoodsInfo.Good[i].DealType = (AccDoc.DealType)apiModel.Items[i].DealType.Value;
                    }
                }

                //Accounting document total
                xmlModel.GoodsInfo.Total = new AccDoc.AccDocTotal();
                // Only TotalPrice is written, from TotalWithoutTaxes.
                xmlModel.GoodsInfo.Total.TotalPrice = apiModel.TotalWithoutTaxes;
                xmlModel.GoodsInfo.Total.TotalPriceSpecified = true;

                xmlModels.Add(xmlModel);
            }
            return xmlModels;
        }


        //API Transportation accounting document to xml accounting document
        public static AccDoc.AccountingDocument ConvertTransportationToXMLAccDoc(Models.AccDocs.AccDocTransportation apiModel)
        {
            // Wraps one transportation model in a list and returns the single result.
            return ConvertTransportationToXMLAccDoc(new List<Models.AccDocs.AccDocTransportation>() { apiModel })[0];
        }
        /// <summary>
        /// Builds transportation accounting documents: the supplier, source and destination
        /// addresses and an optional car, with no buyer, on-behalf, corrector or procedure data and
        /// no VAT.
        /// </summary>
        public static List<AccDoc.AccountingDocument> ConvertTransportationToXMLAccDoc(List<Models.AccDocs.AccDocTransportation> apiModels)
        {
            List<AccDoc.AccountingDocument> xmlModels = new List<AccDoc.AccountingDocument>();
            foreach (Models.AccDocs.AccDocTransportation apiModel in apiModels)
            {
                AccDoc.AccountingDocument xmlModel = new AccDoc.AccountingDocument();

                xmlModel.Version = "1.0";
                xmlModel.User = apiModel.SupplierUser;
                // Type is the integer of XMLAccDocType.AccDocTransportation.
                xmlModel.Type = (int)QuataVik.TaxService.Enums.XMLAccDocType.AccDocTransportation;

                //accounting document general info
                xmlModel.GeneralInfo = new AccDoc.AccDocGeneralInfo();
                // TransferredAt becomes the always-flagged delivery date.
                xmlModel.GeneralInfo.DeliveryDate = apiModel.TransferredAt;
                xmlModel.GeneralInfo.DeliveryDateSpecified = true;
                xmlModel.GeneralInfo.AdditionalData = apiModel.AdditionalInfo;

                //accounting document deal info
                xmlModel.GeneralInfo.DealInfo = new AccDoc.AccDocDealInfo();
                // The deal date is flagged only when DealtAt has a value.
                if (apiModel.DealtAt != null)
                {
                    xmlModel.GeneralInfo.DealInfo.DealDateSpecified = true;
                    xmlModel.GeneralInfo.DealInfo.DealDate = apiModel.DealtAt.Value;
                }
                xmlModel.GeneralInfo.DealInfo.DealNumber = apiModel.DealNo;

                //Accounting document SupplierInfo
                xmlModel.SupplierInfo = new AccDoc.AccDocSupplierInfo();
                // The VAT TIN is written only when SupplierTin is non-blank.
                if (!string.IsNullOrWhiteSpace(apiModel.SupplierTin))
                {
                    xmlModel.SupplierInfo.VATNumber = apiModel.SupplierVatTin;
                }
                xmlModel.SupplierInfo.SupplyLocation = apiModel.SourceFullAddress;
                // DestinationFullAddress is written to both DestinationLocation and
                // ConveyLocation. The inbound transportation converter reads ConveyLocation.
                xmlModel.SupplierInfo.DestinationLocation = apiModel.DestinationFullAddress;
                xmlModel.SupplierInfo.ConveyLocation = apiModel.DestinationFullAddress;
                //SourceCarInfo
                xmlModel.SupplierInfo.SourceIsCar = apiModel.SourceIsCar;
                xmlModel.SupplierInfo.SourceIsCarSpecified = true;
                // The car details are attached only when SourceIsCar is true; SourceIsCar itself
                // is always flagged.
                if (apiModel.SourceIsCar)
                {
                    xmlModel.SupplierInfo.SourceCarInfo = new AccDoc.CarInfo() { Make = apiModel.SourceCarMake, PlateNumber = apiModel.SourceCarPlateNumber };
                }
                // DeliveryMethod fills both ConveyMethod and DeliveryMethod; reading takes
                // ConveyMethod.
                xmlModel.SupplierInfo.ConveyMethod = apiModel.DeliveryMethod;
                xmlModel.SupplierInfo.DeliveryMethod = apiModel.DeliveryMethod;
                // SupplierAdditionalInfo goes to both DeliveryAdditionalData and the taxpayer's
                // AdditionalData.
                xmlModel.SupplierInfo.DeliveryAdditionalData = apiModel.SupplierAdditionalInfo;
                xmlModel.SupplierInfo.Taxpayer = new AccDoc.AccDocTaxpayerInfo();
                xmlModel.SupplierInfo.Taxpayer.Item = apiModel.SupplierTin;
                xmlModel.SupplierInfo.Taxpayer.Name = apiModel.SupplierName;
                xmlModel.SupplierInfo.Taxpayer.Address = apiModel.SupplierAddress;
                xmlModel.SupplierInfo.Taxpayer.AdditionalData = apiModel.SupplierAdditionalInfo;
                //SupplierInfo.BankAccount
                xmlModel.SupplierInfo.Taxpayer.BankAccount = new AccDoc.BankAccount();
                xmlModel.SupplierInfo.Taxpayer.BankAccount.BankName = apiModel.SupplierBank;
                xmlModel.SupplierInfo.Taxpayer.BankAccount.BankAccountNumber = apiModel.SupplierAccNo;

                //Accounting document GoodsInfo
                xmlModel.GoodsInfo = new AccDoc.AccDocGoodsInfo();
                // Items must be non-null, and each item gives one Good in order.
                xmlModel.GoodsInfo.Good = new AccDoc.Good[apiModel.Items.Count];
                for (int i = 0; i < apiModel.Items.Count; i++)
                {
                    xmlModel.GoodsInfo.Good[i] = new AccDoc.Good();
                    // Transportation items carry a classifier but no parent id or deal type.
                    xmlModel.GoodsInfo.Good[i].ClassifierCode = apiModel.Items[i].Classifier;
                    xmlModel.GoodsInfo.Good[i].GoodId = apiModel.Items[i].Id.ToString();
                    xmlModel.GoodsInfo.Good[i].Description = apiModel.Items[i].Name;
                    xmlModel.GoodsInfo.Good[i].Unit = apiModel.Items[i].Unit;
                    xmlModel.GoodsInfo.Good[i].AmountSpecified = true;
                    xmlModel.GoodsInfo.Good[i].Amount = apiModel.Items[i].Quantity;
                    // UnitPrice is nullable for transportation items: null leaves PricePerUnit
                    // unflagged rather than writing 0, while Amount is always flagged.
                    if (apiModel.Items[i].UnitPrice != null)
                    {
                        xmlModel.GoodsInfo.Good[i].PricePerUnitSpecified = true;
                        xmlModel.GoodsInfo.Good[i].PricePerUnit = Convert.ToDecimal(apiModel.Items[i].UnitPrice);
                    }
                    // A discount is written only when it is non-null and non-zero.
                    if (apiModel.Items[i].Discount != null && apiModel.Items[i].Discount != 0)
                    {
                        xmlModel.GoodsInfo.Good[i].DiscountSpecified = true;
                        xmlModel.GoodsInfo.Good[i].Discount = Convert.ToDecimal(apiModel.Items[i].Discount);
                    }
                    xmlModel.GoodsInfo.Good[i].PriceSpecified = true;
                    xmlModel.GoodsInfo.Good[i].Price = apiModel.Items[i].TotalWithoutTaxes;
                }

                //Accounting document total
                xmlModel.GoodsInfo.Total = new AccDoc.AccDocTotal();
                // The single total is TotalPrice, set from TotalWithoutTaxes.
                xmlModel.GoodsInfo.Total.TotalPrice = apiModel.TotalWithoutTaxes;
                xmlModel.GoodsInfo.Total.TotalPriceSpecified = true;

                xmlModels.Add(xmlModel);
            }
            return xmlModels;
        }

        //xml data to API Good data
        public static Models.AccDocs.AccDocGoods ConvertXMLAccDocToAccDocGood(AccDoc.SignedAccDocData signedData)
        {
            Models.AccDocs.AccDocGoods apiModel = new Models.AccDocs.AccDocGoods();

            // SignableData must be an AccountingDocument, or the cast throws InvalidCastException.
            // The XML Type value is not checked.
            var xmlModel = (AccDoc.AccountingDocument)signedData.Data.SignableData;

            //Accounting document
            apiModel.SupplierUser = xmlModel.User;
            // AccountingDocumentType is fixed by this method to AccDocGoods.
            apiModel.AccountingDocumentType = XMLAccDocType.AccDocGoods;
            apiModel.Traceable = xmlModel.Traceable;
            // DeliveryDate is read back into DeliveredAt.
            apiModel.DeliveredAt = xmlModel.GeneralInfo.DeliveryDate;
            apiModel.IsCorrector = xmlModel.GeneralInfo.AdjustmentAccount;
            apiModel.CorrectorNo = xmlModel.GeneralInfo.ParentInvoiceNumber ?? string.Empty;
            // The procedure is decoded with TaxDocType.AccDoc, matching the outbound encoding.
            apiModel.BehalfOf = EncodeDecodeTypes.DecodeBehalfOf(TaxDocType.AccDoc, xmlModel.GeneralInfo.Procedure);
            // A date equal to DateTime.MinValue means the XML had none, so CorrectorWrittenOfAt
            // stays null.
            if (xmlModel.GeneralInfo.ParentInvoiceSubmitDate != DateTime.MinValue)
            {
                apiModel.CorrectorWrittenOfAt = xmlModel.GeneralInfo.ParentInvoiceSubmitDate;
            }
            apiModel.CrmNo = xmlModel.GeneralInfo.EcrReceipt ?? string.Empty;
            // The serial number is formed from Series followed by Number, and InvoiceNumber must
            // be non-null.
            apiModel.SerialNo = xmlModel.GeneralInfo.InvoiceNumber.Series + xmlModel.GeneralInfo.InvoiceNumber.Number;
            apiModel.AdditionalInfo = xmlModel.GeneralInfo.AdditionalData ?? string.Empty;
            if (xmlModel.GeneralInfo.DealInfo != null)
            {
                apiModel.DealtAt = xmlModel.GeneralInfo.DealInfo.DealDate;
                apiModel.DealNo = xmlModel.GeneralInfo.DealInfo.DealNumber ?? string.Empty;
            }

            // Accounting document Supplier
            apiModel.SupplierVatTin = xmlModel.SupplierInfo.VATNumber ?? string.Empty;
            apiModel.SourceFullAddress = xmlModel.SupplierInfo.SupplyLocation ?? string.Empty;
            // DeliveryMethod is read here from the supplier section, but the buyer section's value
            // read below always replaces it, becoming an empty string when that element is null.
            apiModel.DeliveryMethod = xmlModel.SupplierInfo.DeliveryMethod ?? string.Empty;
            // SupplierAdditionalInfo starts from DeliveryAdditionalData and is replaced by the
            // taxpayer's AdditionalData when a Taxpayer exists.
            apiModel.SupplierAdditionalInfo = xmlModel.SupplierInfo.DeliveryAdditionalData ?? string.Empty;
            if (xmlModel.SupplierInfo.Taxpayer != null)
            {
                apiModel.SupplierTin = xmlModel.SupplierInfo.Taxpayer.Item ?? string.Empty;
                apiModel.SupplierName = xmlModel.SupplierInfo.Taxpayer.Name ?? string.Empty;
                apiModel.SupplierAddress = xmlModel.SupplierInfo.Taxpayer.Address ?? string.Empty;
                apiModel.SupplierAdditionalInfo = xmlModel.SupplierInfo.Taxpayer.AdditionalData ?? string.Empty;
                if (xmlModel.SupplierInfo.Taxpayer.BankAccount != null)
                {
                    apiModel.SupplierBank = xmlModel.SupplierInfo.Taxpayer.BankAccount.BankName ?? string.Empty;
                    apiModel.SupplierAccNo = xmlModel.SupplierInfo.Taxpayer.BankAccount.BankAccountNumber ?? string.Empty;
                }
            }
            //CarInfo
            if (xmlModel.SupplierInfo.SourceIsCarSpecified && xmlModel.SupplierInfo.SourceIsCar)
            {
                // Car data is read only when SourceIsCar is flagged and true, and SourceCarInfo
                // must then be non-null.
                apiModel.SourceIsCar = xmlModel.SupplierInfo.SourceIsCar;
                apiModel.SourceCarMake = xmlModel.SupplierInfo.SourceCarInfo.Make;
                apiModel.SourceCarPlateNumber = xmlModel.SupplierInfo.SourceCarInfo.PlateNumber;
            }

            //Accounting document Buyer
            apiModel.BuyerVatTin = xmlModel.BuyerInfo.VATNumber ?? string.Empty;            
            // This overwrites the supplier-side DeliveryMethod read above, so the buyer section
            // wins.
            apiModel.DeliveryMethod = xmlModel.BuyerInfo.DeliveryMethod ?? string.Empty;
            apiModel.DestinationFullAddress = xmlModel.BuyerInfo.DeliveryLocation ?? string.Empty;
            if (xmlModel.BuyerInfo.Taxpayer != null)
            {
                apiModel.BuyerTin = xmlModel.BuyerInfo.Taxpayer.Item ?? string.Empty;
                apiModel.BuyerIdentityNo = xmlModel.BuyerInfo.Taxpayer.Passport ?? string.Empty;
                apiModel.BuyerName = xmlModel.BuyerInfo.Taxpayer.Name ?? string.Empty;
                apiModel.BuyerAddress = xmlModel.BuyerInfo.Taxpayer.Address ?? string.Empty;
                apiModel.BuyerAdditionalInfo = xmlModel.BuyerInfo.Taxpayer.AdditionalData ?? string.Empty;
                apiModel.BuyerHasNoTin = xmlModel.BuyerInfo.Taxpayer.TinNotRequired;
                apiModel.BuyerIsNatural = xmlModel.BuyerInfo.Taxpayer.IsNatural;
                // One is added to the XML PIDType integer, undoing the outbound shift.
                apiModel.BuyerIdentityType = (Enums.IdentityType)xmlModel.BuyerInfo.Taxpayer.PIDType + 1;
                if (xmlModel.BuyerInfo.Taxpayer.BankAccount != null)
                {
                    apiModel.BuyerBank = xmlModel.BuyerInfo.Taxpayer.BankAccount.BankName ?? string.Empty;
                    apiModel.BuyerAccNo = xmlModel.BuyerInfo.Taxpayer.BankAccount.BankAccountNumber ?? string.Empty; 
                }
            }
            if (xmlModel.BuyerInfo.Mediator != null)
            {
                apiModel.AuthPersonName = xmlModel.BuyerInfo.Mediator.Name ?? string.Empty;
                apiModel.AuthPersonPoaNo = xmlModel.BuyerInfo.Mediator.LicenseNumber ?? string.Empty;
                apiModel.AuthPersonPoaIssuedAt = xmlModel.BuyerInfo.Mediator.LicenseDate;
            }

            //OnBehalfOfSupplierInfo
            if (xmlModel.OnBehalfOfSupplierInfo != null && xmlModel.OnBehalfOfSupplierInfo.Taxpayer != null)
            {
                // Beneficiary data is read only when both the on-behalf section and its Taxpayer
                // exist; the accounting schema has no beneficiary VAT number to read.
                apiModel.BeneficiaryTin = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Item ?? string.Empty;
                apiModel.BeneficiaryName = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Name ?? string.Empty;
                apiModel.BeneficiaryAddress = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Address ?? string.Empty;
                apiModel.BeneficiaryAdditionalInfo = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.AdditionalData ?? string.Empty;
                apiModel.BeneficiaryHasNoTin = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.PrincipalTinNotRequired;
                if (xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount != null)
                {
                    apiModel.BeneficiaryBank = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankName ?? string.Empty;
                    apiModel.BeneficiaryAccNo = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankAccountNumber ?? string.Empty;
                }
            }

            //metadata
            if (signedData.AccDocMetadata != null)
            {
                // Dates come from AccDocMetadata. Blank strings are skipped, and other text is
                // parsed with Convert.ToDateTime under the current culture, which throws
                // FormatException on text it cannot read.
                if (!string.IsNullOrWhiteSpace(signedData.AccDocMetadata.SubmissionDate))
                {
                    apiModel.IssuedAt = Convert.ToDateTime(signedData.AccDocMetadata.SubmissionDate);
                }
                if (!string.IsNullOrWhiteSpace(signedData.AccDocMetadata.CoSignDate))
                {
                    apiModel.ApprovedAt = Convert.ToDateTime(signedData.AccDocMetadata.CoSignDate);
                }
            }

            //correction type
            if (xmlModel.GeneralInfo.AdjustmentDiffFlagSpecified)
            {
                // A flag value of 1 gives Increasing and any other flagged value gives Decreasing.
                apiModel.CorrectionType = xmlModel.GeneralInfo.AdjustmentDiffFlag == 1 ? Enums.CorrectionType.Increasing : Enums.CorrectionType.Decreasing;
            }

            //Accounting document Items
            apiModel.Items = new List<Models.AccDocs.AccDocGoods.Item>();
            // GoodsInfo.Good must be non-null, and items keep the XML order.
            foreach (var itemInfo in xmlModel.GoodsInfo.Good)
            {
                Models.AccDocs.AccDocGoods.Item item = new Models.AccDocs.AccDocGoods.Item();
                if (!string.IsNullOrWhiteSpace(itemInfo.GoodParentId))
                {
                    item.ParentId = new Guid(itemInfo.GoodParentId);
                }
                item.Classifier = itemInfo.ClassifierCode ?? string.Empty;
                item.Name = itemInfo.Description ?? string.Empty;
                item.Unit = itemInfo.Unit ?? string.Empty;
                item.Quantity = itemInfo.Amount;
                item.UnitPrice = itemInfo.PricePerUnit;
                item.Discount = itemInfo.Discount;
                item.TotalWithoutTaxes = itemInfo.Price;
                item.ContainerValue = itemInfo.TarePrice;
                item.IncEnvTax = itemInfo.EnvironmentalFee;
                // DealType is decoded for every item through DecodeAccDealType, from the member
                // name that Convert.ToString produces, whether or not DealTypeSpecified was set.
                item.DealType = EncodeDecodeTypes.DecodeAccDealType(Convert.ToString(itemInfo.DealType));
                apiModel.Items.Add(item);
            }

            //Accounting document total
            apiModel.TotalWithoutTaxes = xmlModel.GoodsInfo.Total.TotalPrice;
            // TotalPrice was read into TotalWithoutTaxes on the line above, and the environmental
            // fee and tare totals follow it, as the outbound side wrote them.
            apiModel.TotalIncEnvTax = xmlModel.GoodsInfo.Total.TotalEnvironmentalFee;
            apiModel.TotalContainerValue = xmlModel.GoodsInfo.Total.TotalTarePrice;

            return apiModel;
        }

        //xml data to API Service data
        public static Models.AccDocs.AccDocServices ConvertXMLAccDocToAccDocService(AccDoc.SignedAccDocData signedData)
        {
            Models.AccDocs.AccDocServices apiModel = new Models.AccDocs.AccDocServices();

            // SignableData must be an AccountingDocument, or the cast throws.
            var xmlModel = (AccDoc.AccountingDocument)signedData.Data.SignableData;

            //Accounting document
            apiModel.SupplierUser = xmlModel.User;
            apiModel.AccountingDocumentType = XMLAccDocType.AccDocServices;
            apiModel.DeliveredAt = xmlModel.GeneralInfo.DeliveryDate;
            apiModel.IsCorrector = xmlModel.GeneralInfo.AdjustmentAccount;
            apiModel.CorrectorNo = xmlModel.GeneralInfo.ParentInvoiceNumber ?? string.Empty;
            // BehalfOf is decoded with the accounting document kind.
            apiModel.BehalfOf = EncodeDecodeTypes.DecodeBehalfOf(TaxDocType.AccDoc, xmlModel.GeneralInfo.Procedure);
            // MinValue means there is no parent date, so CorrectorWrittenOfAt stays null.
            if (xmlModel.GeneralInfo.ParentInvoiceSubmitDate != DateTime.MinValue)
            {
                apiModel.CorrectorWrittenOfAt = xmlModel.GeneralInfo.ParentInvoiceSubmitDate;
            }
            apiModel.CrmNo = xmlModel.GeneralInfo.EcrReceipt ?? string.Empty;
            apiModel.SerialNo = xmlModel.GeneralInfo.InvoiceNumber.Series + xmlModel.GeneralInfo.InvoiceNumber.Number;
            apiModel.AdditionalInfo = xmlModel.GeneralInfo.AdditionalData ?? string.Empty;
            if (xmlModel.GeneralInfo.DealInfo != null)
            {
                apiModel.DealtAt = xmlModel.GeneralInfo.DealInfo.DealDate;
                apiModel.DealNo = xmlModel.GeneralInfo.DealInfo.DealNumber ?? string.Empty;
            }

            // Accounting document Supplier
            apiModel.SupplierVatTin = xmlModel.SupplierInfo.VATNumber ?? string.Empty;
            // SupplierAddress is read from SupplyLocation, then replaced by Taxpayer.Address when
            // a Taxpayer exists.
            apiModel.SupplierAddress = xmlModel.SupplierInfo.SupplyLocation ?? string.Empty;
            // SupplierAdditionalInfo likewise starts from DeliveryAdditionalData and is replaced
            // by the taxpayer's AdditionalData.
            apiModel.SupplierAdditionalInfo = xmlModel.SupplierInfo.DeliveryAdditionalData ?? string.Empty;
            if (xmlModel.SupplierInfo.Taxpayer != null)
            {
                apiModel.SupplierTin = xmlModel.SupplierInfo.Taxpayer.Item ?? string.Empty;
                apiModel.SupplierName = xmlModel.SupplierInfo.Taxpayer.Name ?? string.Empty;
                apiModel.SupplierAddress = xmlModel.SupplierInfo.Taxpayer.Address ?? string.Empty;
                apiModel.SupplierAdditionalInfo = xmlModel.SupplierInfo.Taxpayer.AdditionalData ?? string.Empty;
                if (xmlModel.SupplierInfo.Taxpayer.BankAccount != null)
                {
                    apiModel.SupplierBank = xmlModel.SupplierInfo.Taxpayer.BankAccount.BankName ?? string.Empty;
                    apiModel.SupplierAccNo = xmlModel.SupplierInfo.Taxpayer.BankAccount.BankAccountNumber ?? string.Empty;
                }
            }

            //Accounting document Buyer
            apiModel.BuyerVatTin = xmlModel.BuyerInfo.VATNumber ?? string.Empty;
            if (xmlModel.BuyerInfo.Taxpayer != null)
            {
                apiModel.BuyerTin = xmlModel.BuyerInfo.Taxpayer.Item ?? string.Empty;
                apiModel.BuyerIdentityNo = xmlModel.BuyerInfo.Taxpayer.Passport ?? string.Empty;
                apiModel.BuyerName = xmlModel.BuyerInfo.Taxpayer.Name ?? string.Empty;
                apiModel.BuyerAddress = xmlModel.BuyerInfo.Taxpayer.Address ?? string.Empty;
                apiModel.BuyerAdditionalInfo = xmlModel.BuyerInfo.Taxpayer.AdditionalData ?? string.Empty;
                apiModel.BuyerHasNoTin = xmlModel.BuyerInfo.Taxpayer.TinNotRequired;
                apiModel.BuyerIsNatural = xmlModel.BuyerInfo.Taxpayer.IsNatural;
                apiModel.BuyerIdentityType = (Enums.IdentityType)xmlModel.BuyerInfo.Taxpayer.PIDType + 1;
                // PSNOrAbsence is read back into BuyerSsn, with an empty-string default.
                apiModel.BuyerSsn = xmlModel.BuyerInfo.Taxpayer.PSNOrAbsence ?? string.Empty;
                if (xmlModel.BuyerInfo.Taxpayer.BankAccount != null)
                {
                    apiModel.BuyerBank = xmlModel.BuyerInfo.Taxpayer.BankAccount.BankName ?? string.Empty;
                    apiModel.BuyerAccNo = xmlModel.BuyerInfo.Taxpayer.BankAccount.BankAccountNumber ?? string.Empty;
                }
            }
            if (xmlModel.BuyerInfo.Mediator != null)
            {
                apiModel.AuthPersonName = xmlModel.BuyerInfo.Mediator.Name ?? string.Empty;
                apiModel.AuthPersonPoaNo = xmlModel.BuyerInfo.Mediator.LicenseNumber ?? string.Empty;
                apiModel.AuthPersonPoaIssuedAt = xmlModel.BuyerInfo.Mediator.LicenseDate;
            }

            //OnBehalfOfSupplierInfo
            if (xmlModel.OnBehalfOfSupplierInfo != null && xmlModel.OnBehalfOfSupplierInfo.Taxpayer != null)
            {
                apiModel.BeneficiaryTin = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Item ?? string.Empty;
                apiModel.BeneficiaryName = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Name ?? string.Empty;
                apiModel.BeneficiaryAddress = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.Address ?? string.Empty;
                apiModel.BeneficiaryAdditionalInfo = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.AdditionalData ?? string.Empty;
                apiModel.BeneficiaryHasNoTin = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.PrincipalTinNotRequired;
                if (xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount != null)
                {
                    apiModel.BeneficiaryBank = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankName ?? string.Empty;
                    apiModel.BeneficiaryAccNo = xmlModel.OnBehalfOfSupplierInfo.Taxpayer.BankAccount.BankAccountNumber ?? string.Empty;
                }
            }

            //BuyerInfo.SocialCostPerson
            if (xmlModel.BuyerInfo.SocialCostPerson != null)
            {
                // One is added to the cost type integer, reversing the outbound shift, so XML
                // value 1 becomes API value 2.
                apiModel.SocialCostType = (Enums.SocialCostType)xmlModel.BuyerInfo.SocialCostPerson.CostType + 1;
                apiModel.SocialCostReference = xmlModel.BuyerInfo.SocialCostPerson.PSNOrAbsence ?? string.Empty;
                apiModel.SocialCostPersonFullName = xmlModel.BuyerInfo.SocialCostPerson.FullName ?? string.Empty;
                // Identity is cast with no offset, so the API and AccDoc identity enums must share
                // integer values.
                apiModel.SocialCostPersonDocType = (Enums.IdentityType)xmlModel.BuyerInfo.SocialCostPerson.Identity;
                apiModel.SocialCostPersonSerialNum = xmlModel.BuyerInfo.SocialCostPerson.SerialNumber ?? string.Empty;
            }

            //metadata
            if (signedData.AccDocMetadata != null)
            {
                if (!string.IsNullOrWhiteSpace(signedData.AccDocMetadata.SubmissionDate))
                {
                    apiModel.IssuedAt = Convert.ToDateTime(signedData.AccDocMetadata.SubmissionDate);
                }
                if (!string.IsNullOrWhiteSpace(signedData.AccDocMetadata.CoSignDate))
                {
                    apiModel.ApprovedAt = Convert.ToDateTime(signedData.AccDocMetadata.CoSignDate);
                }
            }

            //correction type
            if (xmlModel.GeneralInfo.AdjustmentDiffFlagSpecified)
            {
                apiModel.CorrectionType = xmlModel.GeneralInfo.AdjustmentDiffFlag == 1 ? Enums.CorrectionType.Increasing : Enums.CorrectionType.Decreasing;
            }

            //Accounting document Items
            apiModel.Items = new List<Models.AccDocs.AccDocServices.Item>();
            // GoodsInfo.Good must be non-null. Each good becomes one service item.
            foreach (var itemInfo in xmlModel.GoodsInfo.Good)
            {
                Models.AccDocs.AccDocServices.Item item = new Models.AccDocs.AccDocServices.Item();
                if (!string.IsNullOrWhiteSpace(itemInfo.GoodParentId))
                {
                    item.ParentId = new Guid(itemInfo.GoodParentId);
                }
                item.Name = itemInfo.Description ?? string.Empty;
                item.Unit = itemInfo.Unit ?? string.Empty;
                item.Quantity = itemInfo.Amount;
                item.UnitPrice = itemInfo.PricePerUnit;
                item.Discount = itemInfo.Discount;
                item.TotalWithoutTaxes = itemInfo.Price;
                // The deal type is decoded by member name for every item, without checking its
                // flag.
                item.DealType = EncodeDecodeTypes.DecodeAccDealType(Convert.ToString(itemInfo.DealType));
                apiModel.Items.Add(item);
            }

            //Accounting document total
            apiModel.TotalWithoutTaxes = xmlModel.GoodsInfo.Total.TotalPrice;

            // The only total read back is TotalPrice, stored as TotalWithoutTaxes just above.
            return apiModel;
        }

        //xml data to API Transportation data
        public static Models.AccDocs.AccDocTransportation ConvertXMLAccDocToAccDocTransportation(AccDoc.SignedAccDocData signedData)
        {
            Models.AccDocs.AccDocTransportation apiModel = new Models.AccDocs.AccDocTransportation();

            // SignableData must be an AccountingDocument, or the cast throws; the type tag is
            // fixed by this method.
            var xmlModel = (AccDoc.AccountingDocument)signedData.Data.SignableData;

            //Accounting document
            apiModel.SupplierUser = xmlModel.User;
            apiModel.AccountingDocumentType = XMLAccDocType.AccDocTransportation;
            // The delivery date is read back into TransferredAt.
            apiModel.TransferredAt = xmlModel.GeneralInfo.DeliveryDate;
            // The serial number is formed from Series followed by Number, and InvoiceNumber must
            // be non-null.
            apiModel.SerialNo = xmlModel.GeneralInfo.InvoiceNumber.Series + xmlModel.GeneralInfo.InvoiceNumber.Number;
            apiModel.AdditionalInfo = xmlModel.GeneralInfo.AdditionalData ?? string.Empty;
            if (xmlModel.GeneralInfo.DealInfo != null)
            {
                apiModel.DealtAt = xmlModel.GeneralInfo.DealInfo.DealDate;
                apiModel.DealNo = xmlModel.GeneralInfo.DealInfo.DealNumber ?? string.Empty;
            }

            // Accounting document Supplier
            apiModel.SupplierVatTin = xmlModel.SupplierInfo.VATNumber ?? string.Empty;
            apiModel.SourceFullAddress = xmlModel.SupplierInfo.SupplyLocation ?? string.Empty;
            // The destination is read from ConveyLocation, one of the two elements the outbound
            // side fills with it.
            apiModel.DestinationFullAddress = xmlModel.SupplierInfo.ConveyLocation ?? string.Empty;
            // The delivery method is read from ConveyMethod.
            apiModel.DeliveryMethod = xmlModel.SupplierInfo.ConveyMethod ?? string.Empty;
            // This value is replaced by the taxpayer's AdditionalData when a Taxpayer exists.
            apiModel.SupplierAdditionalInfo = xmlModel.SupplierInfo.DeliveryAdditionalData ?? string.Empty;
            // Car data is read only when SourceIsCar is flagged and true, and SourceCarInfo must
            // be non-null.
            if (xmlModel.SupplierInfo.SourceIsCarSpecified && xmlModel.SupplierInfo.SourceIsCar)
            {
                apiModel.SourceIsCar = xmlModel.SupplierInfo.SourceIsCar;
                apiModel.SourceCarMake = xmlModel.SupplierInfo.SourceCarInfo.Make;
                apiModel.SourceCarPlateNumber = xmlModel.SupplierInfo.SourceCarInfo.PlateNumber;
            }
            if (xmlModel.SupplierInfo.Taxpayer != null)
            {
                apiModel.SupplierTin = xmlModel.SupplierInfo.Taxpayer.Item ?? string.Empty;
                apiModel.SupplierName = xmlModel.SupplierInfo.Taxpayer.Name ?? string.Empty;
                apiModel.SupplierAddress = xmlModel.SupplierInfo.Taxpayer.Address ?? string.Empty;
                apiModel.SupplierAdditionalInfo = xmlModel.SupplierInfo.Taxpayer.AdditionalData ?? string.Empty;
                if (xmlModel.SupplierInfo.Taxpayer.BankAccount != null)
                {
                    apiModel.SupplierBank = xmlModel.SupplierInfo.Taxpayer.BankAccount.BankName ?? string.Empty;
                    apiModel.SupplierAccNo = xmlModel.SupplierInfo.Taxpayer.BankAccount.BankAccountNumber ?? string.Empty;
                }
            }

            //metadata
            if (signedData.AccDocMetadata != null)
            {
                // For transportation documents only the submission date is read from
                // AccDocMetadata; CoSignDate is not read.
                if (!string.IsNullOrWhiteSpace(signedData.AccDocMetadata.SubmissionDate))
                {
                    apiModel.IssuedAt = Convert.ToDateTime(signedData.AccDocMetadata.SubmissionDate);
                }
            }

            //Accounting document Items
            apiModel.Items = new List<Models.AccDocs.AccDocTransportation.Item>();
            // GoodsInfo.Good must be non-null, and each good becomes one transportation item.
            foreach (var itemInfo in xmlModel.GoodsInfo.Good)
            {
                Models.AccDocs.AccDocTransportation.Item item = new Models.AccDocs.AccDocTransportation.Item();
                item.Classifier = itemInfo.ClassifierCode ?? string.Empty;
                item.Name = itemInfo.Description ?? string.Empty;
                item.Unit = itemInfo.Unit ?? string.Empty;
                item.Quantity = itemInfo.Amount;
                // PricePerUnit is assigned to the nullable UnitPrice as a value, so an unflagged
                // price still arrives as the XML field's value.
                item.UnitPrice = itemInfo.PricePerUnit;
                item.Discount = itemInfo.Discount;
                item.TotalWithoutTaxes = itemInfo.Price;
                apiModel.Items.Add(item);
            }

            //Accounting document total
            apiModel.TotalWithoutTaxes = xmlModel.GoodsInfo.Total.TotalPrice;

            // Returns the model, whose TotalWithoutTaxes was set from TotalPrice just above, the
            // only total read back.
            return apiModel;
        }

        #endregion
    }
}
