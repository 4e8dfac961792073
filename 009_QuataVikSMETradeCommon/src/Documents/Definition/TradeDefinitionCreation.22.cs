/*
 * Builds the definitions for the reconciliation statement and revaluation documents. Each factory
 * creates a TradeDocDefinition for its DocumentTypeSE and sets document-level options in the
 * object initializer. It then adds field definitions one by one and, for the reconciliation
 * statement, a grid of lines. Every call builds a new object graph, so callers get an independent
 * definition each time.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;
using System;
using System.Collections.Generic;
using CommonResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Trade.Common.Documents.Definition;

public static partial class TradeDefinitionCreation
{
    /// <summary>
    /// Создает описание документа "Акт сверки".
    /// </summary>
    /// <returns>Описание класса документа.</returns>
    public static DocDefinition CreateReconcilationStatement()
    {
        // ChangingActualnessDate is turned off here, unlike the default true in
        // TradeDocDefinition. Drafts are not allowed, and document numbers need not be unique.
        // Both dictionaries use OrdinalIgnoreCase, so a lookup for "docdate" finds the DocDate
        // field.
        var docDefinition = new TradeDocDefinition(DocumentTypeSE.Reconciliation)
        {
            ChangingActualnessDate = false,
            AllowStoreAsDraft = false,
            IsDocNumberUnique = false,
            NextDocNumParamId = 10007,
            HelpId = "Purchases_Documents_SupportingDocuments_ReconciliationStatement",
            IsExchangeable = true,
            RelatedProvidersAccessIds = [UserAccessIdSE.DocumentsJournal.Value, UserAccessIdSE.ReconciliationStatementsJournal.Value],
            AttachmentsTypes = AttachType.File | AttachType.Link,
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
            Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase)
        };

        #region Поля документа
        docDefinition.AddFieldDefinition(new DateFieldDefinition("DocDate", () => CommonResources.DateWord, true, true));
        docDefinition.AddFieldDefinition(new StringFieldDefinition("DocNum", () => CommonResources.DocNumber, 12, true, true));
        // One composite field holds two sub-definitions, PartnerCode and ContractCode. These are
        // set on the group rather than added to the document directly.
        docDefinition.AddFieldDefinition(new PartnerContractGroupDefinition("PartnerContractGroup",
            () => CommonResources.Partner, false)
        {
            PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", () => CommonResources.Partner, false, false, true),
            ContractFieldDefinition = new ContractFieldDefinition("ContractCode", () => CommonResources.Contract, false, false)
        });
        docDefinition.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => CommonResources.Curr, 3, true, true));
        docDefinition.AddFieldDefinition(new DateFieldDefinition("PeriodStart", () => CommonResources.DatePeriod, true, true));
        docDefinition.AddFieldDefinition(new DateFieldDefinition("PeriodEnd", () => "", true, true));
        docDefinition.AddFieldDefinition(new StringFieldDefinition("Comment", () => CommonResources.Comment, 255, false, true));
        docDefinition.AddFieldDefinition(new StringFieldDefinition("Owner", () => CommonResources.DocOwner, 50, false, true));
        #endregion

        #region Грид строк докумендта - Наши расчеты
        // The OurCalcsList grid is filled first but only attached at the end, after the two
        // balance fields, by AddGridDefinition.
        var docLinesGrid = new GridDefinition("OurCalcsList", () => CommonResources.OurCalculations, false, true);

        docLinesGrid.AddFieldDefinition(new DateFieldDefinition("Date", () => CommonResources.DateShort, false, true));
        docLinesGrid.AddFieldDefinition(new StringFieldDefinition("ContractCode", () => CommonResources.Contract, 3, false, true));
        docLinesGrid.AddFieldDefinition(new StringFieldDefinition("BaseDocDescr", () => CommonResources.BaseDoc, 255, false, true));
        docLinesGrid.AddFieldDefinition(new StringFieldDefinition("TransactionComment", () => CommonResources.Comment, 255, false, true));
        // Each line carries separate increase and decrease sums rather than one signed amount.
        docLinesGrid.AddFieldDefinition(new SumFieldDefinition("SummIn", () => Resources.DebtIncrease, false, true, true));
        docLinesGrid.AddFieldDefinition(new SumFieldDefinition("SummOut", () => Resources.DebtDecrease, false, true, true));
        #endregion
        // Opening and closing balances are document-level fields, not grid columns, so they appear
        // once per statement.
        docDefinition.AddFieldDefinition(new SumFieldDefinition("OurStartRem", () => CommonResources.InitRem, false, false, true));
        docDefinition.AddFieldDefinition(new SumFieldDefinition("OurEndRem", () => CommonResources.EndRem, false, false, true));
        docDefinition.AddGridDefinition(docLinesGrid);
        return docDefinition;
    }

    /// <summary>
    /// Creates the revaluation document definition: drafts are allowed, numbers are not unique, no
    /// grid is added, and ChangingActualnessDate keeps its default of true.
    /// </summary>
    public static DocDefinition Revaluation()
    {
        // Six related journal access ids are listed here, against two for the reconciliation
        // statement. Grids is not assigned, unlike in CreateReconcilationStatement.
        var definition = new TradeDocDefinition(DocumentTypeSE.Revaluation)
        {
            AllowStoreAsDraft = true,
            IsDocNumberUnique = false,
            NextDocNumParamId = 129,
            HelpId = "Purchases_Documents_SupportingDocuments_revoluation",
            IsExchangeable = true,
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
            RelatedProvidersAccessIds = [UserAccessIdSE.DocumentsJournal.Value,
                                         UserAccessIdSE.BankOpJournal.Value,
                                         UserAccessIdSE.PartOpJournal.Value,
                                         UserAccessIdSE.CashDocumentsJournal.Value,
                                         UserAccessIdSE.BankDocumentsJournal.Value,
                                         UserAccessIdSE.CashOpJournal.Value]
        };
        definition.AddFieldDefinition(new DateFieldDefinition("DocDate", () => CommonResources.DateWord, true, true));
        definition.AddFieldDefinition(new StringFieldDefinition("DocNum", () => CommonResources.DocNumber, 12, true, true));
        // CurrCode here uses the trade Resources.DocCurr caption. It passes false where the
        // reconciliation statement passes true for the same field.
        definition.AddFieldDefinition(new StringFieldDefinition("CurrCode", () => Resources.DocCurr, 3, false, true));
        definition.AddFieldDefinition(new StringFieldDefinition("Comment", () => CommonResources.Comment, 255, false, true));
        definition.AddFieldDefinition(new StringFieldDefinition("Owner", () => CommonResources.DocOwner, 50, false, true));
        // Three separate boolean fields, for cashes, bank accounts and partners, let each kind be
        // set independently on the document.
        definition.AddFieldDefinition(new BoolFieldDefinition("IsRevalCashes", () => Resources.RevalCashes, false, true));
        definition.AddFieldDefinition(new BoolFieldDefinition("IsRevalBankAccs", () => Resources.RevalBankAccs, false, true));
        definition.AddFieldDefinition(new BoolFieldDefinition("IsRevalPartners", () => Resources.RevalPartners, false, true));
        return definition;
    }
}
