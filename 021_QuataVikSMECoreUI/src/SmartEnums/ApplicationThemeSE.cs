/*
 * Defines a smart enum of two application themes, Office and Win11, where each instance uses one
 * constant string as its name, value and caption.
 */
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Core.UI.SmartEnums;

public class ApplicationThemeSE : ASSmartEnum<ApplicationThemeSE, string>
{
	public const string OfficeConst = @"Office";

	public const string Win11Const = @"Win11";

	public ApplicationThemeSE(string name, string value, Func<string> caption) : base(name, value, caption)
	{
	}

	public static readonly ApplicationThemeSE Office = new(OfficeConst, OfficeConst, () => OfficeConst);
	public static readonly ApplicationThemeSE Win11 = new(Win11Const, Win11Const, () => Win11Const);
}
