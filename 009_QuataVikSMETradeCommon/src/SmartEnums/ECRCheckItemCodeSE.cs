/*
 * Lists which item code field to use, as string-valued smart-enum instances with resource
 * captions. It carries the same provider attribute arguments as ECRCheckItemNameSE and
 * ElScaleExportNextCodesSE.
 */
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Common;
using Ardalis.SmartEnum;
using System;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumProviderSupport(1, "ASECRCheckNamesHeader")]
public class ECRCheckItemCodeSE : ASSmartEnum<ECRCheckItemCodeSE, string>
{
    /// <summary>
    /// The values are strings, so matching is by exact text: "1" matches ItemCode, while "01"
    /// matches no instance.
    /// </summary>
    public const string ItemCodeConst = "1";
    public const string ItemGroupCodeConst = "2";
    public const string ItemExternalCodeConst = "3";

    public ECRCheckItemCodeSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {
    }
    public static readonly ECRCheckItemCodeSE ItemCode = new(nameof(ItemCode), ItemCodeConst, () => QuataVik.SME.Common.Resources.Code);
    public static readonly ECRCheckItemCodeSE ItemGroupCode = new(nameof(ItemGroupCode), ItemGroupCodeConst, () => QuataVik.SME.Common.Resources.GroupsCode);
    public static readonly ECRCheckItemCodeSE ItemExternalCode = new(nameof(ItemExternalCode), ItemExternalCodeConst, () => QuataVik.SME.Common.Resources.ExternalCode);
}
