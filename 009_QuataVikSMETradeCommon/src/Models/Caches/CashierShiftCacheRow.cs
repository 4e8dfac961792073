/*
 * Describes one cashier shift at a cash desk: its start, optional end and initial remain amount.
 * The row is keyed by the pair of desk code and shift number held in the nested RowKey. Matched,
 * KeyJSON and RowKey equality all compare on that same pair, and Clone gives a separate row with
 * the same values.
 */
using System.Text.Json;
using QuataVik.SME.Common.Models.Caches;
using System;

namespace QuataVik.SME.Trade.Common.Models.Caches;

public class CashierShiftCacheRow : CacheRowBase<CashierShiftCacheRow.RowKey>
{

    public string CashDesk { get; set; } = "";
    public string ShiftNumber { get; set; } = "";
    public DateTime StartDate { get; set; }
    public DateTime? EndDate { get; set; }
    public decimal InitialRemain { get; set; }
    /// <summary>
    /// The key must be a non-null RowKey, because any other type makes the cast throw. Both parts
    /// must match exactly, since string == compares ordinally.
    /// </summary>
    public bool Matched(object key)
    {
        RowKey rk = (RowKey)key;
        return rk.ShiftNumber == ShiftNumber && rk.CashDeskCode == CashDesk;
    }
    /// <summary>
    /// With default serializer settings, desk 01 and shift 5 give
    /// {"CashDeskCode":"01","ShiftNumber":"5"}.
    /// </summary>
    public override string KeyJSON => JsonSerializer.Serialize(new RowKey() { CashDeskCode = CashDesk, ShiftNumber = ShiftNumber });

    public CashierShiftCacheRow() { }
    public CashierShiftCacheRow(string cashDesk, string shiftNumber, DateTime startDate, DateTime? endDate, decimal initialRemain, byte[] ts)
    {
        CashDesk        = cashDesk;
        ShiftNumber     = shiftNumber;
        StartDate       = startDate;
        EndDate         = endDate;
        InitialRemain   = initialRemain;
        TS              = ts;
    }

    public CashierShiftCacheRow Clone()
    {
        return new CashierShiftCacheRow()
        {
            CashDesk = CashDesk,
            ShiftNumber = ShiftNumber,
            StartDate = StartDate,
            EndDate = EndDate,
            InitialRemain = InitialRemain,
            TS = TS
        };
    }
    public class RowKey
    {
        public string CashDeskCode { get; set; }
        public string ShiftNumber { get; set; }
        public RowKey() { }
        public RowKey(string cashDeskCode, string shiftNumber)
        {
            CashDeskCode    = cashDeskCode;
            ShiftNumber     = shiftNumber;

        }
        /// <summary>
        /// XOR keeps equal keys at equal hashes, as Equals requires. Swapped values, such as desk A
        /// with shift B and desk B with shift A, hash alike but still compare unequal.
        /// </summary>
        public override int GetHashCode()
        {
            return CashDeskCode.GetHashCode() ^ ShiftNumber.GetHashCode();
        }
        public override bool Equals(object? obj)
        {
            return Equals(obj as RowKey);
        }
        public bool Equals(RowKey? obj)
        {
            return obj is not null
            && obj.CashDeskCode == CashDeskCode
            && obj.ShiftNumber == ShiftNumber;
        }
    }
}
