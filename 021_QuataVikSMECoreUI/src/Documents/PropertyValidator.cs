/*
 * Checks field values against their field definitions and records any failure by setting a shared
 * ErrorInfo to Critical with a formatted resource message. For document grids,
 * AddDocumentGridStandardValidators stores one action per column in the static
 * DocumentGridRow.Validators registry, keyed by the row type that windowInfo reports for each
 * grid, and RemoveDocumentGridValidators removes those entries again. Each stored action reads the
 * column's property from the row by reflection and passes it through GetDefaultValidator to the
 * typed checks. The overloads that take a definition unpack its caption, length, precision and
 * flags, then forward to the overloads that take plain values. Many steps skip their check once
 * ErrorType is already Critical, so an earlier message usually survives. Parameter values, string
 * resources and the tree cache come from the static Settings services.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Helpers;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Common.PersistableObject;
using QuataVik.SME.Common.SmartEnums;
using QuataVik.SME.Core.UI.Caches;
using QuataVik.SME.Core.UI.Controls;
using QuataVik.SME.Core.UI.Helpers;
using QuataVik.SME.Core.UI.PersistableObject;
using DevExpress.XtraEditors.DXErrorProvider;
using PWin = System.Windows;
using TreeCacheRow = QuataVik.SME.Common.Models.Caches.TreeCacheRow;

namespace QuataVik.SME.Core.UI.Documents
{
    public class PropertyValidator
    {
        public static void RemoveDocumentGridValidators(PODefinition definition, IPOWindowInfo windowInfo)
        {
            if (definition.Grids == null || definition.Grids.Count == 0)
            {
                return;
            }
            foreach (GridDefinition grid in definition.Grids.Values)
            {
                Type rowType = windowInfo.GetGridRowType(grid.Name);

                // The removed description also gets an empty validator dictionary, so any code
                // still holding that object sees no validators for the row type.
                if (DocumentGridRow.Validators.TryGetValue(rowType, out var validatorsDescription))
                {

                    DocumentGridRow.Validators.Remove(rowType);
                    validatorsDescription.Validators = new Dictionary<string, DocumentGridRow.ValidatorIndexPair>();
                }
            }
        }

        public static void AddDocumentGridStandardValidators(PODefinition definition, IPOWindowInfo windowInfo)
        {

            if (definition.Grids == null || definition.Grids.Count == 0)
            {
                return;
            }


            foreach (GridDefinition grid in definition.Grids.Values)
            {
                Type rowType = windowInfo.GetGridRowType(grid.Name);
                // A grid with no row type ends the loop, so grids after it get no validators on
                // this call.
                if (rowType == null)
                {
                    break;
                }

                // The first grid whose row type already has core validators ends the whole method,
                // so grids after it are left as they are.
                if (DocumentGridRow.Validators.TryGetValue(rowType, out var descr1) && descr1.IsCoreAdded)
                {
                    return;
                }

                DocumentGridRow.ValidatorsDescription validatorDescr = new DocumentGridRow.ValidatorsDescription()
                {
                    IsCoreAdded = true,
                    CacheValidationResults = true,
                    Validators = new Dictionary<string, DocumentGridRow.ValidatorIndexPair>()
                };
                // Index follows the column order of the grid definition; for columns A, B, C the
                // indexes are 0, 1, 2.
                int index = 0;
                foreach (var column in grid.Columns.Values)
                {
                    validatorDescr.Validators.Add(column.Name, new DocumentGridRow.ValidatorIndexPair()
                    {
                        Index = index++, Actions = new List<Action<DocumentGridRow, ErrorInfo>>(1)
                        {
                            (row, info) => { GetDefaultValidator(column, row, info); }
                        }
                    });
                }

                index = 0;

                if (DocumentGridRow.Validators.TryGetValue(rowType, out var descr))
                {
                    if (descr.Validators == null)
                    {
                        descr.Validators = validatorDescr.Validators;
                    }
                    else
                    {
                        // New columns are numbered after the existing entries. With A, B and C
                        // already registered and a grid holding B and D, B gets the extra action
                        // in its list and D is added with Index 3.
                        index = descr.Validators.Count;
                        foreach (var validator in validatorDescr.Validators)
                        {
                            if (descr.Validators.TryGetValue(validator.Key, out var pair))
                            {
                                pair.Actions.AddRange(validator.Value.Actions);
                            }
                            else
                            {
                                descr.Validators.Add(validator.Key, new DocumentGridRow.ValidatorIndexPair()
                                {
                                    Index = index++, Actions = validator.Value.Actions
                                });
                            }
                        }
                    }

                    // When merging into an existing description, only IsCoreAdded is set; its
                    // CacheValidationResults value stays unchanged.
                    descr.IsCoreAdded = true;
                }
                else
                {
                    DocumentGridRow.Validators.Add(rowType, validatorDescr);
                }
            }
        }

        private static void GetDefaultValidator(FieldDefinition columnDefinition, DocumentGridRow row, ErrorInfo info)
        {
            // Tree-node and smart-enum columns are handled in this first chain; the
            // string/date/percent/number chain below is separate, so a definition that matches a
            // type in each chain gets both checks.
            if (columnDefinition is TreeNodeFieldDefinition tndD)
            {
                // The value is read by reflection from the property on the row's runtime type
                // whose name matches the column name, then turned into a string.
                ValidateTreeNode(Convert.ToString(row!.GetType().GetProperty(columnDefinition.Name)!.GetValue(row)), info, tndD, true);
            }
            else if (columnDefinition is SmartEnumFieldDefinition smartD)
            {
                ValidateSmartEnumValue(Convert.ToString(row!.GetType().GetProperty(columnDefinition.Name)!.GetValue(row)), info, smartD);
            }

            if (columnDefinition is StringFieldDefinition)
            {
                if (columnDefinition.IsRequired)
                {
                    // The IsRequired test here is repeated inside EmptyStringValidate, which
                    // checks it again before testing the value.
                    EmptyStringValidate((string)row!.GetType()!.GetProperty(columnDefinition.Name)!.GetValue(row)!, info, columnDefinition);
                }
            }
            else if (columnDefinition is DateFieldDefinition dateFieldDefinition)
            {
                if (columnDefinition.IsRequired)
                {
                    EmptyDateValidate((DateOnly?)(row!.GetType()!.GetProperty(columnDefinition.Name)!.GetValue(row)!), info, columnDefinition.Caption);
                }
            }
            else if (columnDefinition is PercentFieldDefinition percentDefinition)
            {
                ValidatePercent(Convert.ToDecimal(row!.GetType()!.GetProperty(percentDefinition.Name)!.GetValue(row)), info, percentDefinition);
            }
            else if (columnDefinition is NumberFieldDefinition numberFieldDefinition)
            {
                // Plain number columns are checked only when they are required or marked
                // non-negative; otherwise precision and length are not enforced here.
                if (columnDefinition.IsRequired || numberFieldDefinition.IsNonNegative)
                {
                    ValidateNumber(Convert.ToDecimal(row!.GetType()!.GetProperty(columnDefinition.Name)!.GetValue(row)), info, numberFieldDefinition);
                }
            }

        }

        /// <summary>
        /// Public entry point that only reorders the arguments for the private overload below.
        /// </summary>
        public static void ValidateString(string value, ErrorInfo info, string caption, int length, bool isRequired = false)
        {
            ValidateString(caption, value, info, length, isRequired);
        }

        private static void ValidateString(string caption, string value, ErrorInfo info, int length, bool isRequired = false)
        {
            if (isRequired)
            {
                EmptyStringValidate(value, info, caption);
            }

            // The length check is skipped when the value is blank or an earlier check already
            // failed. With length 5, "abcdef" has 6 characters and fails.
            if (info.ErrorType != ErrorType.Critical && !string.IsNullOrWhiteSpace(value) && value.Length > length)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.FieldLengthExceeded, caption, value, length);
            }
        }

        public static void EmptyStringValidate(string value, ErrorInfo info, FieldDefinition definition)
        {
            if (definition.IsRequired)
            {
                EmptyStringValidate(value, info, definition.Caption);
            }
        }

        public static void EmptyStringValidate(string value, ErrorInfo info, string caption)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.FieldIsEmpty, caption);
            }
        }

        public static void ValidateNumber(decimal value, ErrorInfo info, NumberFieldDefinition definition)
        {
            // When precision is defined in parameters, both length and precision are taken from
            // Settings.ParametersService instead of from the definition.
            if (definition.PrecisionDefinedInParam)
            {
                ValidateNumber(value, info, definition.Caption, definition.LengthFromParam(Settings.ParametersService), definition.PrecisionFromParam(Settings.ParametersService),
                   definition.IsRequired, definition.IsNonNegative);
            }
            else
            {
                ValidateNumber(value, info, definition.Caption, definition.Length, definition.Precision,
                    definition.IsRequired, definition.IsNonNegative);
            }
        }

        /// <summary>
        /// A definition that is not a NumberFieldDefinition is not checked at all and leaves info
        /// unchanged.
        /// </summary>
        public static void ValidateNumber(decimal value, ErrorInfo info, FieldDefinition definition)
        {
            if (definition is NumberFieldDefinition nD)
            {
                if (nD.PrecisionDefinedInParam)
                {
                    ValidateNumber(value, info, definition.Caption, nD.LengthFromParam(Settings.ParametersService), nD.PrecisionFromParam(Settings.ParametersService),
                        definition.IsRequired, nD.IsNonNegative);
                }
                else
                {
                    ValidateNumber(value, info, definition.Caption, nD.Length, nD.Precision,
                        definition.IsRequired, nD.IsNonNegative);
                }
            }
        }

        public static void ValidateNumber(decimal value, ErrorInfo info, string caption, short length, short precision, bool isRequired = false, bool isNonNegative = false)
        {
            // Required means non-zero, so a value of 0 counts as empty.
            if (isRequired)
            {
                NonZeroValidate(value, info, caption);
            }

            if (isNonNegative && info.ErrorType != ErrorType.Critical)
            {
                NonNegativeValidate(value, info, caption);
            }

            if (info.ErrorType != ErrorType.Critical)
            {
                // The value fails when it differs from value.RoundAs(precision), meaning it
                // carries more decimal places than precision allows.
                if (value - value.RoundAs(precision) != 0)
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = string.Format(Resources.InvalidNumberPrecision, caption, 0, precision);
                }
                else
                {
                    // The integer digits of the absolute value, plus precision and one more place
                    // when precision is above zero, must fit in length; the sign is not counted.
                    // For -1234.5 with precision 2 and length 6, this is 4 + 3 = 7, which exceeds
                    // 6 and fails.
                    if (Convert.ToString(Math.Truncate(Math.Abs(value))).Length + (precision > 0 ? (precision + 1) : 0) > length)
                    {
                        info.ErrorType = ErrorType.Critical;
                        info.ErrorText = string.Format(Resources.InvalidNumberLength, caption, 0, length);
                    }
                }
            }
        }

        /// <summary>
        /// A zero value reports the empty-field message and a negative value reports the
        /// negative-value message, so only values above zero pass.
        /// </summary>
        public static void PositiveValidate(decimal value, ErrorInfo info, string caption)
        {
            if (value == 0)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.FieldIsEmpty, caption);
            }

            else if (value < 0)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.ValueIsNegativeWithName, caption);
            }
        }

        public static void NonNegativeValidate(decimal value, ErrorInfo info, string caption)
        {
            if (value < 0)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.ValueIsNegativeWithName, caption);
            }
        }

        public static void NonZeroValidate(decimal value, ErrorInfo info, string caption)
        {
            if (value == 0)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.FieldIsEmpty, caption);
            }
        }

        public static void EmptyDateValidate(DateOnly? value, ErrorInfo info, string caption)
        {
            if (value == null)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.FieldIsEmpty, caption);
            }
        }

        /// <summary>
        /// Values above 100 fail with their own message. Values up to 100 then go through the
        /// general number check, which uses the definition's own Length and Precision and ignores
        /// any values set in parameters.
        /// </summary>
        public static void ValidatePercent(decimal value, ErrorInfo info, PercentFieldDefinition definition)
        {
            if (info.ErrorType != ErrorType.Critical && value > 100)
            {
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = Resources.PercentLessHundred;
            }

            if (info.ErrorType != ErrorType.Critical)
            {
                ValidateNumber(value, info, definition.Caption, definition.Length, definition.Precision, definition.IsRequired, definition.IsNonNegative);
            }
        }

        public static void ValidateSmartEnumValue(string value, ErrorInfo info, SmartEnumFieldDefinition definition)
        {
            // Leading zeros are removed before the lookup, so "007" is compared as "7", and "000"
            // becomes an empty string that skips the list check below.
            if (definition.PadLeftInUI)
            {
                value = value.TrimStart('0');
            }

            // When the definition has a fixed list of values, a non-blank value outside that list
            // fails here; the error names the enum through the caption resource of the attribute
            // on SmartEnumType.
            if (definition.Values is { Count: > 0 } &&
                !string.IsNullOrWhiteSpace(value) &&
                !definition.Values.Contains(value))
            {
                SmartEnumProviderSupportAttribute attr =
                    (SmartEnumProviderSupportAttribute)Attribute.GetCustomAttribute(definition.SmartEnumType,
                        typeof(SmartEnumProviderSupportAttribute));

                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.ElemWithCodeNotExists, value,
                    Settings.StringResourceService.GetStringResource(attr.CaptionResourceId));
            }
            else
            {
                // Values that are blank or that pass the list check are still looked up against
                // the enum type, and the required flag is applied there.
                ValidateSmartEnumValue(info, definition.Name, definition.Caption, definition.SmartEnumType, value, definition.IsRequired);
            }
        }

        /// <summary>
        /// This overload does not pass IsRequired, so a blank value always passes here.
        /// </summary>
        public static void ValidateSmartEnumValue(string value, ErrorInfo info, FieldDefinition definition)
        {
            if (definition is SmartEnumFieldDefinition smartD)
            {
                ValidateSmartEnumValue(info, smartD.Name, smartD.Caption, smartD.SmartEnumType, value);
            }
        }

        public static void ValidateSmartEnumValue(ErrorInfo info, string name, string caption, Type smartEnumType, string value, bool isRequired = false)
        {
            if (isRequired)
            {
                EmptyStringValidate(value, info, caption);
            }

            if (string.IsNullOrWhiteSpace(value))
            {
                return;
            }

            // The lookup is done for one code at a time; a null or empty result means the code is
            // unknown.
            List<CodeName> codeCaption = SmartEnumHelper.GetSmartEnumCodeCaption(smartEnumType, new List<string>(1) { value });
            if (codeCaption == null || codeCaption.Count <= 0)
            {
                SmartEnumProviderSupportAttribute attr = (SmartEnumProviderSupportAttribute)Attribute.GetCustomAttribute(smartEnumType,
                    typeof(SmartEnumProviderSupportAttribute));

                // The length check may set its own message, but the not-exists error written next
                // always replaces it, so an unknown code always reports that error.
                ValidateString(value, info, caption, attr.ValueMemberLength, isRequired);
                info.ErrorType = ErrorType.Critical;
                info.ErrorText = string.Format(Resources.ElemWithCodeNotExists, value,
                    Settings.StringResourceService.GetStringResource(attr.CaptionResourceId));
            }
        }

        /// <summary>
        /// This overload always passes the definition's OnlyLeaf as checkNotLeaf.
        /// </summary>
        public static void ValidateTreeNode(string value, ErrorInfo info, TreeNodeFieldDefinition definition, bool checkActive = true)
        {
            ValidateTreeNode(value, info, definition.Caption, definition.TreeId, definition.IsRequired, definition.OnlyLeaf, checkActive);
        }

        public static void ValidateTreeNode(string value, ErrorInfo info, FieldDefinition definition, bool checkActive = true)
        {
            if (definition is TreeNodeFieldDefinition tnD)
            {
                ValidateTreeNode(value, info, definition.Caption, tnD.TreeId, definition.IsRequired, tnD.OnlyLeaf, checkActive);
            }
        }

        public static void ValidateTreeNode(string value, ErrorInfo info, string caption, string treeId, bool isRequired = false, bool checkNotLeaf = true, bool checkActive = true)
        {
            if (isRequired)
            {
                EmptyStringValidate(value, info, caption);
            }

            // Blank values are not looked up, so an optional empty tree field passes.
            if (info.ErrorType != ErrorType.Critical && !string.IsNullOrWhiteSpace(value))
            {
                // A treeId with no cached tree fails with a tree-not-found message and ends the
                // check without looking up the node.
                TreeCacheRow? tree = Settings.CoreCacheService.Tree.GetItem(treeId, false);
                if (tree == null)
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = string.Format(Resources.TreeNotExists, treeId);
                    return;
                }

                var node = ((TreeNodesCache)tree.TreeNodeCache).GetItem(value, true);
                // The leaf rule applies only to multilevel trees, and the closed-node rule applies
                // only to trees that allow closed nodes. Because of the else, a node that is not a
                // leaf reports only the leaf error, even when it is also closed.
                if (tree.Multilevel && checkNotLeaf && !node.IsLeaf)
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = string.Format(Resources.CodeIsNorLeaf, value, tree.Caption);
                }
                else if(tree.IsClosedAvailable && checkActive && node.IsClosed)
                {
                    info.ErrorType = ErrorType.Critical;
                    info.ErrorText = string.Format(Resources.TreeNodeIsClosed, value, tree.Caption);
                }
            }
        }
    }
}
