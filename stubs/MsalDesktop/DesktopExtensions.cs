// Stand-in for the Microsoft.Identity.Client.Desktop package (the Windows embedded-browser support
// of the Microsoft sign-in library, which no registry serves): the builder hook 021's ADHelper
// calls. A sign-in UI is not rebuilt: the hook adds nothing and hands the builder back, so
// interactive sign-in goes through the library's default, the system browser.
namespace Microsoft.Identity.Client.Desktop;

public static class DesktopExtensions
{
    public static PublicClientApplicationBuilder WithWindowsEmbeddedBrowserSupport(this PublicClientApplicationBuilder builder)
    {
        return builder;
    }
}
