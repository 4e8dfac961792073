/*
 * Adds book position, tax-invoice series and number, transport and responsible-person strings,
 * vehicle details and a selected-party list to MTMoveBase, for the move documents built on it.
 * None of these members carries a storage attribute.
 */
using QuataVik.SME.Trade.Common.Db.Entities;
using System.Text.Json.Serialization;

namespace QuataVik.SME.Trade.Common.Models.Documents;

public class MTMoveWithConfirmationBase : MTMoveBase
{
    [JsonConstructor]
    public MTMoveWithConfirmationBase() { }

    public string BookNum { get; set; } = null!;
    /// <summary>
    /// BookPage and BookLine read 0 until set.
    /// </summary>
    public int BookPage { get; set; }
    public int BookLine { get; set; }
    public string TaxInvoiceSeries { get; set; } = null!;
    public string TaxInvoiceNumber { get; set; } = null!;
    public string TransportationMethod { get; set; } = null!;
    public string Chief { get; set; } = null!;
    public string Mediator { get; set; } = null!;
    public string Allower { get; set; } = null!;
    public string PriceType { get; set; } = null!;
    /// <summary>
    /// A plain bool that defaults to false. Brand and LicensePlate are separate strings and are not
    /// cleared or checked against it here.
    /// </summary>
    public bool MotorVehicle { get; set; }
    public string Brand { get; set; } = null!;
    public string LicensePlate { get; set; } = null!;
    /// <summary>
    /// Starts empty, so it can be enumerated right after construction.
    /// </summary>
    public List<PartyRow> MTExpDocSelectedPartiesList { get; set; } = [];
}
