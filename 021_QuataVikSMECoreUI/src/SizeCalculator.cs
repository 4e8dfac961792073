/*
 * Computes pixel widths and heights for controls so they fit the current font size and theme. Most
 * methods read the font size from Settings, round it to an int and use it to pick a scale factor
 * or a fixed pixel value. Sizes 10 and 11 are unscaled, 12 and 13 get their own values, and any
 * other size, larger or smaller, falls to the default arm. The Windows 11 theme widens strings,
 * short dates and month-year fields, and two Office 2019 Spruce Leaves themes widen numbers.
 * ConfigureLine sets a rectangle up as a one-pixel separator coloured for light or dark themes.
 */
using System;
using QuataVik.SME.Common.Extensions;
using DevExpress.Xpf.Core;



namespace QuataVik.SME.Core.UI
{
  public class SizeCalculator
  {
    /// <summary>
    /// Width is fontSize × per-length multiplier × font factor. Lengths of 26 or more fall to 28.8,
    /// and so do zero and negative lengths. For example, length 5 at font 12 without the Windows 11
    /// theme gives 12 × 7.6 × 0.92 = 83.904.
    /// </summary>
    public static double WidthForString(int length)
    {
      double multipler = length switch {
        1 => 3.6,
        2 => 4.5,
        3 => 5.6,
        4 => 6.5,
        5 => 7.6,
        6 => 8.7,
        7 => 9.8,
        8 => 10.8,
        9 => 11.8,
        10 => 12.8,
        11 => 13.8,
        12 => 14.8,
        13 => 15.8,
        14 => 16.8,
        15 => 17.8,
        16 => 18.8,
        17 => 19.8,
        18 => 20.8,
        19 => 21.8,
        20 => 22.8,
        21 => 23.8,
        22 => 24.8,
        23 => 25.8,
        24 => 26.8,
        25 => 27.8,
        _ => 28.8,
      };


      int fontSize = Convert.ToInt32(Settings.GetFontSize(false));
      if(Settings.IsWin11Theme)
      {
        // Applied before font scaling, so it widens the result by 20% at every font size.
        multipler *= 1.2;
      }

      return fontSize switch
      {
        10 or 11 => fontSize * multipler,
        12 => fontSize * multipler * 0.92,
        13 => fontSize * multipler * 0.85,
        _ => fontSize * multipler * 0.8,
      };
    }


    public static double WidthForNumber(int length)
    {
      // The extra amount applies only to the two Spruce Leaves themes and is 0 for every other
      // theme. For example, length 2 under those themes gives a multiplier of 5.5 + 0.6 = 6.1.
      double addVal = ApplicationThemeHelper.ApplicationThemeName.InList(LightweightTheme.Office2019ColorfulSpruceLeaves.Name, LightweightTheme.Office2019BlackSpruceLeaves.Name) ? length switch
      {
        1 or 3 or 4 or 5 or 6 or 7 or 8 or 9 => 0.4,
        2 => 0.6,
        10 or 11 or 12 => 0.5,
        13 or 14 => 0.8,
        _ => 0.9,
      }
      : 0;

      double multipler = length switch {
        1 => 5 + addVal,
        2 => 5.5 + addVal,
        3 => 6 + addVal,
        4 => 7 + addVal,
        5 => 7.5 + addVal,
        6 => 8.3 + addVal,
        7 => 9 + addVal,
        8 => 9.7 + addVal,
        9 => 10.4 + addVal,
        10 => 11 + addVal,
        11 => 11.6 + addVal,
        12 => 12.2 + addVal,
        13 => 12.8 + addVal,
        14 => 13.4 + addVal,
        15 => 14 + addVal,
        16 => 14.6 + addVal,
        17 => 15.2 + addVal,
        18 => 15.8 + addVal,
        19 => 16.4 + addVal,
        20 => 17 + addVal,
        _ => 17.6 + addVal,
      };

      int fontSize = Convert.ToInt32(Settings.GetFontSize(false));

      // Same font factors as WidthForString. For example, length 10 at font 11 under another theme
      // gives 11 × 11 = 121.
      return fontSize switch
      {
        10 or 11 => fontSize * multipler,
        12 => fontSize * multipler * 0.92,
        13 => fontSize * multipler * 0.85,
        _ => fontSize * multipler * 0.8,
      };
    }


    /// <summary>
    /// Returns fixed pixel values instead of scaling. The Windows 11 theme changes only the
    /// short-date table.
    /// </summary>
    public static double WidthForDate(bool useLongDate)
    {
      int fontSize = Convert.ToInt32(Settings.GetFontSize(false));

      if (useLongDate)
      {
        return fontSize switch
        {
          10 => 96,
          11 => 102,
          12 => 105,
          13 => 114,
          _ => 120,
        };
      }
      else
      {
        // Under Windows 11 the short date is wider, for example 92 instead of 74 at font 12.
        if(Settings.IsWin11Theme)
        {
          return fontSize switch
          {
            10 => 80,
            11 => 86,
            12 => 92,
            13 => 95,
            _ => 104,
          };
        }

        return fontSize switch
        {
          10 => 70,
          11 => 72,
          12 => 74,
          13 => 76,
          _ => 80,
        };
      }
    }


    /// <summary>
    /// Showing seconds adds about 14 to 15 pixels at each font size.
    /// </summary>
    public static double WidthForTime(bool showSeconds)
    {
      int fontSize = Convert.ToInt32(Settings.GetFontSize(false));

      if (showSeconds)
      {
        return fontSize switch
        {
          10 => 73,
          11 => 75,
          12 => 77,
          13 => 80,
          _ => 82,
        };
      }
      else
      {
        return fontSize switch
        {
          10 => 58,
          11 => 60,
          12 => 62,
          13 => 65,
          _ => 68,
        };
      }
    }


    /// <summary>
    /// Adds 3% per font step above 11, so 200 at font 13 becomes 212. Any size outside 10 to 13
    /// gets the full 9%.
    /// </summary>
    public static double Width(double value)
    {
      return Convert.ToInt32(Settings.GetFontSize(false)) switch
      {
        10 or 11 => value,
        12 => value * 1.03,
        13 => value * 1.06,
        _ => value * 1.09,
      };
    }
    public static double Height(double value)
    {
      return Convert.ToInt32(Settings.GetFontSize(false)) switch
      {
        10 or 11 => value,
        12 => value * 1.03,
        13 => value * 1.06,
        _ => value * 1.09,
      };
    }
    public static double WidthForMonthYear()
    {
      int fontSize = Convert.ToInt32(Settings.GetFontSize(false));
      // The margin is added after the theme multiplier, so it is never scaled: font 12 under
      // Windows 11 gives 1.12 × 135 + 6 = 157.2.
      int margin = 6;
      double multipler = Settings.IsWin11Theme ? 1.12 : 1;

      return fontSize switch
      {
        10 => (multipler * 125) + margin,
        11 => (multipler * 130) + margin,
        12 => (multipler * 135) + margin,
        13 => (multipler * 142) + margin,
        _ => (multipler * 150) + margin,
      };
    }

    public static void ConfigureLine(System.Windows.Window window, System.Windows.Shapes.Rectangle line)
    {
      // Snapping keeps the one-pixel line sharp instead of blurred across two device pixels.
      line.SnapsToDevicePixels = true;
      line.Margin = new System.Windows.Thickness(0,3,0,3);
      line.Height = 1;
      line.Stroke = Settings.IsDarkTheme ? (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#606862") : (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#ababab");
      // Fill uses the same brush as Stroke, so the line shows as one solid colour.
      line.Fill = line.Stroke;
    }
  }
}
