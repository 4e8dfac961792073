/*
 * Static helpers that connect the trade UI's documents, cached directories and WPF controls. A
 * scanned barcode is resolved in two stages. First the weight-item and piece-item formats try to
 * pull a material code and quantity out of the string. If that finds no weight item, the whole
 * string is looked up as a plain barcode in the material cache. Card numbers resolve to a partner
 * contract or, failing that, an employee, and a separate check tests card codes against prefixes
 * and length. Other helpers build document captions, pick a free material code, style a document
 * grid, list goods, open a prefilled payment order, create a good from a barcode record and format
 * a negative-stock message.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using QuataVik.Cloud.Client.PRIVIDEX;
using QuataVik.SME.Common;
using static QuataVik.SME.Common.Constants.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Documents;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.PersistableObject;
using QuataVik.SME.Core.UI.Services;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Trade.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;
using QuataVik.SME.Trade.Common.Models.Directories;
using QuataVik.SME.Trade.Common.Models.Documents;
using QuataVik.SME.Trade.Common.Parameters;
using QuataVik.SME.Trade.Common.SmartEnums;
using QuataVik.SME.Trade.UI.CustomUIElements.UserControls;
using QuataVik.SME.Trade.UI.Directory;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.Themes;
using DevExpress.Xpf.Utils.Themes;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Document = QuataVik.SME.Common.Models.Documents.Document;
using DirectoryTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DirectoryTypeSE;
using DocumentTypeSE = QuataVik.SME.Trade.Common.SmartEnums.DocumentTypeSE;

namespace QuataVik.SME.Trade.UI.Helpers
{
    public class DocumentHelpers
    {
        /// <summary>
        /// Returns an empty string for a null document. Otherwise it resolves the definition
        /// registered for the document's POType and passes the definition's caption, the number,
        /// date, amount (Summ cast to decimal) and order number, plus the optional receipt number,
        /// to the shared formatter, which applies the chosen mode.
        /// </summary>
        public static string GetDocumentDescription(TradeDocument doc, DocumentDescriptionMode mode = DocumentDescriptionMode.Default, string ecrCheckNum = "")
        {
            if (doc == null)
            {
                return string.Empty;
            }

            DefinitionMappingsService.TryResolveDocumentDefinition(doc.POType, out var docDefinition);
            return Common.Helpers.DocumentHelpers.ConfigureDocumentDescription(mode, docDefinition.Caption, doc.DocNum, doc.DocDate, (decimal)doc.Summ, doc.DocOrderNum, ecrCheckNum);
        }

        /// <summary>
        /// barCode is passed by ref because it is overwritten with the extracted material code when
        /// an embedded-code match succeeds, so the caller sees the code that was actually found.
        /// qty starts at 1 and carries the quantity encoded in weight or piece barcodes. unitCode
        /// and unitBrief describe the unit of the matched barcode entry.
        /// </summary>
        public static MaterialCacheRow TryGetItemByBarCode(ref string barCode, out decimal qty, out string unitCode, out string unitBrief)
        {
            unitCode = string.Empty;
            unitBrief = string.Empty;

            string mtCode = String.Empty;
            qty = 1;
            MaterialCacheRow item = null;

            // The weight format is tested before the piece format, so a barcode valid for both is
            // read as a weight item.
            if (WeightItemInfo.GetInstance().IsValidBarCode(barCode))
            {
                qty = WeightItemInfo.GetInstance().GetQuantity(barCode);
                mtCode = WeightItemInfo.GetInstance().GetCode(barCode);
            }
            else if (PieceItemInfo.GetInstance().IsValidBarCode(barCode))
            {
                qty = PieceItemInfo.GetInstance().GetQuantity(barCode);
                mtCode = PieceItemInfo.GetInstance().GetCode(barCode);
            }

            if (!string.IsNullOrWhiteSpace(mtCode))
            {
                // checkForWeighted is true for both formats, so even a code taken from a piece
                // barcode is accepted only if it resolves to an item marked IsWeight. Otherwise
                // the full barcode is tried below.
                item = GetItemByBarCodeDependingOnWeightedFlag(true, mtCode, out unitCode, out unitBrief);
            }

            if (item != null)
            {
                barCode = mtCode;
                return item;
            }
            // This reset stops a quantity read from a format match that found no weight item from
            // leaking into the plain lookup. For example, a weight barcode whose extracted code is
            // unknown still comes back with qty 1.
            qty = 1;
            return GetItemByBarCodeDependingOnWeightedFlag(false, barCode, out unitCode, out unitBrief);
        }

        /// <summary>
        /// The material cache lookup also yields the unit code of the matched barcode, and the
        /// unit's short name is then read from the unit cache. With checkForWeighted set, a found
        /// item that is not a weight item becomes null, but unitCode and unitBrief keep the values
        /// already filled in.
        /// </summary>
        private static MaterialCacheRow GetItemByBarCodeDependingOnWeightedFlag(bool checkForWeighted, string barCode, out string unitCode, out string unitBrief)
        {
            unitCode = string.Empty;
            unitBrief = string.Empty;
            var item = TradeSettings.TradeCacheService.Material.GetItemByBarCode(barCode, out unitCode);

            if (item != null)
            {
                unitBrief = TradeSettings.TradeCacheService.QntUnit.GetItem(unitCode).Brief;               
                if (checkForWeighted)
                {
                    return !item.IsWeight ? null : item;
                }                
            }
            return item;
        }

        /// <summary>
        /// With no prefixes configured, only the optional exact-length check applies. Otherwise the
        /// code must pass the length check when it is enabled and start with one of the prefixes.
        /// Prefixes are separated by "||", with empty entries dropped. For example, prefixes
        /// "12||34" with length 6 accept "123456" but reject "12345" (wrong length) and "561234"
        /// (no prefix).
        /// </summary>
        public static bool IsValidPartnerEmployeeCardCode(string partnerEmployeeCardCode, string partnerEmployeeCardCodePrefixes, bool usePartnerCardCodeLenght, int partnerCardCodeLenght)
        {
            if (string.IsNullOrWhiteSpace(partnerEmployeeCardCodePrefixes))
            {
                if (usePartnerCardCodeLenght && partnerCardCodeLenght != partnerEmployeeCardCode.Length)
                {
                    return false;
                }

                return true;
            }

            if (!usePartnerCardCodeLenght || partnerCardCodeLenght == partnerEmployeeCardCode.Length)
            {
                var prefixes = partnerEmployeeCardCodePrefixes.Split(new[] {"||"}, StringSplitOptions.RemoveEmptyEntries);

                foreach (var prefix in prefixes)
                {
                    if (partnerEmployeeCardCode.StartsWith(prefix))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Tries the card first as a partner discount card, then as an employee card, filling
        /// whichever output matches and leaving the others null. A blank card number returns true
        /// with all outputs null. When neither lookup matches, it throws ASException unless
        /// hideExceptions is set, in which case it returns false.
        /// </summary>
        public static bool GetPartnerEmployeeDataByBarCode(string cardNumber, out PartnerCacheRow partnerCacheRow, out PartnerCacheRow.ContractRow partnerContract, out EmployeeCacheRow employee, string currCode = null, bool hideExceptions = false)
        {
            partnerCacheRow = null;
            partnerContract = null;
            employee = null;

            if (!string.IsNullOrWhiteSpace(cardNumber))
            {
                partnerContract = TradeSettings.TradeCacheService.Partner.GetContractByDiscountCard(cardNumber, out partnerCacheRow);

                if (partnerContract == null)
                {
                    employee = TradeSettings.TradeCacheService.Employee.GetEmployeeByCard(cardNumber);
                    if (employee == null)
                    {
                        if (!hideExceptions)
                        {
                            throw new ASException(string.Format(Common.Resources.ValidCardNotExist, cardNumber));
                        }
                                                
                        return false;
                    }
                }
                else if (!string.IsNullOrWhiteSpace(currCode) && partnerContract.CurrCode != currCode)
                {
                    // A currency mismatch on a partner card throws whatever hideExceptions says.
                    // The check is skipped when currCode is null or blank.
                    throw new ASException(string.Format(Common.Resources.CardCurrCodeIsInvalid, cardNumber, partnerContract.CurrCode));
                }
            }

            return true;
        }

        /// <summary>
        /// Starts from the number proposed by the parameters service. While the material cache
        /// already holds that code, it advances with NextDocNum(20), for at most 100 steps, and
        /// then returns the last candidate reached.
        /// </summary>
        public static string GetNextMaterialCode()
        {
            var mtDocNum = Settings.ParametersService.NextMaterial();

            for (int attemptsLeft = 100; TradeSettings.TradeCacheService.Material.GetItem(mtDocNum) != null && attemptsLeft > 0; attemptsLeft--)
            {
                mtDocNum = mtDocNum.NextDocNum(20);
            }

            return mtDocNum;
        }

        /// <summary>
        /// Replaces the table view's data-presenter template, independently of theme, with a border
        /// drawn over an unstretched, bottom-aligned background image that wraps the usual content
        /// presenter. It also adds a row-style trigger. ResourceDictionary.Add throws on a
        /// duplicate key, so this can run only once per grid.
        /// </summary>
        public static void ShowASInfoInGrid(DocumentGridControl gridControl)
        {
            ControlTemplate grdControlTemplate = new ControlTemplate(typeof(DataPresenter));
            FrameworkElementFactory elementFactory = new FrameworkElementFactory(typeof(Border), "Border");
            elementFactory.SetValue(Border.BackgroundProperty, new ImageBrush(ImageService.GetImage("Bill_Background_AM.svg")) { Stretch = Stretch.None, AlignmentY = AlignmentY.Bottom });
            elementFactory.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            grdControlTemplate.VisualTree = elementFactory;
            TableViewThemeKeyExtension exceptionKey = new TableViewThemeKeyExtension()
            {
                IsThemeIndependent = true,
                ResourceKey = TableViewThemeKeys.DataPresenterTemplate
            };
            gridControl.Grid.Resources.Add(exceptionKey, grdControlTemplate);            

            // The tinted background applies only when both conditions hold: SelectionState is
            // "None" and HasValidationError on the binding source is true.
            var trigger = new MultiDataTrigger();
            var condition1 = new Condition
            {
                Binding = new Binding("SelectionState"),
                Value = "None"
            };

            var condition2 = new Condition
            {
                Binding = new Binding { Path = new PropertyPath(BaseEdit.HasValidationErrorProperty) },
                Value = true
            };
            trigger.Conditions.Add(condition1);
            trigger.Conditions.Add(condition2);

            // The colour is chosen from Settings.IsDarkTheme once, when the setter is built, so it
            // does not follow later theme changes.
            var setter = new Setter
            {
                Property = Control.BackgroundProperty,
                Value = Settings.IsDarkTheme ? (Brush)new BrushConverter().ConvertFromString("#FF5C514D") : (Brush)new BrushConverter().ConvertFromString("#FFD9D9")
            };              

            trigger.Setters.Add(setter);
            // The trigger is appended to the view's existing RowStyle, so a row style must already
            // be assigned to the view before this call.
            gridControl.View.RowStyle.Triggers.Add(trigger);
        }

        /// <summary>
        /// Builds one row per cached material whose Type equals the good type, copying id, code,
        /// name, unit and alternative unit. BarCode is left null and each row starts with quantity
        /// 1.
        /// </summary>
        public static List<TerminalRow> GetSourceList()
        {
            int qty = 1;
            var terminalRows = new List<TerminalRow>();
            var materialList = TradeSettings.TradeCacheService.Material.GetList(x => x.Type == GoodsTypesSE.Good.Value);
            foreach (var item in materialList)
            {
                var terminalRow = new TerminalRow()
                {
                    Id = item.Id,
                    Code = item.MTCode,
                    Name = item.Caption,
                    Unit = item.Unit,
                    AlternativeUnit = item.AltUnit,
                    BarCode = null,
                    Quantity = qty
                };
                terminalRows.Add(terminalRow);
            }
            return terminalRows;
        }

        /// <summary>
        /// Opens a new payment order, shown without blocking, prefilled for a fixed receiver
        /// identified by tax code. The amount is the login service's next contract payment and the
        /// purpose is the login key. When the cloud returns payment details, they supply the
        /// receiver's account and name. The return value is always true, boxed as object.
        /// </summary>
        public static object CreatePaymentOrderDoc()
        {
            var docEditor = Settings.DocumentService.Create<PayOrder>((short)DocumentTypeSE.PayOrd);
            docEditor.DocDate = Settings.HostingEnvironment.CurrentDate;
            docEditor.CurrCode = "AMD";
            docEditor.Summ = Settings.LoginService.ContractNexPayment;
            docEditor.SummNCC = docEditor.Summ;
            docEditor.PartnerContractGroup.SummaPart = 0M;
            docEditor.ReceiverTaxCode = "00807555";
            docEditor.ReceiverLegalStatus = ReceiverLegalStatusTypeSE.LegalEntity.Value;
            docEditor.PaymentAim = Settings.LoginService.Key;

            using (Cloud.Client.CloudClient cloudClient = Settings.CloudClient as Cloud.Client.CloudClient)
            {
                PaymentDetails paymentDetails = cloudClient.PRIVIDEX.GetPaymentDetails(1);
                if (paymentDetails != null)
                {
                    docEditor.ReceiverSettlAcc = paymentDetails.BankAccount;
                    docEditor.ReceiverName = paymentDetails.CompanyName;
                }
            }
            // The cached partner with the same tax code, if there is one, supplies the partner
            // code and id. Its default contract, if present, supplies the contract code.
            var partner = TradeSettings.TradeCacheService.Partner.GetPartnersByTaxCode("00807555").FirstOrDefault();
            if (partner != null)
            {
                docEditor.PartnerContractGroup.PartnerCode = partner.PartCode;
                docEditor.PartnerID = partner.Id;
                var partnerContract = TradeSettings.TradeCacheService.Partner.GetDefaultContract(partner);
                if (partnerContract != null)
                {
                    docEditor.PartnerContractGroup.ContractCode = partnerContract.Contract;
                }
            }

            Settings.DocumentService.CreateWindow(docEditor).Show();

            return true;
        }

        /// <summary>
        /// Fetches a product record for the barcode and prefills a new Good from it. The user then
        /// completes the good in the simple or full editor, depending on the GoodAddSimpleMode
        /// parameter. Returns the saved good's code when the dialog is confirmed, otherwise an
        /// empty string.
        /// </summary>
        public static string CreateNewGoodFromUnitedProdAndAddInDoc(string barcode, Window owner)
        {
            var barCode = string.Empty;
            try
            {
                var logRow = BarcodeFromb2bCloudDialogWindow.GetGoodFromBarCode(barcode);

                if (logRow != null)
                {
                    POWindow<Good> window;
                    if (Settings.ParametersService.GoodAddSimpleMode())
                    {
                        window = new GoodDocumentSimpleWindow();
                    }
                    else
                    {
                        window = new GoodDocumentWindow();
                    }
                    
                    var good = Settings.DirectoryService.Create<Good>((short)DirectoryTypeSE.Goods);
                    window.Owner = owner;
                    good.Name = logRow.Name;
                    good.FullName = logRow.FullName;
                    // The unit and alternative unit both start as "001", and the good is created
                    // as a non-weight item.
                    good.Unit = "001";
                    good.AltUnit = good.Unit;
                    good.CPACode = logRow.CPACode;
                    good.VAT = logRow.IsVatTaxable;
                    good.IsWeight = false;
                    good.BarCode = logRow.Barcode;
                    window.PO = good;

                    // The code is read from window.PO after the dialog closes, so it is the
                    // editor's object, not the local good, that supplies the result.
                    if (window.ShowDialog().Value)
                    {
                        barCode = window.PO.Code;
                    }
                }
                else
                {
                    // This exception, like any other failure in the block, is handed to the error
                    // handler below instead of propagating. Callers therefore see only the empty
                    // result.
                    throw new ASException(QuataVik.SME.Common.Resources.ProductWithBarCodeDoesNotExistInB2B);
                }
            }
            catch (Exception ex)
            {
                Settings.ErrorHandler(ex, true);
            }
            return barCode;
        }

        /// <summary>
        /// Formats the negative-stock message with the quantity, storage, material code and date in
        /// day-month-year form. A line about substitutions is appended only when both flags are
        /// true and the cache reports a substitution for the material. The cache is not queried
        /// unless both flags are set.
        /// </summary>
        public static string FormNegativeQuantityMessage(decimal quantity, string storage, string mtCode, DateOnly docDate, bool checkSubstitutions, bool enableSubstitudedItemsParam)
        {
            string message = string.Format(Common.Resources.MTEgineInavidNegativeQTY, quantity, storage, mtCode, docDate.FormatDDMMYY());
            if(checkSubstitutions && enableSubstitudedItemsParam && TradeSettings.TradeCacheService.Material.HasSubstitution(mtCode))
            {
                message = $"{message}{System.Environment.NewLine}{Common.Resources.SubstitutionsExists}";
            }
            return message;
        }


    }
}
