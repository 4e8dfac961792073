/*
 * Lists which item name or description field to use, as string-valued smart-enum instances with
 * captions read lazily from resources. The values run from "1" to "5".
 */
using Ardalis.SmartEnum;
using QuataVik.SME.Common;
using QuataVik.SME.Common.SmartEnums;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "ASECRCheckNamesHeader")]
public class ECRCheckItemNameSE : ASSmartEnum<ECRCheckItemNameSE, string>
{
    /// <summary>
    /// The values are strings compared as text. Each const must match the value passed to its
    /// instance below.
    /// </summary>
    public const string ItemNameConst = "1";
    public const string ItemFullNameConst = "2";
    public const string ItemDescrConst = "3";
    public const string GroupNameConst = "4";
    public const string CPACaptionConst = "5";

    public ECRCheckItemNameSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {
    }
    public static readonly ECRCheckItemNameSE ItemName = new(nameof(ItemName), ItemNameConst, () => QuataVik.SME.Common.Resources.Name);
    public static readonly ECRCheckItemNameSE ItemFullName = new(nameof(ItemFullName), ItemFullNameConst, () => QuataVik.SME.Common.Resources.FullCaption);
    public static readonly ECRCheckItemNameSE ItemDescr = new(nameof(ItemDescr), ItemDescrConst, () => QuataVik.SME.Common.Resources.Specification);
    /// <summary>
    /// This line alone uses unqualified Resources. By C# lookup the enclosing namespaces are
    /// searched before using directives, so it may bind to a different class than the qualified
    /// references around it.
    /// </summary>
    public static readonly ECRCheckItemNameSE GroupName = new(nameof(GroupName), GroupNameConst, () => Resources.GroupsName);
    public static readonly ECRCheckItemNameSE CPACaption = new(nameof(CPACaption), CPACaptionConst, () => QuataVik.SME.Common.Resources.CPACaption);
}
