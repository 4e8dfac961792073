/*
 * Holds references to one DevExpress layout group, an active check box, and two start/end pairs of
 * time editors, so they can be handled together; it contains no logic.
 */
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;

namespace QuataVik.SME.Trade.UI.Directories;

public class DaysHoursDiscountControls
{
    public LayoutGroup Lg { get; set; }
    public CheckEditExt Active { get; set; }
    public TimeEditControl FirstStartTime { get; set; }
    public TimeEditControl FirstEndTime { get; set; }
    public TimeEditControl SecondStartTime { get; set; }
    public TimeEditControl SecondEndTime { get; set; }
}
