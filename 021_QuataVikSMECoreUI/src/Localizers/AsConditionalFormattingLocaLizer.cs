/*
 * Replaces the default display strings of the DevExpress WPF conditional-formatting UI with
 * Armenian text. This covers menu entries, rule-editor labels, format-editor labels, palette
 * names, data-bar names, appearance names and icon-set names. The single override lets the base
 * localizer fill its string table first. It then calls AddString once per listed
 * ConditionalFormattingStringId, so any id that is not listed keeps whatever text the base class
 * gave it. The class holds no state of its own: every entry goes into the table the base class
 * owns, and the base class decides when PopulateStringTable runs.
 */
using DevExpress.Xpf.Core.ConditionalFormatting;

namespace QuataVik.SME.Core.UI.Localizers
{
    /// <summary>
    /// Derives from the library's conditional-formatting localizer, so lookup and fallback stay in
    /// the base type and only the table contents differ. It has no access modifier, so it is
    /// internal and can only be created inside this assembly.
    /// </summary>
    class AsConditionalFormattingLocaLizer : ConditionalFormattingLocalizer
    {
        /// <summary>
        /// The base localizer calls this while building its string table. It returns nothing; its
        /// only effect is the set of AddString entries. It takes no input and every value is a
        /// literal, so the resulting table is the same each time it runs.
        /// </summary>
        protected override void PopulateStringTable()
        {
            // This runs first so the table already holds a value for every id the base class
            // knows, and the AddString calls below then write over the listed ones. If this call
            // were dropped, unlisted ids could be left without text. If it were moved after the
            // calls below, the defaults could be written back over these entries.
            base.PopulateStringTable();

            // Top-level menu entries: the conditional-formatting item, then the clear submenu with
            // its sheet-wide and selected-cell scopes, then the color-scale, data-bar and
            // highlight submenu headings.
            AddString(ConditionalFormattingStringId.MenuConditional, "Պայմանական ձևաչափում");
            AddString(ConditionalFormattingStringId.MenuClear, "Մաքրել կանոնները");
            AddString(ConditionalFormattingStringId.MenuClearSheetRules, "Բոլոր սյուների");
            AddString(ConditionalFormattingStringId.MenuClearSelectedCells, "Ընթացիկ սյան");
            AddString(ConditionalFormattingStringId.MenuColorScale, "Գունային սանդղակներ");
            AddString(ConditionalFormattingStringId.MenuDataBar, "Սյունաձև դիագրամներ");
            AddString(ConditionalFormattingStringId.MenuHighlight, "Գունանշման կանոններ");
            // Highlight-rule submenu items. Where an ellipsis appears, it is part of the string
            // itself, so it shows exactly as written here and must be kept by anyone editing the
            // text.
            AddString(ConditionalFormattingStringId.MenuHighlightDateOccuring, "Ամսաթիվ...");
            AddString(ConditionalFormattingStringId.MenuHighlightBetween, "Միջակայք...");
            AddString(ConditionalFormattingStringId.MenuHighlightExpression, "Օգտագործողի պայմաններ");
            AddString(ConditionalFormattingStringId.MenuHighlightEqualTo, "Հավասար է...");
            AddString(ConditionalFormattingStringId.MenuHighlightGreaterThan, "Մեծ է քան...");
            AddString(ConditionalFormattingStringId.MenuHighlightLessThan, "Փոքր է քան...");
            AddString(ConditionalFormattingStringId.MenuHighlightText, "Պարունակում է...");
            AddString(ConditionalFormattingStringId.MenuHighlightDuplicate, "Կրկնվող արժեքներ...");
            // Icon-set and manage-rules entries, followed by the heading of the top/bottom
            // submenu.
            AddString(ConditionalFormattingStringId.MenuIconset, "Պատկերակներ");
            AddString(ConditionalFormattingStringId.MenuManage, "Կառավարել կանոնները");
            AddString(ConditionalFormattingStringId.MenuTopBottom, "Մեծագույն/Փոքրագույն");
            // The top/bottom submenu items. The "10" and the "%" in these strings are literal
            // characters in the label, not values read from a rule.
            AddString(ConditionalFormattingStringId.MenuTopBottomAboveAverage, "Միջինից բարձր");
            AddString(ConditionalFormattingStringId.MenuTopBottomBelowAverage, "Միջինից ցածր");
            AddString(ConditionalFormattingStringId.MenuTopBottomBottom10, "Փոքրագույն 10 արժեքները");
            AddString(ConditionalFormattingStringId.MenuTopBottomBottom10Percent, "Փոքրագույն 10 %-ը");
            AddString(ConditionalFormattingStringId.MenuTopBottomTop10, "Մեծագույն 10 արժեքները");
            AddString(ConditionalFormattingStringId.MenuTopBottomTop10Percent, "Մեծագույն 10 %-ը");
            // RuleForColumn and RuleColumn are given the same text. They are separate keys, so
            // changing one leaves the other as it is.
            AddString(ConditionalFormattingStringId.RuleForColumn, "այս սյան համար, ձևաչափ`");
            // Each rule type gets a full phrase under its plain id and a shorter phrase under its
            // Short id. The two are separate entries, so editing one does not touch the other.
            AddString(ConditionalFormattingStringId.RuleTypeAboveAverage, "Միջինից բարձր արժեքների համար");
            AddString(ConditionalFormattingStringId.RuleTypeAboveAverageShort, "Միջինից բարձր");
            AddString(ConditionalFormattingStringId.RuleColumn, "այս սյան համար, ձևաչափ`");
            AddString(ConditionalFormattingStringId.RuleTypeBelowAverage, "Միջինից ցածր արժեքների համար");
            AddString(ConditionalFormattingStringId.RuleTypeBelowAverageShort, "Միջինից ցածր");
            // RuleFormattingStyle and its numbered siblings, scattered through this method, mostly
            // share one suffix text. Each is its own key, so keeping them consistent means
            // changing every one of them.
            AddString(ConditionalFormattingStringId.RuleFormattingStyle, "ձևաչափ`");
            AddString(ConditionalFormattingStringId.RuleTypeBetweenValues, "Միջակայքի արժեքների համար");
            AddString(ConditionalFormattingStringId.RuleTypeBetween, "և");
            AddString(ConditionalFormattingStringId.RuleTypeBetweenShort, "Միջակայք");
            AddString(ConditionalFormattingStringId.RuleFormattingStyle1, "ձևաչափ`");
            // Bottom-N rule texts. RuleFormattingStyle2 differs from most of its siblings by
            // carrying percent wording in front of the shared suffix.
            AddString(ConditionalFormattingStringId.RuleTypeBottom10, "Ձևաչափել փոքրագույն արժեքներ ունեցող բջիջները");
            AddString(ConditionalFormattingStringId.RuleTypeBottom10Short, "Փոքրագույն արժեքները");
            AddString(ConditionalFormattingStringId.RuleFormattingStyle2, "Փոքրագույն %-ը, ձևաչափ`");
            AddString(ConditionalFormattingStringId.RuleTypeBottom10Percent, "Ձևաչափել փոքրագույն արժեքները %");
            AddString(ConditionalFormattingStringId.RuleTypeBottom10PercentShort, "Փոքրագույն արժեքները %");
            AddString(ConditionalFormattingStringId.RuleFormattingStyle3, "ձևաչափ`");
            AddString(ConditionalFormattingStringId.RuleTypeContainText, "Ձևաչափել պայմանին բավարարող տողերը");
            // {0} is a composite-format placeholder. If this text is filled through
            // string.Format-style formatting with one argument, the placeholder must stay exactly
            // {0}. Changing it to {1} would throw FormatException, and removing it would silently
            // drop the supplied value.
            AddString(ConditionalFormattingStringId.RuleDescriptionContainText, "Նշված սիմվոլ պարունակով տողերը {0}");

            // The calculation-error pair comes first, followed by the labels for the expression
            // rule type.
            AddString(ConditionalFormattingStringId.CalcErrorText, "Նշված արտահայտությունը սխալ է");
            AddString(ConditionalFormattingStringId.CalcError, "Սխալ");
            AddString(ConditionalFormattingStringId.Expression, "Օգտագործողի պայման");
            AddString(ConditionalFormattingStringId.RuleTypeExpression, "Օգտագործողի պայմանի խմբագրիչ");
            AddString(ConditionalFormattingStringId.RuleFormattingStyle4, "ձևաչափ`");
            // Date-period rule: one heading, then one entry per period id from Last7Days to
            // Yesterday, then the DateTimePeriod label. Each period is a separate key, and the
            // digit in the Last7Days text is literal.
            AddString(ConditionalFormattingStringId.RuleTypeDateTimePeriod, "Ձևաչափել ըստ ամսաթվի");
            AddString(ConditionalFormattingStringId.Last7Days, "Վերջին 7 օրերը");
            AddString(ConditionalFormattingStringId.LastMonth, "Նախորդ ամիս");
            AddString(ConditionalFormattingStringId.LastWeek, "Նախորդ շաբաթ");
            AddString(ConditionalFormattingStringId.NextMonth, "Հաջորդ ամիս");
            AddString(ConditionalFormattingStringId.NextWeek, "Հաջորդ շաբաթ");
            AddString(ConditionalFormattingStringId.ThisMonth, "Այս ամիս");
            AddString(ConditionalFormattingStringId.ThisWeek, "Այս շաբաթ");
            AddString(ConditionalFormattingStringId.Today, "Այսօր");
            AddString(ConditionalFormattingStringId.Tomorrow, "Վաղը");
            AddString(ConditionalFormattingStringId.Yesterday, "Երեկ");
            AddString(ConditionalFormattingStringId.DateTimePeriod, "Ամսաթիվ");
            // RuleTypeApplyToWholeRow here and RuleDescriptionApplyToWholeRow further down carry
            // identical text but are separate keys.
            AddString(ConditionalFormattingStringId.RuleTypeApplyToWholeRow, "Ձևաչափը կիրառել ամբողջ տողի համար");
            AddString(ConditionalFormattingStringId.RuleFormattingStyle5, "ձևաչափ`");
            AddString(ConditionalFormattingStringId.RuleTypeEqualTo, "Ձևաչափել նշված արժեք պարունակող բջիջները");
            // This text ends with a space, and the space is stored in the table. If the library
            // places a value straight after this text, removing the space would run the two
            // together.
            AddString(ConditionalFormattingStringId.RuleTypeEqualToShort, "Հավասար է ");
            AddString(ConditionalFormattingStringId.RuleFormattingStyle6, "ձևաչափ`");
            // The greater-than and less-than rules follow the same three-part pattern as equal-to:
            // a long phrase, a format suffix and a short phrase.
            AddString(ConditionalFormattingStringId.RuleTypeGreaterThan, "Ձևաչափել նշված արժեքից մեծ արժեք պարունակող բջիջները");
            AddString(ConditionalFormattingStringId.RuleTypeGreaterThanShort, "այս արժեքից մեծ");
            AddString(ConditionalFormattingStringId.RuleFormattingStyle7, "ձևաչափ`");
            AddString(ConditionalFormattingStringId.RuleTypeLessThan, "Ձևաչափել նշված արժեքից փոքր արժեք պարունակող բջիջները");
            AddString(ConditionalFormattingStringId.RuleTypeLessThanShort, "այս արժեքից փոքր");
            AddString(ConditionalFormattingStringId.RuleDescriptionApplyToWholeRow, "Ձևաչափը կիրառել ամբողջ տողի համար");
            // Data-bar color-mode labels. The leading digit and hyphen are literal text.
            AddString(ConditionalFormattingStringId.DataBar2Color, "2-Գույնով");
            AddString(ConditionalFormattingStringId.DataBar3Color, "3-Գույնով");
            // Icon-set entries for the above/below-average mode, its comparison wording and the
            // greater/less-than choices. The ids are used exactly as the library enum spells them.
            AddString(ConditionalFormattingStringId.IconSetAboveAverage, "Միջինից բարձր");
            AddString(ConditionalFormattingStringId.IconSetAboveAverageDescrition, "Ձևաչափել միայն միջինից բարձր կամ ցածր արժեքները");
            AddString(ConditionalFormattingStringId.IconSetAboveAverageComparision, "նշված արժեքների միջինից");
            AddString(ConditionalFormattingStringId.IconSetApplyRuleFormat, "Ձևաչափել աժրեքները որոնք");
            AddString(ConditionalFormattingStringId.IconSetApplyRuleGreaterThan, "Մեծ են");
            // Entries are looked up by id, so the order of AddString calls does not matter. The
            // one exception is an id added twice, where the later call decides what the table
            // holds.
            AddString(ConditionalFormattingStringId.RuleDescriptionColumn, "Սյուն");
            AddString(ConditionalFormattingStringId.IconSetApply, "Կիրառել");
            AddString(ConditionalFormattingStringId.FormatEditor_ApplySameAppearance, "Կիրառել նույն տեսքը դրական և բացասական արժեքների համար");
            // The angle brackets belong to the displayed text and are not markup.
            AddString(ConditionalFormattingStringId.ColorScaleBottomPoint, "<Ավտո>");
            AddString(ConditionalFormattingStringId.RuleBeginsWithOperatorName, "Սկսվում է");
            AddString(ConditionalFormattingStringId.IconSetBelowAverage, "Միջինից ցածր");
            AddString(ConditionalFormattingStringId.IconSetApplyRuleLessThan, "Փոքր են");
            AddString(ConditionalFormattingStringId.RuleDescriptionBetween, "Միջև");
            AddString(ConditionalFormattingStringId.RuleDescriptionEmptyValues, "Դատարկ արժեքներ");
            AddString(ConditionalFormattingStringId.RuleDescriptionBottom10, "Փոքրագույն");
            AddString(ConditionalFormattingStringId.RuleDescriptionBottom10Percent, "Ձևաչափել միայն նշված արժեք պարունակող բջիջները");
            // Cell-value, clear, contains-operator and format-values labels, plus the custom
            // number-format entries.
            AddString(ConditionalFormattingStringId.RuleDescriptionCellValue, "Բջիջի արժեքը");
            AddString(ConditionalFormattingStringId.RuleDescriptionClear, "Մաքրել");
            AddString(ConditionalFormattingStringId.RuleDescriptionContainsOperatorName, "Պարունակում է");
            AddString(ConditionalFormattingStringId.RuleDescriptionFormatValues, "Ձևաչափել միայն հետևյալ բջիջները");
            AddString(ConditionalFormattingStringId.FormatCustomNumberFormat, "Օգտագործողի ձևաչափ...");
            AddString(ConditionalFormattingStringId.Custom, "Օգտագործողի");
            AddString(ConditionalFormattingStringId.RuleSettingsColumns, "Սյունակներ");
            // Format-editor border section. It has the border, color, fill and no-border labels,
            // plus separate labels for the positive-value and negative-value appearance; it pairs
            // with FormatEditor_ApplySameAppearance above.
            AddString(ConditionalFormattingStringId.FormatEditor_Border, "Եզրագիծ");
            AddString(ConditionalFormattingStringId.FormatEditor_BorderColor, "Գույն");
            AddString(ConditionalFormattingStringId.FormatEditor_BorderFill, "Լցնել");
            AddString(ConditionalFormattingStringId.FormatEditor_BorderNeg, "Բացասական արժեքի տեսքը");
            AddString(ConditionalFormattingStringId.FormatEditor_BorderNone, "Առանց եզրագծի");
            AddString(ConditionalFormattingStringId.FormatEditor_BorderPos, "Դրական արժեքի տեսքը");
            // Rule-manager labels: the date-occurring pair, delete, move down, edit, and the
            // edit-dialog titles. RuleDescriptionUp, the counterpart of move down, is set further
            // down.
            AddString(ConditionalFormattingStringId.RuleDescriptionDateOccuring, "Ամսաթիվ");
            AddString(ConditionalFormattingStringId.RuleDescriptionDateOccuringValues, "Ամսաթվեր");
            AddString(ConditionalFormattingStringId.RuleDescriptionDelete, "Հեռացնել կանոնը");
            AddString(ConditionalFormattingStringId.RuleDescriptionDown, "Ներքև");
            AddString(ConditionalFormattingStringId.RuleDescriptionEdit, "Խմբագրել կանոնը");
            AddString(ConditionalFormattingStringId.RuleDescriptionEditFormatRule, "Խմբագրել ձևաչափի կանոնը");
            AddString(ConditionalFormattingStringId.RuleDescriptionEditRuleDescription, "Խմբագրել կանոնի նկարագրությունը");
            AddString(ConditionalFormattingStringId.RuleDescriptionEndsWith, "Ավարտվում է");
            AddString(ConditionalFormattingStringId.RuleDescriptionEqualTo1, "Հավասար է");
            // Expression, field-name and fill labels. The fill entry has gradient and solid
            // variants, each under its own key.
            AddString(ConditionalFormattingStringId.RuleDescriptionExpression, "Արտահայտություն");
            AddString(ConditionalFormattingStringId.RuleDescriptionFieldName, "Դաշտի անուն");
            AddString(ConditionalFormattingStringId.RuleDescriptionFill, "Լցնել");
            AddString(ConditionalFormattingStringId.RuleDescriptionFillGradient, "Լցնել գրադիենտով");
            AddString(ConditionalFormattingStringId.RuleDescriptionFillSolid, "Լցնել համասեռ գույնով");
            // Font section labels. RuleDescriptionFont and RuleDescriptionFontFamily share one
            // text but remain independent keys.
            AddString(ConditionalFormattingStringId.RuleDescriptionFont, "Տառատեսակ");
            AddString(ConditionalFormattingStringId.RuleDescriptionFormat, "Ձևաչափ");
            AddString(ConditionalFormattingStringId.RuleDescriptionBackgroundColor, "Ֆոնի գույնը");
            AddString(ConditionalFormattingStringId.RuleDescriptionFormatCellsDialog, "Ձևաչափ...");
            AddString(ConditionalFormattingStringId.RuleDescriptionFormatCells, "Ձևաչափել բջիջները");
            AddString(ConditionalFormattingStringId.RuleDescriptionFontColor, "Գույն");
            AddString(ConditionalFormattingStringId.RuleDescriptionFontFamily, "Տառատեսակ");
            AddString(ConditionalFormattingStringId.RuleDescriptionFontSize, "Չափ");
            AddString(ConditionalFormattingStringId.RuleDescriptionFontStyle, "Տառատեսակի ոճ");
            AddString(ConditionalFormattingStringId.RuleDescriptionFontWeight, "Հագեցվածություն");
            AddString(ConditionalFormattingStringId.RuleDescriptionSelectIcon, "Ընտրեք պատկերակը");

            // Strikethrough and underline labels, the two formula-rule phrases, and the
            // color-scale label.
            AddString(ConditionalFormattingStringId.RuleDescriptionFontStrikethrough, "Վերագծված (հեռացված)");
            AddString(ConditionalFormattingStringId.RuleDescriptionFontUnderline, "Ընդգծված");
            AddString(ConditionalFormattingStringId.RuleDescriptionFormulaCells, "Նկարագրել բանաձև բջիջները ձևաչափելու համար");
            AddString(ConditionalFormattingStringId.RuleDescriptionFormulaCellsThat, "Ձևաչափել բանաձևին բավարարող բջիջները");
            AddString(ConditionalFormattingStringId.RuleDescriptionColorScale, "Գույնի սանդղակ");

            // Comparison operator names. Each operator, including the or-equal forms, is a
            // separate key.
            AddString(ConditionalFormattingStringId.RuleDescriptionGreaterThanOrEqual, "Մեծ կամ հավասար");
            AddString(ConditionalFormattingStringId.RuleDescriptionGreaterThan, "Մեծ քան");
            AddString(ConditionalFormattingStringId.RuleDescriptionIsActive, "Ակտիվ է");
            AddString(ConditionalFormattingStringId.RuleDescriptionIcon, "Պատկերակ");
            AddString(ConditionalFormattingStringId.RuleDescriptionIcons, "Պատկերակներ");
            // RuleDescriptionWhen and RuleDescriptionAnd end in a space that stays in the stored
            // text, the same pattern as RuleTypeEqualToShort. Keep the space when editing these.
            AddString(ConditionalFormattingStringId.RuleDescriptionWhen, "երբ ");
            AddString(ConditionalFormattingStringId.RuleDescriptionAnd, "և ");
            AddString(ConditionalFormattingStringId.RuleDescriptionIconValue, "");
            // Inner-point entries: brush, mode, style and value type, each set independently.
            AddString(ConditionalFormattingStringId.RuleDescriptionInnerPointBrush, "Պատկերակներ");
            AddString(ConditionalFormattingStringId.RuleDescriptionInnerPointMode, "Արտապատկերել պատկերակները համապատասխան կանոններին");
            AddString(ConditionalFormattingStringId.RuleDescriptionInnerPointStyle, "Պատկերակի ոճ");
            AddString(ConditionalFormattingStringId.RuleDescriptionInnerPointValueType, "Արժեքի տիպ");
            AddString(ConditionalFormattingStringId.RuleDescriptionLessThanOrEqual, "Փոքր կամ հավասար");
            AddString(ConditionalFormattingStringId.RuleDescriptionLessThan, "Փոքր քան");
            // Min, mid and max point entries. MaximumBrush and MaxPointBrush share text, while
            // MinimumBrush and MinPointBrush are given different strings; all four are separate
            // keys.
            AddString(ConditionalFormattingStringId.RuleDescriptionMaximumBrush, "Մեծագույն արժեք");
            AddString(ConditionalFormattingStringId.RuleDescriptionMaxPointBrush, "Մեծագույն արժեք");
            AddString(ConditionalFormattingStringId.RuleDescriptionMidPointBrush, "Մեջտեղի կետ");
            AddString(ConditionalFormattingStringId.RuleDescriptionMinimumBrush, "Փոքրագույն");
            AddString(ConditionalFormattingStringId.RuleDescriptionMinPointMode, "Փոքրագույն/Մեծագույն արժեքի տիպ");
            AddString(ConditionalFormattingStringId.RuleDescriptionMinPointBrush, "Փոքրագույն արժեք");
            // New-rule titles and the not-empty label.
            AddString(ConditionalFormattingStringId.RuleDescriptionNewRule, "Նոր կանոն");
            AddString(ConditionalFormattingStringId.RuleDescriptionNewFormatRule, "Նոր ձևաչափի կանոն");
            AddString(ConditionalFormattingStringId.RuleDescriptionNotEmptyValues, "Ոչ դատարկ արժեքներ");
            AddString(ConditionalFormattingStringId.RuleDescriptionNumber, "");

            // Negated operators, then the value-type labels (value, number, percent), then the
            // preview-mode label. The numeric suffixes on RuleDescriptionNumber only tell the keys
            // apart.
            AddString(ConditionalFormattingStringId.RuleDescriptionNotBetween, "Միջակայքից դուրս");
            AddString(ConditionalFormattingStringId.RuleDescriptionNotContains, "Չի պարունակում");
            AddString(ConditionalFormattingStringId.RuleDescriptionNotEqualTo, "Ոչ հավասար");
            AddString(ConditionalFormattingStringId.RuleDescriptionNumber2, "Արժեք");
            AddString(ConditionalFormattingStringId.RuleDescriptionNumber3, "Թվային");
            AddString(ConditionalFormattingStringId.RuleDescriptionPercent, "Տոկոս");
            AddString(ConditionalFormattingStringId.RuleDescriptionPreviewMode, "Դիտելու ձև");

            // Reverse-order label and the generic rule label.
            AddString(ConditionalFormattingStringId.RuleDescriptionReverseOrder, "Շրջել պատկերակների հերթականությունը");
            AddString(ConditionalFormattingStringId.RuleDescriptionRule, "Կանոն");

            // RuleSettingsOf and the numbered RuleType entries. The digit in each id only
            // distinguishes the keys and does not order them.
            AddString(ConditionalFormattingStringId.RuleSettingsOf, "Ընտրեք կանոնի տիպը");
            AddString(ConditionalFormattingStringId.RuleType1, "Բոլորը");
            AddString(ConditionalFormattingStringId.RuleType2, "Ընթացիկ սյուն");
            AddString(ConditionalFormattingStringId.RuleType3, "Ցուցադրել կանոնները");
            AddString(ConditionalFormattingStringId.RuleType4, "Նշված տեքստ");
            AddString(ConditionalFormattingStringId.RuleDescriptionButtonOK, "Պայմանական ձևաչափելու ուղղորդիչ");
            // Top-values rule texts. RuleTypeTopValuesAllCells and its Short form are given the
            // same full sentence.
            AddString(ConditionalFormattingStringId.RuleTypeTopValues, "Մեծագույն");
            AddString(ConditionalFormattingStringId.RuleTypeTopTopN, "Ձևաչափել միայն մեծագույն կամ փոքրագույն արժեքները");
            AddString(ConditionalFormattingStringId.RuleTypeTongTopNPercentOfRange, "Ընտրված միջակայքի %-ը");
            AddString(ConditionalFormattingStringId.RuleTypeValueFormat, "Ձևաչափել հետևալ դասի արժեքները");
            AddString(ConditionalFormattingStringId.RuleDescriptionUp, "Վերև");
            AddString(ConditionalFormattingStringId.RuleTypeTopValuesAllCells, "Ձևաչափել բոլոր բջիջները իրենց արժեքների հիման վրա");
            AddString(ConditionalFormattingStringId.RuleDescriptionValue, "Արժեք");
            AddString(ConditionalFormattingStringId.RuleDescriptionFormatStyle, "Ձևաչափի ոճ");
            AddString(ConditionalFormattingStringId.RuleTypeTopValuesAllCellsShort, "Ձևաչափել բոլոր բջիջները իրենց արժեքների հիման վրա");
            // RuleDescriptionUnique and RuleDescriptionDuplicate are added again further down with
            // the same text. Both calls target the same keys, so a change made in one place should
            // be made in the other.
            AddString(ConditionalFormattingStringId.RuleDescriptionType, "Տիպ");
            AddString(ConditionalFormattingStringId.RuleDescriptionUniqueDuplicateValues, "Ունիկալ/Կրկնվող արժեքներ");
            AddString(ConditionalFormattingStringId.RuleDescriptionUnique, "Ունիկալ");
            AddString(ConditionalFormattingStringId.RuleDescriptionDuplicate, "Կրկնվող");

            // Tooltip and scope text for the unique/duplicate rule.
            AddString(ConditionalFormattingStringId.RuleTypeUniqueDuplicateTooltip, "Ձևաչափել ունիկալ/կրկնվող արժեքներ պարունակող բջիջները");
            AddString(ConditionalFormattingStringId.RuleTypeUniqueDuplicateAllValues, "սյուների արժեքները");

            // ApplySolidStyle, then color-scale palette entries. Some palettes are set by a name
            // id and others by a Description id, and each id is its own key.
            AddString(ConditionalFormattingStringId.ApplySolidStyle, "Ձևաչափել բոլոր բջիջները");
            AddString(ConditionalFormattingStringId.BlueMonochromePalette, "Կապույտ-Սպիտակ-Կարմիր");
            AddString(ConditionalFormattingStringId.BlueMonochromePaletteDescription, "Գույնը ցույց է տալիս, թե որտեղ է յուրաքանչյուր բջիջի արժեքը ընկնում ընդհանուր բազմության մեջ:");
            AddString(ConditionalFormattingStringId.BlueWhitePaletteDescription, "Կանաչ-Սպիտակ");
            AddString(ConditionalFormattingStringId.BlueWhiteRedPalette, "Կանաչ-Սպիտակ-Կարմիր");
            AddString(ConditionalFormattingStringId.GreenYellowPaletteDescription, "Կանաչ-Դեղին");
            AddString(ConditionalFormattingStringId.GreenYellowRedPalette, "Կանաչ-Դեղին-Կարմիր");
            AddString(ConditionalFormattingStringId.RedMonochromePalette, "Կարմիր-Սպիտակ-Կապույտ");
            AddString(ConditionalFormattingStringId.RedWhitePaletteDescription, "Կարմիր-Սպիտակ");
            AddString(ConditionalFormattingStringId.RedWhiteBluePalette, "Կարմիր-Սպիտակ-Կանաչ");
            AddString(ConditionalFormattingStringId.RedYellowGreenPalette, "Կարմիր-Դեղին-Կանաջ");
            AddString(ConditionalFormattingStringId.WhiteGreenPaletteDescription, "Սպիտակ-Կանաչ");
            AddString(ConditionalFormattingStringId.WhiteRedPaletteDescription, "Սպիտակ-Կարմիր");
            AddString(ConditionalFormattingStringId.YellowGreenPaletteDescription, "Դեղին-Կանաչ");
            // Data-bar preset names. Each color has a Bar id and a plain or Solid id, and
            // BarDataBarColor and SolidDataBarColor label the two groups.
            AddString(ConditionalFormattingStringId.AzureBarDataBarDescription, "Կապույտ գրադիենտ");
            AddString(ConditionalFormattingStringId.AzureDataBarDescription, "Կապույտ");
            AddString(ConditionalFormattingStringId.AzureSolidBarDataBarDescription, "");
            AddString(ConditionalFormattingStringId.BarDataBarColor, "Գրադիենտ գույն");
            AddString(ConditionalFormattingStringId.GreenBarDataBarDescription, "Կանաչ գրադիենտ");
            AddString(ConditionalFormattingStringId.GreenDataBarDescription, "Կանաչ");
            AddString(ConditionalFormattingStringId.OrangeBarDataBarDescription, "Կապուտակ գրադիենտ");
            AddString(ConditionalFormattingStringId.OrangeDataBarDescription, "Կապուտակ");
            AddString(ConditionalFormattingStringId.PurpleBarDataBarDescription, "Ծիրանագույն գրադիենտ");
            AddString(ConditionalFormattingStringId.PurpleDataBarDescription, "Ծիրանագույն");
            AddString(ConditionalFormattingStringId.RedBarDataBarDescription, "Մանուշակագույն գրադիենտ");
            AddString(ConditionalFormattingStringId.RedDataBarDescription, "Մանուշակագույն");
            AddString(ConditionalFormattingStringId.RedSolidBarDataBarDescription, "Կարմիր գրադիենտ");
            AddString(ConditionalFormattingStringId.RedSolidDataBarBarDescription, "Կարմիր");
            AddString(ConditionalFormattingStringId.SolidDataBarColor, "Համասեռ գույն");
            // Named appearance entries: bold, italic and strikethrough text, plus combinations of
            // fill color and text color.
            AddString(ConditionalFormattingStringId.BoldAppearance, "Հաստ տեքստ");
            AddString(ConditionalFormattingStringId.GreenWithLightGreenFill, "Կանաչ ֆոն-Մուգ կանաչ տեքստ");
            AddString(ConditionalFormattingStringId.GreenText, "Կանաչ տեքստ");
            AddString(ConditionalFormattingStringId.Italic, "Շեղ տեքստ");
            AddString(ConditionalFormattingStringId.LightGreenFill, "Բաց-կանաչ ֆոն");
            AddString(ConditionalFormattingStringId.LightRedFill, "Բաց-կարմիր ֆոն");
            AddString(ConditionalFormattingStringId.LightRedFillDarkRedText, "Բաց-կարմիր ֆոն - Մուգ կարմիր տեքստ");
            AddString(ConditionalFormattingStringId.RedText, "Կարմիր տեքստ");
            AddString(ConditionalFormattingStringId.StrikethroughText, "Ընդգծված մեջտեղից տեքստ");
            AddString(ConditionalFormattingStringId.YellowFillDarkYellowText, "Դեղին ֆոն- Մուգ դեղին տեքստ");
            // Icon-set names. The leading digit in each is literal text.
            AddString(ConditionalFormattingStringId.ThreeArrowsColoredDescription, "3 Սլաք (Գունավոր)");
            AddString(ConditionalFormattingStringId.ThreeArrowsGrayDescription, "3 Սլաք (Մոխրագույն)");
            AddString(ConditionalFormattingStringId.FourArrowsColoredDescription, "4 Սլաք (Գունավոր)");
            AddString(ConditionalFormattingStringId.FourArrowsGrayDescription, "4 Սլաք (Մոխրագույն)");
            AddString(ConditionalFormattingStringId.FiveArrowsColoredDescription, "5 Սլաք (Գունավոր)");
            AddString(ConditionalFormattingStringId.FiveArrowsGrayDescription, "5 Սլաք (Մոխրագույն)");
            AddString(ConditionalFormattingStringId.FiveBoxesDescription, "5 Քառակուսի");
            // The comment and description texts for applying icon-set settings.
            AddString(ConditionalFormattingStringId.ApplyIconSetSettingsComment, "Ընտրեք պատկերակների բազմությունը այս սյան արժեքների ցուցադրելու համար");
            AddString(ConditionalFormattingStringId.ApplyIconSetSettingsDescription, "Ուղղորդված");
            // More icon-set names. Ids ending in 1 or 2 are distinct keys from their unnumbered
            // namesakes, so each needs its own entry.
            AddString(ConditionalFormattingStringId.ThreeFlagsDescription, "3 Դրոշակ");
            AddString(ConditionalFormattingStringId.ThreeIndicatorsDescription, "Ցուցանիշներ");
            AddString(ConditionalFormattingStringId.ThreeTrafficLightsDescription, "Սլաքներ (Գունավոր)");
            AddString(ConditionalFormattingStringId.ThreeTrafficLights2Description, "Սլաքներ (Մոխրագույն)");
            AddString(ConditionalFormattingStringId.ThreeSignsDescription, "Դրական/Բացասական");
            AddString(ConditionalFormattingStringId.ThreeSymbols2Description, "Եռանկյուններ");
            AddString(ConditionalFormattingStringId.FiveQuartersDescription, "5 Մաս");
            AddString(ConditionalFormattingStringId.FourRatingDescription, "4 Վարկանիշ");
            AddString(ConditionalFormattingStringId.FiveRatingDescription, "5 Վարկանիշ");
            AddString(ConditionalFormattingStringId.RatingDescription, "Վարկանիշներ");
            // RedToBlackPaletteDescription sits among the icon-set names. Its position has no
            // effect on lookup.
            AddString(ConditionalFormattingStringId.RedToBlackPaletteDescription, "Կարմիրից-Սև");
            AddString(ConditionalFormattingStringId.SymbolsDescription, "Ձևեր");
            AddString(ConditionalFormattingStringId.ThreeSymbolsDescription, "3 Նշան");
            AddString(ConditionalFormattingStringId.ThreeStarsDescription, "3 Աստղ");
            AddString(ConditionalFormattingStringId.ThreeSymbols3Description, "3 Շրջան");
            AddString(ConditionalFormattingStringId.ThreeSymbolsDescription2, "3 Սիմվոլ");
            AddString(ConditionalFormattingStringId.ThreeTrafficLights1Description, "3 Ճանապարհային լուսարձակներ (սև ֆոն)");
            AddString(ConditionalFormattingStringId.ThreeTrafficLights2Description1, "3 Ճանապարհային լուսարձակներ (առանց ֆոնի)");
            AddString(ConditionalFormattingStringId.FourTrafficLightsDescription, "4 Ճանապարհային լուսարձակներ");
            AddString(ConditionalFormattingStringId.ThreeSymbols2Description1, "3 Եռանկյուն");
            // Unique/duplicate rule section. RuleDescriptionType2 repeats the text of
            // RuleDescriptionUniqueDuplicateValues under its own key.
            AddString(ConditionalFormattingStringId.RuleTypeUniqueDuplicate, "Ձևաչափել ունիկալ կամ կրկնվող արժեքները");
            // These two ids were already added above with identical text, so the stored text is
            // the same whichever call sets it last.
            AddString(ConditionalFormattingStringId.RuleDescriptionDuplicate, "Կրկնվող");
            AddString(ConditionalFormattingStringId.RuleDescriptionUnique, "Ունիկալ");
            AddString(ConditionalFormattingStringId.RuleDescriptionType2, "Ունիկալ/Կրկնվող արժեքներ");
            // Format suffixes for the value-based and text-contains rules.
            AddString(ConditionalFormattingStringId.RuleFormattingValues, "արժեքներ, ձևաչափ`");
            AddString(ConditionalFormattingStringId.RuleFormattingStyle8, "ձևաչափ`");
            AddString(ConditionalFormattingStringId.RuleTypeTextContains, "Ձևաչափել նշված տեքստը պարունակող բջիջները");
            AddString(ConditionalFormattingStringId.RuleDescriptionValue2, "Պարունակող տեքստ");
            AddString(ConditionalFormattingStringId.RuleFormattingStyle9, "ձևաչափ`");
            // Further Bottom10 and Top10 variants with numeric suffixes. Each suffix is a separate
            // key, and RuleFormattingStyle10 supplies the percent form of the shared format
            // suffix.
            AddString(ConditionalFormattingStringId.RuleTypeBottom10Short1, "Ձևաչափել մեծագույն արժեքներ ունեցող բջիջները");
            AddString(ConditionalFormattingStringId.RuleTypeBottom10Short3, "Մեծագույն արժեքները");
            AddString(ConditionalFormattingStringId.RuleFormattingStyle10, "%, ձևաչափ`");
            AddString(ConditionalFormattingStringId.RuleTypeBottom10Percent1, "Ձևաչափել մեծագույն արժեքներ ունեցող բջիջները");
            // Last entry in the table. Any ConditionalFormattingStringId not listed in this method
            // keeps the text the base call supplied.
            AddString(ConditionalFormattingStringId.RuleTypeTop10Short, "Մեծագույն արժեքները %");
        }
    }
}
