/*
 * Document header with a list of partner and contract bonus rows that callers build one row at a
 * time through AddRow.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models
{
    [Guid("1F833A26-74AC-45C9-AA4F-23606E7897A7")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class BonusGroupCorrect : ExchangeBase
    {
        public DateTime DocumentDate { get; set; }

        /// <summary>
        /// Unlike the other strings, DocumentNumber has no default and stays null until set.
        /// </summary>
        public string DocumentNumber { get; set; }

        public string Comment { get; set; } = string.Empty;

        public string CashDesk { get; set; } = string.Empty;

        public string CashierShiftNumber { get; set; } = string.Empty;

        public List<BonusSpecificationRow> Specification { get; set; }

        public BonusGroupCorrect()
        {
        }

        /// <summary>
        /// Creates Specification on the first call, so a document without rows keeps it null.
        /// Returns the appended row itself for the caller to fill.
        /// </summary>
        public BonusSpecificationRow AddRow()
        {
            if (Specification == null)
            {
                Specification = new List<BonusSpecificationRow>();
            }
            BonusSpecificationRow row = new BonusSpecificationRow();
            Specification.Add(row);
            return row;
        }
    }
}
