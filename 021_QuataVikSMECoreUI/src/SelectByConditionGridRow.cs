/*
 * Holds one row of a select-by-condition grid: a column's name and code, a compare operation, up
 * to two comparison values and the column's data type. The operation is kept as a
 * SelectCompareOperations value and mapped to and from its text key through the dictionary
 * returned by GridRowSelectionWnd.GetCompareOperations. OnValidate, an override of the
 * DocumentGridRow hook, first normalizes the values to what the chosen operation uses and then
 * reports an invalid condition as a critical error with the CompareOpInvalidCondition text.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Models.Data;
using QuataVik.SME.Core.UI.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using System;

namespace QuataVik.SME.Core.UI;

public class SelectByConditionGridRow : DocumentGridRow
{
    public string ColName { get; set; }
    public string ColCode { get; set; }

    public string OperationString
    {
        // Reverse lookup: returns the first key whose mapped operation equals Operation, or an
        // empty string when no key maps to it.
        get
        {
            var operations = GridRowSelectionWnd.GetCompareOperations();
            foreach (var opKey in operations.Keys)
            {
                if (operations[opKey] == Operation)
                {
                    return opKey;
                }
            }

            return "";
        }
        set
        {
            var operations = GridRowSelectionWnd.GetCompareOperations();
            // Keys are matched after trimming; an empty or unknown key falls back to NoOperation,
            // so the indexer below is only reached for a known key.
            if (value == "" || !operations.ContainsKey(value.Trim()))
            {
                Operation = SelectCompareOperations.NoOperation;
            }
            else
            {
                Operation = operations[value.Trim()];
            }
        }
    }

    public SelectCompareOperations Operation { get; set; }
    public string ColValue1 { get; set; }
    public string ColValue2 { get; set; }
    public DataColumnType ColumnType { get; set; }

    public SelectByConditionGridRow(string colName, string colCode, string operation, string colValue1,
        string colValue2, DataColumnType dvColumnType)
    {
        ColName = colName;
        ColCode = colCode;

        var operations = GridRowSelectionWnd.GetCompareOperations();
        if (operation.Trim() == "" || !operations.ContainsKey(operation.Trim()))
        {
            Operation = SelectCompareOperations.NoOperation;
        }
        else
        {
            Operation = operations[operation.Trim()];
        }

        // Reassigns through the setter, which repeats the trimmed dictionary lookup on the
        // untrimmed argument.
        OperationString = operation;
        ColValue1 = colValue1;
        ColValue2 = colValue2;
        ColumnType = dvColumnType;
    }

    protected override void OnValidate(ErrorInfo info)
    {
        base.OnValidate(info);
        // With no operation the values have no use, so both are cleared and no error is reported.
        if (Operation == SelectCompareOperations.NoOperation)
        {
            ColValue1 = "";
            ColValue2 = "";
            return;
        }

        // Range operations need both bounds; either one empty makes the row critical.
        if (Operation is SelectCompareOperations.Between or SelectCompareOperations.NotBetween)
        {
            if (ColValue1 == "" || ColValue2 == "")
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = Resources.CompareOpInvalidCondition;
                return;
            }
        }

        // A single-value operation with a leftover second value has it cleared and validation
        // stops there, so ColValue1 is not checked until the next call.
        if (Operation is not (SelectCompareOperations.Between or SelectCompareOperations.NotBetween) &&
            ColValue2 != "")
        {
            ColValue2 = "";
            return;
        }

        // Null-or-empty tests take no operand, so both values are blanked and the empty-value
        // check below skips these operations.
        if (Operation is SelectCompareOperations.ValueIsNotNullAndNotEmpty or SelectCompareOperations.ValueIsNullOrEmpty)
        {
            ColValue1 = "";
            ColValue2 = "";
        }
        else if (Operation is not (SelectCompareOperations.Between or SelectCompareOperations.NotBetween) &&
            (ColValue2 != "" || ColValue1 == ""))
        {
            ColValue2 = "";
        }

        if (Operation is not (SelectCompareOperations.ValueIsNotNullAndNotEmpty or SelectCompareOperations.ValueIsNullOrEmpty) && ColValue1 == "")
        {
            info.ErrorType = ErrorType.Critical;
            info.ErrorText = Resources.CompareOpInvalidCondition;
            return;
        }

        // Mask, starts-with and ends-with operations are only accepted on String columns.
        if ((Operation is SelectCompareOperations.LikeMask or SelectCompareOperations.NotLikeMask or
                SelectCompareOperations.StartsWith or SelectCompareOperations.EndsWith) &&
            ColumnType != DataColumnType.String)
        {
            info.ErrorType = ErrorType.Critical;
            info.ErrorText = Resources.CompareOpInvalidCondition;
            return;
        }

        // Each comma-separated piece must convert to the column type; for example, on an Integer
        // column "5,x" passes for "5" and fails on "x". A failure marks the row critical but the
        // loop goes on, and types without a case, such as String, accept any text.
        if (ColValue1 != "")
        {
            foreach (var value in ColValue1.Split(","))
            {
                try
                {
                    switch (ColumnType)
                    {
                        case DataColumnType.Integer:
                            Convert.ToInt32(value);
                            break;
                        case DataColumnType.Decimal:
                            Convert.ToDecimal(value);
                            break;
                        case DataColumnType.DateTime:
                            Convert.ToDateTime(value);
                            break;
                        case DataColumnType.DateOnly:
                            Convert.ToDateTime(value).ToDateOnly();
                            break;
                        case DataColumnType.Boolean:
                            Convert.ToBoolean(value);
                            break;
                    }
                }
                catch (Exception)
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Resources.CompareOpInvalidCondition;
                }
            }
        }

        // The second value gets the same per-piece conversion check, so a range bound may also be
        // a comma-separated list.
        if (ColValue2 != "")
        {
            foreach (var value in ColValue2.Split(","))
            {
                try
                {
                    switch (ColumnType)
                    {
                        case DataColumnType.Integer:
                            Convert.ToInt32(value);
                            break;
                        case DataColumnType.Decimal:
                            Convert.ToDecimal(value);
                            break;
                        case DataColumnType.DateTime:
                            Convert.ToDateTime(value);
                            break;
                        case DataColumnType.DateOnly:
                            Convert.ToDateTime(value).ToDateOnly();
                            break;
                        case DataColumnType.Boolean:
                            Convert.ToBoolean(value);
                            break;
                    }
                }
                catch (Exception)
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = Resources.CompareOpInvalidCondition;
                }
            }
        }
    }
}
