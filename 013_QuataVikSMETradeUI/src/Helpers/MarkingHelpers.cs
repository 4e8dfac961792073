/*
 * Links scanned DataMatrix marking codes to goods and sends them as an electronic marking receipt.
 * IsGoodMarkable tells a document row whether marking applies to a good on a given date.
 * ExtractGTINFromDataMatrix turns a scanned code into a barcode that resolves to a cached
 * material. ExportEMarkReceipts uses that lookup for each code picked in a MarkingSelectWindow,
 * stores an EMarkReceipt document and advances the receipt number parameter. It then sends the
 * rows through the EMarkApiClient and reports the outcome in a toast notification.
 */
using QuataVik.EMarkReceiptClient.Configuration;
using QuataVik.EMarkReceiptClient.Exceptions;
using QuataVik.EMarkReceiptClient.Models;
using QuataVik.EMarkReceiptClient.Services;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.BackgroundWorks;
using QuataVik.SME.Core.UI.StandartWindow;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using System;
using System.Linq;
using System.Windows;

namespace QuataVik.SME.Trade.UI.Helpers
{
    public static class MarkingHelpers
    {
        /// <summary>
        /// Returns true when the row already has marking codes, or when marking is in force and
        /// useMarking is set; isRowMarkable is set only in the second case. Marking is in force
        /// when the material exists, its CPA code entry has a MarkInitDate and docDate is on or
        /// after it. Example: markingListHasValue true with a MarkInitDate later than docDate gives
        /// result true and isRowMarkable false.
        /// </summary>
        public static bool IsGoodMarkable(string itemCode, bool useMarking, bool markingListHasValue, DateOnly docDate, out bool isRowMarkable)
        {
            bool result = false;
            isRowMarkable = false;

            if (markingListHasValue)
                result = true;
            MaterialCacheRow material = TradeSettings.TradeCacheService.Material.GetItem(itemCode, false);
            if (material == null || !(Settings.CoreCacheService.CPACode.GetItem(material.CPACode, false)?.MarkInitDate is DateOnly markInitDate) || docDate < markInitDate)
                return result;


            if (useMarking)
            {
                isRowMarkable = true;
                result = true;
            }

            return result;
        }
        /// <summary>
        /// Takes a 14-character value from the code and returns the material it resolves to in
        /// good. If the code starts with "01" and its first 16 characters are numeric, the 14 after
        /// "01" are used: "0104601234567890…" gives "04601234567890". Otherwise the first 14 are
        /// used. The input needs at least 14 characters, and at least 16 when it starts with "01".
        /// The value is then narrowed with Right to 13, 12 and 8, and looked up at each step until
        /// a material is found.
        /// </summary>
        public static string ExtractGTINFromDataMatrix(string dataMatrixCode, out MaterialCacheRow good)
        {
            string code = (dataMatrixCode.StartsWith("01") && dataMatrixCode[..16].IsNumeric())
                ? dataMatrixCode.Substring(2, 14)
                : dataMatrixCode[..14];

            string code14 = "";
            code = code.Right(13);

            // TryGetItemByBarCode takes code by ref, so the string narrowed next, and returned on
            // success, is whatever the lookup leaves in it.
            good = DocumentHelpers.TryGetItemByBarCode(ref code, out _, out _, out _);
            if (good == null)
            {
                code14 = code;
                code = code.Right(12);
                good = DocumentHelpers.TryGetItemByBarCode(ref code, out _, out _, out _);
                if (good == null)
                {
                    code14 += ", " + code;
                    code = code.Right(8);
                    good = DocumentHelpers.TryGetItemByBarCode(ref code, out _, out _, out _);
                }
            }
            // On failure this returns every tried value joined by ", " for an error message; on
            // success it returns the single matching code. Callers tell the two cases apart by
            // good being null.
            return good is null
                ? code14 += ", " + code
                : code;
        }



        /// <summary>
        /// Lets the user pick marking codes, records them as an EMarkReceipt and prints them
        /// through the configured device. A non-blank storage overrides the default storage.
        /// Nothing is created when the dialog is cancelled, opens in view-only mode or returns no
        /// codes.
        /// </summary>
        public static void ExportEMarkReceipts(Window owner, bool viewMode = false, bool forPOS = false, string storage = "")
        {
            try
            {
                string deviceId = Settings.ParametersService.EMarkReceiptDevice();

                // A blank device parameter stops the export before the dialog opens; the
                // ASException is caught below and handed to ErrorHandler.
                if (string.IsNullOrWhiteSpace(deviceId))
                {
                    throw new ASException(string.Format(Resources.UserFieldIsEmpty,
                        Settings.LoginService.UserName, Resources.EMarkReceiptDevice));
                }

                var markingSelectWindow =
                    new MarkingSelectWindow(owner, viewMode, true, "", "", [], [], default, forPOS: forPOS);

                if (markingSelectWindow.ShowDialog().Value && !markingSelectWindow.IsViewOnlyMode)
                {
                    if (!markingSelectWindow.MarkingList.Any()) return;
                    EMarkReceipt document = Settings.DocumentService.Create<EMarkReceipt>(DocumentTypeSE.EMarkReceipt.Value);
                    document.DocDate = Settings.HostingEnvironment.CurrentDate;
                    document.DocNum = Settings.ParametersService.NextEMarkReceiptDoc();
                    document.Owner = Settings.LoginService.UserName;
                    document.OwnerID = Settings.LoginService.UserId;
                    document.Storage = !string.IsNullOrWhiteSpace(storage) ? storage : Settings.ParametersService.DefaultStorage();
                    int rowId = 0;
                    // создадим строки документа
                    foreach (string code in markingSelectWindow.MarkingList.Select(r => r.Marking).ToList())
                    {
                        var gtin = ExtractGTINFromDataMatrix(code, out var good);
                        if (good is null)
                        {
                            // An unresolved code stops the whole export before anything is stored;
                            // the message lists every barcode that was tried.
                            throw new ASException(string.Format(SME.Common.Resources.CodeNotExistDir, gtin, SME.Common.Resources.BarCodes));
                        }
                        // Called only for its unitCode output, which fills UnitCode and, through
                        // the QntUnit cache, UnitBrief.
                        TradeSettings.TradeCacheService.Material.GetItemByBarCode(gtin, out string unitCode);
                        // Barcode repeats the 14-character extraction on the raw code instead of
                        // using the narrowed gtin.
                        var eMarkReceiptSpecificationRow = new EMarkReceipt.EMarkReceiptSpecificationRow
                        {
                            Barcode = code.StartsWith("01") && code[..16].IsNumeric()
                                ? code.Substring(2, 14)
                                : code[..14],
                            Id = good.Id,
                            Code = good.MTCode,
                            Name = good.Caption,
                            UnitCode = unitCode,
                            UnitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(unitCode, true).Brief,
                            CPACode = good.CPACode,
                            MarkingList = [code],
                            RowId = rowId
                        };
                        eMarkReceiptSpecificationRow.Quantity = eMarkReceiptSpecificationRow.MarkingList.Count;
                        document.MTList.Add(eMarkReceiptSpecificationRow);
                        rowId++;
                    }

                    document.MaxRowId = rowId;
                    // создадим документ
                    Settings.DocumentService.Store(document, new StoreRequest { WithoutAccessCheck = true }, null);
                    // The number parameter advances only after Store returns, so a Store that
                    // throws does not use up a number.
                    Settings.ParametersService.NextEMarkReceiptDoc_set(document.DocNum.NextDocNum(12));

                    var device = Settings.DirectoryService.Load<EMarkReceiptApp>(DirectoryTypeSE.EMarkReceipt.Value, deviceId);
                    var client = new EMarkApiClient(new EMarkOptions
                    {
                        Token = device.Token,
                        RefreshToken = device.RefreshToken,
                        CRN = device.CRN,
                        Datamatrix_file_id = device.DeviceId
                    });

                    var request = new PrintRequest()
                    {
                        receipt = [],
                    };
                    foreach (var documentRow in document.MTList)
                    {
                        request.receipt.Add(new EMarkReceiptItem()
                        {
                            gtin = documentRow.Barcode,
                            product_name = documentRow.Name,
                            measurement_unit = documentRow.UnitBrief,
                            quantity = Convert.ToInt32(documentRow.Quantity),
                            tnved = documentRow.CPACode,
                            emarks = documentRow.MarkingList.ToList()
                        });
                    }
                    var response = client.Print(request);

                    var notificationViewModel = new ToastNotificationViewModel
                    {
                        Caption = Resources.EMarkReceiptDoc,
                        HistoryItem = new HistoryItem(HistoryItem.ItemCategory.Common)
                    };
                    notificationViewModel.HistoryItem.Description = notificationViewModel.Caption;
                    // The document is already stored at this point. On success the receipt id is
                    // written to its EMarkReceiptNumber field with a log comment; on failure the
                    // document keeps no receipt number and the toast shows its DocNum.
                    if (response.succeed)
                    {
                        Settings.DocumentService.EditFields(document.ISN,
                        [
                            new() { Name = "EMarkReceiptNumber", Value = $"{response.receipt_id}" }
                        ],
                            new StoreRequest { WithoutAccessCheck = true, LogComment = SME.Common.Resources.VatExport + " " + Resources.EMarkReceiptApp + " - N " + response.receipt_id });

                        notificationViewModel.Text = SME.Common.Resources.OperationSucceeded + Environment.NewLine +
                                                     Resources.EMarkReceiptNumber + response.receipt_id;

                        notificationViewModel.Image = ImageService.GetImage("eMarkAccept_32.svg", false);
                        notificationViewModel.HistoryItem.Icon = "eMarkAccept_16.svg";
                    }
                    else
                    {
                        notificationViewModel.Text = SME.Common.Resources.OperationNotSucceededTryAgain + Environment.NewLine +
                                              SME.Common.Resources.DocNumberShort + " " + document.DocNum;
                        notificationViewModel.Image = ImageService.GetImage("eMarkError_32.svg", false);
                        notificationViewModel.HistoryItem.Icon = "eMarkError_16.svg";
                    }
                    notificationViewModel.HistoryItem.Details = notificationViewModel.Text;
                    Settings.HostingEnvironment.ShowNotificationAsync(notificationViewModel);
                }
            }
            catch (Exception exception)
            {
                // An EMarkApiException is rethrown to the caller as ASException instead of going
                // to ErrorHandler. Every other exception, including the ASExceptions thrown above,
                // is reported through ErrorHandler.
                if (exception is EMarkApiException eMarkApiException) throw new ASException(eMarkApiException.Message);
                Settings.ErrorHandler(exception, true);
            }
        }
    }
}
