/*
 * Builds the document definitions for three trade document types: PartnerRemCorrect,
 * PartnerRemMove and PartnersGroupRevaluation. Each factory follows the same order of steps. It
 * constructs a TradeDocDefinition for a DocumentTypeSE value and sets its flags and a
 * case-insensitive Fields dictionary. It then assigns the same three related access ids and adds
 * its fields one by one through AddFieldDefinition. The revaluation factory also builds a
 * GridDefinition with its own column fields and attaches it with AddGridDefinition.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Documents.Definition;

public static partial class TradeDefinitionCreation
{
    /// <summary>
    /// Returns a new TradeDocDefinition on every call, so each caller can change its copy without
    /// affecting other callers.
    /// </summary>
    public static QuataVik.SME.Common.Documents.DocDefinition PartnerRemCorrect()
    {
        // Fields uses StringComparer.OrdinalIgnoreCase, so keys such as "docnum" and "DocNum" are
        // treated as the same entry.
        TradeDocDefinition definition = new(DocumentTypeSE.PartnerRemCorrect)
        {
            AllowStoreAsDraft = true,
            IsDocNumberUnique = false,
            NextDocNumParamId = 123,
            HelpId = "Purchases_Documents_SupportingDocuments_Partnerdebtrevision",
            IsExchangeable = true,
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase)
        };
        // This set is the same in all three factories, so a change to it has to be repeated in
        // each of them.
        definition.RelatedProvidersAccessIds = new HashSet<short>
        {
            UserAccessIdSE.DocumentsJournal,
            UserAccessIdSE.PartOpJournal,
            UserAccessIdSE.PartRepCard
        };

        // Each caption is passed as a delegate, so the text is read from Resources whenever the
        // delegate runs and not when the definition is built.
        definition.AddFieldDefinition(new DateFieldDefinition(
            name: "DocDate",
            captionDelegate: () => QuataVik.SME.Common.Resources.DateWord));

        // The length arguments in this file are 3 for currency codes, 12 for DocNum, 50 for names
        // and Owner, and 255 for Comment.
        definition.AddFieldDefinition(new StringFieldDefinition(
            name: "DocNum",
            captionDelegate: () => QuataVik.SME.Common.Resources.DocNumber,
            length: 12));

        definition.AddFieldDefinition(new ExchangeRateFieldDefinition(
            name: "ExchangeRate",
            captionDelegate: () => QuataVik.SME.Common.Resources.ExchangeRateShort));

        // The group holds a nested partner field and contract field. Here the last contract
        // argument is true, while both groups in PartnerRemMove pass false.
        definition.AddFieldDefinition(new PartnerContractGroupDefinition("PartnerContractGroup", () => QuataVik.SME.Common.Resources.Partner, false)
        {
            PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", () => QuataVik.SME.Common.Resources.Partner, false, false, true),
            ContractFieldDefinition = new ContractFieldDefinition("ContractCode", () => QuataVik.SME.Common.Resources.Contract, false, true)
        });

        definition.AddFieldDefinition(new SumFieldDefinition(
            name: "Summ",
            captionDelegate: () => QuataVik.SME.Common.Resources.Summa));

        // Resources is unqualified here, so C# looks it up from this namespace outward before it
        // uses the using directives. It may therefore be a different class from the fully
        // qualified QuataVik.SME.Common.Resources.
        definition.AddFieldDefinition(new SumFieldDefinition(
            name: "SummNCC",
            captionDelegate: () => Resources.SumNCC));

        definition.AddFieldDefinition(new StringFieldDefinition(
            name: "CurrCode",
            captionDelegate: () => QuataVik.SME.Common.Resources.Curr,
            length: 3));

        definition.AddFieldDefinition(new StringFieldDefinition(
            name: "Comment",
            captionDelegate: () => QuataVik.SME.Common.Resources.Comment,
            length: 255));

        definition.AddFieldDefinition(new StringFieldDefinition(
            name: "Owner",
            captionDelegate: () => QuataVik.SME.Common.Resources.DocOwner,
            length: 50));

        return definition;
    }

    /// <summary>
    /// Mirrors PartnerRemCorrect but uses its own NextDocNumParamId and HelpId, and it adds a
    /// second partner/contract group and a second currency code.
    /// </summary>
    public static QuataVik.SME.Common.Documents.DocDefinition PartnerRemMove()
    {
        // The target-typed new() takes its dictionary type from the Fields property and still
        // receives the case-insensitive comparer.
        TradeDocDefinition definition = new(DocumentTypeSE.PartnerRemMove)
        {
            AllowStoreAsDraft = true,
            IsDocNumberUnique = false,
            NextDocNumParamId = 341,
            HelpId = "Purchases_Documents_SupportingDocuments_PartnerDebtMove",
            IsExchangeable = true,
            Fields = new(StringComparer.OrdinalIgnoreCase)
        };
        definition.RelatedProvidersAccessIds = new HashSet<short>
        {
            UserAccessIdSE.DocumentsJournal,
            UserAccessIdSE.PartOpJournal,
            UserAccessIdSE.PartRepCard
        };

        definition.AddFieldDefinition(new DateFieldDefinition(
            name: "DocDate",
            captionDelegate: () => QuataVik.SME.Common.Resources.DateWord));

        definition.AddFieldDefinition(new StringFieldDefinition(
            name: "DocNum",
            captionDelegate: () => QuataVik.SME.Common.Resources.DocNumber,
            length: 12));

        definition.AddFieldDefinition(new ExchangeRateFieldDefinition(
            name: "ExchangeRate",
            captionDelegate: () => QuataVik.SME.Common.Resources.ExchangeRateShort));

        // The first group's contract field passes false as its last argument, whereas
        // PartnerRemCorrect passes true.
        definition.AddFieldDefinition(new PartnerContractGroupDefinition("PartnerContractGroup", () => QuataVik.SME.Common.Resources.Partner, false)
        {
            PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", () => QuataVik.SME.Common.Resources.Partner, false, false, true),
            ContractFieldDefinition = new ContractFieldDefinition("ContractCode", () => QuataVik.SME.Common.Resources.Contract, false, false)
        });
        // The group name CorrPartnerContractGroup tells this group apart from the first one. Its
        // nested fields reuse the names "PartnerCode" and "ContractCode".
        definition.AddFieldDefinition(new PartnerContractGroupDefinition("CorrPartnerContractGroup", () => QuataVik.SME.Common.Resources.Partner, false)
        {
            PartnerFieldDefinition = new PartnerFieldDefinition("PartnerCode", () => QuataVik.SME.Common.Resources.Partner, false, false, true),
            ContractFieldDefinition = new ContractFieldDefinition("ContractCode", () => QuataVik.SME.Common.Resources.Contract, false, false)
        });

        definition.AddFieldDefinition(new SumFieldDefinition(
            name: "Summ",
            captionDelegate: () => QuataVik.SME.Common.Resources.Summa));

        definition.AddFieldDefinition(new SumFieldDefinition(
            name: "SummNCC",
            captionDelegate: () => Resources.SumNCC));

        definition.AddFieldDefinition(new StringFieldDefinition(
            name: "Comment",
            captionDelegate: () => QuataVik.SME.Common.Resources.Comment,
            length: 255));

        definition.AddFieldDefinition(new StringFieldDefinition(
            name: "Owner",
            captionDelegate: () => QuataVik.SME.Common.Resources.DocOwner,
            length: 50));

        definition.AddFieldDefinition(new StringFieldDefinition(
            name: "CurrCode",
            captionDelegate: () => QuataVik.SME.Common.Resources.Curr,
            length: 3));

        // Pairs with CorrPartnerContractGroup in the same way that CurrCode pairs with
        // PartnerContractGroup, and it reuses the Curr caption.
        definition.AddFieldDefinition(new StringFieldDefinition(
            name: "CorrCurrCode",
            captionDelegate: () => QuataVik.SME.Common.Resources.Curr,
            length: 3));


        return definition;

    }

    /// <summary>
    /// The only factory here that adds a grid. It also initializes Grids, which the other two
    /// factories never set.
    /// </summary>
    public static QuataVik.SME.Common.Documents.DocDefinition CreatePartnersGroupRevaluation()
    {
        // There are no partner, sum or currency fields at header level, because those values are
        // defined as columns of the grid below.
        var result = new TradeDocDefinition(DocumentTypeSE.PartnersGroupRevaluation)
        {
            AllowStoreAsDraft = true,
            IsDocNumberUnique = false,
            NextDocNumParamId = 202,
            HelpId = "Purchases_Documents_SupportingDocuments_parntersGroupRevaluation",
            Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),
            Fields = new(StringComparer.OrdinalIgnoreCase),
            IsExchangeable = true
        };
        result.RelatedProvidersAccessIds = new HashSet<short>
        {
            UserAccessIdSE.DocumentsJournal,
            UserAccessIdSE.PartOpJournal,
            UserAccessIdSE.PartRepCard
        };

        result.AddFieldDefinition(new DateFieldDefinition(
            name: "DocDate",
            captionDelegate: () => QuataVik.SME.Common.Resources.DateWord));

        result.AddFieldDefinition(new StringFieldDefinition(
            name: "DocNum",
            captionDelegate: () => QuataVik.SME.Common.Resources.DocNumber,
            length: 12));

        result.AddFieldDefinition(new StringFieldDefinition(
            name: "Comment",
            captionDelegate: () => QuataVik.SME.Common.Resources.Comment,
            length: 255));

        result.AddFieldDefinition(new StringFieldDefinition(
            name: "Owner",
            captionDelegate: () => QuataVik.SME.Common.Resources.DocOwner,
            length: 50));

        // The grid is filled with its column definitions before AddGridDefinition attaches it to
        // result.
        var grid = new GridDefinition(
            "RevaluationList",
            () => Resources.PartnerSepContractList,
            true,
            true,
            null,
            ""
        );
        // The grid's partner column is named "PartCode", not the "PartnerCode" used in the header
        // groups of the other factories.
        grid.AddFieldDefinition(new PartnerFieldDefinition("PartCode", () => Resources.PartnerCode, false, false, true));
        grid.AddFieldDefinition(new StringFieldDefinition(
            name: "PartName",
            captionDelegate: () => QuataVik.SME.Common.Resources.Name,
            length: 50));
        // The grid's contract column is named "Contract", and it passes true as its last argument,
        // as in PartnerRemCorrect.
        grid.AddFieldDefinition(new ContractFieldDefinition("Contract", () => QuataVik.SME.Common.Resources.Contract, false, true));
        grid.AddFieldDefinition(new StringFieldDefinition(
            name: "CurrCode",
            captionDelegate: () => QuataVik.SME.Common.Resources.Curr,
            length: 3));
        grid.AddFieldDefinition(new SumFieldDefinition(
            name: "Summa",
            captionDelegate: () => QuataVik.SME.Common.Resources.Summa));
        // Called after all five columns are added: PartCode, PartName, Contract, CurrCode and
        // Summa.
        result.AddGridDefinition(grid);


        // The returned definition contains four header fields and one grid.
        return result;
    }
}
