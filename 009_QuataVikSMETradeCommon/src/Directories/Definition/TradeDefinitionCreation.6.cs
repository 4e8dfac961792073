/*
 * Builds the in-memory definitions of four trade directories: discount groups, electronic scales
 * or terminals, e-mark receipt apps and employees. Each factory creates a TradeDirectoryDefinition
 * for one directory type and sets its code parameter id, optional help id, flags, access ids and
 * cache ids. It then registers the directory's fields through AddFieldDefinition. Field captions
 * are passed as lambdas, so resource text is read only when a caller invokes them, not when the
 * definition is built. Every factory returns a new instance, so callers share no state between
 * calls.
 */
using QuataVik.SME.Common.Models.SmartEnums;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Trade.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.Directories.Definition;

public static partial class TradeDefinitionCreation
{
    public static TradeDirectoryDefinition CreateDiscountGroup()
    {
        // Field names are keyed case-insensitively, so a lookup for "code" finds the "Code" field;
        // two names differing only in case map to the same key. Discount groups are exchangeable
        // and name a cache id alongside the access id.
        var definition = new TradeDirectoryDefinition(DirectoryTypeSE.DiscountGroup)
        {
            NextCodeParamId = 10184,
            HelpId = "Sales_Lists_DiscountsGroups",
            IsExchangeable = true,
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),                
            RelatedProvidersAccessIds = [UserAccessIdSE.DiscountGroups.Value],
            RelatedCacheIds = [CacheIdSE.DiscountGroups.Value]
        };

        definition.AddFieldDefinition(new StringFieldDefinition("Code", () => QuataVik.SME.Common.Resources.Code, 5));
        definition.AddFieldDefinition(new StringFieldDefinition("Name", () => QuataVik.SME.Common.Resources.Name, 50));
        // The Type field offers the values of DiscountsMergeMethodsSE rather than free text.
        definition.AddFieldDefinition(new SmartEnumFieldDefinition("Type", () => Resources.DiscountsMergeMethod, typeof(DiscountsMergeMethodsSE), true, true, 0, null, null));
        // Priority is a spin editor bounded 0 to 99 and typed as byte; 99 lies well inside the
        // byte range of 0 to 255.
        definition.AddFieldDefinition(new SpinFieldDefinition("Priority", () => Resources.Priority, false, 0, 99, false, typeof(byte)));
        return definition;
    }

    public static TradeDirectoryDefinition CreateElScaleOrTerminal()
    {
        // Unlike discount groups and employees, this definition sets neither IsExchangeable nor
        // any related cache id, and lists a single access id.
        var definition = new TradeDirectoryDefinition(DirectoryTypeSE.ElScaleOrTerminal)
        {
            NextCodeParamId = 163,
            HelpId = "Sales_lists_el_scales_terminals(off-line)",
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),                
            RelatedProvidersAccessIds = [UserAccessIdSE.ElScalesAndTerminals.Value],     
        };

        // The code here is limited to 3 characters, against 5 for discount groups and 12 for
        // employees.
        definition.AddFieldDefinition(new StringFieldDefinition("Code", () => QuataVik.SME.Common.Resources.Code, 3));
        definition.AddFieldDefinition(new StringFieldDefinition("Name", () => QuataVik.SME.Common.Resources.Name, 50));
        definition.AddFieldDefinition(new BoolFieldDefinition("IsActive", () => Resources.IsActive));
        definition.AddFieldDefinition(new SmartEnumFieldDefinition("ElType", () => Resources.DeviceType, typeof(DeviceTypesSE), true, true, 0, null, null));
        // Model and price list are kept to 2 characters; values longer than that do not fit the
        // layout.
        definition.AddFieldDefinition(new StringFieldDefinition("ElModel", () => Resources.DeviceModel, 2));
        definition.AddFieldDefinition(new SmartEnumFieldDefinition("AsNameChoose", () => Resources.NameInterpretation, typeof(NameInterpretationsSE), false, true, 0, null, null));
        // The caption is formatted at call time with "\r\n" substituted for the placeholder in the
        // resource text, so the label breaks onto a second line at that point.
        definition.AddFieldDefinition(new SmartEnumFieldDefinition("AsCodeExport", () => string.Format(Resources.ExportElScaleNextCodeAs, "\r\n"), typeof(ElScaleExportNextCodesSE), false, true, 0, null, null));
        // Group and Segment pass isRequired: false, so only these fields, ExportFile, Password and
        // ExportDate are marked optional here.
        definition.AddFieldDefinition(new StringFieldDefinition("Group", () => QuataVik.SME.Common.Resources.Group, 5, isRequired: false));
        definition.AddFieldDefinition(new StringFieldDefinition("Segment", () => Resources.Segment, 5, isRequired: false));
        definition.AddFieldDefinition(new StringFieldDefinition("PriceList", () => QuataVik.SME.Common.Resources.PriceList, 2));
        definition.AddFieldDefinition(new BoolFieldDefinition("ExportForAdditionalQntUnit", () => Resources.ExportForAltUnit));
        // The file or folder to export to, or "ip:port" for the directly connected scales.
        definition.AddFieldDefinition(new StringFieldDefinition("ExportFile", () => QuataVik.SME.Common.Resources.ExportFile, 255, isRequired: false));
        definition.AddFieldDefinition(new StringFieldDefinition("Password", () => QuataVik.SME.Common.Resources.Password, 50, isRequired: false));
        // The weight and piece pairs reuse the same two captions, PrintLabelN and PrintBarCodeN;
        // only the field keys tell the weight settings apart from the piece settings.
        definition.AddFieldDefinition(new NumberFieldDefinition("WeightLabelN", () => Resources.PrintLabelN, 3, 0, true, false, typeof(int)));
        definition.AddFieldDefinition(new NumberFieldDefinition("WeightBarCodeN", () => Resources.PrintBarCodeN, 3, 0, true, false, typeof(int)));
        definition.AddFieldDefinition(new NumberFieldDefinition("PieceLabelN", () => Resources.PrintLabelN, 3, 0, true, false, typeof(int)));
        definition.AddFieldDefinition(new NumberFieldDefinition("PieceBarCodeN", () => Resources.PrintBarCodeN, 3, 0, true, false, typeof(int)));
        definition.AddFieldDefinition(new BoolFieldDefinition("DeleteAllItemsBeforeExporting", () => Resources.EraseBeforeExporting));
        // The export date is optional and may stay empty.
        definition.AddFieldDefinition(new DateFieldDefinition("ExportDate", () => Resources.ExportDate, isRequired: false));
        return definition;
    }

    public static TradeDirectoryDefinition CreateEMarkReceipt()
    {
        // This directory sets no help id, no exchange flag and no cache id, and defines only a
        // 3-character code and a name.
        var definition = new TradeDirectoryDefinition(DirectoryTypeSE.EMarkReceipt)
        {
            NextCodeParamId = 10200,
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),               
            RelatedProvidersAccessIds = [UserAccessIdSE.EMarkReceiptApp.Value],   
        };

        definition.AddFieldDefinition(new StringFieldDefinition("Code", () => QuataVik.SME.Common.Resources.Code, 3));
        definition.AddFieldDefinition(new StringFieldDefinition("Name", () => QuataVik.SME.Common.Resources.Name, 50));
        return definition;
    }

    public static TradeDirectoryDefinition CreateEmployee()
    {
        // Employees are the only directory in this group with AllowLog set, and they are
        // exchangeable and cached like discount groups.
        var definition = new TradeDirectoryDefinition(DirectoryTypeSE.Employee)
        {
            NextCodeParamId = 88,
            HelpId = "Sales_Lists_Employees",
            IsExchangeable = true,
            AllowLog = true,
            Fields = new Dictionary<string, FieldDefinition>(StringComparer.OrdinalIgnoreCase),               
            RelatedProvidersAccessIds = [UserAccessIdSE.Employees.Value],
            RelatedCacheIds = [CacheIdSE.Employees.Value]
        };

        definition.AddFieldDefinition(new StringFieldDefinition("Code", () => QuataVik.SME.Common.Resources.Code, 12));
        // The Name field keeps the key "Name" but takes its caption from the FIO resource instead
        // of the generic Name resource.
        definition.AddFieldDefinition(new StringFieldDefinition("Name", () => QuataVik.SME.Common.Resources.FIO, 50));
        definition.AddFieldDefinition(new StringFieldDefinition("Address", () => QuataVik.SME.Common.Resources.Address, 255, isRequired: false));
        definition.AddFieldDefinition(new StringFieldDefinition("Phone", () => QuataVik.SME.Common.Resources.Phone, 50, isRequired: false));
        definition.AddFieldDefinition(new StringFieldDefinition("Passport", () => QuataVik.SME.Common.Resources.PassportNum, 25, isRequired: false));
        // The employee card field is captioned with the DiscountCardCode resource.
        definition.AddFieldDefinition(new StringFieldDefinition("EmployeeCard", () => Resources.DiscountCardCode, 50, isRequired: false));
        definition.AddFieldDefinition(new BoolFieldDefinition("IsSalesConsultant", () => Resources.SalesConsultant));
        return definition;
    }
}
