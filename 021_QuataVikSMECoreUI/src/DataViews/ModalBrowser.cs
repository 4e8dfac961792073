/*
 * Carries the settings for a modal lookup window over a drop-down view and runs that window. The
 * constructor decides between tree and flat mode from what the view allows and copies the caption
 * and name from it. Show passes the settings to a ModalBrowserWindow, keeps the window inside the
 * screen, runs it modally and copies the chosen row index back only on confirmation. Callers set
 * properties such as Left, Top, Owner and MultiSelect before Show.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.Core;

namespace QuataVik.SME.Core.UI.DataViews
{
    public class ModalBrowser
    {
        
        private readonly IDropDownView _idv;
        /// <summary>
        /// This holds -1 until a dialog is confirmed, and keeps its last value after a cancel.
        /// </summary>
        int _selectedRowIndex;
        
        private readonly bool _isShowInTaskbar;

        public string Name { get; set; }
        public string Caption { get; set; }

        public bool MultiSelect { get; set; }
        public WindowStartupLocation WindowStartupLocation { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
        public string LookUpValue { get; set; }
        public List<int> SelectedRows { get; set; }
        public Window Owner { get; set; }
        public bool IsTree { get; set; }
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        public bool SelectLeavesOnly { get; set; }
        public string IdvIsLeafFieldName { get; set; }

        public int SelectedRowIndex
        {
            get
            {
                return _selectedRowIndex;
            }
        }

        public IDropDownView DataView { get { return _idv; } }

        public IList Data { get { return _idv.Data; } }

        public ModalBrowser(IDropDownView idv, bool showTree = false, bool isShowInTaskbar = true)
        {
            bool wfi = false;
            // The call returns whether tree display is permitted and may also set wfi through the
            // ref argument. If it returns false, both tree requests are cancelled below.
            bool treeViewDisabled = idv.TreeViewAllowed(ref wfi);
            _idv = idv;
            _isShowInTaskbar = isShowInTaskbar;
            if (!treeViewDisabled)
            {
                showTree = false;
                wfi = false;
            }
            // Tree mode needs the view's key, parent and leaf field names, so they are read only
            // here.
            if (showTree || wfi)
            {
                KeyFieldName = idv.KeyFieldName();
                ParentFieldName = idv.ParentFieldName();
                IdvIsLeafFieldName = idv.IsLeafFieldName();
                IsTree = true;
            }
            else
                IsTree = false;

            MultiSelect = false;

            Caption = null;
            if (Caption == null) Caption = idv.Caption;

            Name = idv.Name;
            // The Manual default makes the window open at Left and Top, and also lets
            // MoveWindowIntoWorkArea adjust it.
            WindowStartupLocation = WindowStartupLocation.Manual;
            _selectedRowIndex = -1;
            LookUpValue = "";
        }

        public string SearchString { get; set; }

        public virtual bool Show(bool upClick = false)
        {
            bool result = false;
            
            ModalBrowserWindow wnd = new ModalBrowserWindow(this, MultiSelect, Owner, upClick);
            
            wnd.Left = Left;
            wnd.Top = Top;
            wnd.WindowStartupLocation = WindowStartupLocation;
            wnd.LookUpValue = LookUpValue;
            wnd.SelectedRowsIndexes = SelectedRows;
            wnd.ShowInTaskbar = _isShowInTaskbar;
            // Stored settings are loaded only for non-manual placement, and the clamp that follows
            // does nothing in that case. The two paths are therefore exclusive.
            if (wnd.WindowStartupLocation != WindowStartupLocation.Manual) wnd.LoadRegistrySettings();
            MoveWindowIntoWorkArea(wnd);
            if (wnd.ShowDialog().Value)
            {
                _selectedRowIndex = wnd.SelectedRowIndex;
                // SelectedRows is overwritten only in multi-select mode. In single-select mode it
                // keeps whatever the caller set.
                if (wnd.MultiSelect)
                    SelectedRows = wnd.SelectedRowsIndexes;
                result = true;
            }
            return result;
        }

        public static void MoveWindowIntoWorkArea(ThemedWindow window)
        {
            if (window.WindowStartupLocation != WindowStartupLocation.Manual) return;
            //Перемещаем в область видимости
            double screenWidth = SystemParameters.FullPrimaryScreenWidth;
            double screenHeight = SystemParameters.FullPrimaryScreenHeight;
            double top = window.Top;
            double left = window.Left;
            bool topChanged = false;
            bool leftChanged = false;
            // A window starting beyond the primary screen's width is measured against the whole
            // virtual desktop, so it is not pulled back from a monitor to the right. Height is
            // still checked against the primary screen.
            if (window.Left >= screenWidth)
            {
                screenWidth = SystemParameters.VirtualScreenWidth;
            }
            // The bottom edge is checked first and the top second, so a window taller than the
            // screen ends up at 0. For example, screen height 1040, Top 900 and Height 300 give
            // 740.
            if (window.Top + window.Height > screenHeight)
            {
                top = screenHeight - window.Height;
                topChanged = true;
            }
            if (top < 0)
            {
                top = 0;
                topChanged = true;
            }
            // For example, screen width 1920, Left 1800 and Width 400 give 1520.
            if (window.Left + window.Width > screenWidth)
            {
                left = screenWidth - window.Width;
                leftChanged = true;
            }
            if (left < 0)
            {
                left = 0;
                leftChanged = true;
            }
            // Only coordinates that actually changed are assigned, so a window already in range is
            // left untouched.
            if (topChanged) window.Top = top;
            if (leftChanged) window.Left = left;
        }
    }
}
