/*
 * Turns a list of application-side formatting rules into DevExpress grid format conditions.
 * ConvertConditions checks each item's runtime type and hands it to one private builder per
 * condition kind. Each builder copies only non-blank field names and expressions, picks a
 * predefined format by enum member name or builds a custom Format, and for some kinds sets Fixed
 * when asked. CreateDevExFormat, also public, turns a UserDefinedFormat into brushes, font
 * settings and an icon. The class keeps no state, so calls are independent of each other.
 */
using QuataVik.SME.Common;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core.ConditionalFormatting;
using DevExpress.Xpf.Core.ConditionalFormatting.Themes;
using System.Collections.Generic;

namespace QuataVik.SME.Core.UI.HelpClasses
{
    public static class ConditionalFormattingHelper
    {
        /// <summary>
        /// Returns a new list, in input order, with one condition per recognised item. Items of any
        /// other type, and null items (the is checks fail on null), are dropped without error, so
        /// the result can be shorter than the input and its indexes need not match the input's. A
        /// null list throws when enumerated.
        /// </summary>
        public static List<FormatConditionBase> ConvertConditions(List<AsFormatting> formatConditionsList)
        {
            var destinationList = new List<FormatConditionBase>();

            foreach (var condition in formatConditionsList)
            {
                if (condition is AsCondititionFormat) //Condition format
                {
                    var conditionResult = CreateColorCondition(condition);
                    destinationList.Add(conditionResult);
                }
                else if (condition is AsTopBottomRuleFormat) //TopBottomRule
                {
                    var ruleCondition = condition as AsTopBottomRuleFormat;
                    // Unique and Duplicate arrive in the same top/bottom rule type as the ranking
                    // rules but map to a different DevExpress condition class, so they are split
                    // off here; every other rule goes to CreateTopBottomCondition.
                    if (ruleCondition.InnerTopBottomRule() == AsTopBottomRule.Duplicate || ruleCondition.InnerTopBottomRule() == AsTopBottomRule.Unique)
                    {
                        destinationList.Add(CreateUniqueDuplicateCondition(ruleCondition));
                    }
                    else
                    {
                        destinationList.Add(CreateTopBottomCondition(ruleCondition));
                    }
                }
                else if (condition is AsDataBarFormat)
                {
                    destinationList.Add(CreateDataBarCondition(condition as AsDataBarFormat));
                }
                else if (condition is AsIconSetFormat)
                {
                    destinationList.Add(CreateIconSetCondition(condition as AsIconSetFormat));
                }
            }
            return destinationList;
        }

        /// <summary>
        /// The predefined format name is the member name of InnerFormatName() within
        /// AsPredefinedDataBarFormatNames, so those member names must match the grid's predefined
        /// data bar format names; a value with no defined member yields a null name.
        /// </summary>
        private static DataBarFormatCondition CreateDataBarCondition(AsDataBarFormat condition)
        {
            var formatConditionUI = new DataBarFormatCondition();
            // Blank or whitespace-only strings are skipped rather than assigned, leaving the
            // DevExpress default in place; every string property in this class follows the same
            // pattern.
            if (!string.IsNullOrWhiteSpace(condition.FieldName))
            {
                formatConditionUI.FieldName = condition.FieldName;
            }
            formatConditionUI.PredefinedFormatName = System.Enum.GetName(typeof(AsPredefinedDataBarFormatNames), condition.InnerFormatName());

            if (!string.IsNullOrWhiteSpace(condition.Expression))
            {
                formatConditionUI.Expression = condition.Expression;
            }
            if (!string.IsNullOrWhiteSpace(condition.SelectiveExpression))
            {
                formatConditionUI.SelectiveExpression = condition.SelectiveExpression;
            }
            // Fixed is only ever switched on: a null or false IsFixed leaves the condition's
            // default untouched.
            if (condition.IsFixed != null && condition.IsFixed.HasValue)
            {
                if (condition.IsFixed.Value)
                {
                    formatConditionUI.Fixed = true;
                }
            }
            return formatConditionUI;
        }

        /// <summary>
        /// Follows the same steps as CreateDataBarCondition, except that the predefined name is the
        /// member name of InnerIconSetName() in AsIconSetNames.
        /// </summary>
        private static IconSetFormatCondition CreateIconSetCondition(AsIconSetFormat condition)
        {
            var formatConditionUI = new IconSetFormatCondition();
            if (!string.IsNullOrWhiteSpace(condition.FieldName))
            {
                formatConditionUI.FieldName = condition.FieldName;
            }
            formatConditionUI.PredefinedFormatName = System.Enum.GetName(typeof(AsIconSetNames), condition.InnerIconSetName());


            if (!string.IsNullOrWhiteSpace(condition.Expression))
            {
                formatConditionUI.Expression = condition.Expression;
            }
            if (!string.IsNullOrWhiteSpace(condition.SelectiveExpression))
            {
                formatConditionUI.SelectiveExpression = condition.SelectiveExpression;
            }

            if (condition.IsFixed != null && condition.IsFixed.HasValue)
            {
                if (condition.IsFixed.Value)
                {
                    formatConditionUI.Fixed = true;
                }
            }

            return formatConditionUI;
        }

        /// <summary>
        /// Takes the base type and casts it, relying on ConvertConditions having already checked
        /// that the item is an AsCondititionFormat; with any other type the as-cast gives null and
        /// the first property access throws.
        /// </summary>
        private static FormatCondition CreateColorCondition(AsFormatting condition)
        {
            var formatCondition = condition as AsCondititionFormat;
            var formatConditionUI = new FormatCondition();

            if (!string.IsNullOrWhiteSpace(formatCondition.Expression))
            {
                formatConditionUI.Expression = formatCondition.Expression;
            }
            if (!string.IsNullOrWhiteSpace(formatCondition.FieldName))
            {
                formatConditionUI.FieldName = formatCondition.FieldName;
            }

            // Copied unconditionally, unlike the string fields, so a false value is passed through
            // as well.
            formatConditionUI.ApplyToRow = formatCondition.ApplyToRow;

            // A custom Format is used only when the format name is Custom and a CustomFormat is
            // present; Custom with a null CustomFormat falls to the else branch and sets
            // PredefinedFormatName to "Custom". The top/bottom and unique/duplicate builders make
            // the same choice.
            if (formatCondition.InnerFormatName() == PredefinedFormatNames.Custom && formatCondition.CustomFormat != null)
            {
                //make custom format
                formatConditionUI.Format = CreateDevExFormat(formatCondition.CustomFormat);
            }
            else
            {
                formatConditionUI.PredefinedFormatName = System.Enum.GetName(typeof(PredefinedFormatNames), formatCondition.InnerFormatName());
            }

            if (formatCondition.IsFixed != null && formatCondition.IsFixed.HasValue)
            {
                if (formatCondition.IsFixed.Value)
                {
                    formatConditionUI.Fixed = true;
                }
            }

            return formatConditionUI;
        }

        /// <summary>
        /// Only reached for rules other than Unique and Duplicate, which ConvertConditions routes
        /// to CreateUniqueDuplicateCondition.
        /// </summary>
        private static TopBottomRuleFormatCondition CreateTopBottomCondition(AsTopBottomRuleFormat condition)
        {
            var formatConditionUI = new TopBottomRuleFormatCondition();
            if (!string.IsNullOrWhiteSpace(condition.Expression))
            {
                formatConditionUI.Expression = condition.Expression;
            }
            if (!string.IsNullOrWhiteSpace(condition.FieldName))
            {
                formatConditionUI.FieldName = condition.FieldName;
            }

            // Average rules need no threshold. The item and percent rules copy CountOrPercent into
            // Threshold as a double, so CountOrPercent 10 with TopItems marks the ten highest
            // values, while with TopPercent it marks the top 10 percent. A value not listed leaves
            // Rule at its default.
            switch (condition.InnerTopBottomRule())
            {
                case AsTopBottomRule.AboveAverage:
                    formatConditionUI.Rule = TopBottomRule.AboveAverage;
                    break;
                case AsTopBottomRule.BelowAverage:
                    formatConditionUI.Rule = TopBottomRule.BelowAverage;
                    break;
                case AsTopBottomRule.BottomItems:
                    formatConditionUI.Rule = TopBottomRule.BottomItems;
                    formatConditionUI.Threshold = (double)condition.CountOrPercent;
                    break;
                case AsTopBottomRule.BottomPercent:
                    formatConditionUI.Rule = TopBottomRule.BottomPercent;
                    formatConditionUI.Threshold = (double)condition.CountOrPercent;
                    break;
                case AsTopBottomRule.TopItems:
                    formatConditionUI.Rule = TopBottomRule.TopItems;
                    formatConditionUI.Threshold = (double)condition.CountOrPercent;
                    break;
                case AsTopBottomRule.TopPercent:
                    formatConditionUI.Rule = TopBottomRule.TopPercent;
                    formatConditionUI.Threshold = (double)condition.CountOrPercent;
                    break;
            }

            if (condition.InnerFormatName() == PredefinedFormatNames.Custom && condition.CustomFormat != null)
            {
                //make custom format
                formatConditionUI.Format = CreateDevExFormat(condition.CustomFormat);
            }
            else
            {
                formatConditionUI.PredefinedFormatName = System.Enum.GetName(typeof(PredefinedFormatNames), condition.InnerFormatName());
            }

            return formatConditionUI;
        }

        /// <summary>
        /// Only Unique and Duplicate reach this builder; the else branch maps anything that is not
        /// Unique to Duplicate.
        /// </summary>
        private static UniqueDuplicateRuleFormatCondition CreateUniqueDuplicateCondition(AsTopBottomRuleFormat condition)
        {
            var formatConditionUI = new UniqueDuplicateRuleFormatCondition();
            if (!string.IsNullOrWhiteSpace(condition.FieldName))
            {
                formatConditionUI.FieldName = condition.FieldName;
            }

            if (condition.InnerTopBottomRule() == AsTopBottomRule.Unique)
            {
                formatConditionUI.Rule = UniqueDuplicateRule.Unique;
            }
            else
            {
                formatConditionUI.Rule = UniqueDuplicateRule.Duplicate;
            }

            if (condition.InnerFormatName() == PredefinedFormatNames.Custom && condition.CustomFormat != null)
            {
                //make custom format
                formatConditionUI.Format = CreateDevExFormat(condition.CustomFormat);
            }
            else
            {
                formatConditionUI.PredefinedFormatName = System.Enum.GetName(typeof(PredefinedFormatNames), condition.InnerFormatName());
            }

            return formatConditionUI;
        }

        /// <summary>
        /// Touches only properties whose source value is set, so unset ones keep the grid's
        /// defaults.
        /// </summary>
        public static Format CreateDevExFormat(UserDefinedFormat customFormat)
        {
            var createdFormat = new Format();

            if (!string.IsNullOrWhiteSpace(customFormat.BackgroundColor))
            {
                // ColorConverter accepts colour names or hex strings such as "#FF008000"; a string
                // it cannot parse throws, and the exception propagates out of ConvertConditions.
                createdFormat.Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(customFormat.BackgroundColor));
            }
            if (!string.IsNullOrWhiteSpace(customFormat.ForegroundColor))
            {
                createdFormat.Foreground = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(customFormat.ForegroundColor));
            }

            // -1 marks an unset font size; any other value, including 0, is assigned as is.
            if (customFormat.FontSize != -1)
            {
                createdFormat.FontSize = customFormat.FontSize;
            }
            if (!string.IsNullOrWhiteSpace(customFormat.FontFamily))
            {
                createdFormat.FontFamily = (System.Windows.Media.FontFamily)new System.Windows.Media.FontFamilyConverter().ConvertFromString(customFormat.FontFamily);
            }
            // Only bold and italic are applied; a false flag or any other font style leaves the
            // default weight or style.
            if (customFormat.FontIsBold == true)
            {
                createdFormat.FontWeight = System.Windows.FontWeights.Bold;
            }
            if (customFormat.InnerFontStyle() == AsFontStyle.Italic)
            {
                createdFormat.FontStyle = System.Windows.FontStyles.Italic;
            }
            if (!string.IsNullOrWhiteSpace(customFormat.IconName))
            {
                var iconName = new ConditionalFormattingIconSetIconExtension { IconName = customFormat.IconName };
                // The DevExpress icon-set markup extension resolves the named icon to an
                // ImageSource; ProvideValue is called with a null service provider.
                createdFormat.Icon = (System.Windows.Media.ImageSource)((System.Windows.Markup.MarkupExtension)iconName).ProvideValue(null);
            }
            // Checked after IconName, so when both are set the image from IconUri replaces the
            // named icon.
            if (!string.IsNullOrWhiteSpace(customFormat.IconUri))
            {
                // Strips the fixed pack-URI prefix of this assembly's Images folder, so a URI
                // ending in "/Images/Flag.png" is passed as "Flag.png"; a URI without that prefix
                // is passed unchanged.
                createdFormat.Icon = ImageService.GetImage(
                    customFormat.IconUri.ToString().Replace("pack://application:,,,/QuataVik.SME.Core.UI;component/Images/", ""), false);
            }

            return createdFormat;
        }
    }
}
