/*
 * Holds shared WPF and DevExpress handlers that views attach to editors and grids. Some tidy
 * input: leading-space trimming and moving focus on Enter. Others set ValidationEventArgs to
 * invalid with a resource message. Further helpers bind a layout item's required and read-only
 * state to a control's IsRequired and IsReadOnly, recognise real data rows by handle, retry
 * clipboard writes, and re-encode images placed in an ImageEdit as JPEG bytes.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using QuataVik.SME.Common;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Helpers;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using Clipboard = System.Windows.Clipboard;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;

namespace QuataVik.SME.Core.UI
{
    public static partial class CommonEventHandlers
    {
        public static void TrimEditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (e.NewValue == null)
                return;

            // The cast throws InvalidCastException if the editor's value is not a string.
            var str = (string)e.NewValue;

            // Only leading whitespace is removed: "  ab " becomes "ab ". Writing the value back
            // raises the event again, but the second pass finds nothing to trim and stops.
            if (str != str.TrimStart())
                ((TextEdit)sender).EditValue = str.TrimStart();
        }

        public static void OnKeyDownEnterMoveNext(object sender, KeyEventArgs e)
        {
            // e.Handled is left false, so other handlers still see the Enter key.
            if(e.Key == Key.Enter)
                ((UIElement)sender).MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        public static void RequiredTextValidation(object sender, ValidationEventArgs e)
        {
            // Null, empty and whitespace-only values all count as missing.
            if (e.Value == null || String.IsNullOrWhiteSpace(e.Value.ToString()))
            {
                e.IsValid = false;
                e.ErrorContent = Resources.FieldIsEmptyWithoutName;
            }
        }

        public static void RequiredNumericValidation(object sender, ValidationEventArgs e)
        {
            // Zero counts as missing. Convert.ToDecimal throws on text that is not a number.
            if (e.Value == null || Convert.ToDecimal(e.Value) == 0)
            {
                e.IsValid = false;
                e.ErrorContent = Resources.FieldIsEmptyWithoutName;
            }
        }

        public static void PositiveNumericValidation(object sender, ValidationEventArgs e)
        {
            // Null gets the "empty" message and stops here. Otherwise only values below zero fail,
            // so 0 passes.
            if (e.Value == null)
            {
                e.IsValid = false;
                e.ErrorContent = Resources.FieldIsEmptyWithoutName;
                return;
            }

            if (Convert.ToDecimal(e.Value) < 0)
            {
                e.IsValid = false;
                e.ErrorContent = Resources.ValueIsNegative;
            }
        }

        public static void AddIsRequiredBinding(object control, LayoutItemWithRequired li)
        {
            var ctrlBinding = new Binding("IsRequired") { Source = control };
            li.SetBinding(LayoutItemWithRequired.IsQuataVikRequiredProperty, ctrlBinding);

            // A required binding always brings a read-only binding with it, so the layout item
            // follows both states of the control.
            AddIsReadonlyBinding(control, li);
        }

        public static void AddIsReadonlyBinding(object xControl, LayoutItemWithRequired li)
        {
            // Under the Office2010Black theme the read-only binding is skipped, so layout items do
            // not follow the control's read-only state.
            if (ApplicationThemeHelper.ApplicationThemeName == "Office2010Black")
                return;

            var ctrlBinding = new Binding("IsReadOnly") { Source = xControl };
            li.SetBinding(LayoutItemWithRequired.IsReadOnlyProperty, ctrlBinding);
        }

        public static bool IsDataRow(int rowHandle, GridControl grid)
        {
            // Group rows and the special handles checked below all return false; every other
            // handle counts as a data row.
            if (grid.IsGroupRowHandle(rowHandle))
                return false;

            if (rowHandle == -2147483645)
                return false;

            if (rowHandle == GridControl.InvalidRowHandle)
                return false;

            if (rowHandle == GridControl.InvalidRowHandle + 1)
                return false;

            return true;
        }

        public static void CopyUnicodeTextToClipboard(string text)
        {
            // i runs from 0 to 10, so there are at most 11 attempts with a 1 ms pause after each
            // failure. If every attempt throws, the method returns without reporting it.
            for (int i = 0; i <= 10; i++)
            {
                try
                {
                    Clipboard.SetDataObject(text);
                }
                catch (Exception)
                {
                    Thread.Sleep(1);
                    continue;
                }

                break;
            }
        }
        /// <summary>
        /// Re-encodes the editor's new image (a bitmap or its bytes) as JPEG at the given quality
        /// (1-100), so the stored picture stays small. No image gives null.
        /// </summary>
        private static byte[] ConvertImageToByteArray(object image, int qualityLevel)
        {
            System.Windows.Media.Imaging.BitmapSource source = image switch
            {
                System.Windows.Media.Imaging.BitmapSource bitmap => bitmap,
                byte[] bytes when bytes.Length > 0 => System.Windows.Media.Imaging.BitmapFrame.Create(new System.IO.MemoryStream(bytes)),
                _ => null
            };
            if (source == null)
            {
                return null;
            }
            var encoder = new System.Windows.Media.Imaging.JpegBitmapEncoder { QualityLevel = qualityLevel };
            // The encoder takes frames, not a bare BitmapSource, so the source is wrapped in a new
            // frame.
            encoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(source));
            using var stream = new System.IO.MemoryStream();
            encoder.Save(stream);
            return stream.ToArray();
        }
        public static void ConvertImageEditValueChanged(object sender, ImageEditValueChangedEventArgs e)
        {
            // If the new value cannot be turned into an image, arrImage is null and the editor is
            // cleared.
            byte[] arrImage = ConvertImageToByteArray(e.NewValue, e.QualityLevel);
            ImageEdit ctrl = (ImageEdit)sender;
            ctrl.Copy();
            ctrl.Paste();
            // The JPEG bytes are assigned after the copy and paste, so they are the editor's final
            // value.
            ctrl.EditValue = arrImage;
        }
    }
}
