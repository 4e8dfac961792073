/*
 * Supports the ECR register workflow of the trade UI: mapping invoice rows to receipt positions,
 * opening the register connection, reprinting a fiscal receipt on the check printer, saving edited
 * check numbers and choosing item texts for the receipt. InitECR and InitECRInner share state
 * through TradeSettings.ECRCurrentCashRow, which records the cash row the current ECR object was
 * built from. Later calls compare against it to decide whether to reconnect. For reprinting, the
 * register's PrintReceiptResponse becomes an ECRCheckInfo in three steps: CreatePrintDataSource,
 * then GetDepartmentsNameAndTypesOfOperator, then CorrectDepartmentsSums. The result is handed to
 * the template service.
 */
using QuataVik.ECRConnector;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.Models.PrintableElements;
using QuataVik.SME.Common.Services;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Core.UI.SmartEnums;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Documents;
using static QuataVik.SME.Trade.Common.Models.Documents.MTInvoiceBase;
using QuataVik.SME.Trade.Common.Models.PrintableElements;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace QuataVik.SME.Trade.UI.Helpers
{
    internal class ECRHelpers
    {
        /// <summary>
        /// Maps each non-deleted row's RowID to its zero-based position among the non-deleted rows
        /// only. For example, rows 5 (kept), 7 (deleted) and 9 (kept) give {5→0, 9→1}. Two kept
        /// rows with the same RowID make Dictionary.Add throw.
        /// </summary>
        internal static Dictionary<int, int> GetECRRowNumByRowIdDictionary(List<MTInvoiceSpecificationRow> baseDocList)
        {
            Dictionary<int, int> output = new Dictionary<int, int>();
            int i = 0;
            foreach (MTInvoiceSpecificationRow rowMT in baseDocList)
            {
                // A deleted row neither gets an entry nor advances the counter, so the positions
                // stay contiguous.
                if (rowMT.IsDeleted == false)
                {
                    output.Add(rowMT.RowID, i);
                    i += 1;
                }
            }
            return output;
        }
        
        /// <summary>
        /// Resolves the cash row first and throws ASException with NotInKassa if the cache lacks
        /// it. A new ECR is built when none exists. An existing one is replaced only when an IP,
        /// port, password or department setting differs from ECRCurrentCashRow; otherwise the
        /// caller keeps the same instance.
        /// </summary>
        internal static void InitECR(ref ECR ecr, string cashCode)
        {
            CashCacheRow cashRow = TradeSettings.TradeCacheService.Cash.GetItem(cashCode, false) ?? throw new ASException(string.Format(Common.Resources.NotInKassa, cashCode));
            if (ecr is null)
            {
                InitECRInner(ref ecr, cashRow);
            }
            else
            {
                // Department codes are not passed to the ECR constructor, but a change in them
                // still forces a rebuild so that ECRCurrentCashRow is refreshed to the new row.
                if (cashRow.ECRIP != TradeSettings.ECRCurrentCashRow.ECRIP
                    || cashRow.ECRPort != TradeSettings.ECRCurrentCashRow.ECRPort
                    || cashRow.ECRPassword != TradeSettings.ECRCurrentCashRow.ECRPassword
                    || cashRow.ECRDepWithVAT != TradeSettings.ECRCurrentCashRow.ECRDepWithVAT
                    || cashRow.ECRDepWithOutVAT != TradeSettings.ECRCurrentCashRow.ECRDepWithOutVAT)
                {
                    InitECRInner(ref ecr, cashRow);
                }
            }
        }

        private static void InitECRInner(ref ECR ecr, CashCacheRow cashRow)
        {
            // Needs IP, port and password set, plus at least one of the two department codes.
            // Anything less throws ECRInitFailed and leaves the caller's ecr unchanged.
            if (!string.IsNullOrWhiteSpace(cashRow.ECRIP)
                    && !string.IsNullOrWhiteSpace(cashRow.ECRPort)
                    && !string.IsNullOrWhiteSpace(cashRow.ECRPassword)
                    && (!string.IsNullOrWhiteSpace(cashRow.ECRDepWithVAT)
                    || !string.IsNullOrWhiteSpace(cashRow.ECRDepWithOutVAT)))
            {
                // The port is checked with IsNumeric before int.Parse, so a bad port is reported
                // as ECRInitFailed rather than a parse error.
                if (!cashRow.ECRPort.IsNumeric())
                {
                    throw new ASException(QuataVik.SME.Common.Resources.ECRInitFailed);
                }
                ecr = new ECR(cashRow.ECRIP, int.Parse(cashRow.ECRPort), cashRow.ECRPassword);
                // The current cash row is recorded only after the constructor returns. If
                // construction throws, the previously recorded row stays in place.
                TradeSettings.ECRCurrentCashRow = cashRow;
            }
            else
            {
                throw new ASException(QuataVik.SME.Common.Resources.ECRInitFailed);
            }
        }

        /// <summary>
        /// Prints only when the PrintECRCheckOnCheckPrinter parameter is on and the window is not
        /// showing a report. Errors are owned by the tracking window itself when ShowECRTracking is
        /// set, otherwise by that window's owner.
        /// </summary>
        public static void PrintOnOtherPrinter(ECRPrintCheckWindow currentWindow, QuataVik.ECRConnector.Utilities.PrintReceiptResponse response, CashCacheRow cashRow, TradeDocument doc, string templateCode)
        {
            if (TradeSettings.ParametersService.PrintECRCheckOnCheckPrinter())
            {
                if (currentWindow.CheckType != ECRPrintCheckWindow.ECRCheckType.Report)
                {
                    PrintECRCheckOnCheckPrinter(cashRow.ShowECRTracking ? currentWindow : currentWindow.Owner, currentWindow.ECR, response, cashRow, doc, templateCode);
                }
            }
        }
        /// <summary>
        /// Dispatches on POType. Each branch builds a type-specific print object, fills an
        /// ECRCheckInfo and sends it straight to the check printer through the template service.
        /// Any other POType prints nothing. An exception in any step is shown in a message box over
        /// owner and not rethrown.
        /// </summary>
        private static void PrintECRCheckOnCheckPrinter(System.Windows.Window owner, ECR ecr, QuataVik.ECRConnector.Utilities.PrintReceiptResponse response, CashCacheRow cashRow, TradeDocument po, string templateCode)
        {
            try
            {
                switch (po.POType)
                {
                    case var type when type == DocumentTypeSE.MTBill.Value:
                        MTBillWithECRResponse mtBillToPrint = new MTBillWithECRResponse();
                        mtBillToPrint.DocISN = po.ISN;
                        // The document is passed here so that an existing check number on the bill
                        // can be kept; see CreatePrintDataSource.
                        var printDataSource = CreatePrintDataSource<MTInvoiceSpecificationRow>(response, cashRow, po);
                        GetDepartmentsNameAndTypesOfOperator(printDataSource, cashRow, ecr);
                        // Must run after GetDepartmentsNameAndTypesOfOperator, because it reads
                        // the department type code that call fills in.
                        CorrectDepartmentsSums(printDataSource);
                        mtBillToPrint.MTBillECRCheck = printDataSource;
                        mtBillToPrint.DocumentType = DocumentTypeSE.MTBill.Value;
                        MTBill mtBill = (MTBill)po;
                        // Missing bonus and prepayment amounts are printed as zero instead of
                        // null.
                        mtBillToPrint.SumAddedBonus = mtBill.SumAddedBonus.HasValue ? mtBill.SumAddedBonus.Value : Decimal.Zero;
                        mtBillToPrint.SummaPrePayment = mtBill.SummaPrePayment.HasValue ? mtBill.SummaPrePayment.Value : Decimal.Zero;
                        mtBillToPrint.SummaAccumulatedBonus = mtBill.SummaAccumulatedBonus.HasValue ? mtBill.SummaAccumulatedBonus.Value : Decimal.Zero;
                        mtBillToPrint.PrePaymentCashAmount = mtBill.PrePaymentCashAmount;
                        mtBillToPrint.PrePaymentCardAmount = mtBill.PrePaymentCardAmount;
                        // The prepayment total is cash plus card, e.g. 3000 + 2000 = 5000.
                        mtBillToPrint.PrePaymentTotalAmount = mtBill.PrePaymentCashAmount + mtBill.PrePaymentCardAmount;
                        mtBillToPrint.MTList = mtBill.MTList;
                        // The full bill is attached to the print object only in offline mode.
                        if (QuataVik.SME.Core.UI.Settings.IsOffline)
                        {
                            mtBillToPrint.MTBillDoc = mtBill;
                        }
                        TradeSettings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>().PrintPreview(mtBillToPrint, PrintMode.PrintDirect, templateCode, CheckPrinterInfo.GetInstance().CheckPrinterName);
                        break;
                    case var type when type == DocumentTypeSE.CashIn.Value:
                        CashInWithECRResponse cashInToPrint = new CashInWithECRResponse();
                        cashInToPrint.DocISN = po.ISN;
                        // No document is passed, so the check number always comes from the
                        // response sequence. The type argument only picks the ECRCheckInfo
                        // flavour.
                        var printDataSourceCashIn = CreatePrintDataSource<CashCacheRow>(response, cashRow);
                        GetDepartmentsNameAndTypesOfOperator(printDataSourceCashIn, cashRow, ecr);
                        CorrectDepartmentsSums(printDataSourceCashIn);
                        cashInToPrint.CashInECRCheck = printDataSourceCashIn;
                        cashInToPrint.DocumentType = DocumentTypeSE.CashIn.Value;
                        TradeSettings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>().PrintPreview(cashInToPrint, PrintMode.PrintDirect, templateCode, CheckPrinterInfo.GetInstance().CheckPrinterName);
                        break;
                    case var type when type == DocumentTypeSE.MTBillReturn.Value:
                        MTBillReturnWithECRResponse mtBillReturnToPrint = new MTBillReturnWithECRResponse();
                        mtBillReturnToPrint.DocISN = po.ISN;
                        var printDataSourceMTBillReturn = CreatePrintDataSource<MTInvoiceSpecificationRow>(response, cashRow, po);
                        GetDepartmentsNameAndTypesOfOperator(printDataSourceMTBillReturn, cashRow, ecr);
                        CorrectDepartmentsSums(printDataSourceMTBillReturn);
                        MTBillReturn mtBillReturn = (MTBillReturn)po;
                        mtBillReturnToPrint.AccumulatedBonusSum = mtBillReturn.AccumulatedBonusSum;
                        mtBillReturnToPrint.PrePaymentCashOutAmount = mtBillReturn.PrePaymentCashOutAmount;
                        mtBillReturnToPrint.PrePaymentCardOutAmount = mtBillReturn.PrePaymentCardOutAmount;
                        // The refund total is cash plus card refunded, e.g. 1500 + 0 = 1500.
                        mtBillReturnToPrint.PrePaymentTotalOutAmount = mtBillReturn.PrePaymentCashOutAmount + mtBillReturn.PrePaymentCardOutAmount;
                        // Carries the base document's prepayment check number onto the printed
                        // return.
                        mtBillReturnToPrint.BaseDocPrePaymentECRNum = mtBillReturn.BasePrePaymentECRCheckNum;
                        mtBillReturnToPrint.MTBillReturnList = mtBillReturn.MTList;
                        if (QuataVik.SME.Core.UI.Settings.IsOffline)
                        {
                            mtBillReturnToPrint.MTBillReturnDoc = mtBillReturn;
                        }
                        mtBillReturnToPrint.MTBillReturnECRCheck = printDataSourceMTBillReturn;
                        mtBillReturnToPrint.DocumentType = DocumentTypeSE.MTBillReturn.Value;
                        TradeSettings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>().PrintPreview(mtBillReturnToPrint, PrintMode.PrintDirect, templateCode, CheckPrinterInfo.GetInstance().CheckPrinterName);
                        break;
                    case var type when type == DocumentTypeSE.MTReturnFromCustomer.Value:
                        MTReturnFromCustomerWithECRResponse mtReturnFromCustomerToPrint = new MTReturnFromCustomerWithECRResponse();
                        mtReturnFromCustomerToPrint.DocISN = po.ISN;
                        // As with cash documents, no document is passed, so the check number is
                        // taken from the response sequence.
                        var printDataSourceMTReturnFromCustomer = CreatePrintDataSource<MTReturnFromCustomerBase.MTRetFromCustSpecificationRow>(response, cashRow);
                        GetDepartmentsNameAndTypesOfOperator(printDataSourceMTReturnFromCustomer, cashRow, ecr);
                        CorrectDepartmentsSums(printDataSourceMTReturnFromCustomer);
                        mtReturnFromCustomerToPrint.MTIncomeECRCheck = printDataSourceMTReturnFromCustomer;
                        mtReturnFromCustomerToPrint.DocumentType = DocumentTypeSE.MTReturnFromCustomer.Value;
                        TradeSettings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>().PrintPreview(mtReturnFromCustomerToPrint, PrintMode.PrintDirect, templateCode, CheckPrinterInfo.GetInstance().CheckPrinterName);
                        break;
                    case var type when type == DocumentTypeSE.CashOut.Value:
                        CashOutWithECRResponse cashOutToPrint = new CashOutWithECRResponse();
                        cashOutToPrint.DocISN = po.ISN;
                        var printDataSourceCashOut = CreatePrintDataSource<CashCacheRow>(response, cashRow);
                        GetDepartmentsNameAndTypesOfOperator(printDataSourceCashOut, cashRow, ecr);
                        CorrectDepartmentsSums(printDataSourceCashOut);
                        cashOutToPrint.CashOutECRCheck = printDataSourceCashOut;
                        cashOutToPrint.DocumentType = DocumentTypeSE.CashOut.Value;
                        TradeSettings.ServiceProvider.GetRequiredService<ITemplateSubstitutionService>().PrintPreview(cashOutToPrint, PrintMode.PrintDirect, templateCode, CheckPrinterInfo.GetInstance().CheckPrinterName);
                        break;
                }
            }
            catch (Exception ex)
            {
                QuataVik.SME.Core.UI.MessageBox.Show(ex.Message, $"{QuataVik.SME.Common.Resources.ErrorWord} - {QuataVik.SME.Common.Resources.PrintECRCheck}", MessageBoxButton.OK, MessageBoxImage.Error, MessageBoxResult.OK, owner);
            }
        }

        private static ECRCheckInfo<T> CreatePrintDataSource<T>(QuataVik.ECRConnector.Utilities.PrintReceiptResponse response, CashCacheRow cashRow, TradeDocument po = null)
        {
            // response.time holds Unix milliseconds. It is converted to local time and formatted
            // as day-month-two-digit-year with 24-hour time. Convert.ToInt64 throws if the value
            // is not numeric.
            DateTimeOffset date = DateTimeOffset.FromUnixTimeMilliseconds(Convert.ToInt64(response.time));
            string time = date.LocalDateTime.ToString("dd-MM-yy HH:mm:ss");
            // Receipt sequence numbers are left-padded with zeros to eight characters, e.g. 1234
            // becomes "00001234".
            ECRCheckInfo<T> printDataSourceOut = new ECRCheckInfo<T>
            {
                Address = response.address,
                ChangeSum = response.change,
                ECRSN = response.sn,
                ECRCRN = response.crn,
                FiscalNum = response.fiscal,
                LotteryNum = response.lottery,
                Prize = response.prize,
                ECRCheckNum = response.rseq.ToString().PadLeft(8, '0'),
                CompanyName = response.taxpayer,
                Time = time,
                TaxCode = response.tin,
                Total = response.total,
                EMarksCount = response.emarksCount,
                VerificationNumber = response.verificationNumber
            };
            // For a bill that already has a real check number (not blank and not the "XXXXXXXX"
            // placeholder), that number is kept and the new receipt's sequence becomes
            // PrePaymentECRCheckNum. For example, stored "00000042" with rseq 57 gives check
            // "00000042" and prepayment check "00000057". Otherwise the new sequence is the check
            // number.
            if (po is not null && po.POType == (short)DocumentTypeSE.MTBill)
            {
                if (((MTBill)po).ECRCheckNum != "XXXXXXXX" && !string.IsNullOrWhiteSpace(((MTBill)po).ECRCheckNum))
                {
                    printDataSourceOut.ECRCheckNum = ((MTBill)po).ECRCheckNum;
                    printDataSourceOut.PrePaymentECRCheckNum = response.rseq.ToString().PadLeft(8, '0');
                }
                else
                {
                    printDataSourceOut.ECRCheckNum = response.rseq.ToString().PadLeft(8, '0');
                }
            }

            // Bill returns follow the same rule as bills for keeping an existing check number.
            if (po is not null && po.POType == (short)DocumentTypeSE.MTBillReturn)
            {
                if (((MTBillReturn)po).ECRCheckNum != "XXXXXXXX" && !string.IsNullOrWhiteSpace(((MTBillReturn)po).ECRCheckNum))
                {
                    printDataSourceOut.ECRCheckNum = ((MTBillReturn)po).ECRCheckNum;
                    printDataSourceOut.PrePaymentECRCheckNum = response.rseq.ToString().PadLeft(8, '0');
                }
                else
                {
                    printDataSourceOut.ECRCheckNum = response.rseq.ToString().PadLeft(8, '0');
                }
            }

            // The operator code is copied unparsed. GetDepartmentsNameAndTypesOfOperator later
            // parses it as an integer.
            printDataSourceOut.ECROperator.Code = cashRow.ECROperator;
            return printDataSourceOut;
        }

        /// <summary>
        /// Asks the register once for its cashiers and departments and fills in names and types.
        /// Nothing is filled when there is no ECR or no cashier matches the operator code, and
        /// departments are filled only after a cashier match.
        /// </summary>
        private static void GetDepartmentsNameAndTypesOfOperator<T>(ECRCheckInfo<T> printDataSource, CashCacheRow cashRow, ECR ecr)
        {
            if (ecr is not null)
            {
                QuataVik.ECRConnector.Utilities.GetOperatorsAndDepsResponse opAndDeps = ecr.GetOperatorsAndDeps();
                // int.Parse runs inside the predicate for each cashier. A non-numeric operator
                // code throws FormatException, which the printing method catches. An empty cashier
                // list never evaluates it and simply yields null.
                QuataVik.ECRConnector.Utilities.Cashier cashier = opAndDeps.c.Find(x => x.id == int.Parse(printDataSource.ECROperator.Code));
                if (cashier is not null)
                {
                    printDataSource.ECROperator.Name = cashier.name;
                    FillDepartmentInfo(cashRow.ECRDepWithVAT, opAndDeps, printDataSource.ECRDepWithVAT);
                    FillDepartmentInfo(cashRow.ECRDepWithOutVAT, opAndDeps, printDataSource.ECRDepWithOutVAT);
                }
            }
        }

        private static void FillDepartmentInfo<T>(string departmentCode, QuataVik.ECRConnector.Utilities.GetOperatorsAndDepsResponse response, ECRDepartmentInfo<T> departmentInfo)
        {
            // A blank or non-numeric department code, or one the register does not report, leaves
            // departmentInfo untouched.
            QuataVik.ECRConnector.Utilities.Department department = int.TryParse(departmentCode, out int depCodeId) ? response.d.Find(x => x.id == depCodeId) : null;
            if (department is not null)
            {
                departmentInfo.Code = departmentCode;
                departmentInfo.Name = department.name;
                // The numeric department type is stored as a string so that CorrectDepartmentsSums
                // can compare it against the with-VAT enum value.
                departmentInfo.Type.Code = department.type.ToString();
                departmentInfo.Type.Name = department.DepartmentType;
            }
        }

        /// <summary>
        /// Zeroes the VAT sum of the with-VAT slot unless the register reports that department as
        /// the WithVAT type. Only that slot is checked.
        /// </summary>
        private static void CorrectDepartmentsSums<T>(ECRCheckInfo<T> printDataSource)
        {
            if (printDataSource.ECRDepWithVAT.Type.Code != ((int)QuataVik.ECRConnector.Utilities.DepartmentTypes.WithVAT).ToString())
            {
                printDataSource.ECRDepWithVAT.SummaVAT = Decimal.Zero;
            }
        }

        /// <summary>
        /// Builds a log comment describing the check-number change, then saves only
        /// editedProperties, skipping grids, validation and access checks and without regenerating
        /// entries. count is how many edited properties are named PrePaymentECRCheckNum or
        /// ECRCheckNum. Since matching is by name only, a count of 2 means both were edited.
        /// isPrePayment is true only when the prepayment number is edited on its own.
        /// </summary>
        public static byte[] ChangeDocECRCheckInfo(string checkNum, string errorMessage, Guid isn, List<PropertyWithValue> editedProperties, byte[] docTS, bool edited = false)
        {
            string logComment = "";
            var count = editedProperties.Count(x => x.Name == nameof(MTBillReturn.PrePaymentECRCheckNum) || x.Name == nameof(MTReturnFromCustomerBase.ECRCheckNum));
            var isPrePayment = editedProperties.Any(x => x.Name == nameof(MTBillReturn.PrePaymentECRCheckNum)) && count != 2;
            // The property label names both numbers when count is 2, the prepayment number when
            // only it changed, and the plain check number otherwise.
            var prop = count == 2 ? QuataVik.SME.Common.Resources.ECRCheckNum + ", " + Common.Resources.PrePaymentECRCheckNum : isPrePayment ? Common.Resources.PrePaymentECRCheckNum : QuataVik.SME.Common.Resources.ECRCheckNum;
            // Blank checkNum with an error message gives an ECRError text ending "label -
            // <empty>". Blank without an error gives "label - XXXXXXXX → <empty>". The placeholder
            // gives "label - XXXXXXXX", except for an unedited lone prepayment change, which
            // leaves the comment empty. Any other value gives "label - checkNum".
            if (string.IsNullOrWhiteSpace(checkNum))
            {
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    logComment = string.Format(QuataVik.SME.Common.Resources.ECRError, $"{errorMessage}: {prop} - <{QuataVik.SME.Common.Resources.CompareOpEmpty.ToLower()}>");
                }
                else
                {
                    logComment = $"{prop} - {"XXXXXXXX"} → <{QuataVik.SME.Common.Resources.CompareOpEmpty.ToLower()}>";
                }
            }
            else if (checkNum == "XXXXXXXX")
            {
                if (count == 2 || !isPrePayment || edited)
                {
                    logComment = prop + " - " + "XXXXXXXX";
                }
            }
            else
            {
                logComment = prop + " - " + checkNum;
            }

            if (edited)
            {
                // When edited is true, the comment is prefixed with the change-prepayment or
                // change-check-number caption, chosen by isPrePayment.
                logComment = (isPrePayment ? Common.Resources.ChangePrePaymentECRCheckNum : QuataVik.SME.Common.Resources.ChangeECRCheckNum) + " - " + logComment;
            }

            StoreRequest req = new StoreRequest { IsDataChanged = true, LogComment = logComment, WithoutGrids = true, WithoutValidation = true, WithoutAccessCheck = true, RegenerateEntries = false };
            // Offline, the fields are written to the local database marked NotSent and a fresh
            // timestamp from TimeStamp.NewTS is returned. Online, the current docTS is passed to
            // the document service and its result is returned.
            if (QuataVik.SME.Core.UI.Settings.IsOffline)
            {
                QuataVik.SME.Core.UI.Settings.LocalDBDocumentService.EditFields(isn, editedProperties, req, LocalDBDocumentSyncStateSE.NotSent);
                return TimeStamp.NewTS();
            }
            return QuataVik.SME.Core.UI.Settings.DocumentService.EditFields(isn, editedProperties, req, docTS);
        }

        /// <summary>
        /// Picks the receipt item text according to the setting value. ItemName uses the caption
        /// for goods and the supplied listName for any other item type. A missing group or CPA code
        /// entry, or an unrecognised setting, yields an empty string.
        /// </summary>
        public static string GetItemName(string useInsteadOfItemName, MaterialCacheRow good, string listName)
        {
            string itemName;
            if (useInsteadOfItemName == ECRCheckItemNameSE.ItemName.Value)
            {
                itemName = good.Type == ItemTypesSE.Goods.Value ? good.Caption : listName;
            }
            else if (useInsteadOfItemName == ECRCheckItemNameSE.ItemFullName.Value)
            {
                itemName = good.FullCaption;
            }
            else if (useInsteadOfItemName == ECRCheckItemNameSE.ItemDescr.Value)
            {
                itemName = good.Description;
            }
            else if (useInsteadOfItemName == ECRCheckItemNameSE.GroupName.Value)
            {
                itemName = good.GroupRow?.Caption ?? "";
            }
            else if (useInsteadOfItemName == ECRCheckItemNameSE.CPACaption.Value)
            {
                itemName = TradeSettings.CoreCacheService.CPACode.GetItem(good.CPACode)?.Name ?? "";
            }
            else
            {
                itemName = "";
            }
            return itemName;
        }

        /// <summary>
        /// Returns the item, group or external code according to the setting value, and an empty
        /// string for any unrecognised setting.
        /// </summary>
        public static string GetItemCode(string useInsteadOfItemCode, MaterialCacheRow good)
        {
            if (useInsteadOfItemCode == ECRCheckItemCodeSE.ItemCode.Value)
            {
                return good.MTCode;
            }
            if (useInsteadOfItemCode == ECRCheckItemCodeSE.ItemGroupCode.Value)
            {
                return good.GroupCode;
            }
            if (useInsteadOfItemCode == ECRCheckItemCodeSE.ItemExternalCode.Value)
            {
                return good.ExternalCode;
            }
            return "";
        }
    }
}
