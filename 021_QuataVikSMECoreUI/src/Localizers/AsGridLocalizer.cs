/*
 * Supplies Armenian display text for a DevExpress WPF grid by subclassing its localizer and
 * overriding the method that fills the string table. The override first lets the base class load
 * its default table, then assigns text to each grid string identifier in turn. Identifiers not set
 * here keep whatever the base call loaded. Several entries are format strings whose numbered
 * placeholders the grid fills at display time, so their placeholders must be kept when the wording
 * changes.
 */
using DevExpress.Xpf.Grid;

namespace QuataVik.SME.Core.UI.Localizers;

internal class AsGridLocalizer : GridControlLocalizer {
    protected override void PopulateStringTable() {
        // The base call must stay first: it loads the default table, and the assignments below are
        // layered over it.
        base.PopulateStringTable();
        this.AddString(GridControlStringId.MenuFooterCustomize, "Ձևափոխել");
        this.AddString(GridControlStringId.TotalSummaryEditorFormCaption, "Խմբագիր");
        this.AddString(GridControlStringId.SummaryEditorFormItemsTabCaption, "Սյուներ");
        this.AddString(GridControlStringId.ColumnChooserCaption, "Սյուների ընտրում");
        this.AddString(GridControlStringId.ColumnChooserDragText, "Տեղափոխել սյունը այստեղ");
        this.AddString(GridControlStringId.PopupMenuSearchBoxNullText, "Փնտրել սյուները...");
        // The custom pattern "#.##" keeps at most two decimals and no forced digits; for example
        // 1234.567 shows as "1234.57", 0.5 as ".5", and 0 as an empty string, so a zero sum here
        // displays nothing.
        this.AddString(GridControlStringId.DefaultGroupSummaryFormatStringInSameColumn_Sum, "{0:#.##}");
        this.AddString(GridControlStringId.DefaultGroupColumnSummaryFormatStringInSameColumn_Sum, "{0:#.##}");
        // In these summary patterns {0} is the computed value and {1} is placed before the
        // Armenian suffix "-ի", so changing the wording must keep both placeholders and the
        // "{0:#.##}" format.
        this.AddString(GridControlStringId.DefaultSummaryFormatString_Avg, "{1}-ի Միջ. {0:#.##}");
        this.AddString(GridControlStringId.DefaultSummaryFormatString_Count, "Քանակ {0}");
        // Max and Min use a bare {0} with no format, so their values keep default formatting,
        // while Sum and Avg are rounded to two decimals by "#.##".
        this.AddString(GridControlStringId.DefaultSummaryFormatString_Max, "{1}-ի Մաքս. {0}");
        this.AddString(GridControlStringId.DefaultSummaryFormatString_Min, "{1}-ի Մին. {0}");
        this.AddString(GridControlStringId.DefaultSummaryFormatString_Sum, "{1}-ի Գում. {0:#.##}");
        this.AddString(GridControlStringId.DefaultGroupSummaryFormatString_Avg, "{1}-ի Միջ. {0:#.##}");
        // Group-row patterns mirror the footer patterns above, so editing one set usually means
        // editing its twin to keep footers and group rows consistent.
        this.AddString(GridControlStringId.DefaultGroupSummaryFormatString_Count, "Քանակ {0}");
        this.AddString(GridControlStringId.DefaultGroupSummaryFormatString_Max, "{1}-ի Մաքս. {0}");
        this.AddString(GridControlStringId.DefaultGroupSummaryFormatString_Min, "{1}-ի Մին. {0}");
        this.AddString(GridControlStringId.DefaultGroupSummaryFormatString_Sum, "{1}-ի Գում. {0:#.##}");
        // The "InSameColumn" variants omit {1}, since the summary already sits under its own
        // column; the Sum variant keeps only the formatted number.
        this.AddString(GridControlStringId.DefaultSummaryFormatStringInSameColumn_Avg, "Միջ. {0:#.##}");
        this.AddString(GridControlStringId.DefaultSummaryFormatStringInSameColumn_Count, "Քանակ {0}");
        this.AddString(GridControlStringId.DefaultSummaryFormatStringInSameColumn_Max, "Մաքս. {0}");
        this.AddString(GridControlStringId.DefaultSummaryFormatStringInSameColumn_Min, "Մին. {0}");
        this.AddString(GridControlStringId.DefaultSummaryFormatStringInSameColumn_Sum, "{0:#.##}");
        this.AddString(GridControlStringId.ErrorPanelTitle, "Սխալ");
        this.AddString(GridControlStringId.FilterEditorTitle, "Ֆիլտր");
        this.AddString(GridControlStringId.GridGroupPanelText, "Սյունով խմբավորելու համար, քաշեք սյան վերնագիրը այստեղ");
        this.AddString(GridControlStringId.GridNewRowText, "Սեղմեք այստեղ, նոր տող ավելացնելու համար");
        // Labels are separated by semicolons and the empty segments between them are kept, so
        // adding or deleting a single separator changes which slot every later label occupies,
        // including the trailing empty entry after the final semicolon.
        this.AddString(GridControlStringId.GridOutlookIntervals, "Ավելի հին;Անցյալ ամիս;Նախորդ ամիսներին;3 շաբաթ առաջ;2 շաբաթ առաջ;Նախորդ շաբաթ;;;;;;;;Երեկ;Այսօր;Վաղը;;;;;;;;Հաջորդ շաբաթ;2 շաբաթ հետո;3 շաբաթ հետո;Այս ամսվանից ուշ;Հաջորդ ամիս;Ավելի ուշ;");
        this.AddString(GridControlStringId.GroupSummaryEditorFormCaption, "Ընդամենը ըստ խմբերի");
        // The question mark is part of the stored text and is shown exactly as written.
        this.AddString(GridControlStringId.InvalidRowExceptionMessage, "Ցանկանում եք Ճշտել արժեքը?");
        this.AddString(GridControlStringId.MenuColumnBestFit, "Սյունը ընդլայնել ըստ պարունակության");
        this.AddString(GridControlStringId.MenuColumnBestFitColumns, "Բոլոր սյուները ընդլայնել ըստ պարունակության");
        this.AddString(GridControlStringId.MenuColumnClearFilter, "Մաքրել ֆիլտրը");
        this.AddString(GridControlStringId.MenuColumnClearSorting, "Մաքրել դասավորվածությունը");
        this.AddString(GridControlStringId.MenuColumnFilterEditor, "Ֆիլտր");
        this.AddString(GridControlStringId.MenuColumnFixedLeft, "Ձախից");
        this.AddString(GridControlStringId.MenuColumnFixedNone, "Անջատել");
        this.AddString(GridControlStringId.MenuColumnFixedRight, "Աջից");
        this.AddString(GridControlStringId.MenuColumnFixedStyle, "Ամրացնել սյունը");
        this.AddString(GridControlStringId.MenuColumnGroup, "Խմբավորել այս սյունով");
        this.AddString(GridControlStringId.MenuColumnGroupInterval, "Խմբի միջակայք");
        this.AddString(GridControlStringId.MenuColumnGroupIntervalDay, "Օր");
        this.AddString(GridControlStringId.MenuColumnGroupIntervalMonth, "Ամիս");
        this.AddString(GridControlStringId.MenuColumnGroupIntervalNone, "Չկիրառել");
        this.AddString(GridControlStringId.MenuColumnGroupIntervalSmart, "Միջակայքերով");
        this.AddString(GridControlStringId.MenuColumnGroupIntervalYear, "Տարի");
        this.AddString(GridControlStringId.MenuColumnGroupSummaryEditor, "Ենթագումարներ");
        // This pattern uses three placeholders, {0} quoted in the middle, {1} first and {2} last,
        // so all three must survive any rewording or the menu text loses the values the grid
        // passes in.
        this.AddString(GridControlStringId.MenuColumnGroupSummarySortFormat, "{1} խմբավորել '{0}' - {2}");
        this.AddString(GridControlStringId.MenuColumnHideColumnChooser, "Փակել սյուների ընտրման գործիքը");
        this.AddString(GridControlStringId.MenuColumnHideGroupPanel, "Փակել խմբավորման վահանակը");
        this.AddString(GridControlStringId.MenuColumnResetGroupSummarySort, "Մաքրել գումարների դասավորվածությունը");
        this.AddString(GridControlStringId.MenuColumnShowColumnChooser, "Ընտրել սյուները");
        // The band chooser entry deliberately reuses the plain column chooser caption, so both
        // menu items read the same.
        this.AddString(GridControlStringId.MenuColumnShowColumnBandChooser, "Ընտրել սյուները");
        this.AddString(GridControlStringId.MenuColumnShowGroupPanel, "Բերել խմբավորման վահանակը");
        this.AddString(GridControlStringId.MenuColumnSortAscending, "Դասավորել աճման կարգով");
        // The ascending and descending summary sort captions are worded differently from the
        // column sort captions at 63 and 66, so they are set separately.
        this.AddString(GridControlStringId.MenuColumnSortBySummaryAscending, "Աճողական");
        this.AddString(GridControlStringId.MenuColumnSortBySummaryDescending, "Նվազման կարգով");
        this.AddString(GridControlStringId.MenuColumnSortDescending, "Դասավորել նվազման կարգով");
        this.AddString(GridControlStringId.MenuColumnSortBySummary, "Դասավորել ըստ ենթագումարների");
        this.AddString(GridControlStringId.MenuColumnUnboundExpressionEditor, "Բանաձև");
        this.AddString(GridControlStringId.MenuColumnUnGroup, "Ապախմբավորել");
        this.AddString(GridControlStringId.MenuFooterAverage, "Միջին");
        this.AddString(GridControlStringId.MenuFooterCount, "Քանակ");
        this.AddString(GridControlStringId.MenuFooterCustomize, "Ձևափոխել...");
        this.AddString(GridControlStringId.MenuFooterMax, "Մաքսիմում");
        this.AddString(GridControlStringId.MenuFooterMin, "Մինիմում");
        this.AddString(GridControlStringId.MenuFooterSum, "Գումար");
        this.AddString(GridControlStringId.MenuGroupPanelClearGrouping, "Մաքրել խմբավորումը");
        this.AddString(GridControlStringId.MenuGroupPanelFullCollapse, "Փակել բոլոր խմբերը");
        this.AddString(GridControlStringId.MenuGroupPanelFullExpand, "Բացել բոլոր խմբերը");
        this.AddString(GridControlStringId.PopupFilterAll, "Բոլորը");
        this.AddString(GridControlStringId.PopupFilterBlanks, "Միայն դատարկները");
        this.AddString(GridControlStringId.PopupFilterNonBlanks, "Միայն ոչ դատարկները");
        this.AddString(GridControlStringId.SummaryEditorFormItemsTabCaption, "Կետերը");
        this.AddString(GridControlStringId.SummaryEditorFormOrderTabCaption, "Դասավորում");
        this.AddString(GridControlStringId.TotalSummaryEditorFormCaption, "Խմբավորումների մնացորդներ");
        this.AddString(GridControlStringId.SummaryEditorFormMoveItemUpCaption, "Վերև");
        this.AddString(GridControlStringId.SummaryEditorFormMoveItemDownCaption, "Ներքև");
        // The "Ctrl+F" in this caption is only text; changing it does not change any key binding.
        this.AddString(GridControlStringId.MenuColumnShowSearchPanel, "Փնտրել (Ctrl+F)");
        this.AddString(GridControlStringId.MenuColumnHideSearchPanel, "Փակել փնտրելը");
        this.AddString(GridControlStringId.CustomFilterPopupClear, "Մաքրել ֆիլտրը");
        this.AddString(GridControlStringId.CustomFilterPopupEditorNullText, "Մուտք արեք արժեքը");
        this.AddString(GridControlStringId.CustomFilterPopupFrom, "Սկիզբ");
        this.AddString(GridControlStringId.CustomFilterPopupTo, "Վերջ");
        this.AddString(GridControlStringId.CustomFilterPopupOptions, "Ֆիլտրելու կանոններ");
        this.AddString(GridControlStringId.CustomFilterPopupSearch, "Փնտրել");
        // This identifier shares its caption with PopupFilterAll, so both read as the same "all"
        // choice.
        this.AddString(GridControlStringId.CustomFilterPopupAttachFilterState, "Բոլորը");
        this.AddString(GridControlStringId.CustomFilterPopupDay, "Օր");
        this.AddString(GridControlStringId.CustomFilterPopupMonth, "Ամիս");
        this.AddString(GridControlStringId.CustomFilterPopupYear, "Տարի");
        // Null-text entries are placeholder prompts shown in empty editors, not values, so they
        // never reach the filter itself.
        this.AddString(GridControlStringId.CustomFilterPopupCalendarNullText, "Ընտրեք ամսաթիվը");
        this.AddString(GridControlStringId.CustomFilterPopupComboBoxNullText, "Ընտրեք արժեքը");
        this.AddString(GridControlStringId.CustomFilterPopupGridBetweenWithMember, "Արժեքներ");
        this.AddString(GridControlStringId.FilterEditorTitle, "Ֆիլտրել");
        // This is the last assignment in the override; any identifier added after it is applied on
        // top of everything set earlier in the method.
        this.AddString(GridControlStringId.CustomFilterPopupFilterGridButton, "Ավելացնել ընթացիկ նշումը ֆիլտրին");
    }
}
