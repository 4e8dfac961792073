/*
 * Builds the readable description text for a document and tests whether a document type is one of
 * a fixed set of MT types. The text is put together from the type caption, number, date, sum,
 * order number and receipt number, with the layout chosen by DocumentDescriptionMode.
 */
using System.Text;
using QuataVik.SME.Common.Extensions;
using static QuataVik.SME.Common.Constants.Common;

namespace QuataVik.SME.Trade.Common.Helpers;


public class DocumentHelpers
{
    ///<summary>
    /// Դոկումենտի Նկարագրություն դաշտի տեքստի ստեղծում
    /// Mode - ի արժեքը դոկումենտի նկարագրության դաշտը լրացման ձևաչափն է ըստ <see cref="DocumentDescriptionMode"/>
    ///</summary>
    public static string ConfigureDocumentDescription(DocumentDescriptionMode mode, string decodedDocType,
        string docNumber, DateOnly docDate, decimal summ = 0, int orderNum = 0, string ecrCheckNum = "")
    {
        StringBuilder sb = new();

        // CashOut keeps everything on one line: the order caption and number, the type, then N and
        // the number, the date and the sum, separated by commas.
        if (mode == DocumentDescriptionMode.CashOut)
        {
            sb.Append($"{SME.Common.Resources.OrderNumber}  {orderNum}");
            sb.Append($", {decodedDocType} ");
        }

        if (mode == DocumentDescriptionMode.CashIn)
        {
            // CashIn puts the order number on its own line. The type, number and date follow on
            // the next line, and the sum goes on a third line.
            sb.AppendLine($"{SME.Common.Resources.OrderNumber}  {orderNum}");
        }

        if (mode == DocumentDescriptionMode.Default ||
            mode == DocumentDescriptionMode.CashIn ||
            mode == DocumentDescriptionMode.CashRegister)
        {
            sb.Append(decodedDocType + " ");
        }

        // docNumber must not be null because Trim is called on it; only its surrounding whitespace
        // is dropped.
        sb.Append($"N {docNumber.Trim()}");

        // Default mode never shows a date. In every other mode, DateOnly.MinValue means the date
        // is left out.
        if (mode != DocumentDescriptionMode.Default && docDate != DateOnly.MinValue)
        {
            sb.Append($", {SME.Common.Resources.DateShort}  {docDate.FormatDDMMYY()}");
        }

        if (mode == DocumentDescriptionMode.CashIn)
        {
            sb.Append($"{Environment.NewLine}" +
                $"{Resources.SummaLowerCase}  {summ.CurrencyFormat()}");
        }

        if (mode == DocumentDescriptionMode.CashOut)
        {
            sb.Append($", {Resources.SummaLowerCase}  {summ.CurrencyFormat()}");
        }

        if (mode == DocumentDescriptionMode.CashRegister && !string.IsNullOrWhiteSpace(ecrCheckNum))
        {
            sb.Append($", {SME.Common.Resources.ECRCheckNum} {ecrCheckNum}");
        }

        return sb.ToString();
    }

    /// <summary>
    /// Casts the smart enum to its short value and checks it against eight MT document types; any
    /// other type returns false.
    /// </summary>
    public static bool IsMTPartyDoc(SmartEnums.DocumentTypeSE docType)
    {
        return ((short)docType).InList
        (
            SmartEnums.DocumentTypeSE.MTIncome.Value,
            SmartEnums.DocumentTypeSE.MTIncomeRetail.Value,
            SmartEnums.DocumentTypeSE.MTIncomeImport.Value,
            SmartEnums.DocumentTypeSE.MTIncomeRem.Value,
            SmartEnums.DocumentTypeSE.MTComplectation.Value,
            SmartEnums.DocumentTypeSE.MTDeComplectation.Value,
            SmartEnums.DocumentTypeSE.MTRevaluation.Value,
            SmartEnums.DocumentTypeSE.MTReturnFromCustomer.Value
        );
    }
}
