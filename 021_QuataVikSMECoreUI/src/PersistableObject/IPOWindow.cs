/*
 * Contracts for a window built from layout groups: besides scanning and magnetic card reading, it
 * shows itself in an optional view mode, lists its tabs, adds controls into a given container and
 * reports control info. IPOWindowInfo gives read access to control values and grid row types by
 * data item name, and to the POISN.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.LayoutControl;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.DataViews;
using QuataVik.SME.Core.UI.Enums;
using QuataVik.SME.Core.UI.Helpers;

namespace QuataVik.SME.Core.UI.PersistableObject
{
    public interface IPOWindow : IScanable, IMagneticCardReadable
    {
        int DVPID { get; set; }
        bool IsOfflineDoc { get; set; }
        Dictionary<string, string> GetTabs();
        /// <summary>
        /// viewMode is nullable and null by default, since WindowViewMode has no 0 member that
        /// could stand for "none".
        /// </summary>
        void Show(WindowViewMode? viewMode = null, bool disableGridValidators = false);
        /// <summary>
        /// Each Add method takes the parent LayoutGroup as container and returns the new control
        /// typed, so the caller can use it further; dataItemName, name and helpText default to
        /// empty strings and isNew to false.
        /// </summary>
        DropDownControl AddDropDownControl(LayoutGroup container, string caption, bool isRequired, IDropDownView idv, bool allowAdditionButtons = false, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string dataItemName = "", string name = "", bool isNew = false, string helpText = "");
        /// <summary>
        /// precision defaults to 0, allowNegativeNumbers to false, useCurrencyFormat to true and
        /// editValueType to null, so a plain call gives a whole-number, non-negative currency
        /// field.
        /// </summary>
        PopupCalcEditExt AddNumericControl(LayoutGroup container, string caption, bool isRequired, short length, short precision = 0, bool allowNegativeNumbers = false, bool useCurrencyFormat = true, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string dataItemName = "", Type editValueType = null, string name = "", bool isNew = false, string helpText = "");
        Button AddButton(LayoutGroup container, string imageURI = "", string caption = "", string labelCaption = "", string tooltip = "", bool isTabStop = false, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string name = "", bool isNew = false, string helpText = "");
        LayoutGroupExt AddLayoutGroup(LayoutGroup container, LayoutGroupView view, Orientation orientation, string header = "");
        TextEditExt AddStringControl(LayoutGroup container, string caption, bool isRequired, short length, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, string dataItemName = "", string name = "", bool isNew = false, string helpText = "");
        /// <summary>
        /// Settable by callers so that code reacting to control changes can tell when data is being
        /// loaded into the controls.
        /// </summary>
        bool IsLoadingDataToControls { get; set; }
        List<CallsRecordingHelper.ControlInfo> GetControlsInfoForRecord(bool withoutValues = false);
    }

    public interface IPOWindowInfo
    {
        object GetControlValue(string datItemName);
        Type GetGridRowType(string dataItemName);
        Guid POISN();
    }
}
