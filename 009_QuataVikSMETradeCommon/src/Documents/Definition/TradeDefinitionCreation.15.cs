/*
 * Builds the document definitions for two trade document types: one whose header holds expense
 * totals, VAT fields and distribution settings and whose grid holds per-line distributed sums and
 * a coefficient, and a purchase order holding supplier details and a list of items with
 * quantities. Each factory method creates a new TradeDocDefinition with its access ids, related
 * document types and empty field and grid dictionaries. It then registers the header fields,
 * builds one "MTList" grid, attaches the grid and returns the object. The two methods share no
 * state, and every call returns a fresh definition.
 */
using System;
using System.Collections.Generic;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Documents;
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Documents.Definition;

using Common = QuataVik.SME.Common;

public static partial class TradeDefinitionCreation
{
    #region MTOverheadExp

    /// <summary>
    /// Returns a new definition for the overhead expenses document, linked to three income document
    /// types as bases and to three payment document types as children.
    /// </summary>
    public static DocDefinition CreateMTOverheadExp()
    {
        // Fields and Grids are created with OrdinalIgnoreCase, so a lookup of "docnum" matches
        // "DocNum". They exist before any AddFieldDefinition or AddGridDefinition call below,
        // because the initializer runs first. NextDocNumParamId and HelpId are passed through as
        // given.
        var docDef = new TradeDocDefinition(DocumentTypeSE.MTOverheadExp)
        {
            AllowStoreAsDraft = true,
            IsDocNumberUnique = false,
            NextDocNumParamId = 126,
            HelpId = "Purchases_Documents_OverheadExpenses",
            RelatedProvidersAccessIds =
            [
                UserAccessIdSE.DocumentsJournal.Value,
                UserAccessIdSE.PurchaseDocumentsJournal.Value,
                UserAccessIdSE.MatRepOperationsJournal.Value,
                UserAccessIdSE.MatRepTAccount.Value,
                UserAccessIdSE.PartOpJournal.Value,
                UserAccessIdSE.PartRepCard.Value
            ],
            BaseDocTypes =
            [
                DocumentTypeSE.MTIncome.Value,
                DocumentTypeSE.MTIncomeRetail.Value,
                DocumentTypeSE.MTIncomeImport.Value
            ],
            ChildDocTypes =
            [
                DocumentTypeSE.PayOrd.Value,
                DocumentTypeSE.CashOut.Value,
                DocumentTypeSE.BankOut.Value
            ],
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
            Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),
            IsExchangeable = true
        };

        #region Fields

        // Header fields are registered one by one in this order. Each label is a lambda rather
        // than a string, so the resource text is read when the label is requested, not when the
        // definition is built.
        docDef.AddFieldDefinition(new DateFieldDefinition("DocDate",
            () => Common.Resources.DateWord, true)); // Дата документа
        docDef.AddFieldDefinition(new StringFieldDefinition("DocNum",
            () => Common.Resources.DocNumber, 12, true)); // Номер документа
        docDef.AddFieldDefinition(new StringFieldDefinition("BaseISN",
            () => Common.Resources.BaseDoc, 50, true)); // Документ-основание
        // One group definition carries three sub-definitions: the partner, the contract and a
        // partial sum. The group's own flag is false, while the partner's first flag is true.
        docDef.AddFieldDefinition(new PartnerContractGroupDefinition("PartnerContractGroup",
            () => Resources.PartnerContracts, false) // Контрагент-договор
        {
            PartnerFieldDefinition =
                new PartnerFieldDefinition("PartnerCode", () => Common.Resources.Supplier, true, false, false),
            ContractFieldDefinition = new ContractFieldDefinition("ContractCode", () => Common.Resources.Contract,
                false, false),
            SummaPartFieldDefinition =
                new SumFieldDefinition("SummaPart", () => Common.Resources.Summa, false)
        });
        docDef.AddFieldDefinition(new StringFieldDefinition("InvoiceNumber",
            () => Resources.InvoiceNumber, 20)); //Номер с/ф
        docDef.AddFieldDefinition(new StringFieldDefinition("Comment",
            () => Common.Resources.Comment, 255)); // Поле комментарий
        docDef.AddFieldDefinition(new StringFieldDefinition("Owner",
            () => Common.Resources.DocOwner, 50)); // Владелец
        docDef.AddFieldDefinition(new StringFieldDefinition("CurrCode",
            () => Common.Resources.Curr, 3, true)); // Валюта
        docDef.AddFieldDefinition(new ExchangeRateFieldDefinition("ExchangeRate",
            () => Common.Resources.ExchangeRate)); // Параметры курса валют документа
        // SummWithoutVAT uses the constructor without the boolean argument, unlike Summ and
        // SummVAT, which pass false explicitly.
        docDef.AddFieldDefinition(new SumFieldDefinition("SummWithoutVAT", () => Resources.DistributionSumm)); //Сумма распределения без НДС
        docDef.AddFieldDefinition(new SumFieldDefinition("Summ", () => Common.Resources.TotalSum, false)); // Сумма с НДС
        docDef.AddFieldDefinition(new SumFieldDefinition("SummVAT", () => Common.Resources.SummaVAT, false)); // Сумма НДС
        docDef.AddFieldDefinition(new StringFieldDefinition("VATType",
            () => Common.Resources.VATCalculationType, 1, true)); // Тип расчета НДС
        docDef.AddFieldDefinition(new BoolFieldDefinition("AllowMTListEdit",
            () => Common.Resources.AllowListEdit, false));
        // Both distribution settings are smart-enum fields bound by ValueMember.Code, so the code
        // of the chosen DistrTypeSE or DistrSumByTypeSE entry is the value stored.
        docDef.AddFieldDefinition(new SmartEnumFieldDefinition("DistrType", () => Common.Resources.DistributionType,
            typeof(DistrTypeSE),
            valueMember: ValueMember.Code)); // Тип распределения расходов
        docDef.AddFieldDefinition(new SmartEnumFieldDefinition("DistrSumBy", () => Common.Resources.DistributionBase,
            typeof(DistrSumByTypeSE),
            valueMember: ValueMember.Code)); // Распределить по
        // This field passes false before valueMember, which the two distribution fields above do
        // not.
        docDef.AddFieldDefinition(new SmartEnumFieldDefinition("GridViewColsType",
            () => Resources.DisplayableCols,
            typeof(MTOverheadExpGridColsViewSE), false,
            valueMember: ValueMember.Code)); // Отображаемые колонки
        #endregion

        #region Grid
        // The grid's third argument is true here, whereas the purchase order's MTList grid passes
        // false.
        var gridDef = new GridDefinition("MTList", () => Resources.MTLIST, true);
        gridDef.AddFieldDefinition(new StringFieldDefinition("MTCode",
            () => Common.Resources.Code, 20, true)); // Код МТ
        gridDef.AddFieldDefinition(new StringFieldDefinition("MTName",
            () => Common.Resources.Name, 200)); // Название МТ
        gridDef.AddFieldDefinition(new StringFieldDefinition("UnitCode",
            () => Common.Resources.Unit, 200)); // Код ЕИ
        gridDef.AddFieldDefinition(new StringFieldDefinition("UnitBrief",
            () => Common.Resources.Unit, 6)); // Краткое название ЕИ
        // Quantity passes false, true here, while the purchase order grid passes true, true for
        // the same column.
        gridDef.AddFieldDefinition(new QuantityFieldDefinition("Quantity",
            () => Common.Resources.Quantity, false, true));//Кол-во
        gridDef.AddFieldDefinition(new SumFieldDefinition("DistributedSumma",
            () => Resources.DistributedSumma, false, false));//Сумма распределения МЦ
        gridDef.AddFieldDefinition(new SumFieldDefinition("DistributedVATSumma",
            () => Resources.DistributedVATSumma, false, false));//Сумма распределения НДС МЦ
        gridDef.AddFieldDefinition(new SumFieldDefinition("DistributedCurrSumma",
            () => Resources.DistributedCurrSumma, false, false));//Сумма распределения в валюте
        gridDef.AddFieldDefinition(new NumberFieldDefinition("Coeff",
            () => Common.Resources.OverHeadExpCoeff, 7, 3));// Коэффициент
        // The width is the digit count of int.MaxValue: "2147483647" has 10 characters, so 10 is
        // cast to short. With typeof(int), the column is sized to hold any int row number.
        gridDef.AddFieldDefinition(new NumberFieldDefinition("RowID",
            () => Resources.RowID, (short)int.MaxValue.ToString().Length, 0, true, false, typeof(int), true)); // Номер строки
        // The grid is attached only after all of its columns have been added, so the definition is
        // complete when it is registered.
        docDef.AddGridDefinition(gridDef);
        #endregion

        // The caller receives the concrete TradeDocDefinition typed as its DocDefinition base.
        return docDef;
    }

    #endregion

    #region MTPurchaseOrder

    /// <summary>
    /// Returns a new definition for a purchase order to a supplier, with a smaller header and a
    /// grid of items and quantities.
    /// </summary>
    public static DocDefinition CreateMTPurchaseOrder()
    {
        // MTIncome appears in both BaseDocTypes and ChildDocTypes, so it is listed as related in
        // both directions.
        var docDef = new TradeDocDefinition(DocumentTypeSE.MTPurchaseOrder)
        {
            ChangingActualnessDate = false, // Отключение изменения состояния док.-та в журнале
            AllowStoreAsDraft = true,
            IsDocNumberUnique = false,
            NextDocNumParamId = 608,
            HelpId = "Purchases_Documents_OrdertoSupplier",
            RelatedProvidersAccessIds =
            [
                UserAccessIdSE.DocumentsJournal.Value,
                UserAccessIdSE.PurchaseOrdersDocsJournal.Value
            ],
            ChildDocTypes =
            [
                DocumentTypeSE.MTIncome.Value,
                DocumentTypeSE.MTIncomeRetail.Value
            ],
            BaseDocTypes =
            [
                DocumentTypeSE.MTIncome.Value,
                DocumentTypeSE.MTMoveOrder.Value
            ],
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),
            Grids = new Dictionary<string, GridDefinition>(StringComparer.OrdinalIgnoreCase),
            IsExchangeable = true
        };

        #region Fields
        docDef.AddFieldDefinition(new DateFieldDefinition("DocDate",
            () => Common.Resources.DateWord, true)); // Дата документа
        docDef.AddFieldDefinition(new StringFieldDefinition("DocNum",
            () => Common.Resources.DocNumber, 12, true)); // Номер документа
        // Only the partner sub-definition is set on this group. Unlike the overhead expenses
        // document, there is no contract or partial-sum field.
        docDef.AddFieldDefinition(new PartnerContractGroupDefinition("PartnerContractGroup",
            () => Common.Resources.Partner, false) //Поставщик
            {
                PartnerFieldDefinition =
                    new PartnerFieldDefinition("PartnerCode", () => Common.Resources.Supplier, true, false, false)
            });
        // Plain string fields with only a maximum length: 50 for the e-mail address and 32 for the
        // passport.
        docDef.AddFieldDefinition(new StringFieldDefinition("SupplierEMail",
            () => Common.Resources.Email, 50)); //e-mail поставщика
        docDef.AddFieldDefinition(new StringFieldDefinition("BuyerPassport",
            () => Common.Resources.Passport, 32));//Паспорт закупщика
        docDef.AddFieldDefinition(new StringFieldDefinition("Comment",
            () => Common.Resources.Comment, 255));// Поле комментарий
        docDef.AddFieldDefinition(new StringFieldDefinition("Owner",
            () => Common.Resources.DocOwner, 50)); // Владелец
        #endregion

        #region Grids

        // The grid flag is false here, unlike the overhead expenses grid.
        var gridDef = new GridDefinition("MTList", () => Resources.MTLIST, false);
        gridDef.AddFieldDefinition(new StringFieldDefinition("MTCode",
            () => Common.Resources.Code, 20, true)); // Код МТ
        gridDef.AddFieldDefinition(new StringFieldDefinition("MTName",
            () => Common.Resources.Name, 200)); // Название МТ
        // RowID is added third in this grid rather than last. It uses the same 10-digit width
        // derived from int.MaxValue.
        gridDef.AddFieldDefinition(new NumberFieldDefinition("RowID",
            () => Resources.RowID, (short)int.MaxValue.ToString().Length, 0, true, false, typeof(int), true)); // Номер строки
        // UnitCode here allows 3 characters and is flagged true, while the overhead expenses grid
        // gives it 200 characters with no flag.
        gridDef.AddFieldDefinition(new StringFieldDefinition("UnitCode",
            () => Common.Resources.Unit, 3, true)); // Код ЕИ
        // UnitBrief is labelled with the Brief resource here, whereas the overhead expenses grid
        // reuses the Unit label for it.
        gridDef.AddFieldDefinition(new StringFieldDefinition("UnitBrief",
            () => Common.Resources.Brief, 6)); // Краткое название ЕИ
        gridDef.AddFieldDefinition(new QuantityFieldDefinition("Quantity",
            () => Common.Resources.Quantity, true, true)); // Количество
        // Attaching the grid last means AddGridDefinition receives it with all five columns in
        // place.
        docDef.AddGridDefinition(gridDef);

        #endregion

        // Returns the finished definition, including its single MTList grid.
        return docDef;
    }

    #endregion
}
