using DevExpress.Utils.Svg;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace QuataVik.SME.Core.UI;

public static class ImageService
{
    private static WpfSvgPalette _svgPalette;
    /// <summary>
    /// Built once on first use from Settings.IsDarkTheme. Later theme changes do not rebuild it.
    /// </summary>
    public static WpfSvgPalette SvgPalette
    {
        get
        {
            if (_svgPalette == null)
            {
                // The keys are color or class names found in the SVG files, and each one is
                // replaced by the brush given here.
                _svgPalette = [];

                if (Settings.IsDarkTheme)
                {
                    _svgPalette.Add("#212121", Brushes.White);
                    _svgPalette.Add("Light", new SolidColorBrush(Color.FromRgb(0x21, 0x21, 0x21)));
                    _svgPalette.Add("Dark", new SolidColorBrush(Color.FromRgb(0xFE, 0xFE, 0xFE)));
                    _svgPalette.Add("LightGrey", new SolidColorBrush(Color.FromRgb(0x3D, 0x44, 0x3F)));
                    _svgPalette.Add("None", Brushes.Transparent);
                    _svgPalette.Add("Blue_Light", new SolidColorBrush(Color.FromRgb(0x0, 0x70, 0xcb)));
                    _svgPalette.Add("Blue_Dark", Brushes.White);
                    _svgPalette.Add("Blue_Dark2", new SolidColorBrush(Color.FromRgb(0x80, 0xc3, 0xfa)));
                    _svgPalette.Add("Purple_Light", Brushes.Transparent);
                    _svgPalette.Add("Purple_Dark", new SolidColorBrush(Color.FromRgb(0xd4, 0x92, 0xd8)));
                    _svgPalette.Add("Orange_Light", new SolidColorBrush(Color.FromRgb(0x40, 0x40, 0x40)));
                    _svgPalette.Add("Orange_Dark", new SolidColorBrush(Color.FromRgb(0xec, 0x62, 0x06)));
                    _svgPalette.Add("Orange_Light2", new SolidColorBrush(Color.FromRgb(0xec, 0x62, 0x06)));
                    _svgPalette.Add("Orange_Dark2", new SolidColorBrush(Color.FromRgb(0xff, 0xe1, 0xce)));
                    _svgPalette.Add("Red_Light", new SolidColorBrush(Color.FromRgb(0xd9, 0x2a, 0x18)));
                    _svgPalette.Add("Red_Dark", new SolidColorBrush(Color.FromRgb(0xfd, 0xe7, 0xe9)));
                    _svgPalette.Add("Red_Dark2", new SolidColorBrush(Color.FromRgb(0xfb, 0x73, 0x76)));
                    _svgPalette.Add("Green_Dark", new SolidColorBrush(Color.FromRgb(0x21, 0xa3, 0x66)));
                    _svgPalette.Add("Green_Dark2", Brushes.White);
                    _svgPalette.Add("#217346", new SolidColorBrush(Color.FromArgb(255, 0x59, 0xad, 0x77)));
                }
                else
                {
                    _svgPalette.Add("#212121", new SolidColorBrush(Color.FromRgb(0x4C, 0x4C, 0x4C)));
                    _svgPalette.Add("#FFFFFF", Brushes.White);
                    _svgPalette.Add("White", Brushes.White);
                }
            }

            return _svgPalette;
        }
    }

    /// <summary>
    /// Creates the complete path string for a SVG image situated in the core project (QuataVik.SME.Core.UI).
    /// </summary>
    public static string CreateCoreImageUri(string image, string additionalPath = null)
    {
        return GetBaseUriPath(additionalPath) + image;
    }

    /// <summary>
    /// Creates the complete path string for a SVG image situated in the App project.
    /// </summary>
    public static string CreateAppImageUri(string image, string additionalPath = null)
    {
        return GetAppUriPath(additionalPath) + image;
    }

    /// <summary>
    /// Returns the complete path string for a SVG image situated in the core project (QuataVik.SME.Core.UI).
    /// </summary>
    public static string GetBaseUriPath(string additionalPath = null)
    {
        return string.IsNullOrWhiteSpace(additionalPath)
            ? "pack://application:,,,/QuataVik.SME.Core.UI;component/Images/"
            : $"pack://application:,,,/QuataVik.SME.Core.UI;component/Images/{additionalPath}";
    }

    /// <summary>
    /// Returns the complete path string for a SVG image situated in the App project.
    /// </summary>
    public static string GetAppUriPath(string additionalPath = null)
    {
        return string.IsNullOrWhiteSpace(additionalPath)
            ? "pack://application:,,,/Images/"
            : $"pack://application:,,,/Images/{additionalPath}";
    }

    /// <summary>
    /// This method returns the image source for a given path to the image.
    /// Rules:
    /// Relative deployment path for SVG - additionalPath + "/" + image
    /// Example: "Images/CheckBox/BlueVertical2.svg_locked.svg"
    /// Absolute path of the image used for deployment for SVG - GetBaseUriPath(additionalPath) + image
    /// </summary>
    /// <param name="image">
    /// Image path.
    /// </param>
    /// <param name="isAppPathPreferred">
    /// This parameter determines which resource dictionary should be examined first:
    /// If "true", first Images folder in the app, assembly which calls this function, is queried.
    /// If "false", first base Images folder in the core, QuataVik.SME.Core.UI, is queried.
    /// </param>
    /// <param name="additionalPath">
    /// This parameter can be used to provide a path to the image's nested folder, if any.
    /// Example: "GenericImages.CheckBox".
    /// </param>
    public static ImageSource GetImage(string image, bool isAppPathPreferred = false, string additionalPath = null, Size size = default, bool usePalette = true, bool returnNullOnNotFound = true)
    {
        ImageSource imageSource = null;

        if (string.IsNullOrWhiteSpace(image))
        {
            return imageSource;
        }

        // The extension test ignores case, so "Icon.SVG" is also rendered as an SVG.
        var isSvg = image.EndsWith(".svg", StringComparison.OrdinalIgnoreCase);

        // Runs at most two passes. The second pass flips the preference, so the other image folder
        // is tried when the preferred one has no match.
        for (var i = 0; i <= 1; i++)
        {
            if (i == 1)
            {
                isAppPathPreferred = !isAppPathPreferred;
            }

            string path;

            if (isAppPathPreferred)
            {
                path = GetAppUriPath(additionalPath) + image;

                // Existence is checked against the list of packaged resources, so a missing image
                // gives null instead of an exception.
                if (AppResourceExists(path))
                {
                    if (isSvg)
                    {
                        imageSource = CreateImageSource(path, size, usePalette);
                    }
                    else
                    {
                        var source = new ImageSourceConverter();
                        imageSource = (ImageSource)source.ConvertFromString(path);
                    }

                    break;
                }
            }
            else
            {
                path = GetBaseUriPath(additionalPath) + image;

                if (CoreResourceExists(path))
                {
                    if (isSvg)
                    {
                        imageSource = CreateImageSource(path, size, usePalette);
                    }
                    else
                    {
                        var source = new ImageSourceConverter();
                        imageSource = (ImageSource)source.ConvertFromString(path);
                    }

                    break;
                }
            }

            if (imageSource is not null)
            {
                continue;
            }

            // Falls back to treating the image string itself as a resource path when neither
            // folder holds it under the built URI.
            if (!CoreResourceExists(image) && !AppResourceExists(image))
            {
                continue;
            }

            if (isSvg)
            {
                imageSource = CreateImageSource(path, size, usePalette);
            }
            else
            {
                var source = new ImageSourceConverter();
                imageSource = (ImageSource)source.ConvertFromString(image);
            }
        }

        return imageSource;
    }

    private static ImageSource CreateImageSource(string path, Size targetSize, bool usePalette)
    {
        var image = SvgImageHelper.CreateImage(new Uri(path));

        // With no size given, the SVG is rendered at scale 1. Otherwise it is rendered at the
        // target size.
        if (targetSize == default)
        {
            return WpfSvgRenderer.CreateImageSource(image, 1, SvgPalette, null, true, usePalette);
        }

        return WpfSvgRenderer.CreateImageSource(image, targetSize, SvgPalette, null, true, usePalette);
    }

    private static bool CoreResourceExists(string resourcePath)
    {
        if (Settings.CoreResources is null || resourcePath is null)
        {
            return false;
        }

        return Settings.CoreResources.Contains(resourcePath
            .Replace("pack://application:,,,/QuataVik.SME.Core.UI;component/Images/", "Images/")
            .ToLower().Replace(" ", ""));
    }

    private static bool AppResourceExists(string resourcePath)
    {
        if (Settings.AppResources is null || resourcePath is null)
        {
            return false;
        }

        return Settings.AppResources.Contains(resourcePath
            .Replace("pack://application:,,,/Images/", "Images/")
            .ToLower().Replace(" ", ""));
    }

    /// <summary>
    /// This method is used to create ImageSource from name of the user via web service.
    /// See https://ui-avatars.com
    /// </summary>
    /// <param name="userDescription">User's name</param>
    /// <param name="size">
    /// Size of the ImageSource. If size = 32, user initials have 2 characters,
    /// otherwise they have 1 character only.
    /// </param>
    public static ImageSource GetUserImage(string userDescription, string userName, int size = 0)
    {
        // A blank description falls back to the user name.
        var initials = string.IsNullOrWhiteSpace(userDescription) ? userName : userDescription.Trim();

        // The initials are put into the query without URL escaping. Size 32 asks for two letters
        // at 32 px. Every other size, including the default 0, asks for one letter at 16 px.
        var url = size == 32
            ? $"https://ui-avatars.com/api/?name={initials}&length=2&bold=False&size=32&font-size=0.5&rounded=true&format=png&background=5d005d&color=fff"
            : $"https://ui-avatars.com/api/?name={initials}&length=1&bold=true&size=16&font-size=0.6&rounded=true&format=png&background=5d005d&color=fff";

        // BitmapImage fetches the picture from the web service. Failures caught here fall through
        // to a local placeholder icon.
        try
        {
            var bi3 = new BitmapImage();
            bi3.BeginInit();
            bi3.UriSource = new Uri(url, UriKind.Absolute);
            bi3.EndInit();
            return bi3;
        }
        catch (Exception)
        {
            // ignored
        }

        return size == 32 ? GetImage("user_24in32") : GetImage("user_16.svg");
    }
}
