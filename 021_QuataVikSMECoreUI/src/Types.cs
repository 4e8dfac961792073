/*
 * Declares delegate types: a no-argument click action, two object-returning window callbacks, and
 * a hook that receives an IServiceCollection for dependency registration.
 */
using System.Net.Http;
using System.Windows;
using QuataVik.SME.Client;
using QuataVik.SME.Common.Models;
using DevExpress.Xpf.Ribbon;
using Microsoft.Extensions.DependencyInjection;

namespace QuataVik.SME.Core.UI
{
    public delegate void ButtonClickFunction();

    public delegate object ContractInformationWindowDelegate();

    public delegate object InformationWindowCloseDelegate();

    public delegate void ConfigureServicesDelegate(IServiceCollection services);
}
