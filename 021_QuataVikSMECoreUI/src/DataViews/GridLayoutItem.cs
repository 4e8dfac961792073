/*
 * Represents one saved grid layout as a row with caption, tag, view type and layout text, and
 * registers, once per type, a check that the caption is not empty.
 */
using System;
using System.Collections.Generic;

using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;

namespace QuataVik.SME.Core.UI.DataViews
{
    internal class GridLayoutItem : QuataVik.SME.Core.UI.Controls.DocumentGridRow
    {
        public string Caption { get; set; }
        public string Tag { get; set; }
        public DataViewTypes Type { get; set; }
        public string Layout { get; set; }

        static GridLayoutItem()
        {
            // Only Caption gets a validator; the lambda casts the generic row back to
            // GridLayoutItem before checking it.
            RegisterPropertyValidators(typeof(GridLayoutItem), false, new Dictionary<string, Action<Controls.DocumentGridRow, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo>>()
            {
                { "Caption", (row, info) => ValidateCaption((GridLayoutItem)row, info)}
            });
        }

        private static void ValidateCaption(GridLayoutItem row, DevExpress.XtraEditors.DXErrorProvider.ErrorInfo info)
        {
            Documents.PropertyValidator.EmptyStringValidate(row.Caption, info, Resources.Name);
        }
    }
}
