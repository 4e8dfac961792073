/*
 * Adds an AddRow helper to the income document shape inherited from MTIncomeBase. Also defines a
 * small request-parameter class carrying one ByPrice flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuataVik.SME.Trade.AddIn.Client.Models;
[ComVisible(true)]
[Guid("B8222FB5-A2F5-4705-B795-703160C3BDA2")]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class MTIncome : MTIncomeBase
{
    /// <summary>
    /// Rows go into the inherited Specification list, which this method creates on the first call.
    /// </summary>
    public MTIncomeSpecificationRow AddRow()
    {
        if (this.Specification == null)
        {
            this.Specification = new List<MTIncomeSpecificationRow>();
        }
        MTIncomeSpecificationRow row = new MTIncomeSpecificationRow();
        this.Specification.Add(row);
        return row;
    }
}

public class MTIncomeRequestParams
{
    public bool ByPrice { get; set; }
}
