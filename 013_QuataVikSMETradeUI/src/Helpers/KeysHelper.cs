/*
 * Formats a WPF key as a key-gesture string, adding "Ctrl+" or "Shift+" only when that single
 * modifier is held; combined modifiers add no prefix.
 */
using System.Text.RegularExpressions;
using System.Windows.Input;

namespace QuataVik.SME.Trade.UI.Helpers
{
    /// <summary>
    /// Helper functions for keys
    /// </summary>
    public static partial class KeysHelper
    {
        public static string ToKeyGesture(Key key)
        {
            string result = "";
            if (Keyboard.Modifiers == ModifierKeys.Control)
            {
                result = "Ctrl+";
            }
            else if (Keyboard.Modifiers == ModifierKeys.Shift)
            {
                result = "Shift+";
            }

            string val = key.ToString();

            // Digit-row keys D0 to D9 drop the leading D, e.g. Ctrl with Key.D5 gives "Ctrl+5".
            // Other names, such as NumPad5, stay as they are.
            if (KeyGestureRegex().IsMatch(val))
            {
                result += val.Substring(1);
            }
            else
            {
                result += val;
            }

            return result;
        }

        [GeneratedRegex("^D[0-9]$")]
        private static partial Regex KeyGestureRegex();
    }
}
