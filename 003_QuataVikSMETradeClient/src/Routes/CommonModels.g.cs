namespace QuataVik.SME.Trade.Client.Routes;

using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Trade.Common;
using QuataVik.SME.Common.Data;
public class SummCurrSummNccPair
{
    [JsonPropertyName("SummNcc")]
    public decimal SummNcc { get; set; }

    [JsonPropertyName("SummCurr")]
    public decimal SummCurr { get; set; }
}

public class TurnSumms
{
    [JsonPropertyName("DbTurnNCC")]
    public decimal DbTurnNCC { get; set; }

    [JsonPropertyName("DbTurnCurr")]
    public decimal DbTurnCurr { get; set; }

    [JsonPropertyName("CrTurnNCC")]
    public decimal CrTurnNCC { get; set; }

    [JsonPropertyName("CrTurnCurr")]
    public decimal CrTurnCurr { get; set; }
}

public class MTPriceForUnit
{
    [JsonPropertyName("UnitCode")]
    public string UnitCode { get; set; }

    [JsonPropertyName("Price")]
    public decimal Price { get; set; }
}

public class PartCashBankAccOperJournalShortRow
{
    [JsonPropertyName("Date")]
    public DateOnly Date { get; set; }

    [JsonPropertyName("BaseISN")]
    public Guid BaseISN { get; set; }

    [JsonPropertyName("AccountCode")]
    public string AccountCode { get; set; } = "";

    [JsonPropertyName("AccountType")]
    public CommonConst.AccountingsTypes AccountType { get; set; }

    [JsonPropertyName("CurrCode")]
    public string CurrCode { get; set; } = "";

    [JsonPropertyName("PartID")]
    public int PartID { get; set; }

    [JsonPropertyName("DbCr")]
    public bool DbCr { get; set; }

    [JsonPropertyName("SummIn")]
    public decimal SummIn { get; set; }

    [JsonPropertyName("CurrSummIn")]
    public decimal CurrSummIn { get; set; }

    [JsonPropertyName("SummOut")]
    public decimal SummOut { get; set; }

    [JsonPropertyName("CurrSummOut")]
    public decimal CurrSummOut { get; set; }

    [JsonPropertyName("Comment")]
    public string Comment { get; set; } = "";
}

public class DataFromInvoiceListRow
{
    [JsonPropertyName("Quantity")]
    public decimal Quantity { get; set; }

    [JsonPropertyName("SalePrice")]
    public decimal SalePrice { get; set; }

    [JsonPropertyName("SaleSumm")]
    public decimal SaleSumm { get; set; }

    [JsonPropertyName("VAT")]
    public bool VAT { get; set; }

    [JsonPropertyName("DealType")]
    public string? DealType { get; set; }
}

public class CostAmountsFromLastPurchase
{
    [JsonPropertyName("CostPrice")]
    public decimal CostPrice { get; set; }

    [JsonPropertyName("CostPriceVAT")]
    public decimal CostPriceVAT { get; set; }
}

public class DocumentDayOrder
{
    [JsonPropertyName("OrderNum")]
    public int OrderNum { get; set; }

    [JsonPropertyName("ISN")]
    public Guid ISN { get; set; }
}

public class BonusSumsComparisonDataRow
{
    [JsonPropertyName("BonusCardNumber")]
    public string? BonusCardNumber { get; set; }

    [JsonPropertyName("PartnerID")]
    public int PartnerID { get; set; }

    [JsonPropertyName("PartnerCode")]
    public string? PartnerCode { get; set; }

    [JsonPropertyName("PartnerName")]
    public string? PartnerName { get; set; }

    [JsonPropertyName("Phone")]
    public string? Phone { get; set; }

    [JsonPropertyName("Address")]
    public string? Address { get; set; }

    [JsonPropertyName("IsBonusContract")]
    public bool IsBonusContract { get; set; }

    [JsonPropertyName("ContractCode")]
    public string? ContractCode { get; set; }
}
