/*
 * Builds a text report of integrity errors, with refresh turned off. Each AddError call appends a
 * section with a header and a numbered list of messages. A message that holds line breaks is
 * split, so that its later lines are indented under the numbered first line.
 */
using QuataVik.SME.Core.UI.Report;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using System;
using System.Collections.Generic;

namespace QuataVik.SME.Core.UI.DBIntegrity
{
    public class CheckIntegrityReport : AsReport
    {
        public override string Name => "DBCheckIntegrity";

        public override string Caption()
        {
            return Resources.DataIntegrityChecking;
        }

        public CheckIntegrityReport() : base()
        {
            AllowRefresh = false;
        }

        /// <summary>
        /// Appends a blank line, the header indented five spaces, and another blank line. Numbering
        /// of errors restarts at 1 on each call.
        /// </summary>
        public void AddError(string header, List<string> errors)
        {
            ReportPanel.AddString("", AsRepRowStyle.StringRow);
            ReportPanel.AddString(new string(' ', 5) + header, AsRepRowStyle.StringRow);
            ReportPanel.AddString("", AsRepRowStyle.StringRow);
            int i = 0;
            foreach (string err in errors)
            {
                i++;
                if (err.InStr("\r\n") > 0)
                {
                    // Only the first piece carries the number, and later pieces get five spaces
                    // instead. For example, a second error "A\r\nB" adds a line starting "2. "
                    // with A, then a line with five spaces before B.
                    var errs = err.Split("\r\n");
                    bool b = true;
                    foreach (var err1 in errs)
                    {
                        if (b)
                        {
                            ReportPanel.AddString((i.ToString() + ". ").LeftAlign(5) + err1, AsRepRowStyle.StringRow);
                            b = false;
                        }
                        else
                        {
                            ReportPanel.AddString(new string(' ', 5) + err1, AsRepRowStyle.StringRow);
                        }
                    }
                }
                else
                {
                    ReportPanel.AddString((i.ToString() + ". ").LeftAlign(5) + err, AsRepRowStyle.StringRow);
                }
            }
        }
    }
}
