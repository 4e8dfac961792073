/*
 * Carries one validation request between the multi-select control and its Validate subscribers,
 * with helpers that split comma-separated codes and join them again in sorted order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.Xpf.Editors;

namespace QuataVik.SME.Core.UI.Controls;

public class MultiSelectDropDownControlValidateEventArgs : EventArgs
{
    public bool Handled { get; set; }

    public bool IsValid { get; set; }
    public string ErrorMessage { get; set; }

    public string Value { get; set; }
    public string Comment { get; set; }

    /// <summary>
    /// With these defaults an untouched instance reports not handled but valid, so the control runs
    /// its own list lookup.
    /// </summary>
    public MultiSelectDropDownControlValidateEventArgs()
    {
        Handled = false;
        IsValid = true;
        ErrorMessage = String.Empty;
        Value = String.Empty;
        Comment = String.Empty;
    }

    public List<string> SplitValues()
    {
        List<string> values = new List<string>();
        // Pieces are trimmed and blank ones dropped, so " A,,B " gives A and B.
        string[] strValues = Value.Split(",");
        for (int i = 0; i <= strValues.Length-1; i++)
        {
            string value = strValues[i].Trim();
            if (!string.IsNullOrWhiteSpace(value))
            {
                values.Add(value);
            }
        }

        return values;
    }

    public static string StringRepresentation(List<string> values)
    {
        // Sorts the caller's list in place before joining it with bare commas.
        values.Sort();
        StringBuilder sb = new StringBuilder();
        bool                  isFirst  = true;
        foreach (string val in values)
        {
            if (isFirst)
                isFirst = false;
            else
                sb.Append(',');
            sb.Append(val.Trim());
        }

        return sb.ToString();
    }
}
