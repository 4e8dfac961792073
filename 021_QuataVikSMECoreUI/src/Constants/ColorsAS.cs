/*
 * Supplies foreground colours as hex strings and brushes; Blue and EditorError switch on
 * Settings.IsDarkTheme at every read, while Gray and Red stay fixed.
 */
using System.Windows.Media;

namespace QuataVik.SME.Core.UI.Constants;

public record ColorsAS
{
    public record Foreground
    {
        public static string Blue => Settings.IsDarkTheme ? "#58b8fe" : "#0173c7";
        public const string Gray = "#B3B3B3";
        public const string Red = "#E50000";
        public static string EditorError => Settings.IsDarkTheme ? "#F07174" : "#FC5E5E";
        /// <summary>
        /// Each read parses the current hex string into a new brush, so the theme in effect at
        /// access time is used.
        /// </summary>
        public static SolidColorBrush BlueBrush => (SolidColorBrush)new BrushConverter().ConvertFrom(Blue)!;
        public static SolidColorBrush RedBrush => (SolidColorBrush)new BrushConverter().ConvertFrom(Red)!;
        public static SolidColorBrush ErrorBrush => (SolidColorBrush)new BrushConverter().ConvertFrom(EditorError)!;
    }
}
