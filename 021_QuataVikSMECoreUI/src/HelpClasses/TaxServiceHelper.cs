/*
 * Converts documents in both directions between the application's TaxDocument model and the tax
 * service's invoice and accounting-document models, and signs the user in to that service. Sign-in
 * state lives in the shared Services.TaxService flags. EnsureTaxServiceAuthenticationCompleted
 * tries stored encrypted credentials first and then a login window, and LogOut clears the flag so
 * the next call authenticates again. The Convert methods turn downloaded service models into new
 * TaxDocument objects. The static Create methods go the other way and record row identifiers in
 * the source document's ROWISNDict. LoadTaxDocuments parses an XML file through the service
 * dispatcher and sends each result to the matching Convert overload, and the other instance
 * methods forward mapping, import and lookup calls to the API client.
 */
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.ASReport;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.Services;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Services;
using QuataVik.TaxService.Enums;
using QuataVik.TaxService.Models.AccDocs;
using QuataVik.TaxService.Models.Invoices;
using DevExpress.Xpf.Bars;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using TaxDocument = QuataVik.SME.Common.Models.Documents.TaxDocument;

namespace QuataVik.SME.Core.UI.HelpClasses
{
    /// <summary>
    /// Instance members use Settings services and UI state such as the status bar indicator. The
    /// static Create and BuildResultRow methods need no instance, but the Create methods still call
    /// Settings.TaxServiceHelper to look up base rows when the document is a corrector.
    /// </summary>
    public class TaxServiceHelper : ITaxServiceHelper
    {
        /// <summary>
        /// Each read of this property calls Settings.CreateApiClient(), so every forwarding method
        /// below asks Settings for its client at call time. The property is virtual so a subclass
        /// can supply a different client.
        /// </summary>
        protected virtual ApiClient Client => Settings.CreateApiClient();
        /// <summary>
        /// Asks the user where to save an XML export and returns the chosen full path, or an empty
        /// string on cancel or on any exception. The folder chosen last time is kept under
        /// ExportDirectory in the current user's registry key at Settings.RegistryKey, so the
        /// dialog reopens where the user last saved.
        /// </summary>
        public string ShowSaveFileDialog(string fileName)
        {
            try
            {
                var saveFileDialog = new SaveFileDialog();
                // OpenSubKey opens the key read-only and returns null when it does not exist. The
                // using declaration disposes the key when the method exits.
                using var registryKey = Registry.CurrentUser.OpenSubKey(Settings.RegistryKey);
                if (registryKey != null)
                    saveFileDialog.InitialDirectory = (string)registryKey.GetValue("ExportDirectory", Directory.GetCurrentDirectory());
                // Falls back to the current working directory when no registry key exists or the
                // stored folder has since been removed. Without this check the dialog could start
                // in a folder that no longer exists.
                if (registryKey == null || !Directory.Exists(saveFileDialog.InitialDirectory))
                    saveFileDialog.InitialDirectory = Directory.GetCurrentDirectory();
                saveFileDialog.DefaultExt = ".xml";
                saveFileDialog.Filter = "XML Files (.xml)|*.xml";
                saveFileDialog.CheckPathExists = true;
                // The suggested name is the caller's prefix, then the company tax code, then the
                // current local time written as year, month and day, a space, then hour, minute
                // and second. A new export therefore rarely collides with an earlier file.
                saveFileDialog.FileName = string.Format(fileName + " {0} {1:yyyyMMdd HHmmss}", Settings.ParametersService.TaxCode(), DateTime.Now);
                // ShowDialog returns a nullable bool. Convert.ToBoolean turns null into false, so
                // only an explicit OK counts as a choice.
                if (Convert.ToBoolean((bool?)saveFileDialog.ShowDialog()))
                {
                    string fileName1 = saveFileDialog.FileName;
                    // CreateSubKey opens the key for writing and creates it if it is missing. Only
                    // the directory part of the chosen path is stored for the next call.
                    using var key = Registry.CurrentUser.CreateSubKey(Settings.RegistryKey);
                    key.SetValue("ExportDirectory", Path.GetDirectoryName(fileName1));
                    return fileName1;
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                // Any failure while reading the registry, showing the dialog or writing the
                // registry gives the same empty result as a cancel. Callers therefore cannot tell
                // an error from a cancel.
                return "";
            }
        }
        /// <summary>
        /// Signs in silently with the credentials stored in parameters, but only when the user
        /// chose to save them. It returns true on success. It returns false with an empty message
        /// when saving is off, and false with the exception text when authentication throws.
        /// </summary>
        public bool TaxServiceAuthenticationWithSavedUser(out string exceptionMessage)
        {
            exceptionMessage = "";
            // When saving is off nothing is attempted and exceptionMessage stays empty.
            // EnsureTaxServiceAuthenticationCompleted then skips its error box and goes straight
            // to the login window.
            if (Settings.ParametersService.EInvoicingSaveUser())
            {
                try
                {
                    // TIN, login and password are stored encrypted and are decrypted here just
                    // before the call. Any exception from decrypting or authenticating is caught
                    // below and turned into exceptionMessage.
                    Settings.TaxService.Authenticate(Settings.ParametersService.EInvoicingTin().Decrypt(),
                        Settings.ParametersService.EInvoicingLogin().Decrypt(), Settings.ParametersService.EInvoicingPassword().Decrypt());
                    // The shared flag is set before the status bar update is queued. A call to
                    // EnsureTaxServiceAuthenticationCompleted made meanwhile therefore returns at
                    // once.
                    Services.TaxService.AuthenticationCompleted = true;
                    // BeginInvoke queues the status bar update on the hosting dispatcher at Loaded
                    // priority and returns without waiting. The UI elements are touched on their
                    // own thread even when this method runs elsewhere, and the update may appear
                    // after the method has returned true.
                    Settings.HostingEnvironment.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        Settings.HostingEnvironment.StatusBarTaxServiceConnectionState.ToolTip = string.Format(Resources.TaxServiceShowTaxCodeAndDispose, Settings.ParametersService.EInvoicingTin().Decrypt());
                        Settings.HostingEnvironment.StatusBarTaxServiceConnectionState.IsVisible = true;
                    }), System.Windows.Threading.DispatcherPriority.Loaded);
                    return true;
                }
                catch (Exception ex)
                {
                    // Only the message text is kept, and the exception itself is not rethrown. The
                    // caller decides how to show it.
                    exceptionMessage = ex.Message;
                }
            }
            // Reached when saving is off or when authentication threw.
            return false;
        }
        /// <summary>
        /// Makes sure the session is signed in and returns whether it is. The order is: the cached
        /// flag, then saved credentials unless a login window is forced, then an error box if the
        /// silent attempt failed, then the interactive login window. A true result means
        /// Services.TaxService.AuthenticationCompleted is set.
        /// </summary>
        public bool EnsureTaxServiceAuthenticationCompleted()
        {
            // Fast path. After a successful sign-in every later call returns here until LogOut
            // clears the flag.
            if (Services.TaxService.AuthenticationCompleted)
            {
                return true;
            }
            string exceptionMessage = null;
            // When AuthenticateWithLoginWindow is set, the saved credentials are skipped and the
            // user must use the login window. A successful window login clears that setting again.
            if (!Services.TaxService.AuthenticateWithLoginWindow)
            {
                if (TaxServiceAuthenticationWithSavedUser(out exceptionMessage)) return true;
            }
            // exceptionMessage is non-empty only when saved credentials existed and failed, so the
            // user sees why the login window is appearing.
            if (!string.IsNullOrWhiteSpace(exceptionMessage))
            {
                MessageBox.Show(exceptionMessage, Resources.EInvoicing, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            try
            {
                // The window is opened with the company tax code from parameters; the second
                // argument is passed as null.
                var taxServiceLoginWindow = new TaxServiceLoginWindow(Settings.ParametersService.TaxCode(), null);
                // The current override cursor, often a wait cursor set by the caller, is saved and
                // cleared so the dialog shows a normal pointer. It is put back only when the
                // dialog returns true.
                Cursor overrideCursor = Mouse.OverrideCursor;
                Mouse.OverrideCursor = null;
                // ShowDialog returns a nullable bool and .Value reads it directly, so this branch
                // runs only on an explicit true result. Any exception here or below goes to
                // Settings.ErrorHandler.
                if (taxServiceLoginWindow.ShowDialog().Value)
                {
                    Mouse.OverrideCursor = overrideCursor;
                    // A wait cursor stays on the window while the parameter writes below run, and
                    // it is cleared once they finish.
                    taxServiceLoginWindow.Cursor = Cursors.Wait;
                    Services.TaxService.AuthenticationCompleted = true;
                    // Clearing this setting means the next sign-in, after a LogOut, tries the
                    // saved credentials again instead of forcing the window.
                    Services.TaxService.AuthenticateWithLoginWindow = false;
                    // Each parameter is stored per application user through
                    // Settings.LoginService.UserId. SaveUser, login and TIN are always written;
                    // login and TIN are encrypted first.
                    Settings.ParametersService.EInvoicingSaveUser_set(taxServiceLoginWindow.SaveUser, Settings.LoginService.UserId);
                    Settings.ParametersService.EInvoicingLogin_set(taxServiceLoginWindow.UserName.Encrypt(), Settings.LoginService.UserId);
                    Settings.ParametersService.EInvoicingTin_set(taxServiceLoginWindow.Tin.Encrypt(), Settings.LoginService.UserId);
                    // The password is kept, encrypted, only when the user ticked SaveUser.
                    // Otherwise it is overwritten with an empty string, so
                    // TaxServiceAuthenticationWithSavedUser is not used on later sign-ins.
                    if (taxServiceLoginWindow.SaveUser)
                        Settings.ParametersService.EInvoicingPassword_set(taxServiceLoginWindow.UserPassword.Encrypt(), Settings.LoginService.UserId);
                    else
                        Settings.ParametersService.EInvoicingPassword_set("", Settings.LoginService.UserId);
                    taxServiceLoginWindow.Cursor = null;
                    // The tooltip uses the TIN as typed in the window. The silent path formats the
                    // same resource with the decrypted stored TIN instead.
                    Settings.HostingEnvironment.StatusBarTaxServiceConnectionState.ToolTip = string.Format(Resources.TaxServiceShowTaxCodeAndDispose, taxServiceLoginWindow.Tin);
                    Settings.HostingEnvironment.StatusBarTaxServiceConnectionState.IsVisible = true;
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the window or from saving parameters are handed to the shared
                // error handler, and the method then reports failure.
                Settings.ErrorHandler(ex);
            }
            // Also reached when the dialog does not return true. In that case the override cursor
            // cleared above is not restored.
            return false;
        }

        /// <summary>
        /// Ends the service session. Clearing the shared flag forces
        /// EnsureTaxServiceAuthenticationCompleted to authenticate again on its next call. The
        /// status bar indicator is hidden because the connection is gone.
        /// </summary>
        public void LogOut()
        {
            Services.TaxService.AuthenticationCompleted = false;
            // Disposes the shared Settings.TaxService object. LoadTaxDocuments calls Authenticate
            // on that same object again before it uses it.
            Settings.TaxService.Dispose();
            Settings.HostingEnvironment.StatusBarTaxServiceConnectionState.IsVisible = false;
        }

        #region ConvertTaxDocumentMethods

        /// <summary>
        /// Builds a new TaxDocument from a downloaded goods invoice. The other Convert overloads
        /// follow the same shape: create an empty document through DocumentService, mark it as
        /// coming from the new invoicing and already submitted, copy the header, then add one
        /// specification row per source item. Rows are not matched to the item or unit directories,
        /// so they carry -1 ids and empty codes. Only the name and unit text come from the invoice.
        /// </summary>
        public TaxDocument ConvertTaxInvoiceToTaxDocument(TaxService.Models.Invoices.Good taxInvoice)
        {
            // DocumentService.Create returns a fresh document of the TaxDocument type, so defaults
            // from that service apply to every field not set below. The cast assumes Create
            // returns this TaxDocument class for that type value.
            var taxDocument = (TaxDocument)Settings.DocumentService.Create(DocumentTypeSE.TaxDocument.Value);
            taxDocument.FromNewInvoicing = true;
            taxDocument.SubMissionDate = taxInvoice.IssuedAt?.ToDateOnly();
            // A document counts as a corrector exactly when CorrectorNo is not blank. This flag
            // decides whether the base-document fields below are filled.
            taxDocument.IsCorrector = !string.IsNullOrWhiteSpace(taxInvoice.CorrectorNo);
            // DocDate and SupplyDate both come from DeliveredAt.
            taxDocument.DocDate = taxInvoice.DeliveredAt.ToDateOnly();
            taxDocument.BehalfOf = Convert.ToInt16(taxInvoice.BehalfOf);
            taxDocument.SupplyDate = taxInvoice.DeliveredAt.ToDateOnly();
            taxDocument.Type = Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.Goods.Value);
            // SerialNo is split into Series and TaxNumber with the Left and Mid string helpers,
            // while the whole string is kept in SerialNumber and also in DocNum.
            taxDocument.Series = taxInvoice.SerialNo.Left((int)1);
            taxDocument.TaxNumber = taxInvoice.SerialNo.Mid(2);
            taxDocument.SerialNumber = taxInvoice.SerialNo;
            taxDocument.SubmittedDoc = true;
            // Base series, number, full serial number and date describe the invoice being
            // corrected. They are taken from CorrectorNo and CorrectorWrittenOfAt and stay at
            // their defaults for non-correctors.
            if (taxDocument.IsCorrector)
            {
                taxDocument.CorrectionType = taxInvoice.CorrectionType;
                taxDocument.BaseSeries = taxInvoice.CorrectorNo.Left((int)1);
                taxDocument.BaseNumber = taxInvoice.CorrectorNo.Mid(2);
                taxDocument.BaseSerialNumber = taxInvoice.CorrectorNo;
                taxDocument.BaseDate = taxInvoice.CorrectorWrittenOfAt.ToDateOnly();
            }
            taxDocument.DocNum = taxInvoice.SerialNo;
            taxDocument.AdditionalInfo = taxInvoice.AdditionalInfo;
            taxDocument.DealNumber = taxInvoice.DealNo;
            // DealDate is written only when the invoice has a deal date, so otherwise it keeps
            // whatever Create put there.
            if (taxInvoice.DealtAt.HasValue)
            {
                taxDocument.DealDate = taxInvoice.DealtAt.ToDateOnly();
            }
            // An approval timestamp means the invoice is signed by the other party. CoSignDate
            // keeps the timestamp itself, or null.
            taxDocument.IsSigned = taxInvoice.ApprovedAt.HasValue;
            taxDocument.CoSignDate = taxInvoice.ApprovedAt;
            taxDocument.DeliveryMethod = taxInvoice.DeliveryMethod;
            taxDocument.TotalSumWithoutTaxes = taxInvoice.TotalWithoutTaxes;
            taxDocument.TotalVAT = taxInvoice.TotalVatAmount;
            taxDocument.TotalSum = taxInvoice.Total;
            taxDocument.SupplierTIN = taxInvoice.SupplierTin;
            taxDocument.SupplierName = taxInvoice.SupplierName;
            taxDocument.SupplierAddress = taxInvoice.SupplierAddress;
            taxDocument.SupplierBusinessAddress = taxInvoice.SourceFullAddress;
            taxDocument.SupplierBankName = taxInvoice.SupplierBank;
            taxDocument.SupplierBankAccountNumber = taxInvoice.SupplierAccNo;
            taxDocument.SupplierAdditionalData = taxInvoice.SupplierAdditionalInfo ;
            taxDocument.BuyerTIN = taxInvoice.BuyerTin;
            taxDocument.BuyerIdentityNo = taxInvoice.BuyerIdentityNo;
            taxDocument.BuyerName = taxInvoice.BuyerName;
            taxDocument.BuyerAddress = taxInvoice.BuyerAddress;
            taxDocument.BuyerBusinessAddress = taxInvoice.DestinationFullAddress;
            taxDocument.BuyerBankName = taxInvoice.BuyerBank;
            taxDocument.BuyerBankAccountNumber = taxInvoice.BuyerAccNo;
            taxDocument.BuyerAdditionalData = taxInvoice.BuyerAdditionalInfo;
            // Each row gets the document's Type as its ItemType string. VAT becomes 20 only for
            // VatRate.Vat20, and every other rate, including none, gives 0. SumVAT falls back to 0
            // when the item has no VAT amount. DealType is stored as the enum's numeric value in
            // text, for example "2", or "" when absent. The Create methods parse that text back
            // with Enum.TryParse.
            foreach (var item in taxInvoice.Items)
            {
                // For a corrector invoice, RowISN is the item's ParentId, which is the row it
                // corrects, and it must be present because .Value is read. Otherwise RowISN is the
                // item's own Id. This choice uses the invoice's IsCorrector flag, not the
                // CorrectorNo test used for the header.
                taxDocument.Items.Add(new TaxDocument.SpecificationRow
                {
                    ItemType = Convert.ToString(taxDocument.Type),
                    ItemTypeName = Resources.Product,
                    ItemID = -1,
                    ItemCode = "",
                    ItemExternalCode = "",
                    ItemNameFromDirectory = "",
                    ItemName = item.Name,
                    UnitID = -1,
                    UnitBrief = item.Unit,
                    Quantity = item.Quantity,
                    Volume = 0,
                    Price = item.UnitPrice,
                    Discount = Convert.ToDecimal(item.Discount),
                    Sum = item.TotalWithoutTaxes,
                    DealType = item.DealType.HasValue ? Convert.ToString(Convert.ToInt16(item.DealType)) : "",
                    VAT = item.VatRate == QuataVik.TaxService.Enums.VatRate.Vat20 ? 20 : 0,
                    CPACode = item.Classifier,
                    SumVAT = item.VatAmount ?? 0,
                    TotalSum = item.Total,
                    RowISN = (taxInvoice.IsCorrector ? item.ParentId.Value : item.Id)
                });
            }
            return taxDocument;
        }

        /// <summary>
        /// Same mapping as the goods overload, plus excise totals and per-row excise rate and
        /// amount. The document Type is set to the Excise value.
        /// </summary>
        public TaxDocument ConvertTaxInvoiceToTaxDocument(TaxService.Models.Invoices.Excise taxInvoice)
        {
            var taxDocument = (TaxDocument)Settings.DocumentService.Create(DocumentTypeSE.TaxDocument.Value);
            taxDocument.FromNewInvoicing = true;
            taxDocument.SubMissionDate = taxInvoice.IssuedAt?.ToDateOnly();
            taxDocument.IsCorrector = !string.IsNullOrWhiteSpace(taxInvoice.CorrectorNo);
            taxDocument.DocDate = taxInvoice.DeliveredAt.ToDateOnly();
            taxDocument.BehalfOf = Convert.ToInt16(taxInvoice.BehalfOf);
            taxDocument.SupplyDate = taxInvoice.DeliveredAt.ToDateOnly();
            taxDocument.Type = Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.Excise.Value);
            taxDocument.Series = taxInvoice.SerialNo.Left((int)1);
            taxDocument.TaxNumber = taxInvoice.SerialNo.Mid(2);
            taxDocument.SerialNumber = taxInvoice.SerialNo;
            taxDocument.SubmittedDoc = true;
            if (taxDocument.IsCorrector)
            {
                taxDocument.CorrectionType = taxInvoice.CorrectionType;
                taxDocument.BaseSeries = taxInvoice.CorrectorNo.Left((int)1);
                taxDocument.BaseNumber = taxInvoice.CorrectorNo.Mid(2);
                taxDocument.BaseSerialNumber = taxInvoice.CorrectorNo;
                taxDocument.BaseDate = taxInvoice.CorrectorWrittenOfAt.ToDateOnly();
            }
            taxDocument.DocNum = taxInvoice.SerialNo;
            taxDocument.AdditionalInfo = taxInvoice.AdditionalInfo;
            taxDocument.DealNumber = taxInvoice.DealNo;
            if (taxInvoice.DealtAt.HasValue)
            {
                taxDocument.DealDate = taxInvoice.DealtAt.ToDateOnly();
            }
            taxDocument.IsSigned = taxInvoice.ApprovedAt.HasValue;
            taxDocument.CoSignDate = taxInvoice.ApprovedAt;
            taxDocument.DeliveryMethod = taxInvoice.DeliveryMethod;
            taxDocument.TotalSumWithoutTaxes = taxInvoice.TotalWithoutTaxes;
            // Convert.ToDecimal is applied to the totals here, so if the service amount is null it
            // becomes 0 instead of throwing.
            taxDocument.TotalVAT = Convert.ToDecimal(taxInvoice.TotalVatAmount);
            // The excise total is the only header field this overload adds over the goods
            // conversion.
            taxDocument.TotalExcise = Convert.ToDecimal(taxInvoice.TotalExcTaxAmount);
            taxDocument.TotalSum = taxInvoice.Total;
            taxDocument.SupplierTIN = taxInvoice.SupplierTin;
            taxDocument.SupplierName = taxInvoice.SupplierName;
            taxDocument.SupplierAddress = taxInvoice.SupplierAddress;
            taxDocument.SupplierBusinessAddress = taxInvoice.SourceFullAddress;
            taxDocument.SupplierBankName = taxInvoice.SupplierBank;
            taxDocument.SupplierBankAccountNumber = taxInvoice.SupplierAccNo;
            taxDocument.SupplierAdditionalData = taxInvoice.SupplierAdditionalInfo;
            taxDocument.BuyerTIN = taxInvoice.BuyerTin;
            taxDocument.BuyerIdentityNo = taxInvoice.BuyerIdentityNo;
            taxDocument.BuyerName = taxInvoice.BuyerName;
            taxDocument.BuyerAddress = taxInvoice.BuyerAddress;
            taxDocument.BuyerBusinessAddress = taxInvoice.DestinationFullAddress;
            taxDocument.BuyerBankName = taxInvoice.BuyerBank;
            taxDocument.BuyerBankAccountNumber = taxInvoice.BuyerAccNo;
            taxDocument.BuyerAdditionalData = taxInvoice.BuyerAdditionalInfo;
            foreach (var item in taxInvoice.Items)
            {
                // Rows match the goods overload and add ExciseRate and Excise from the item.
                // SumVAT uses HasValue with Convert.ToDecimal, which gives the same 0 fallback as
                // the goods overload's null-coalescing.
                taxDocument.Items.Add(new TaxDocument.SpecificationRow
                {
                    ItemType = Convert.ToString(taxDocument.Type),
                    ItemTypeName = Resources.Product,
                    ItemID = -1,
                    ItemCode = "",
                    ItemExternalCode = "",
                    ItemNameFromDirectory = "",
                    ItemName = item.Name,
                    UnitID = -1,
                    UnitBrief = item.Unit,
                    Quantity = item.Quantity,
                    Volume = 0,
                    Price = item.UnitPrice,
                    Discount = Convert.ToDecimal(item.Discount),
                    Sum = item.TotalWithoutTaxes,
                    DealType = item.DealType.HasValue ? Convert.ToString(Convert.ToInt16(item.DealType)) : "",
                    VAT = item.VatRate == QuataVik.TaxService.Enums.VatRate.Vat20 ? 20 : 0,
                    CPACode = item.Classifier,
                    SumVAT = item.VatAmount.HasValue ? Convert.ToDecimal(item.VatAmount) : 0,
                    TotalSum = item.Total,
                    ExciseRate = item.ExcTaxRate,
                    Excise = item.ExcTaxAmount,
                    RowISN = (taxInvoice.IsCorrector ? item.ParentId.Value : item.Id)
                });
            }
            return taxDocument;
        }

        /// <summary>
        /// Converts a services invoice. Unlike goods, no business addresses, delivery method or
        /// classifier code are taken from the invoice, and rows are labelled with the Service
        /// resource instead of Product.
        /// </summary>
        public TaxDocument ConvertTaxInvoiceToTaxDocument(TaxService.Models.Invoices.Service taxInvoice)
        {
            var taxDocument = (TaxDocument)Settings.DocumentService.Create(DocumentTypeSE.TaxDocument.Value);
            taxDocument.FromNewInvoicing = true;
            taxDocument.SubMissionDate = taxInvoice.IssuedAt?.ToDateOnly(); 
            taxDocument.IsCorrector = !string.IsNullOrWhiteSpace(taxInvoice.CorrectorNo);
            taxDocument.DocDate = taxInvoice.DeliveredAt.ToDateOnly();
            taxDocument.BehalfOf = Convert.ToInt16(taxInvoice.BehalfOf);
            taxDocument.SupplyDate = taxInvoice.DeliveredAt.ToDateOnly();
            taxDocument.Type = Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.Services.Value);
            taxDocument.SubmittedDoc = true;
            taxDocument.Series = taxInvoice.SerialNo.Left((int)1);
            taxDocument.TaxNumber = taxInvoice.SerialNo.Mid(2);
            taxDocument.SerialNumber = taxInvoice.SerialNo;
            if (taxDocument.IsCorrector)
            {
                taxDocument.CorrectionType = taxInvoice.CorrectionType;
                taxDocument.BaseSeries = taxInvoice.CorrectorNo.Left((int)1);
                taxDocument.BaseNumber = taxInvoice.CorrectorNo.Mid(2);
                taxDocument.BaseSerialNumber = taxInvoice.CorrectorNo;
                taxDocument.BaseDate = taxInvoice.CorrectorWrittenOfAt.ToDateOnly();
            }
            taxDocument.DocNum = taxInvoice.SerialNo;
            taxDocument.AdditionalInfo = taxInvoice.AdditionalInfo;
            taxDocument.DealNumber = taxInvoice.DealNo;
            if (taxInvoice.DealtAt.HasValue)
            {
                taxDocument.DealDate = taxInvoice.DealtAt.ToDateOnly();
            }
            taxDocument.IsSigned = taxInvoice.ApprovedAt.HasValue;
            taxDocument.CoSignDate = taxInvoice.ApprovedAt;
            taxDocument.TotalSumWithoutTaxes = taxInvoice.TotalWithoutTaxes;
            taxDocument.TotalVAT = Convert.ToDecimal(taxInvoice.TotalVatAmount);
            taxDocument.TotalSum = taxInvoice.Total;
            taxDocument.SupplierTIN = taxInvoice.SupplierTin;
            taxDocument.SupplierName = taxInvoice.SupplierName;
            taxDocument.SupplierAddress = taxInvoice.SupplierAddress;
            // Supplier and buyer business addresses are set to empty strings here, so they are not
            // left at whatever default Create gave.
            taxDocument.SupplierBusinessAddress = "";
            taxDocument.SupplierBankName = taxInvoice.SupplierBank;
            taxDocument.SupplierBankAccountNumber = taxInvoice.SupplierAccNo;
            taxDocument.SupplierAdditionalData = taxInvoice.SupplierAdditionalInfo;
            taxDocument.BuyerTIN = taxInvoice.BuyerTin;
            taxDocument.BuyerIdentityNo = taxInvoice.BuyerIdentityNo;
            taxDocument.BuyerName = taxInvoice.BuyerName;
            taxDocument.BuyerAddress = taxInvoice.BuyerAddress;
            taxDocument.BuyerBusinessAddress = "";
            taxDocument.BuyerBankName = taxInvoice.BuyerBank;
            taxDocument.BuyerBankAccountNumber = taxInvoice.BuyerAccNo;
            taxDocument.BuyerAdditionalData = taxInvoice.BuyerAdditionalInfo;
            foreach (var item in taxInvoice.Items)
            {
                // Rows have no CPACode, so that field keeps its SpecificationRow default. RowISN
                // follows the same corrector rule as the goods overload.
                taxDocument.Items.Add(new TaxDocument.SpecificationRow
                {
                    ItemType = Convert.ToString(taxDocument.Type),
                    ItemTypeName = Resources.Service,
                    ItemID = -1,
                    ItemCode = "",
                    ItemExternalCode = "",
                    ItemNameFromDirectory = "",
                    ItemName = item.Name,
                    UnitID = -1,
                    UnitBrief = item.Unit,
                    Quantity = item.Quantity,
                    Volume = 0,
                    Price = item.UnitPrice,
                    Discount = Convert.ToDecimal(item.Discount),
                    Sum = item.TotalWithoutTaxes,
                    DealType = item.DealType.HasValue ? Convert.ToString(Convert.ToInt16(item.DealType)) : "",
                    VAT = item.VatRate == QuataVik.TaxService.Enums.VatRate.Vat20 ? 20 : 0,
                    SumVAT = item.VatAmount.HasValue ? Convert.ToDecimal(item.VatAmount) : 0,
                    TotalSum = item.Total,
                    RowISN = (taxInvoice.IsCorrector ? item.ParentId.Value : item.Id)
                });
            }
            return taxDocument;
        }

        /// <summary>
        /// Converts a VAT refund invoice. It has no submission date, correction block, deal data or
        /// buyer TIN. The buyer is identified by passport and full name, and the document Type is
        /// set to the VatReturn value.
        /// </summary>
        public TaxDocument ConvertTaxInvoiceToTaxDocument(TaxService.Models.Invoices.VatRefund taxInvoice)
        {
            var taxDocument = (TaxDocument)Settings.DocumentService.Create(DocumentTypeSE.TaxDocument.Value);
            taxDocument.FromNewInvoicing = true;
            taxDocument.DocDate = taxInvoice.DeliveredAt.ToDateOnly(); 
            // default(BehalfOfType) is the enum's zero value, so BehalfOf is stored as 0. The
            // Create methods turn 0 back into BehalfOfType.TaxPayer when they build outgoing
            // models.
            taxDocument.BehalfOf = Convert.ToInt16(default(BehalfOfType));
            taxDocument.SupplyDate = taxInvoice.DeliveredAt.ToDateOnly();
            taxDocument.Type = Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.VatReturn.Value);
            taxDocument.Series = taxInvoice.SerialNo.Left((int)1);
            taxDocument.TaxNumber = taxInvoice.SerialNo.Mid(2);
            taxDocument.SerialNumber = taxInvoice.SerialNo;
            taxDocument.DocNum = taxInvoice.SerialNo;
            taxDocument.SubmittedDoc = true;
            taxDocument.TotalSumWithoutTaxes = taxInvoice.TotalWithoutTaxes;
            taxDocument.TotalVAT = Convert.ToDecimal(taxInvoice.TotalVatAmount);
            taxDocument.TotalSum = taxInvoice.Total;
            taxDocument.SupplierTIN = taxInvoice.SupplierTin;
            taxDocument.SupplierName = taxInvoice.SupplierName;
            taxDocument.SupplierAddress = taxInvoice.SupplierAddress;
            taxDocument.SupplierBusinessAddress = "";
            taxDocument.SupplierAdditionalData = taxInvoice.SupplierAdditionalInfo;
            // The buyer's passport goes into BuyerIdentityNo and the full name into BuyerName,
            // because this model has no separate buyer TIN.
            taxDocument.BuyerIdentityNo = taxInvoice.BuyerPassport;
            taxDocument.BuyerName = taxInvoice.BuyerFullName;
            taxDocument.BuyerAddress = taxInvoice.BuyerAddress;
            taxDocument.BuyerBusinessAddress = "";
            taxDocument.BuyerBankName = taxInvoice.BuyerBank;
            taxDocument.BuyerBankAccountNumber = taxInvoice.BuyerAccNo;
            foreach (var item in taxInvoice.Items)
            {
                // Rows carry no item type, deal type or excise, and excise is set to 0 explicitly.
                // RowISN is always the item's own Id because refunds are not converted as
                // correctors here. Convert.ToDecimal turns a null VAT amount into 0.
                taxDocument.Items.Add(new TaxDocument.SpecificationRow
                {
                    ItemType = "",
                    ItemTypeName = "",
                    ItemID = -1,
                    ItemCode = "",
                    ItemExternalCode = "",
                    ItemNameFromDirectory = "",
                    ItemName = item.Name,
                    UnitID = -1,
                    UnitBrief = item.Unit,
                    Quantity = item.Quantity,
                    Volume = 0,
                    Price = item.UnitPrice,
                    Discount = Convert.ToDecimal(item.Discount),
                    ExciseRate = 0,
                    Excise = 0,
                    Sum = item.TotalWithoutTaxes,
                    DealType = "",
                    VAT = item.VatRate == QuataVik.TaxService.Enums.VatRate.Vat20 ? 20 : 0,
                    SumVAT = Convert.ToDecimal(item.VatAmount),
                    TotalSum = item.Total,
                    RowISN = item.Id
                });
            }
            return taxDocument;
        }

        /// <summary>
        /// Converts a leasing invoice by mapping the lessor onto the supplier fields and the lessee
        /// onto the buyer fields. BehalfOf is 0, as in the VAT refund conversion, and there is no
        /// correction or deal data.
        /// </summary>
        public TaxDocument ConvertTaxInvoiceToTaxDocument(TaxService.Models.Invoices.Leasing taxInvoice)
        {
            var taxDocument = (TaxDocument)Settings.DocumentService.Create(DocumentTypeSE.TaxDocument.Value);
            taxDocument.FromNewInvoicing = true;
            taxDocument.DocDate = taxInvoice.DeliveredAt.ToDateOnly();
            taxDocument.SubMissionDate = taxInvoice.IssuedAt?.ToDateOnly();
            taxDocument.BehalfOf = Convert.ToInt16(default(BehalfOfType));
            taxDocument.SupplyDate = taxInvoice.DeliveredAt.ToDateOnly();
            taxDocument.Type = Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.Leasing.Value);
            taxDocument.Series = taxInvoice.SerialNo.Left((int)1);
            taxDocument.TaxNumber = taxInvoice.SerialNo.Mid(2);
            taxDocument.SerialNumber = taxInvoice.SerialNo;
            taxDocument.DocNum = taxInvoice.SerialNo;
            taxDocument.SubmittedDoc = true;
            taxDocument.TotalSumWithoutTaxes = taxInvoice.TotalWithoutTaxes;
            taxDocument.TotalVAT = Convert.ToDecimal(taxInvoice.TotalVatAmount);
            taxDocument.TotalSum = taxInvoice.Total;
            // In this model the lessor plays the supplier's role.
            taxDocument.SupplierTIN = taxInvoice.LessorTin;
            taxDocument.SupplierName = taxInvoice.LessorName;
            taxDocument.SupplierAddress = taxInvoice.LessorAddress;
            taxDocument.SupplierBusinessAddress = "";
            taxDocument.SupplierAdditionalData = taxInvoice.LessorAdditionalInfo;
            taxDocument.BuyerTIN = taxInvoice.LesseeTin;
            taxDocument.BuyerIdentityNo = taxInvoice.LesseeIdentityNo;
            taxDocument.BuyerName = taxInvoice.LesseeName;
            taxDocument.BuyerAddress = taxInvoice.LesseeAddress;
            taxDocument.BuyerBusinessAddress = "";
            taxDocument.BuyerBankName = taxInvoice.LesseeBank;
            taxDocument.BuyerBankAccountNumber = taxInvoice.LesseeAccNo;
            taxDocument.BuyerAdditionalData = taxInvoice.LesseeAdditionalInfo;
            // Only this invoice overload copies a "buyer has no TIN" flag. The Create methods
            // check that flag before they look at BuyerTIN.
            taxDocument.BuyerHasNoTin = taxInvoice.LesseeHasNoTin;
            foreach (var item in taxInvoice.Items)
            {
                // Discount, excise and environmental fee are set to 0 explicitly, and RowISN is
                // always the item's own Id.
                taxDocument.Items.Add(new TaxDocument.SpecificationRow
                {
                    ItemType = "",
                    ItemTypeName = "",
                    ItemID = -1,
                    ItemCode = "",
                    ItemExternalCode = "",
                    ItemNameFromDirectory = "",
                    ItemName = item.Name,
                    UnitID = -1,
                    UnitBrief = item.Unit,
                    Quantity = item.Quantity,
                    Volume = 0,
                    Price = item.UnitPrice,
                    Discount = 0,
                    ExciseRate = 0,
                    Excise = 0,
                    Sum = item.TotalWithoutTaxes,
                    DealType = "",
                    VAT = item.VatRate == QuataVik.TaxService.Enums.VatRate.Vat20 ? 20 : 0,
                    EnvironmentalFee = 0,
                    SumVAT = Convert.ToDecimal(item.VatAmount),
                    TotalSum = item.Total,
                    RowISN = item.Id
                });
            }
            return taxDocument;
        }

        /// <summary>
        /// Converts a goods accounting document. It has the same header shape as the goods invoice
        /// but no tax amounts. The document Type is the AccDocGoods value.
        /// </summary>
        public TaxDocument ConvertTaxAccDocToTaxDocument(AccDocGoods taxAccDoc)
        {
            var taxDocument = (TaxDocument)Settings.DocumentService.Create(DocumentTypeSE.TaxDocument.Value);
            taxDocument.FromNewInvoicing = true;
            taxDocument.SubMissionDate = taxAccDoc.IssuedAt?.ToDateOnly();
            taxDocument.IsCorrector = !string.IsNullOrWhiteSpace(taxAccDoc.CorrectorNo);
            taxDocument.DocDate = taxAccDoc.DeliveredAt.ToDateOnly();
            taxDocument.BehalfOf = Convert.ToInt16(taxAccDoc.BehalfOf);
            taxDocument.SupplyDate = taxAccDoc.DeliveredAt.ToDateOnly();
            taxDocument.Type = Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.AccDocGoods.Value);
            taxDocument.Series = taxAccDoc.SerialNo.Left((int)1);
            taxDocument.TaxNumber = taxAccDoc.SerialNo.Mid(2);
            taxDocument.SerialNumber = taxAccDoc.SerialNo;
            if (taxDocument.IsCorrector)
            {
                taxDocument.CorrectionType = taxAccDoc.CorrectionType;
                taxDocument.BaseSeries = taxAccDoc.CorrectorNo.Left((int)1);
                taxDocument.BaseNumber = taxAccDoc.CorrectorNo.Mid(2);
                taxDocument.BaseSerialNumber = taxAccDoc.CorrectorNo;
                taxDocument.BaseDate = taxAccDoc.CorrectorWrittenOfAt.ToDateOnly();
            }
            taxDocument.SubmittedDoc = true;
            taxDocument.DocNum = taxAccDoc.SerialNo;
            taxDocument.AdditionalInfo = taxAccDoc.AdditionalInfo;
            taxDocument.DealNumber = taxAccDoc.DealNo;
            if (taxAccDoc.DealtAt.HasValue)
            {
                taxDocument.DealDate = taxAccDoc.DealtAt.ToDateOnly();
            }
            taxDocument.IsSigned = taxAccDoc.ApprovedAt.HasValue;
            taxDocument.CoSignDate = taxAccDoc.ApprovedAt;
            taxDocument.DeliveryMethod = taxAccDoc.DeliveryMethod;
            taxDocument.TotalSumWithoutTaxes = taxAccDoc.TotalWithoutTaxes;
            // Accounting documents carry no VAT, so the total equals the amount without taxes. A
            // document of 1000 without taxes is stored with TotalSum 1000.
            taxDocument.TotalSum = taxAccDoc.TotalWithoutTaxes;
            taxDocument.SupplierTIN = taxAccDoc.SupplierTin;
            taxDocument.SupplierName = taxAccDoc.SupplierName;
            taxDocument.SupplierAddress = taxAccDoc.SupplierAddress;
            taxDocument.SupplierBusinessAddress = taxAccDoc.SourceFullAddress;
            taxDocument.SupplierBankName = taxAccDoc.SupplierBank;
            taxDocument.SupplierBankAccountNumber = taxAccDoc.SupplierAccNo;
            taxDocument.SupplierAdditionalData = taxAccDoc.SupplierAdditionalInfo;
            taxDocument.BuyerTIN = taxAccDoc.BuyerTin;
            taxDocument.BuyerIdentityNo = taxAccDoc.BuyerIdentityNo;
            taxDocument.BuyerName = taxAccDoc.BuyerName;
            taxDocument.BuyerAddress = taxAccDoc.BuyerAddress;
            taxDocument.BuyerBusinessAddress = taxAccDoc.DestinationFullAddress;
            taxDocument.BuyerBankName = taxAccDoc.BuyerBank;
            taxDocument.BuyerBankAccountNumber = taxAccDoc.BuyerAccNo;
            taxDocument.BuyerAdditionalData = taxAccDoc.BuyerAdditionalInfo;
            foreach (var item in taxAccDoc.Items)
            {
                // ItemType here is the source document's AccountingDocumentType converted to text,
                // not the TaxDocument Type used in the invoice overloads. Rows have no Discount,
                // VAT or SumVAT values, so those keep their defaults. RowISN follows the corrector
                // rule of the invoice overloads.
                taxDocument.Items.Add(new TaxDocument.SpecificationRow
                {
                    ItemType = Convert.ToString(taxAccDoc.AccountingDocumentType),
                    ItemTypeName = Resources.Product,
                    ItemID = -1,
                    ItemCode = "",
                    ItemExternalCode = "",
                    ItemNameFromDirectory = "",
                    ItemName = item.Name,
                    UnitID = -1,
                    UnitBrief = item.Unit,
                    Quantity = item.Quantity,
                    Volume = 0,
                    Price = item.UnitPrice,
                    Sum = item.TotalWithoutTaxes,
                    DealType = item.DealType.HasValue ? Convert.ToString(Convert.ToInt16(item.DealType)) : "",
                    CPACode = item.Classifier,
                    TotalSum = item.TotalWithoutTaxes,
                    RowISN = (taxAccDoc.IsCorrector ? item.ParentId.Value : item.Id)
                });
            }
            return taxDocument;
        }

        /// <summary>
        /// Converts a transportation accounting document. It has no buyer, correction or BehalfOf
        /// data. Only supplier fields, the deal, addresses and the delivery method are copied.
        /// </summary>
        public TaxDocument ConvertTaxAccDocToTaxDocument(AccDocTransportation taxAccDoc)
        {
            var taxDocument = (TaxDocument)Settings.DocumentService.Create(DocumentTypeSE.TaxDocument.Value);
            taxDocument.FromNewInvoicing = true;
            taxDocument.SubMissionDate = taxAccDoc.IssuedAt?.ToDateOnly();
            // Transportation uses TransferredAt as its supply date. DocDate is not set here, so it
            // keeps the value from Create.
            taxDocument.SupplyDate = taxAccDoc.TransferredAt.ToDateOnly();
            taxDocument.Type = Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.AccDocTransportation.Value);
            taxDocument.Series = taxAccDoc.SerialNo.Left((int)1);
            taxDocument.TaxNumber = taxAccDoc.SerialNo.Mid(2);
            taxDocument.SerialNumber = taxAccDoc.SerialNo;
            taxDocument.DocNum = taxAccDoc.SerialNo;
            taxDocument.AdditionalInfo = taxAccDoc.AdditionalInfo;
            taxDocument.DealNumber = taxAccDoc.DealNo;
            if (taxAccDoc.DealtAt.HasValue)
            {
                taxDocument.DealDate = taxAccDoc.DealtAt.ToDateOnly();
            }
            taxDocument.SubmittedDoc = true;
            // This model has no approval timestamp, so the issue time stands in for both the
            // signed flag and CoSignDate.
            taxDocument.IsSigned = taxAccDoc.IssuedAt.HasValue;
            taxDocument.CoSignDate = taxAccDoc.IssuedAt;
            taxDocument.TotalSumWithoutTaxes = taxAccDoc.TotalWithoutTaxes;
            taxDocument.TotalSum = taxAccDoc.TotalWithoutTaxes;
            taxDocument.SupplierTIN = taxAccDoc.SupplierTin;
            taxDocument.SupplierName = taxAccDoc.SupplierName;
            taxDocument.SupplierAddress = taxAccDoc.SupplierAddress;
            taxDocument.SupplierBusinessAddress = taxAccDoc.SourceFullAddress;
            taxDocument.SupplierBankName = taxAccDoc.SupplierBank;
            taxDocument.SupplierBankAccountNumber = taxAccDoc.SupplierAccNo;
            taxDocument.SupplierAdditionalData = taxAccDoc.SupplierAdditionalInfo;
            taxDocument.DeliveryMethod = taxAccDoc.DeliveryMethod;
            foreach (var item in taxAccDoc.Items)
            {
                // A null unit price becomes 0. RowISN is always the item's own Id because this
                // overload has no corrector handling.
                taxDocument.Items.Add(new TaxDocument.SpecificationRow
                {
                    ItemType = Convert.ToString(taxAccDoc.AccountingDocumentType),
                    ItemTypeName = Resources.Product,
                    ItemID = -1,
                    ItemCode = "",
                    ItemExternalCode = "",
                    ItemNameFromDirectory = "",
                    ItemName = item.Name,
                    UnitID = -1,
                    UnitBrief = item.Unit,
                    Quantity = item.Quantity,
                    Volume = 0,
                    Price = item.UnitPrice ?? 0,
                    Sum = item.TotalWithoutTaxes,
                    CPACode = item.Classifier,
                    TotalSum = item.TotalWithoutTaxes,
                    RowISN = item.Id
                });
            }
            return taxDocument;
        }

        /// <summary>
        /// Converts a services accounting document. The fields match the goods accounting
        /// conversion except that there are no business addresses or delivery method, the "buyer
        /// has no TIN" flag is copied, and rows are labelled as services.
        /// </summary>
        public TaxDocument ConvertTaxAccDocToTaxDocument(AccDocServices taxAccDoc)
        {
            var taxDocument = (TaxDocument)Settings.DocumentService.Create(DocumentTypeSE.TaxDocument.Value);
            taxDocument.FromNewInvoicing = true;
            taxDocument.SubMissionDate = taxAccDoc.IssuedAt?.ToDateOnly();
            taxDocument.IsCorrector = !string.IsNullOrWhiteSpace(taxAccDoc.CorrectorNo);
            taxDocument.Type = Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.AccDocServices.Value);
            taxDocument.Series = taxAccDoc.SerialNo.Left((int)1);
            taxDocument.BehalfOf = Convert.ToInt16(taxAccDoc.BehalfOf);
            taxDocument.TaxNumber = taxAccDoc.SerialNo.Mid(2);
            taxDocument.SerialNumber = taxAccDoc.SerialNo;
            taxDocument.SupplyDate = taxAccDoc.DeliveredAt.ToDateOnly();
            taxDocument.DocNum = taxAccDoc.SerialNo;
            taxDocument.AdditionalInfo = taxAccDoc.AdditionalInfo;
            taxDocument.DealNumber = taxAccDoc.DealNo;
            if (taxAccDoc.DealtAt.HasValue)
            {
                taxDocument.DealDate = taxAccDoc.DealtAt.ToDateOnly();
            }
            taxDocument.SubmittedDoc = true;
            taxDocument.IsSigned = taxAccDoc.ApprovedAt.HasValue;
            taxDocument.CoSignDate = taxAccDoc.ApprovedAt;
            taxDocument.DocDate = taxAccDoc.DeliveredAt.ToDateOnly();
            taxDocument.TotalSumWithoutTaxes = taxAccDoc.TotalWithoutTaxes;
            taxDocument.TotalSum = taxAccDoc.TotalWithoutTaxes;
            taxDocument.SupplierTIN = taxAccDoc.SupplierTin;
            taxDocument.SupplierName = taxAccDoc.SupplierName;
            taxDocument.SupplierAddress = taxAccDoc.SupplierAddress;
            taxDocument.SupplierBankName = taxAccDoc.SupplierBank;
            taxDocument.SupplierBankAccountNumber = taxAccDoc.SupplierAccNo;
            taxDocument.SupplierAdditionalData = taxAccDoc.SupplierAdditionalInfo;
            taxDocument.BuyerTIN = taxAccDoc.BuyerTin;
            taxDocument.BuyerIdentityNo = taxAccDoc.BuyerIdentityNo;
            taxDocument.BuyerName = taxAccDoc.BuyerName;
            taxDocument.BuyerAddress = taxAccDoc.BuyerAddress;
            taxDocument.BuyerBankName = taxAccDoc.BuyerBank;
            taxDocument.BuyerBankAccountNumber = taxAccDoc.BuyerAccNo;
            taxDocument.BuyerAdditionalData = taxAccDoc.BuyerAdditionalInfo;
            taxDocument.BuyerHasNoTin = taxAccDoc.BuyerHasNoTin;
            // The base-document block is filled after the buyer fields here. The rule is the same:
            // it is written only when CorrectorNo is not blank.
            if (taxDocument.IsCorrector)
            {
                taxDocument.CorrectionType = taxAccDoc.CorrectionType;
                taxDocument.BaseSeries = taxAccDoc.CorrectorNo.Left((int)1);
                taxDocument.BaseNumber = taxAccDoc.CorrectorNo.Mid(2);
                taxDocument.BaseSerialNumber = taxAccDoc.CorrectorNo;
                taxDocument.BaseDate = taxAccDoc.CorrectorWrittenOfAt.ToDateOnly();
            }
            foreach (var item in taxAccDoc.Items)
            {
                // Rows keep a discount but have no classifier, VAT or excise. TotalSum equals Sum
                // because accounting documents carry no taxes.
                taxDocument.Items.Add(new TaxDocument.SpecificationRow
                {
                    ItemType = Convert.ToString(taxAccDoc.AccountingDocumentType),
                    ItemTypeName = Resources.Service,
                    ItemID = -1,
                    ItemCode = "",
                    ItemExternalCode = "",
                    ItemNameFromDirectory = "",
                    ItemName = item.Name,
                    UnitID = -1,
                    UnitBrief = item.Unit,
                    Quantity = item.Quantity,
                    Volume = 0,
                    Price = item.UnitPrice,
                    Discount = Convert.ToDecimal(item.Discount),
                    DealType = item.DealType.HasValue ? Convert.ToString(Convert.ToInt16(item.DealType)) : "",
                    Sum = item.TotalWithoutTaxes,
                    TotalSum = item.TotalWithoutTaxes,
                    RowISN = (taxAccDoc.IsCorrector ? item.ParentId.Value : item.Id)
                });
            }
            return taxDocument;
        }

        /// <summary>
        /// Converts an export accounting document. It has no dates other than the submission date,
        /// no correction, and no BehalfOf, deal or buyer-identity data, although buyer name, TIN
        /// and bank are copied.
        /// </summary>
        public TaxDocument ConvertTaxAccDocToTaxDocument(AccDocExportEEU taxAccDoc)
        {
            var taxDocument = (TaxDocument)Settings.DocumentService.Create(DocumentTypeSE.TaxDocument.Value);
            taxDocument.FromNewInvoicing = true;
            taxDocument.SubMissionDate = taxAccDoc.IssuedAt?.ToDateOnly();
            taxDocument.Type = Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.AccDocExportEEU.Value);
            taxDocument.Series = taxAccDoc.SerialNo.Left((int)1);
            taxDocument.TaxNumber = taxAccDoc.SerialNo.Mid(2);
            taxDocument.SerialNumber = taxAccDoc.SerialNo;
            taxDocument.SubmittedDoc = true;
            taxDocument.IsSigned = taxAccDoc.ApprovedAt.HasValue;
            taxDocument.CoSignDate = taxAccDoc.ApprovedAt;
            taxDocument.TotalSumWithoutTaxes = taxAccDoc.TotalWithoutTaxes;
            taxDocument.TotalSum = taxAccDoc.TotalWithoutTaxes;
            taxDocument.SupplierTIN = taxAccDoc.SupplierTin;
            taxDocument.SupplierName = taxAccDoc.SupplierName;
            taxDocument.SupplierAddress = taxAccDoc.SupplierAddress;
            taxDocument.SupplierBankName = taxAccDoc.SupplierBank;
            taxDocument.SupplierBankAccountNumber = taxAccDoc.SupplierAccNo;
            taxDocument.SupplierAdditionalData = taxAccDoc.SupplierAdditionalInfo;
            taxDocument.BuyerTIN = taxAccDoc.BuyerTin;
            taxDocument.BuyerIdentityNo = taxAccDoc.BuyerIdentityNo;
            taxDocument.BuyerName = taxAccDoc.BuyerName;
            taxDocument.BuyerAddress = taxAccDoc.BuyerAddress;
            taxDocument.BuyerBankName = taxAccDoc.BuyerBank;
            taxDocument.BuyerBankAccountNumber = taxAccDoc.BuyerAccNo;
            taxDocument.BuyerAdditionalData = taxAccDoc.BuyerAdditionalInfo;
            taxDocument.DeliveryMethod = taxAccDoc.DeliveryMethod;
            foreach (var item in taxAccDoc.Items)
            {
                // Rows set only the fields listed. ItemID, UnitID and Volume are not set to -1 or
                // 0 as in the other overloads, so they keep their SpecificationRow defaults.
                taxDocument.Items.Add(new TaxDocument.SpecificationRow
                {
                    ItemType = Convert.ToString(taxAccDoc.AccountingDocumentType),
                    ItemTypeName = Resources.Product,
                    ItemName = item.Name,
                    UnitBrief = item.Unit,
                    Quantity = item.Quantity,
                    Price = item.UnitPrice,
                    Sum = item.TotalWithoutTaxes,
                    TotalSum = item.TotalWithoutTaxes,
                    RowISN = item.Id
                });
            }
            return taxDocument;
        }

        /// <summary>
        /// Converts an accounting document of the AccDocTraceableG type. Only supplier data, the
        /// supply date, delivery method and the amount without taxes are copied. No buyer data is
        /// set.
        /// </summary>
        public TaxDocument ConvertTaxAccDocToTaxDocument(AccDocTraceableG taxAccDoc)
        {
            var taxDocument = (TaxDocument)Settings.DocumentService.Create(DocumentTypeSE.TaxDocument.Value);
            taxDocument.FromNewInvoicing = true;
            taxDocument.Type = Convert.ToInt16(TaxAccAndInvoiceDocsTypeSE.AccDocExportEEU.Value);
            taxDocument.Series = taxAccDoc.SerialNo.Left((int)1);
            taxDocument.TaxNumber = taxAccDoc.SerialNo.Mid(2);
            taxDocument.SerialNumber = taxAccDoc.SerialNo;
            taxDocument.SupplyDate = taxAccDoc.DeliveredAt.ToDateOnly();
            // As in the transportation conversion, the issue timestamp drives both the signed flag
            // and CoSignDate.
            taxDocument.IsSigned = taxAccDoc.IssuedAt.HasValue;
            taxDocument.CoSignDate = taxAccDoc.IssuedAt;
            taxDocument.SubmittedDoc = true;
            // Only TotalSumWithoutTaxes is set. TotalSum keeps its value from Create.
            taxDocument.TotalSumWithoutTaxes = taxAccDoc.TotalWithoutTaxes;
            taxDocument.SupplierTIN = taxAccDoc.SupplierTin;
            taxDocument.SupplierName = taxAccDoc.SupplierName;
            taxDocument.SupplierAddress = taxAccDoc.SupplierAddress;
            taxDocument.SupplierBankName = taxAccDoc.SupplierBank;
            taxDocument.SupplierBankAccountNumber = taxAccDoc.SupplierAccNo;
            taxDocument.SupplierAdditionalData = taxAccDoc.SupplierAdditionalInfo;
            taxDocument.DeliveryMethod = taxAccDoc.DeliveryMethod;
            foreach (var item in taxAccDoc.Items)
            {
                taxDocument.Items.Add(new TaxDocument.SpecificationRow
                {
                    ItemType = Convert.ToString(taxAccDoc.AccountingDocumentType),
                    ItemTypeName = Resources.Product,
                    ItemName = item.Name,
                    UnitBrief = item.Unit,
                    Quantity = item.Quantity,
                    Price = item.UnitPrice ?? 0,
                    Sum = item.TotalWithoutTaxes,
                    TotalSum = item.TotalWithoutTaxes,
                    RowISN = item.Id
                });
            }
            return taxDocument;
        }

        #endregion ConvertTaxDocumentMethods

        #region TaxDocumentCreationMothods

        /// <summary>
        /// Builds an outgoing goods accounting document from a TaxDocument. Preconditions:
        /// SupplyDate must be set, because .Value is read on it, and for correctors every row must
        /// resolve a base row through GetProductTaxISN. Side effect: it adds entries to the input
        /// document's ROWISNDict.
        /// </summary>
        public static AccDocGoods CreateGoodAccDoc(TaxDocument doc)
        {
            // BehalfOf 0 is sent as BehalfOfType.TaxPayer. Any non-blank BaseSerialNumber makes
            // the document a corrector, and every corrector is sent with
            // CorrectionType.Decreasing. The total excludes container value: 1000 without taxes
            // with 50 of containers is sent as 950.
            var goodAccDocs = new AccDocGoods
            {
                BehalfOf = (doc.BehalfOf != 0 ? (BehalfOfType)doc.BehalfOf : BehalfOfType.TaxPayer),
                Id = doc.ISN,
                CreatedAt = DateTime.Now,
                DealtAt = doc.DealDate.ToDateTime(),
                DealNo = doc.DealNumber,
                DeliveredAt = doc.SupplyDate.ToDateTime().Value,
                AdditionalInfo = doc.AdditionalInfo,
                SerialNo = doc.SerialNumber,
                IsCorrector = !string.IsNullOrWhiteSpace(doc.BaseSerialNumber),
                CorrectorNo = doc.BaseSerialNumber,
                CorrectorWrittenOfAt = doc.BaseDate.ToDateTime(),
                CorrectionType = string.IsNullOrWhiteSpace(doc.BaseSerialNumber) ? CorrectionType.None : CorrectionType.Decreasing,
                SupplierTin = doc.SupplierTIN,
                SupplierVatTin = doc.SupplierVATNumber,
                SupplierName = doc.SupplierName,
                SupplierAddress = doc.SupplierAddress,
                SourceFullAddress = doc.SourceFullAddress,
                SupplierAdditionalInfo = doc.SupplierAdditionalData,
                SupplierBank = doc.SupplierBankName,
                SupplierAccNo = doc.SupplierBankAccountNumber,
                BuyerIdentityNo = doc.BuyerIdentityNo,
                BuyerVatTin = doc.BuyerVATNumber,
                BuyerName = doc.BuyerName,
                BuyerAddress = doc.BuyerAddress,
                BuyerAdditionalInfo = doc.BuyerAdditionalData,
                BuyerBank = doc.BuyerBankName,
                BuyerAccNo = doc.BuyerBankAccountNumber,
                BuyerSsn = doc.BuyerSocCardNum,
                DestinationFullAddress = doc.DestinationFullAddress,
                DeliveryMethod = doc.DeliveryMethod,
                BuyerHasNoTin = doc.BuyerHasNoTin,
                AuthPersonName = doc.MediatorName,
                AuthPersonPoaIssuedAt = doc.MediatorLicenseDate.ToDateTime(),
                AuthPersonPoaNo = doc.MediatorLicenseNumber,
                TotalExcTaxAmount = doc.TotalExcise,
                TotalIncEnvTax = doc.TotalEnvironmentalFee,
                TotalWithoutTaxes = (doc.TotalSumWithoutTaxes - doc.TotalContainerValue),
                SourceIsCar = doc.SourceIsCar,
                SourceCarMake = doc.SourceCarMake,
                SourceCarPlateNumber = doc.SourceCarPlateNumber,
                CrmNo = doc.CrmNo,
                Items = new(),
            };
            // The container total is set only when positive, so a zero or negative value leaves
            // the property at its model default.
            if (doc.TotalContainerValue > 0)
                goodAccDocs.TotalContainerValue = doc.TotalContainerValue;
            // There are three buyer cases. With a TIN, a legal entity: the TIN and VAT TIN are
            // sent and the identity number is blanked. With no TIN while the no-TIN flag is off, a
            // natural person: the identity type and number are sent. With the no-TIN flag set,
            // whatever BuyerTIN holds is sent as a non-natural buyer.
            if (!doc.BuyerHasNoTin)
            {
                if (!string.IsNullOrWhiteSpace(doc.BuyerTIN))
                {
                    goodAccDocs.BuyerTin = doc.BuyerTIN;
                    goodAccDocs.BuyerVatTin = doc.BuyerVATNumber;
                    goodAccDocs.BuyerIdentityType = IdentityType.None; //по умолчанию тип НФЛ не известен
                    goodAccDocs.BuyerIdentityNo = "";
                }
                else
                {
                    goodAccDocs.BuyerIsNatural = true;
                    goodAccDocs.BuyerIdentityType = doc.BuyerIdentityType;
                    goodAccDocs.BuyerIdentityNo = doc.BuyerIdentityNo;
                }
            }
            else
            {
                // This branch overwrites the BuyerIdentityNo set in the initializer with an empty
                // string, and it does not set BuyerVatTin again.
                goodAccDocs.BuyerTin = doc.BuyerTIN;
                goodAccDocs.BuyerIsNatural = false;
                goodAccDocs.BuyerIdentityType = IdentityType.None; 
                goodAccDocs.BuyerIdentityNo = "";
            }

            // SeqNo numbers the rows 0, 1, 2 in the order of doc.Items. As a short it allows at
            // most short.MaxValue rows before it wraps.
            short seqNo = 0;
            foreach (TaxDocument.SpecificationRow item in doc.Items)
            {
                AccDealType? dealType = null;
                // DealType is stored as text, such as "2", written by the Convert methods.
                // Enum.TryParse reads a numeric string even when no named member has that value.
                // Empty or non-numeric text leaves the deal type null.
                if (Enum.TryParse(item.DealType, out AccDealType dealTypeResult))
                    dealType = dealTypeResult;

                // The row Id reuses RowISN. ParentId asks the service for the matching row of the
                // base document only when doc.IsCorrector is set. Tare is subtracted from the row
                // amount: Sum 400 with TarePrice 50 is sent as 350 with ContainerValue 50. Zero
                // tare sends a null ContainerValue.
                goodAccDocs.Items.Add(new()
                {
                    Id = item.RowISN,
                    ParentId = (doc.IsCorrector ? Settings.TaxServiceHelper.GetProductTaxISN(doc.BaseDocISN, item.ItemID, item.RowId, item.Operation) : null),
                    InvoiceId = goodAccDocs.Id,
                    SeqNo = seqNo,
                    Name = item.ItemName,
                    Unit = item.UnitBrief,
                    Classifier = item.CPACode,
                    Quantity = item.Quantity,
                    DealType = dealType,
                    UnitPrice = item.Price,
                    Discount = item.Discount,
                    IncEnvTax = item.EnvironmentalFee,
                    TotalWithoutTaxes = item.Sum - Convert.ToDecimal(item.TarePrice),
                    ContainerValue = item.TarePrice > 0 ? item.TarePrice : null,
                });

                // Rows with RowId -1 are not recorded. Every other row maps its RowId to the
                // RowISN sent as the item Id, which is written into the caller's document.
                if (item.RowId != -1)
                {
                    doc.ROWISNDict.Add(item.RowId, item.RowISN);
                }

                // The counter advances for every row, including rows whose RowId is -1.
                seqNo++;
            }
            return goodAccDocs;
        }

        /// <summary>
        /// Builds an outgoing services accounting document. It follows the goods accounting rules
        /// for BehalfOf, corrector detection, the three buyer cases and DealType parsing. It has no
        /// addresses or containers, and it may add the social-cost block. SupplyDate must be set.
        /// </summary>
        public static AccDocServices CreateServiceAccDoc(TaxDocument doc)
        {
            var serviceAccDocs = new AccDocServices
            {
                BehalfOf = (doc.BehalfOf != 0 ? (BehalfOfType)doc.BehalfOf : BehalfOfType.TaxPayer),
                Id = doc.ISN,
                CreatedAt = DateTime.Now,
                DealtAt = doc.DealDate.ToDateTime(),
                DealNo = doc.DealNumber,
                DeliveredAt = doc.SupplyDate.ToDateTime().Value,
                AdditionalInfo = doc.AdditionalInfo,
                SerialNo = doc.SerialNumber,
                IsCorrector = !string.IsNullOrWhiteSpace(doc.BaseSerialNumber),
                CorrectorNo = doc.BaseSerialNumber,
                CorrectorWrittenOfAt = doc.BaseDate.ToDateTime(),
                CorrectionType = string.IsNullOrWhiteSpace(doc.BaseSerialNumber) ? CorrectionType.None : CorrectionType.Decreasing,
                SupplierTin = doc.SupplierTIN,
                SupplierVatTin = doc.SupplierVATNumber,
                SupplierName = doc.SupplierName,
                SupplierAddress = doc.SupplierAddress,
                SupplierAdditionalInfo = doc.SupplierAdditionalData,
                SupplierBank = doc.SupplierBankName,
                SupplierAccNo = doc.SupplierBankAccountNumber,
                BuyerIdentityNo = doc.BuyerIdentityNo,
                BuyerName = doc.BuyerName,
                BuyerAddress = doc.BuyerAddress,
                BuyerAdditionalInfo = doc.BuyerAdditionalData,
                BuyerBank = doc.BuyerBankName,
                BuyerAccNo = doc.BuyerBankAccountNumber,
                BuyerSsn = doc.BuyerSocCardNum,
                BuyerHasNoTin = doc.BuyerHasNoTin,
                AuthPersonName = doc.MediatorName,
                AuthPersonPoaIssuedAt = doc.MediatorLicenseDate.ToDateTime(),
                AuthPersonPoaNo = doc.MediatorLicenseNumber,
                TotalWithoutTaxes = doc.TotalSumWithoutTaxes,
                CrmNo = doc.CrmNo,
                Items = new(),
            };
            // The buyer cases are the same as in CreateGoodAccDoc. In the no-TIN case BuyerVatTin
            // is never set, because the initializer here does not copy it.
            if (!doc.BuyerHasNoTin)
            {
                if (!string.IsNullOrWhiteSpace(doc.BuyerTIN))
                {
                    serviceAccDocs.BuyerTin = doc.BuyerTIN;
                    serviceAccDocs.BuyerVatTin = doc.BuyerVATNumber;
                    serviceAccDocs.BuyerIdentityType = IdentityType.None;//по умолчанию тип НФЛ не известен
                    serviceAccDocs.BuyerIdentityNo = "";
                }
                else
                {
                    serviceAccDocs.BuyerIsNatural = true;
                    serviceAccDocs.BuyerIdentityType = doc.BuyerIdentityType;
                    serviceAccDocs.BuyerIdentityNo = doc.BuyerIdentityNo;
                }
            }
            else
            {
                serviceAccDocs.BuyerTin = doc.BuyerTIN;
                serviceAccDocs.BuyerIsNatural = false;
                serviceAccDocs.BuyerIdentityType = IdentityType.None;
                serviceAccDocs.BuyerIdentityNo = "";
            }

            //Если получателем является физическое лицо, поставленный на учет в качестве получателя социально-значимых услуг и 
            //имеющий право на льготу в соответствии с правительства Республики Армении от 31 марта 2003 года N 383-Н "О льготах в сферах associated с содержанием домов (зданий- связи с
            //отопление, электроснабжение, техобслуживание) и поставкой бытового мусора", блок должен быть заполнен.
            //Для других получателей блок не заполняется.
            if (serviceAccDocs.BuyerIsNatural && doc.SocialExpIsRACitizen)
            {
                // Runs only for a natural-person buyer, meaning the no-TIN flag is off and
                // BuyerTIN is blank, and only when SocialExpIsRACitizen is set. Legal entities
                // never get the social-cost block even when the flag is set.
                serviceAccDocs.CitizenArmenia = doc.SocialExpIsRACitizen;
                serviceAccDocs.SocialCostType = doc.SocialExpType;
                serviceAccDocs.SocialCostReference = doc.SocialExpRACitizenSocCard;
                serviceAccDocs.SocialCostPersonFullName = doc.SocialExpRACitizenName;
                serviceAccDocs.SocialCostPersonDocType = doc.SocialExpRACitizenPassportType;
                serviceAccDocs.SocialCostPersonSerialNum = doc.SocialExpRACitizenSeriaNum;
            }

            short seqNo = 0;
            foreach (TaxDocument.SpecificationRow item in doc.Items)
            {
                AccDealType? dealType = null;
                if (Enum.TryParse(item.DealType, out AccDealType dealTypeResult))
                    dealType = dealTypeResult;

                // Each row is sent with a new random Id on every call, unlike the other Create
                // methods, which reuse RowISN. ParentId still comes from GetProductTaxISN for
                // correctors.
                serviceAccDocs.Items.Add(new()
                {
                    Id = System.Guid.NewGuid(),
                    ParentId = (doc.IsCorrector ? Settings.TaxServiceHelper.GetProductTaxISN(doc.BaseDocISN, item.ItemID, item.RowId, item.Operation) : null),
                    InvoiceId = serviceAccDocs.Id,
                    SeqNo = seqNo,
                    Name = item.ItemName,
                    Unit = item.UnitBrief,
                    Quantity = item.Quantity,
                    DealType = dealType,
                    UnitPrice = item.Price,
                    Discount = item.Discount,
                    TotalWithoutTaxes = item.Sum,
                });

                // ROWISNDict records item.RowISN, not the fresh Guid sent as the row Id above, so
                // the two differ for this document type.
                if (item.RowId != -1)
                {
                    doc.ROWISNDict.Add(item.RowId, item.RowISN);
                }

                seqNo++;
            }
            return serviceAccDocs;
        }

        /// <summary>
        /// Builds an outgoing goods invoice with VAT. The header rules and buyer cases match
        /// CreateGoodAccDoc, but here the totals are sent as stored, with no container subtraction,
        /// and VAT and the grand total are included. SupplyDate must be set.
        /// </summary>
        public static TaxService.Models.Invoices.Good CreateGoodInvoiceDoc(TaxDocument doc)
        {
            var goodInvoice = new TaxService.Models.Invoices.Good
            {
                Id = doc.ISN,
                BehalfOf = (doc.BehalfOf != 0 ? (BehalfOfType)doc.BehalfOf : BehalfOfType.TaxPayer),
                CreatedAt = DateTime.Now,
                DeliveredAt = doc.SupplyDate.ToDateTime().Value,
                AdditionalInfo = doc.AdditionalInfo,
                DealtAt = doc.DealDate.ToDateTime(),
                DealNo = doc.DealNumber,
                SerialNo = doc.SerialNumber,
                IsCorrector = !string.IsNullOrWhiteSpace(doc.BaseSerialNumber),
                CorrectorNo = doc.BaseSerialNumber,
                CorrectorWrittenOfAt = doc.BaseDate.ToDateTime(),
                CorrectionType = string.IsNullOrWhiteSpace(doc.BaseSerialNumber) ? CorrectionType.None : CorrectionType.Decreasing,
                SupplierTin = doc.SupplierTIN,
                SupplierVatTin = doc.SupplierVATNumber,
                SupplierName = doc.SupplierName,
                SupplierAddress = doc.SupplierAddress,
                SourceFullAddress = doc.SourceFullAddress,
                SupplierAdditionalInfo = doc.SupplierAdditionalData,
                SupplierBank = doc.SupplierBankName,
                SupplierAccNo = doc.SupplierBankAccountNumber,
                BuyerHasNoTin = doc.BuyerHasNoTin,
                BuyerVatTin = doc.BuyerVATNumber,
                BuyerName = doc.BuyerName,
                BuyerAddress = doc.BuyerAddress,
                BuyerAdditionalInfo = doc.BuyerAdditionalData,
                BuyerBank = doc.BuyerBankName,
                BuyerSsn = doc.BuyerSocCardNum,
                BuyerAccNo = doc.BuyerBankAccountNumber,
                DestinationFullAddress = doc.DestinationFullAddress,
                DeliveryMethod = doc.DeliveryMethod,
                AuthPersonName = doc.MediatorName,
                AuthPersonPoaIssuedAt = doc.MediatorLicenseDate.ToDateTime(),
                AuthPersonPoaNo = doc.MediatorLicenseNumber,
                TotalWithoutTaxes = doc.TotalSumWithoutTaxes ,
                TotalVatAmount = doc.TotalVAT ,
                TotalIncEnvTax = doc.TotalEnvironmentalFee,
                SourceIsCar = doc.SourceIsCar,
                SourceCarMake = doc.SourceCarMake,
                SourceCarPlateNumber = doc.SourceCarPlateNumber,
                CrmNo = doc.CrmNo,
                Total = doc.TotalSum ,
                Items = new(),
            };
            // As in the accounting version, a container total of 0 or less is not sent.
            if (doc.TotalContainerValue > 0)
                goodInvoice.TotalContainerValue = doc.TotalContainerValue;
            // The TIN case sends the buyer's TIN and VAT TIN and blanks the identity number. The
            // blank-TIN case sends a natural person's identity type and number.
            if (!doc.BuyerHasNoTin)
            {              
                if (!string.IsNullOrWhiteSpace(doc.BuyerTIN))
                {
                    goodInvoice.BuyerTin = doc.BuyerTIN;
                    goodInvoice.BuyerVatTin = doc.BuyerVATNumber;
                    goodInvoice.BuyerIdentityType = IdentityType.None; //по умолчанию тип НФЛ не известен
                    goodInvoice.BuyerIdentityNo = "";
                }else
                {
                    goodInvoice.BuyerIsNatural = true;
                    goodInvoice.BuyerIdentityType =doc.BuyerIdentityType;
                    goodInvoice.BuyerIdentityNo = doc.BuyerIdentityNo;
                }
            }
            else
            {                
                // Unlike the service models, the no-TIN case here also sends the buyer's VAT TIN.
                goodInvoice.BuyerTin = doc.BuyerTIN;
                goodInvoice.BuyerVatTin = doc.BuyerVATNumber;
                goodInvoice.BuyerIsNatural = false;
                goodInvoice.BuyerIdentityType = IdentityType.None;
                goodInvoice.BuyerIdentityNo = "";
            }

            short seqNo = 0;
            foreach (TaxDocument.SpecificationRow item in doc.Items)
            {
                InvoiceDealType? dealType = null;
                if (Enum.TryParse(item.DealType, out InvoiceDealType dealTypeResult))
                    dealType = dealTypeResult;

                // Any positive VAT rate is sent as Vat20 with the row's SumVAT, and zero VAT sends
                // NoVat with a null amount. Example: Sum 1000, VAT 20, SumVAT 200, TarePrice 50
                // gives Total 1000 + 200 - 50 = 1150. With VAT 0 the same row totals 950.
                // TotalWithoutTaxes stays the full Sum, without the tare subtraction used in the
                // accounting version.
                goodInvoice.Items.Add(new()
                {
            
                    Id = item.RowISN,
                    ParentId = doc.IsCorrector ? Settings.TaxServiceHelper.GetProductTaxISN(doc.BaseDocISN, item.ItemID, item.RowId, item.Operation) : null,
                    InvoiceId = goodInvoice.Id,
                    SeqNo = seqNo,
                    Name = item.ItemName,
                    Unit = item.UnitBrief,
                    Classifier = item.CPACode,
                    Quantity = item.Quantity,
                    DealType = dealType,
                    UnitPrice = item.Price,
                    Discount = item.Discount,
                    TotalWithoutTaxes = item.Sum,
                    ContainerValue = item.TarePrice > 0 ? item.TarePrice : null,
                    VatRate = item.VAT > 0 ? VatRate.Vat20 : VatRate.NoVat,
                    VatAmount = item.VAT > 0 ? item.SumVAT : null,
                    Total = item.Sum + (item.VAT > 0 ? item.SumVAT : 0) - item.TarePrice,
                    IncEnvTax = item.EnvironmentalFee,
                });
                // Rows with a real RowId are recorded in ROWISNDict, exactly as in the accounting
                // document builders.
                if (item.RowId != -1)
                {
                    doc.ROWISNDict.Add(item.RowId, item.RowISN);
                }
                seqNo++;
            }
            return goodInvoice;
        }

        /// <summary>
        /// Builds an outgoing excise invoice. It matches CreateGoodInvoiceDoc and adds the header
        /// excise total and per-row volume, excise rate and excise amount. SupplyDate must be set.
        /// </summary>
        public static TaxService.Models.Invoices.Excise CreateExciseInvoiceDoc(TaxDocument doc)
        {
            var exciseInvoice = new TaxService.Models.Invoices.Excise
            {
                Id = doc.ISN,
                BehalfOf = (doc.BehalfOf != 0 ? (BehalfOfType)doc.BehalfOf : BehalfOfType.TaxPayer),
                CreatedAt = DateTime.Now,
                DeliveredAt = doc.SupplyDate.ToDateTime().Value,
                AdditionalInfo = doc.AdditionalInfo,
                DealtAt = doc.DealDate.ToDateTime(),
                DealNo = doc.DealNumber,
                SerialNo = doc.SerialNumber,
                IsCorrector = !string.IsNullOrWhiteSpace(doc.BaseSerialNumber),
                CorrectorNo = doc.BaseSerialNumber,
                CorrectorWrittenOfAt = doc.BaseDate.ToDateTime(),
                CorrectionType = string.IsNullOrWhiteSpace(doc.BaseSerialNumber) ? CorrectionType.None : CorrectionType.Decreasing,
                SupplierTin = doc.SupplierTIN,
                SupplierVatTin = doc.SupplierVATNumber,
                SupplierName = doc.SupplierName,
                SupplierAddress = doc.SupplierAddress,
                SourceFullAddress = doc.SourceFullAddress,
                SupplierAdditionalInfo = doc.SupplierAdditionalData,
                SupplierBank = doc.SupplierBankName,
                SupplierAccNo = doc.SupplierBankAccountNumber,
                BuyerHasNoTin = doc.BuyerHasNoTin,
                BuyerVatTin = doc.BuyerVATNumber,
                BuyerName = doc.BuyerName,
                BuyerAddress = doc.BuyerAddress,
                BuyerAdditionalInfo = doc.BuyerAdditionalData,
                BuyerBank = doc.BuyerBankName,
                BuyerSsn = doc.BuyerSocCardNum,
                BuyerAccNo = doc.BuyerBankAccountNumber,
                DestinationFullAddress = doc.DestinationFullAddress,
                DeliveryMethod = doc.DeliveryMethod,
                AuthPersonName = doc.MediatorName,
                AuthPersonPoaIssuedAt = doc.MediatorLicenseDate.ToDateTime(),
                AuthPersonPoaNo = doc.MediatorLicenseNumber,
                TotalWithoutTaxes = doc.TotalSumWithoutTaxes,
                TotalVatAmount = doc.TotalVAT,
                TotalIncEnvTax = doc.TotalEnvironmentalFee,
                TotalExcTaxAmount = (decimal)doc.TotalExcise,
                CrmNo = doc.CrmNo,
                Total = doc.TotalSum,
                Items = new(),
            };
			// The container total is sent only when positive.
			if (doc.TotalContainerValue > 0)
                exciseInvoice.TotalContainerValue = doc.TotalContainerValue;
            // The buyer cases and the no-TIN VAT TIN handling are the same as in
            // CreateGoodInvoiceDoc.
            if (!doc.BuyerHasNoTin)
            {			
                if (!string.IsNullOrWhiteSpace(doc.BuyerTIN))
                {
                    exciseInvoice.BuyerTin = doc.BuyerTIN;
                    exciseInvoice.BuyerVatTin = doc.BuyerVATNumber;
                    exciseInvoice.BuyerIdentityType = IdentityType.None;//по умолчанию тип НФЛ не известен
                    exciseInvoice.BuyerIdentityNo = "";
                }
                else
                {
                    exciseInvoice.BuyerIsNatural = true;
                    exciseInvoice.BuyerIdentityType = doc.BuyerIdentityType;
                    exciseInvoice.BuyerIdentityNo = doc.BuyerIdentityNo;
                }
            }
            else
            {               
                exciseInvoice.BuyerTin = doc.BuyerTIN;
                exciseInvoice.BuyerVatTin = doc.BuyerVATNumber;
                exciseInvoice.BuyerIsNatural = false;
                exciseInvoice.BuyerIdentityType = IdentityType.None;
                exciseInvoice.BuyerIdentityNo = "";
            }

            short seqNo = 0;
            foreach (TaxDocument.SpecificationRow item in doc.Items)
            {
                InvoiceDealType? dealType = null;
                if (Enum.TryParse(item.DealType, out InvoiceDealType dealTypeResult))
                    dealType = dealTypeResult;

                // Excise is added into the row total. Sum 1000, VAT 20 with SumVAT 200, Excise 100
                // and TarePrice 0 give Total 1300. Volume is sent as VolumeLiters.
                exciseInvoice.Items.Add(new()
                {
                    
                    Id = item.RowISN,
                    ParentId = doc.IsCorrector ? Settings.TaxServiceHelper.GetProductTaxISN(doc.BaseDocISN, item.ItemID, item.RowId, item.Operation) : null,
                    InvoiceId = exciseInvoice.Id,
                    SeqNo = seqNo,
                    Name = item.ItemName,
                    Unit = item.UnitBrief,
                    Classifier = item.CPACode,
                    Quantity = item.Quantity,
                    DealType = dealType,
                    UnitPrice = item.Price,
                    Discount = item.Discount,
                    VolumeLiters = item.Volume,
                    TotalWithoutTaxes = item.Sum,
                    ContainerValue = item.TarePrice > 0 ? item.TarePrice : null,
                    VatRate = item.VAT > 0 ? VatRate.Vat20 : VatRate.NoVat,
                    VatAmount = item.VAT > 0 ? item.SumVAT : null,
                    Total = item.Sum + (item.VAT > 0 ? item.SumVAT : 0) + item.Excise - item.TarePrice,
                    IncEnvTax = item.EnvironmentalFee,
                    ExcTaxAmount = item.Excise,
                    ExcTaxRate = item.ExciseRate,
                });
                // Real rows are recorded in ROWISNDict as in the other builders.
                if (item.RowId != -1)
                {
                    doc.ROWISNDict.Add(item.RowId, item.RowISN);
                }
                seqNo++;
            }
            return exciseInvoice;
        }

        /// <summary>
        /// Builds an outgoing services invoice. It has VAT like the goods invoice but no
        /// classifier, addresses, containers or environmental fee, and it may add the social-cost
        /// block. SupplyDate must be set.
        /// </summary>
        public static TaxService.Models.Invoices.Service CreateServiceInvoiceDoc(TaxDocument doc)
        {
            var serviceInvoice = new TaxService.Models.Invoices.Service
            {
                BehalfOf = (doc.BehalfOf != 0 ? (BehalfOfType)doc.BehalfOf : BehalfOfType.TaxPayer),
                Id = doc.ISN,
                CreatedAt = DateTime.Now,
                DeliveredAt = doc.SupplyDate.ToDateTime().Value,
                AdditionalInfo = doc.AdditionalInfo,
                DealtAt = doc.DealDate.ToDateTime(),
                DealNo = doc.DealNumber,
                SerialNo = doc.SerialNumber,
                IsCorrector = !string.IsNullOrWhiteSpace(doc.BaseSerialNumber),
                CorrectorNo = doc.BaseSerialNumber,
                CorrectorWrittenOfAt = doc.BaseDate.ToDateTime(),
                CorrectionType = string.IsNullOrWhiteSpace(doc.BaseSerialNumber) ? CorrectionType.None : CorrectionType.Decreasing,
                SupplierTin = doc.SupplierTIN,
                SupplierVatTin = doc.SupplierVATNumber,
                SupplierName = doc.SupplierName,
                SupplierAddress = doc.SupplierAddress,
                SupplierAdditionalInfo = doc.SupplierAdditionalData,
                SupplierBank = doc.SupplierBankName,
                SupplierAccNo = doc.SupplierBankAccountNumber,
                BuyerHasNoTin = doc.BuyerHasNoTin,
                BuyerVatTin = doc.BuyerVATNumber,
                BuyerName = doc.BuyerName,
                BuyerAddress = doc.BuyerAddress,
                BuyerSsn = doc.BuyerSocCardNum,
                BuyerAdditionalInfo = doc.BuyerAdditionalData,
                BuyerBank = doc.BuyerBankName,
                BuyerAccNo = doc.BuyerBankAccountNumber,
                TotalWithoutTaxes = doc.TotalSumWithoutTaxes ,
                TotalVatAmount = doc.TotalVAT,
                AuthPersonName = doc.MediatorName,
                AuthPersonPoaIssuedAt = doc.MediatorLicenseDate.ToDateTime(),
                AuthPersonPoaNo = doc.MediatorLicenseNumber,
                CrmNo = doc.CrmNo,
                Total = doc.TotalSum,
                Items = new(),
            };

            // The buyer cases are the same as in the goods invoice, except that the no-TIN case
            // does not send the buyer's VAT TIN.
            if (!doc.BuyerHasNoTin)
            {
                if (!string.IsNullOrWhiteSpace(doc.BuyerTIN))
                {
                    serviceInvoice.BuyerTin = doc.BuyerTIN;
                    serviceInvoice.BuyerVatTin = doc.BuyerVATNumber;
                    serviceInvoice.BuyerIdentityType = IdentityType.None; //по умолчанию тип НФЛ не известен
                    serviceInvoice.BuyerIdentityNo = "";
                }else
                {
                    serviceInvoice.BuyerIsNatural = true;
                    serviceInvoice.BuyerIdentityType = doc.BuyerIdentityType;
                    serviceInvoice.BuyerIdentityNo = doc.BuyerIdentityNo;
                }
            }
            else
            {
                serviceInvoice.BuyerTin = doc.BuyerTIN;
                serviceInvoice.BuyerIsNatural = false;
                serviceInvoice.BuyerIdentityType = IdentityType.None;
                serviceInvoice.BuyerIdentityNo = "";
            }

            //Если получателем является физическое лицо, поставленный на учет в качестве получателя социально-значимых услуг и 
            //имеющий право на льготу в соответствии с постановлением правительства Республики Армении от 31 марта 2003 года N 383-Н "О льготах в сферах, связанных с содержанием домов (зданий- связи с
            //отопление, электроснабжение, техобслуживание) и поставкой бытового мусора", блок должен быть заполнен.
            //Для других получателей блок не заполняется.
            if (serviceInvoice.BuyerIsNatural && doc.SocialExpIsRACitizen)
            {
                // The condition is the same as in CreateServiceAccDoc: a natural-person buyer with
                // SocialExpIsRACitizen set. Other buyers leave the block at its defaults.
                serviceInvoice.CitizenArmenia = doc.SocialExpIsRACitizen;
                serviceInvoice.SocialCostType = doc.SocialExpType;
                serviceInvoice.SocialCostReference = doc.SocialExpRACitizenSocCard;
                serviceInvoice.SocialCostPersonFullName = doc.SocialExpRACitizenName;
                serviceInvoice.SocialCostPersonDocType = doc.SocialExpRACitizenPassportType;
                serviceInvoice.SocialCostPersonSerialNum = doc.SocialExpRACitizenSeriaNum;
            }

            short seqNo = 0;
            foreach (TaxDocument.SpecificationRow item in doc.Items)
            {
                InvoiceDealType? dealType = null;
                if (Enum.TryParse(item.DealType, out InvoiceDealType dealTypeResult))
                    dealType = dealTypeResult;

                // The row total is the amount plus VAT when VAT is positive. Sum 500 with SumVAT
                // 100 gives 600, and with VAT 0 it gives 500 with a null VatAmount. Row Ids reuse
                // RowISN.
                serviceInvoice.Items.Add(new()
                {
                  
                    Id = item.RowISN,
                    ParentId = doc.IsCorrector ? Settings.TaxServiceHelper.GetProductTaxISN(doc.BaseDocISN, item.ItemID, item.RowId, item.Operation) : null,
                    InvoiceId = serviceInvoice.Id,
                    SeqNo = seqNo,
                    Name = item.ItemName,
                    Unit = item.UnitBrief,
                    Quantity = item.Quantity,
                    UnitPrice = item.Price,
                    Discount = item.Discount,
                    TotalWithoutTaxes = item.Sum,
                    VatRate = item.VAT > 0 ? VatRate.Vat20 : VatRate.NoVat,
                    VatAmount = item.VAT > 0 ? item.SumVAT : null,
                    DealType = dealType,
                    Total = item.Sum + (item.VAT > 0 ? item.SumVAT : 0),

                });
                // Real rows are recorded in ROWISNDict as in the other builders.
                if (item.RowId != -1)
                {
                    doc.ROWISNDict.Add(item.RowId, item.RowISN);
                }
                seqNo++;
            }
            return serviceInvoice;
        }

        /// <summary>
        /// Builds an outgoing transportation accounting document. It has no buyer, BehalfOf,
        /// correction or ROWISNDict entries, and each row carries only descriptive and amount
        /// fields.
        /// </summary>
        public static AccDocTransportation CreateTransportationAccDoc(TaxDocument doc)
        {
            // TransferredAt goes through Convert.ToDateTime instead of .Value. A missing
            // SupplyDate becomes DateTime.MinValue instead of throwing.
            var transportationInvoices = new AccDocTransportation
            {
                Id = doc.ISN,
                CreatedAt = DateTime.Now,
                DealtAt = doc.DealDate.ToDateTime(),
                DealNo = doc.DealNumber,
                TransferredAt = Convert.ToDateTime(doc.SupplyDate.ToDateTime()),
                AdditionalInfo = doc.AdditionalInfo,
                SerialNo = doc.SerialNumber,
                SupplierTin = doc.SupplierTIN,
                SupplierVatTin = doc.SupplierVATNumber,
                SupplierName = doc.SupplierName,
                SupplierAddress = doc.SupplierAddress,
                SupplierAdditionalInfo = doc.SupplierAdditionalData,
                SupplierBank = doc.SupplierBankName,
                SupplierAccNo = doc.SupplierBankAccountNumber,
                SourceFullAddress = doc.SourceFullAddress,
                DestinationFullAddress = doc.DestinationFullAddress,
                DeliveryMethod = doc.DeliveryMethod,
                TotalWithoutTaxes = doc.TotalSumWithoutTaxes,
                SourceIsCar = doc.SourceIsCar,
                SourceCarMake = doc.SourceCarMake,
                SourceCarPlateNumber = doc.SourceCarPlateNumber,
                Items = new(),
            };
            short seqNo = 0;
            foreach (TaxDocument.SpecificationRow item in doc.Items)
            {
                // A row without an identifier, an empty Guid, gets a new one. Otherwise its RowISN
                // is reused as the item Id.
                transportationInvoices.Items.Add(new()
                {
                    Id = item.RowISN == System.Guid.Empty ? System.Guid.NewGuid() : item.RowISN,
                    InvoiceId = transportationInvoices.Id,
                    SeqNo = seqNo,
                    Name = item.ItemName,
                    Unit = item.UnitBrief,
                    Classifier = item.CPACode,
                    Quantity = item.Quantity,
                    UnitPrice = item.Price,
                    Discount = item.Discount,
                    TotalWithoutTaxes = item.Sum,
                });
                // SeqNo numbers rows from 0 in list order, as in the other builders.
                seqNo++;
            }
            return transportationInvoices;
        }

        #endregion TaxDocumentCreationMothods

        #region Build report
        /// <summary>
        /// Builds one row of the "assign tax invoice numbers" report from a matched item. The TIN
        /// is trimmed, and null stays null. The serial number or the reason it was not assigned
        /// share one column.
        /// </summary>
        public static AssignTaxInvNumsRepRow BuildResultRow(TaxServiceItems item)
        {
            return new AssignTaxInvNumsRepRow
            {
                Date = item.InvoiceDetails.Date,
                TIN = item.InvoiceDetails.TaxCode?.Trim(),
                Sum = item.InvoiceDetails.Sum,
                Assigned = Convert.ToString(item.IsAssigned.ToYesNo() + " "),
                SeralNum_NotAssignReason = item.SerialNumReason,
                DocNumbers = item.DocNumbers
            };
        }
        /// <summary>
        /// Builds one row of the import report: whether the document was imported, and either its
        /// serial number or the reason for failure.
        /// </summary>
        public static TaxDocumentRepRow BuildResultRow(bool imported, string serialNumReason)
        {
            return new TaxDocumentRepRow
            {
                Imported = imported,
                SeralNum_Reason = serialNumReason
            };
        }
        /// <summary>
        /// Forwards to the API client's MapTaxDocuments with the date window and the flag for
        /// copying the tax number into the document number. The service's response is returned
        /// unchanged.
        /// </summary>
        public TaxServiceResponse MapTaxDocuments(List<QuataVik.SME.Common.Models.Documents.TaxDocument> taxDocuments, DateTime minDate, DateTime maxDate, bool assignTaxNumToDocNum)
        {
            return Client.TaxService.MapTaxDocuments(taxDocuments, minDate, maxDate, assignTaxNumToDocNum);
        }

        /// <summary>
        /// Forwards to the API client to store the tax serial number, submission date and total on
        /// the document identified by isn. Virtual, like the other forwarding methods, so a
        /// subclass can replace the call.
        /// </summary>
        public virtual TaxDocumentRepRow AssignTaxDocumentData(Guid isn, string taxSeriaNumber, DateOnly? submitDate, decimal total = 0, bool assignTaxNumToDocNum = false, short docType = 0)
        {
            return Client.TaxService.AssignTaxDocumentData(isn, taxSeriaNumber, submitDate, total, assignTaxNumToDocNum, docType);
        }

        /// <summary>
        /// Forwards received documents to the API client's MapReceivedTaxDocuments and returns its
        /// response.
        /// </summary>
        public virtual TaxServiceResponse MapReceivedTaxDocuments(List<QuataVik.SME.Common.Models.Documents.TaxDocument> taxDocuments)
        {            
             return Client.TaxService.MapReceivedTaxDocuments(taxDocuments);            
        }

        /// <summary>
        /// Forwards converted documents to the API client for import and returns one report row per
        /// result.
        /// </summary>
        public virtual List<TaxDocumentRepRow> ImportTaxDocuments(List<QuataVik.SME.Common.Models.Documents.TaxDocument> taxDocuments)
        {           
            return Client.TaxService.ImportTaxDocuments(taxDocuments);            
        }

        /// <summary>
        /// Forwards accounting documents to the API client's FindMTMoveDocuments together with the
        /// tax number flag, and returns its response.
        /// </summary>
        public virtual TaxServiceResponse FindMTMoveDocuments(List<AccDoc> taxDocuments, bool assignTaxNumToDocNum)
        {
            return Client.TaxService.FindMTMoveDocuments(taxDocuments, assignTaxNumToDocNum);
        }
        #endregion

        #region OtherMethods
        /// <summary>
        /// Asks the API client for the row identifier of the base document that matches an item.
        /// The static Create methods call this through Settings.TaxServiceHelper to fill ParentId
        /// on corrector rows. rowId defaults to -1 and operation to null.
        /// </summary>
        public Guid? GetProductTaxISN(Guid? docISN, int itemId, int rowId = -1, string operation = null)
        {
            return Client.TaxService.GetProductTaxISN(docISN, itemId, rowId, operation);
        }

        /// <summary>
        /// Returns the earliest and latest SupplyDate in the list. Min and Max skip null dates, but
        /// .Value needs at least one document with a SupplyDate, so an empty list or one with all
        /// dates null throws InvalidOperationException.
        /// </summary>
        public static (DateOnly minDate, DateOnly maxDate) GetTaxInvoicesMinAndMaxDates(List<QuataVik.SME.Common.Models.Documents.TaxDocument> taxInvoices)
        {
            return (taxInvoices.Min(p => p.SupplyDate)!.Value, taxInvoices.Max(p => p.SupplyDate)!.Value);
        }
        #endregion
        /// <summary>
        /// Reads a tax service XML file and returns TaxDocument objects for the document kinds it
        /// recognises. It first authenticates the shared service object. The dispatcher then
        /// reports whether the file holds invoices or accounting documents, and each parsed model
        /// is sent to the matching Convert overload.
        /// </summary>
        public static List<TaxDocument> LoadTaxDocuments(string xmlFileName)
        {
            // Call Tax Service.
            Settings.TaxService.Authenticate();
            // The file type is detected by the service dispatcher before any parsing. Which reader
            // is used below depends entirely on this answer.
            TaxService.Enums.TaxDocType taxDocType = Settings.TaxService.Client.Dispatcher.GetXMLTaxType(xmlFileName);
            // Starts empty, so a file of any other detected type returns an empty list without
            // error.
            List<TaxDocument> taxDocuments = new List<TaxDocument>();
            if (taxDocType == TaxService.Enums.TaxDocType.Invoice)
            {
                // Invoices come back as base-class instances. Each one is cast to its concrete
                // model according to InvoiceType, so a mismatch between the type tag and the
                // actual object would make the cast throw.
                List<TaxService.Models.Invoices.InvoiceBase> taxInvoices = Settings.TaxService.Client.Dispatcher.GetInvoicesFromXML(xmlFileName);
                foreach (var invoice in taxInvoices)
                {
                    // Each invoice's type is compared with its XMLInvoiceDocType value.
                    // Types not listed here are dropped from the result without notice.
                    if (invoice.InvoiceType == TaxService.Enums.XMLInvoiceDocType.Goods)
                    {
                        // Conversion goes through Settings.TaxServiceHelper instead of a local
                        // call, so a replacement helper registered in Settings also controls how
                        // loaded files are converted.
                        taxDocuments.Add(Settings.TaxServiceHelper.ConvertTaxInvoiceToTaxDocument((TaxService.Models.Invoices.Good)invoice)); 
                    }
                    else if (invoice.InvoiceType == TaxService.Enums.XMLInvoiceDocType.Excise)
                    {
                        taxDocuments.Add(Settings.TaxServiceHelper.ConvertTaxInvoiceToTaxDocument((TaxService.Models.Invoices.Excise)invoice));
                    }
                    else if (invoice.InvoiceType == TaxService.Enums.XMLInvoiceDocType.Services)
                    {
                        taxDocuments.Add(Settings.TaxServiceHelper.ConvertTaxInvoiceToTaxDocument((TaxService.Models.Invoices.Service)invoice));
                    }
                    else if (invoice.InvoiceType == TaxService.Enums.XMLInvoiceDocType.Leasing)
                    {
                        taxDocuments.Add(Settings.TaxServiceHelper.ConvertTaxInvoiceToTaxDocument((TaxService.Models.Invoices.Leasing)invoice));
                    }
                }

            }
            else if (taxDocType == TaxService.Enums.TaxDocType.AccDoc)
            {
                // Accounting documents are handled the same way, with the cast chosen by
                // AccountingDocumentType.
                List<TaxService.Models.AccDocs.AccDocBase> taxAccDocs = Settings.TaxService.Client.Dispatcher.GetAccDocsFromXML(xmlFileName);
                foreach (var accDoc in taxAccDocs)
                {
                    // Only goods, services and transportation accounting documents are converted
                    // here. Export and other accounting document kinds are left out of the result
                    // even though Convert overloads exist for some of them.
                    if (accDoc.AccountingDocumentType == TaxService.Enums.XMLAccDocType.AccDocGoods)
                    {
                        taxDocuments.Add(Settings.TaxServiceHelper.ConvertTaxAccDocToTaxDocument((TaxService.Models.AccDocs.AccDocGoods)accDoc));
                    }
                    else if (accDoc.AccountingDocumentType == TaxService.Enums.XMLAccDocType.AccDocServices)
                    {
                        taxDocuments.Add(Settings.TaxServiceHelper.ConvertTaxAccDocToTaxDocument((TaxService.Models.AccDocs.AccDocServices)accDoc));
                    }
                    else if (accDoc.AccountingDocumentType == TaxService.Enums.XMLAccDocType.AccDocTransportation)
                    {
                        taxDocuments.Add(Settings.TaxServiceHelper.ConvertTaxAccDocToTaxDocument((TaxService.Models.AccDocs.AccDocTransportation)accDoc));
                    }
                }
            }
            // Documents come back in file order, minus those of kinds that are not handled.
            return taxDocuments;
        }
    }
}
