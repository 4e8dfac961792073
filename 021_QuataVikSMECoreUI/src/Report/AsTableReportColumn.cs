/*
 * Holds one report column's settings as a plain property bag with no logic; content alignment uses
 * the DevExpress printing TextAlignment type.
 */
using DevExpress.XtraPrinting;

namespace QuataVik.SME.Core.UI.Report
{
    public class AsTableReportColumn
    {
        public string FieldName { get; set; }
        public bool IsSummary { get; set; }
        public bool IsGroupColumn { get; set; }
        public int VisibleIndex { get; set; }
        public int GridIndex { get; set; }
        public float WidthF { get; set; }
        public string Header { get; set; }
        public TextAlignment ContentAlignment { get; set; }
        /// <summary>
        /// Stays null unless a caller assigns a display format.
        /// </summary>
        public string DisplayFormat { get; set; } = null;
        public bool BooleanBased { get; set; } = false;
        public bool IsImage { get; set; }
    }
}
