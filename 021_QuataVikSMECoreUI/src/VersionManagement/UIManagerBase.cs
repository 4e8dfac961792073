/*
 * Base for the object that decides whether per-database UI upgrade steps must run, and that
 * supplies those steps to UIUpgrade. The constructor loads the recorded version and change number
 * for Settings.LoginService.Database from two registry dictionaries, and CheckUpgrade compares
 * them with the abstract release values. GetOrderedChangesMethods picks the ChangeAttribute
 * methods of an upgrade object that still have to run, and ExecuteChange invokes one of them by
 * reflection and collects any warnings it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Core.UI.HelpClasses;
using QuataVik.SME.Core.UI.Services;
using Microsoft.Extensions.DependencyInjection;

#nullable enable

namespace QuataVik.SME.Core.UI.VersionManagement;

/// <inheritdoc />
public abstract class UIManagerBase : IUIManager
{
    public abstract Version ServiceMinVersion { get; }
    public abstract Version LastReleasedVersion { get; }
    public abstract int ChangeNumber { get; }
    public abstract List<Version> VersionNumbers { get; }
    public abstract List<Type> GetChangeTypes();

    public Version VersionInDB { get; set; }

    public int ChangeNumberInDB { get; set; }
    private readonly List<Warning> _warnings;
    private readonly IParametersService _parametersService;

    public UIManagerBase(IServiceProvider serviceProvider)
    {
        _warnings = new List<Warning>();
        _parametersService = serviceProvider.GetRequiredService<IParametersService>();

        VersionInDB = GetPreviousVersion();

        if (RegistryHelper.ReadDictionaryFromRegistry("UIVersionChangeNums").TryGetValue(Settings.LoginService.Database, out var x))
            ChangeNumberInDB = Convert.ToInt32(x);
        else
            ChangeNumberInDB = 0;
    }

    public Version GetPreviousVersion()
    {
        if (RegistryHelper.ReadDictionaryFromRegistry("UIVersions").TryGetValue(Settings.LoginService.Database, out var version))
            return new Version(version);
        // With no stored entry the version is 0.0, so any later LastReleasedVersion makes
        // CheckUpgrade true.
        return new Version();
    }

    public virtual bool CheckUpgrade()
    {
        // This is also true for the same version with newer changes: a stored 2.1 with change 3
        // and a ChangeNumber of 5 still upgrades.
        return (LastReleasedVersion > VersionInDB) || (LastReleasedVersion == VersionInDB && ChangeNumber > ChangeNumberInDB);
    }

    public Version GetNextVersion(Version versionLogNumber)
    {
        var index = VersionNumbers.IndexOf(versionLogNumber);
        // The last entry maps to itself, so a caller that loops until the last version stops
        // there.
        if (index + 1 >= VersionNumbers.Count)
            return VersionNumbers.Last();

        return VersionNumbers[index + 1];
    }

    public Dictionary<short, MethodInfo> GetOrderedChangesMethods(object upgradeObj)
    {
        short changeNum = 1;

        // On the released version, numbering resumes after the stored change number; for example,
        // a stored 3 keeps only methods numbered 4 and up. A duplicate Number makes Add throw.
        if (VersionInDB == LastReleasedVersion)
            if (RegistryHelper.ReadDictionaryFromRegistry("UIVersionChangeNums").TryGetValue(Settings.LoginService.Database, out var val))
            {
                changeNum = Convert.ToInt16(val);
                changeNum++;
            }

        Dictionary<short, MethodInfo> methodInfos = new();
        foreach (var method in upgradeObj.GetType()
            .GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.GetCustomAttributes(typeof(ChangeAttribute), inherit: false).Length != 0))
        {
            var attr = (ChangeAttribute)method.GetCustomAttributes(typeof(ChangeAttribute), inherit: false)[0];
            if (attr.Number >= changeNum)
                methodInfos.Add(attr.Number, method);
        }

        return methodInfos = methodInfos
            .OrderBy(p => p.Key)
            .ToDictionary(p => p.Key, p => p.Value);
    }

    public void ExecuteChange(object upgradeObj, MethodInfo mi)
    {
        // Changes take no arguments, and exceptions thrown inside them arrive wrapped in
        // TargetInvocationException, which UIUpgrade unwraps through InnerException.
        var result = mi.Invoke(upgradeObj, Array.Empty<object>());

        if (result == null)
            return;

        // Any other return type is ignored.
        if (result is Warning warning)
            _warnings.Add(warning);
        else if (result is IEnumerable<Warning> warnings)
            _warnings.AddRange(warnings);
    }

    public virtual void LastChangeFunction()
    {
        var sqLite = (SQLiteStorageService)Settings.ServiceProvider.GetRequiredService(typeof(SQLiteStorageService));
        // The flag is true for the cache-table reset and false again before DeleteDatabase, so the
        // two groups of calls run under different settings of it.
        sqLite.StoreInUserBasedLocalStorage = true;
        sqLite.DeleteCachesTables();
        sqLite.CreateTablesIfNotExists();
        sqLite.StoreInUserBasedLocalStorage = false;
        sqLite.DeleteDatabase();
    }

    public class Warning(string message)
    {
        public string Message = message;
        public Guid SourceGuid;

        public Warning(string message, Guid sourceGuid) : this(message)
        {
            SourceGuid = sourceGuid;
        }
    }
}
