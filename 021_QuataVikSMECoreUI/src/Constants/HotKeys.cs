/*
 * Defines the program's keyboard shortcuts once, as static WPF KeyGesture instances grouped by the
 * modifiers they need, so every reader gets the same gesture object and display text. WithModifier
 * holds Ctrl, Shift, Alt and combined gestures, Single holds keys with no modifier, and Functional
 * holds bare function keys. Each property is built by its nested struct's static initializer the
 * first time any member of that struct is used, and returns that same instance on every read. The
 * third constructor argument, where given, is the text WPF shows for the gesture, for example
 * beside a menu item.
 */
using System.Windows.Input;

namespace QuataVik.SME.Core.UI.Constants;

/// <summary>
/// Used only as a container: HotKeys and its nested readonly structs have no instance fields, so
/// the static properties are read directly and a value of these types carries nothing.
/// </summary>
public struct HotKeys
{
    /// <summary>
    /// A KeyGesture constructor throws NotSupportedException for a letter or digit key unless Ctrl,
    /// Alt or Windows is among its modifiers. Because all properties here are initialized together,
    /// one invalid entry makes the whole struct's static initialization fail with a
    /// TypeInitializationException.
    /// </summary>
    public readonly struct WithModifier
    {
        //letters
        public static KeyGesture Control_A { get; } = new KeyGesture(Key.A, ModifierKeys.Control, "Ctrl + A");
        public static KeyGesture Control_B { get; } = new KeyGesture(Key.B, ModifierKeys.Control, "Ctrl + B");
        public static KeyGesture Control_C { get; } = new KeyGesture(Key.C, ModifierKeys.Control, "Ctrl + C");
        public static KeyGesture Control_D { get; } = new KeyGesture(Key.D, ModifierKeys.Control, "Ctrl + D");
        public static KeyGesture Control_F { get; } = new KeyGesture(Key.F, ModifierKeys.Control, "Ctrl + F");
        public static KeyGesture Control_I { get; } = new KeyGesture(Key.I, ModifierKeys.Control, "Ctrl + I");
        public static KeyGesture Control_J { get; } = new KeyGesture(Key.J, ModifierKeys.Control, "Ctrl + J");
        public static KeyGesture Control_K { get; } = new KeyGesture(Key.K, ModifierKeys.Control, "Ctrl + K");
        public static KeyGesture Control_L { get; } = new KeyGesture(Key.L, ModifierKeys.Control, "Ctrl + L");
        public static KeyGesture Control_N { get; } = new KeyGesture(Key.N, ModifierKeys.Control, "Ctrl + N");
        public static KeyGesture Control_R { get; } = new KeyGesture(Key.R, ModifierKeys.Control, "Ctrl + R");
        public static KeyGesture Control_T { get; } = new KeyGesture(Key.T, ModifierKeys.Control, "Ctrl + T");
        public static KeyGesture Control_V { get; } = new KeyGesture(Key.V, ModifierKeys.Control, "Ctrl + V");
        public static KeyGesture Control_W { get; } = new KeyGesture(Key.W, ModifierKeys.Control, "Ctrl + W");
        public static KeyGesture Control_Enter { get; } = new KeyGesture(Key.Enter, ModifierKeys.Control, "Ctrl + Enter");
        public static KeyGesture Control_Up { get; } = new KeyGesture(Key.Up, ModifierKeys.Control, "Ctrl + ↑");
        public static KeyGesture Control_Down { get; } = new KeyGesture(Key.Down, ModifierKeys.Control, "Ctrl + ↓");
        /// <summary>
        /// The text shows &gt; and &lt;, but the gestures are the period and comma keys with Ctrl
        /// alone; KeyGesture compares the full modifier set exactly, so holding Shift as well does
        /// not match them.
        /// </summary>
        public static KeyGesture Control_OemPeriod { get; } = new KeyGesture(Key.OemPeriod, ModifierKeys.Control, "Ctrl + >");
        public static KeyGesture Control_OemComma { get; } = new KeyGesture(Key.OemComma, ModifierKeys.Control, "Ctrl + <");
        /// <summary>
        /// These four pass no display string, so any text shown for them is WPF's own rendering of
        /// key and modifiers. OemPlus and OemMinus are the main-keyboard keys; Add and Subtract are
        /// on the numeric keypad.
        /// </summary>
        public static KeyGesture Control_OemPlus { get; } = new KeyGesture(Key.OemPlus, ModifierKeys.Control);
        public static KeyGesture Control_OemMinus { get; } = new KeyGesture(Key.OemMinus, ModifierKeys.Control);
        public static KeyGesture Control_Add { get; } = new KeyGesture(Key.Add, ModifierKeys.Control);
        public static KeyGesture Control_Subtract { get; } = new KeyGesture(Key.Subtract, ModifierKeys.Control);
        public static KeyGesture Control_F4 { get; } = new KeyGesture(Key.F4, ModifierKeys.Control, "Ctrl + F4");
        public static KeyGesture Control_F3 { get; } = new KeyGesture(Key.F3, ModifierKeys.Control, "Ctrl + F3");
        public static KeyGesture Control_F9 { get; } = new KeyGesture(Key.F9, ModifierKeys.Control, "Ctrl + F9");
        public static KeyGesture Control_F12 { get; } = new KeyGesture(Key.F12, ModifierKeys.Control, "Ctrl + F12");
        public static KeyGesture Control_O { get; } = new KeyGesture(Key.O, ModifierKeys.Control, "Ctrl + O");
        /// <summary>
        /// Digits are valid here only because Ctrl is present; D5 and D7 are the top-row digit
        /// keys, not the keypad.
        /// </summary>
        public static KeyGesture Control_D5 { get; } = new KeyGesture(Key.D5, ModifierKeys.Control, "Ctrl + 5");
        public static KeyGesture Control_D7 { get; } = new KeyGesture(Key.D7, ModifierKeys.Control, "Ctrl + 7");

        /// <summary>
        /// Shift alone does not lift the letter and digit restriction, so Shift gestures stay on
        /// function, arrow and Insert keys like these.
        /// </summary>
        public static KeyGesture Shift_F2 { get; } = new KeyGesture(Key.F2, ModifierKeys.Shift, "Shift + F2");
        public static KeyGesture Shift_F12 { get; } = new KeyGesture(Key.F12, ModifierKeys.Shift, "Shift + F12");
        public static KeyGesture Shift_Up { get; } = new KeyGesture(Key.Up, ModifierKeys.Shift, "Shift + ↑");
        public static KeyGesture Shift_Down { get; } = new KeyGesture(Key.Down, ModifierKeys.Shift, "Shift + ↓");
        public static KeyGesture Shift_Insert { get; } = new KeyGesture(Key.Insert, ModifierKeys.Shift, "Shift + Insert");

        //alt
        public static KeyGesture Alt_F4 { get; } = new KeyGesture(Key.F4, ModifierKeys.Alt, "Alt + F4");
        /// <summary>
        /// Alt makes letter keys valid; these match only when Alt and Shift are both held and Ctrl
        /// is not.
        /// </summary>
        public static KeyGesture Alt_Shift_A { get; } = new KeyGesture(Key.A, ModifierKeys.Alt | ModifierKeys.Shift, "Alt + Shift + A");
        public static KeyGesture Alt_Shift_B { get; } = new KeyGesture(Key.B, ModifierKeys.Alt | ModifierKeys.Shift, "Alt + Shift + B");
        public static KeyGesture Alt_Shift_C { get; } = new KeyGesture(Key.C, ModifierKeys.Alt | ModifierKeys.Shift, "Alt + Shift + C");
        public static KeyGesture Alt_Shift_D { get; } = new KeyGesture(Key.D, ModifierKeys.Alt | ModifierKeys.Shift, "Alt + Shift + D");
        public static KeyGesture Alt_Shift_E { get; } = new KeyGesture(Key.E, ModifierKeys.Alt | ModifierKeys.Shift, "Alt + Shift + E");
        public static KeyGesture Alt_Shift_F { get; } = new KeyGesture(Key.F, ModifierKeys.Alt | ModifierKeys.Shift, "Alt + Shift + F");
        public static KeyGesture Alt_Shift_G { get; } = new KeyGesture(Key.G, ModifierKeys.Alt | ModifierKeys.Shift, "Alt + Shift + G");
        public static KeyGesture Alt_Shift_H { get; } = new KeyGesture(Key.H, ModifierKeys.Alt | ModifierKeys.Shift, "Alt + Shift + H");
        public static KeyGesture Alt_Shift_I { get; } = new KeyGesture(Key.I, ModifierKeys.Alt | ModifierKeys.Shift, "Alt + Shift + I");
        public static KeyGesture Alt_Shift_J { get; } = new KeyGesture(Key.J, ModifierKeys.Alt | ModifierKeys.Shift, "Alt + Shift + J");
        public static KeyGesture Alt_Shift_K { get; } = new KeyGesture(Key.K, ModifierKeys.Alt | ModifierKeys.Shift, "Alt + Shift + K");
        public static KeyGesture Alt_Shift_L { get; } = new KeyGesture(Key.L, ModifierKeys.Alt | ModifierKeys.Shift, "Alt + Shift + L");

        //Control + Shift
        public static KeyGesture Control_Shift_B { get; } = new KeyGesture(Key.B, ModifierKeys.Control | ModifierKeys.Shift, "Ctrl + Shift + B");
        /// <summary>
        /// Ctrl + Shift + D here and Ctrl + D above are distinct gestures, since matching compares
        /// the full modifier set.
        /// </summary>
        public static KeyGesture Control_Shift_D { get; } = new KeyGesture(Key.D, ModifierKeys.Control | ModifierKeys.Shift, "Ctrl + Shift + D");
        public static KeyGesture Control_Shift_L { get; } = new KeyGesture(Key.L, ModifierKeys.Control | ModifierKeys.Shift, "Ctrl + Shift + L");
        public static KeyGesture Control_Shift_M { get; } = new KeyGesture(Key.M, ModifierKeys.Control | ModifierKeys.Shift, "Ctrl + Shift + M");
        public static KeyGesture Control_Shift_Q { get; } = new KeyGesture(Key.Q, ModifierKeys.Control | ModifierKeys.Shift, "Ctrl + Shift + Q");
        public static KeyGesture Control_Shift_N { get; } = new KeyGesture(Key.N, ModifierKeys.Control | ModifierKeys.Shift, "Ctrl + Shift + N");
        public static KeyGesture Control_Shift_Y { get; } = new KeyGesture(Key.Y, ModifierKeys.Control | ModifierKeys.Shift, "Ctrl + Shift + Y");

        //Control + Alt
        public static KeyGesture Control_Alt_L { get; } = new KeyGesture(Key.L, ModifierKeys.Control | ModifierKeys.Alt, "Ctrl + Alt + L");
        /// <summary>
        /// Ctrl + Alt + L differs from Ctrl + L and Ctrl + Shift + L by its modifier set alone.
        /// </summary>
        public static KeyGesture Control_Alt_D { get; } = new KeyGesture(Key.D, ModifierKeys.Control | ModifierKeys.Alt, "Ctrl + Alt + D");

    }

    /// <summary>
    /// Gestures with no modifier; these are valid because none is a letter or digit key, and
    /// KeyGesture accepts numeric keypad keys such as Multiply, Add and Subtract with any
    /// modifiers. None carries a display string.
    /// </summary>
    public readonly struct Single
    {
        public static KeyGesture Enter { get; } = new(Key.Enter, ModifierKeys.None);
        public static KeyGesture Escape { get; } = new(Key.Escape, ModifierKeys.None);
        public static KeyGesture Insert { get; } = new(Key.Insert, ModifierKeys.None);
        public static KeyGesture Space { get; } = new(Key.Space, ModifierKeys.None);
        public static KeyGesture Up { get; } = new(Key.Up, ModifierKeys.None);
        public static KeyGesture Multiply { get; } = new(Key.Multiply, ModifierKeys.None);
        /// <summary>
        /// OemPlus and OemMinus are the main-keyboard keys; Add and Subtract are those on the
        /// numeric keypad.
        /// </summary>
        public static KeyGesture OemPlus { get; } = new(Key.OemPlus, ModifierKeys.None);
        public static KeyGesture OemMinus { get; } = new(Key.OemMinus, ModifierKeys.None);
        public static KeyGesture Add { get; } = new(Key.Add, ModifierKeys.None);
        public static KeyGesture Subtract { get; } = new(Key.Subtract, ModifierKeys.None);
        public static KeyGesture Delete { get; } = new(Key.Delete, ModifierKeys.None);
    }

    /// <summary>
    /// Bare function keys; only F2 and F3 carry display text, while F1, F5 and F12 rely on WPF's
    /// rendering.
    /// </summary>
    public readonly struct Functional
    {
        public static KeyGesture F1 { get; } = new KeyGesture(Key.F1, ModifierKeys.None);
        public static KeyGesture F2 { get; } = new KeyGesture(Key.F2, ModifierKeys.None, "F2");
        public static KeyGesture F3 { get; } = new KeyGesture(Key.F3, ModifierKeys.None, "F3");
        public static KeyGesture F5 { get; } = new KeyGesture(Key.F5, ModifierKeys.None);
        public static KeyGesture F12 { get; } = new KeyGesture(Key.F12, ModifierKeys.None);
    }
}
