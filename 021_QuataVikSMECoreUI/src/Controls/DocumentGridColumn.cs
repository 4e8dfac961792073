/*
 * Defines a DevExpress grid column that carries editing flags for document grids and an optional
 * drop-down data view. Assigning the first data view sizes the column from the view's value
 * length. A helper then adds small image buttons to the column's button editor.
 */
using QuataVik.SME.Core.UI.DataViews;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using System.Windows;

namespace QuataVik.SME.Core.UI.Controls 
{
    public class DocumentGridColumn : GridColumn
    {
            public bool AllowNegativeNumbers { get; set; }
            public bool AllowAdditionButtons { get; set; }
            public bool TrimValue { get; set; }
            public bool DropDownEnabled { get; set; }
            public short Precision { get; set; }
            public bool IsCommentClickDropDown { get; set; }
            public bool IsOwnProcessingClickDropDown { get; set; }
            public bool IsRaiseClickDropDownEventInReadOnlyMode { get; set; }

            public DocumentGridColumn()
            {
                AllowNegativeNumbers = false;
            }

            private IDropDownView _idv; 
            public IDropDownView DataView 
            {
                get { return _idv; }
                set 
                { 
                    // The old view is kept so the width is only recalculated when no view was set
                    // before, or when the same view is assigned again. Swapping in a different
                    // view keeps the current width.
                    var idv = _idv;
                    _idv = value;
                    if (_idv != null)
                    {
                        // AllowAdditionButtons is read at this moment, so it must be set before
                        // DataView for the extra 20 units to be counted.
                        if (idv==null || idv==_idv)
                            this.Width = SizeCalculator.WidthForString(_idv.ValueMemberLength()) + (AllowAdditionButtons ? 20 : 0);
                    }
                }
            }

            public ButtonInfo AddAdditionalButton(string imageSource, string toolTip = "")
            {
                // EditSettings must already be ButtonEditSettings. Any other editor type makes
                // this cast throw, and null fails on Buttons below.
                ButtonEditSettings es = (ButtonEditSettings)this.EditSettings;
                DXImage img = new DXImage()
                {
                    Source = ImageService.GetImage(imageSource, false, null, default, true),
                    Width = 16,
                    Height = 16,
                    Margin = new System.Windows.Thickness(2,0,2,0),
                    ToolTip = toolTip,
                };
                // The button is returned so the caller can attach click handling.
                ButtonInfo btn = new ButtonInfo()
                {
                    GlyphKind= GlyphKind.DropDown,
                    Content= img,
                };
                es.Buttons.Add(btn);
                return btn;
            }
    }
}
