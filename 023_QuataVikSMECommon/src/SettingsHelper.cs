/*
 * Holds small static helpers: a membership test over a parameter list, a mapping from the current
 * thread's UI culture to a resources culture, and Windows version checks based on
 * Environment.OSVersion.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;

namespace QuataVik.SME.Common;

/// <summary>
/// Helper for project settings
/// </summary>
public static class SettingsHelper
{
	public static bool InList<T>(T sValue, params T[] lValues)
	{
		// A null value never matches, so a null sValue returns false even if lValues contains
		// null.
		if (sValue != null)
			foreach (T value in lValues)
			{
				if (sValue.Equals(value))
				{
					return true;
				}
			}
		return false;
	}

	public static CultureInfo GetResourcesCulture(bool isPrintMode = true)
	{
		// The culture name is compared in upper case, so "en-us" and "EN-US" match alike. Each
		// call creates a new CultureInfo.
		switch (Thread.CurrentThread.CurrentUICulture.Name.ToUpper())
		{
			case "EN-US":
				return new CultureInfo("en-US");
			case "HY-AM":
				return new CultureInfo("hy-AM");
			case "AR-SY":
				return new CultureInfo("ar-SY");
			case "KA-GE":
				return new CultureInfo("ka-GE");
			case "RU-RU":
				return new CultureInfo("ru-RU");
			default:
				// Any other culture, such as de-DE, maps to hy-AM in print mode and to the
				// invariant culture otherwise.
				if (isPrintMode)
				{
					return new CultureInfo("hy-AM");
				}
				else
				{
					return new CultureInfo("");
				}
		}
	}

	static bool mIsOSVersionWindows8OrGreater;
	static bool mIsOSVersionWindows8OrGreaterInitialize;

	/// <summary>
	/// Determines whether [is os windows8 or greater].
	/// https://msdn.microsoft.com/en-us/library/windows/desktop/ms724832(v=vs.85).aspx
	/// </summary>
	public static bool IsOSVersionWindows8OrGreater()
	{
		// The result is computed once and kept in the two static fields. Later calls return the
		// stored value.
		if (!mIsOSVersionWindows8OrGreaterInitialize)
		{
			OperatingSystem os = Environment.OSVersion;
			mIsOSVersionWindows8OrGreater =
				os.Platform == PlatformID.Win32NT && ((os.Version.Major > 6) || (os.Version.Major == 6 & os.Version.Minor >= 2));
			mIsOSVersionWindows8OrGreaterInitialize = true;
		}
		return mIsOSVersionWindows8OrGreater;
	}

	/// <summary>
	/// Determines whether [is os windows7 or greater].
	/// https://msdn.microsoft.com/en-us/library/windows/desktop/ms724832(v=vs.85).aspx
	/// </summary>
	public static bool IsOSVersionWindows7OrGreater()
	{
		OperatingSystem os = Environment.OSVersion;
		return os.Platform == PlatformID.Win32NT && ((os.Version.Major > 6) || (os.Version.Major == 6 & os.Version.Minor >= 1));
	}
}
