/*
 * Builds a plain-text report of messages grouped under headers. AddError writes a header block
 * whenever the header differs from the previous one. It numbers messages from 1 within each group
 * and indents the continuation lines of multi-line messages under their first line.
 */
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Core.UI;
using QuataVik.SME.Core.UI.Report;
using System.Linq;
using System;

namespace QuataVik.SME.Trade.UI.DataView.Reports
{
    public class MessageWithHeaderReport : AsReport
    {
        /// <summary>
        /// Header of the current group. It starts as "Unknown", so a first message whose header is
        /// also "Unknown" gets no header block.
        /// </summary>
        string _lastHeader;
        /// <summary>
        /// Number of messages added since the last header change.
        /// </summary>
        int _count;
        readonly string _caption;

        public MessageWithHeaderReport(string caption) : base()
        {
            // Refresh is disabled; the content comes only from AddError calls.
            this.AllowRefresh = false;
            this._lastHeader = "Unknown";
            this._count = 0;
            _caption = caption;
        }

        public override string Name
        {
            get
            {
                // The name stays fixed whatever caption is passed in.
                return "OnlineStoreErrors";
            }
        }

        public override string Caption()
        {
            return _caption;
        }

        public void AddError(string header, string msg)
        {
            if (this._lastHeader != header)
            {
                // A new header writes a blank line, the header indented by five spaces and another
                // blank line, then restarts the numbering.
                this.ReportPanel.AddString("", AsRepRowStyle.TableRow);
                this.ReportPanel.AddString(string.Concat(Enumerable.Repeat(" ", 5)) + header, AsRepRowStyle.TableRow);
                this.ReportPanel.AddString("", AsRepRowStyle.TableRow);
                this._lastHeader = header;
                this._count = 0;
            }
            this._count++;
            if (msg.InStr("\r\n") > 0)
            {
                // Multi-line messages are split on CRLF. The first line gets the number prefix,
                // and the remaining lines get a five-space indent, the same width that LeftAlign
                // is given for the prefix.
                string[] lines = msg.Split("\r\n");
                bool firstLine = true;
                foreach (string line in lines)
                {
                    if (firstLine)
                    {
                        this.ReportPanel.AddString((this._count.ToString() + ". ").LeftAlign(5) + line, AsRepRowStyle.TableRow);
                        firstLine = false;
                    }
                    else 
                        this.ReportPanel.AddString(string.Concat(Enumerable.Repeat(" ", 5)) + line, AsRepRowStyle.TableRow);
                }
            }
            else
                this.ReportPanel.AddString((this._count.ToString() + ". ").LeftAlign(5) + msg, AsRepRowStyle.TableRow);
        }
    }
}
