/*
 * Supplies Armenian-script text for the captions, hints, error messages and calculator labels that
 * the DevExpress WPF editors show. The base localizer's default table is filled first, and then
 * each AddString call replaces the entry for one EditorStringId, so every id has text and only the
 * listed ids differ from the defaults. The type keeps no state of its own: the string table lives
 * in the inherited localizer, and the single override only writes to it. Function names, operator
 * symbols, key names, format placeholders and file patterns inside the strings stay in Latin
 * characters, because the text around them is what changes and they carry meaning to the user or
 * to the code that reads them.
 */
using DevExpress.Xpf.Editors;

namespace QuataVik.SME.Core.UI.Localizers
{
    /// <summary>
    /// Subclass of the editor localizer that only overrides how its string table is filled. Being
    /// internal, it can be named and created only inside this assembly. It declares no fields or
    /// constructors, so an instance differs from the base localizer only in the strings written by
    /// the override below, and it has an effect only when an instance is registered as the active
    /// editor localizer.
    /// </summary>
    internal class AsEditorsLocaLizer : EditorLocalizer
    {


        /// <summary>
        /// The hook in which the inherited string table is filled. It runs top to bottom with no
        /// branches or loops, making one base call and then one AddString call per listed id, so
        /// after it returns the table holds the default text for unlisted ids and the text given
        /// here for every listed one.
        /// </summary>
        protected override void PopulateStringTable()
        {
           
            // Must stay first: it fills the table with default text for every id, and the
            // AddString calls below then overwrite individual entries. Moved after them, it would
            // replace the text set here with the defaults again. Removed, only the base call would
            // supply entries for ids this method does not list.
            base.PopulateStringTable();
            // Each AddString call writes one entry keyed by its EditorStringId. Entries are
            // independent, so the order of these calls among themselves does not change the
            // result; only their place after the base call matters.
            base.AddString(EditorStringId.Apply, "Կիրառել");
            base.AddString(EditorStringId.Close, "Փակել");
            base.AddString(EditorStringId.Find, "Փնտրել");
            // Calculator keys keep their symbols and digits rather than words, so the pop-up
            // calculator looks the same in any language. The digits are not written in numeric
            // order (Digit8, then Digit5, then Digit4), which is harmless because each call sets
            // its own id.
            base.AddString(EditorStringId.CalcButtonAdd, "+");
            base.AddString(EditorStringId.CalcButtonBack, "←");
            base.AddString(EditorStringId.CalcButtonCE, "CE");
            base.AddString(EditorStringId.CalcButtonClear, "C");
            base.AddString(EditorStringId.CalcButtonDivide, "/");
            base.AddString(EditorStringId.CalcButtonDigit8, "8");
            base.AddString(EditorStringId.CalcButtonEquals, "=");
            base.AddString(EditorStringId.CalcButtonDigit5, "5");
            base.AddString(EditorStringId.CalcButtonDigit4, "4");
            // Reciprocal, memory and square-root keys likewise keep their usual short labels (1/x,
            // M+, MC, MR, MS, M-, √), so only the error texts further down carry translated words
            // for the calculator.
            base.AddString(EditorStringId.CalcButtonInverse, "1/x");
            base.AddString(EditorStringId.CalcButtonMemoryAdd, "M+");
            base.AddString(EditorStringId.CalcButtonMemoryClear, "MC");
            base.AddString(EditorStringId.CalcButtonMemoryRecall, "MR");
            base.AddString(EditorStringId.CalcButtonMemoryStore, "MS");
            base.AddString(EditorStringId.CalcButtonMemorySubtract, "M-");
            base.AddString(EditorStringId.CalcButtonMultiply, "*");
            base.AddString(EditorStringId.CalcButtonDigit9, "9");
            base.AddString(EditorStringId.CalcButtonDigit1, "1");
            base.AddString(EditorStringId.CalcButtonPercent, "%");
            base.AddString(EditorStringId.CalcButtonDigit7, "7");
            base.AddString(EditorStringId.CalcButtonNegate, "±");
            base.AddString(EditorStringId.CalcButtonDigit6, "6");
            base.AddString(EditorStringId.CalcButtonSqrt, "√");
            base.AddString(EditorStringId.CalcButtonSubtract, "-");
            base.AddString(EditorStringId.CalcButtonDigit3, "3");
            base.AddString(EditorStringId.CalcButtonDigit2, "2");
            base.AddString(EditorStringId.CalcButtonDigit0, "0");
            // The calculator's three error texts. Unlike the button labels above they are
            // translated words, since they appear in the display instead of a number.
            base.AddString(EditorStringId.CalcDivideByZeroError, "Բաժանում զրոյի վրա");
            base.AddString(EditorStringId.CalcError, "Սխալ");
            base.AddString(EditorStringId.CalcInvalidError, "Սխալ մուտք");
            // Generic dialog button captions. Ok, Yes, No, Open and Save appear near the end of
            // the method; these calls can sit apart because the table is keyed by id, not by
            // position.
            base.AddString(EditorStringId.Cancel, "Դադարեցնել");
            // The property name FocusedDate is kept in Latin inside the message, so it still
            // matches the name a developer finds on the control.
            base.AddString(EditorStringId.CantGroupEditDatesInRangeMode, "Նշված ամսաթվերի խմբային խմբագրումը արգելված է, օգտվեք FocusedDate հատկությունից, մեկական ընտրության ռեժիմում");
            base.AddString(EditorStringId.CaptionError, "Սխալ");
            base.AddString(EditorStringId.Clear, "Մաքրել");
            // Captions for the colour editor's palette sections and its automatic, no-colour and
            // more-colours choices.
            base.AddString(EditorStringId.ColorEdit_Automatic, "Ավտոմատ");
            base.AddString(EditorStringId.ColorEdit_Colors, "Գույներ");
            base.AddString(EditorStringId.ColorEdit_MoreColors, "Այլ գույներ ...");
            base.AddString(EditorStringId.ColorEdit_NoColor, "Անգույն");
            base.AddString(EditorStringId.ColorEdit_Recent, "Հաճախ օգտագործվող գույներ");
            base.AddString(EditorStringId.ColorEdit_Standard, "Ստանդարտ գույներ");
            base.AddString(EditorStringId.ColorEdit_Theme, "Թեմայի գույներ");
            base.AddString(EditorStringId.Copy, "Պատճենել");
            base.AddString(EditorStringId.Cut, "Կտրել");
            // Expression-editor entries start with the function signature in Latin, for example
            // Abs(Value), followed by the Armenian description. The function name and argument
            // names must stay unchanged, because they show the user the exact text to type into an
            // expression.
            base.AddString(EditorStringId.DataColumnGroup_Abs, "Abs(Value) Վերադարձնում է արժեքը առանց նշանի");
            base.AddString(EditorStringId.DataColumnGroup_Acos, "Acos(Value) Վերադարձնում է թվի արկկոսինուսը");
            // Date-arithmetic descriptions repeat the argument names from the signature, such as
            // DateTime and DaysCount, so the prose can point at the argument it talks about.
            base.AddString(EditorStringId.DataColumnGroup_AddDays, "AddDays(DateTime, DaysCount) Տրված DateTime ամսաթվին/ժամին գումարում է DaysCount օր");
            base.AddString(EditorStringId.DataColumnGroup_AddHours, "AddHours(DateTime, HoursCount) Տրված DateTime ամսաթվին/ժամին գումարում է HoursCount\u00A0ժամ");
            base.AddString(EditorStringId.DataColumnGroup_AddMilliSeconds, "AddMilliSeconds(DateTime, MilliSecondsCount) Տրված DateTime ամսաթվին/ժամին գումարում է MilliSecondsCount միլիվայրկյան");
            base.AddString(EditorStringId.DataColumnGroup_AddMinutes, "AddMinutes(DateTime, MinutesCount) Տրված DateTime ամսաթվին/ժամին գումարում է MinutesCount րոպե");
            base.AddString(EditorStringId.DataColumnGroup_AddMonths, "AddMonths(DateTime, MonthsCount) Տրված DateTime ամսաթվին/ժամին գումարում է MonthsCount ամիս");
            base.AddString(EditorStringId.DataColumnGroup_AddSeconds, "AddSeconds(DateTime, SecondsCount) Տրված DateTime ամսաթվին/ժամին գումարում է SecondsCount վայրկյան");
            base.AddString(EditorStringId.DataColumnGroup_AddTicks, "AddTicks(DateTime, TicksCount) Տրված DateTime ամսաթվին/ժամին գումարում է TicksCount Тick");
            base.AddString(EditorStringId.DataColumnGroup_AddTimeSpan, "AddTimeSpan(DateTime, TimeSpan) Տրված DateTime ամսաթվին/ժամին գումարում է TimeSpan");
            base.AddString(EditorStringId.DataColumnGroup_AddYears, "AddYears(DateTime, YearsCount) Տրված DateTime ամսաթվին/ժամին գումարում է YearsCount տարի");
            // The angle brackets around the operator word are literal characters in the text, not
            // markup.
            base.AddString(EditorStringId.DataColumnGroup_And, "Տրամաբանական <և> գործողություն");
            base.AddString(EditorStringId.DataColumnGroup_Ascii, "Ascii(String) Վերադարձնում է տողի առաջին սիմվոլի ASCII կոդը");
            base.AddString(EditorStringId.DataColumnGroup_Asin, "Asin(Value) Վերադարձնում է թվի արկսինուսը");
            base.AddString(EditorStringId.DataColumnGroup_Atn, "Atn(Value) Վերադարձնում է թվի արկտանգենսը");
            // Atn2 keeps both argument names, so the description can state the ratio Value1/Value2
            // in terms the signature defines.
            base.AddString(EditorStringId.DataColumnGroup_Atn2, "Atn2(Value1, Value2) Վերադարձնում է անկյուն ռադիաններով, որի տանգենսը հավասար է Value1/Value2");
            // Between and In (further down) show their argument shapes as "(,)" and "(,,,)" rather
            // than named arguments, giving a hint of how many values each takes.
            base.AddString(EditorStringId.DataColumnGroup_Between, "Between (,) Ստուգում է պատկանելիությունը միջակայքին");
            base.AddString(EditorStringId.DataColumnGroup_BigMul, "BigMul(Value1, Value2) Վերադարձնում է 2 32-բիթային թվերի 64-բիթային արտադրյալը");
            base.AddString(EditorStringId.DataColumnGroup_BitAnd, "Տրամաբանական <և> գործողություն");
            base.AddString(EditorStringId.DataColumnGroup_BitOr, "Բիթային <Կամ> գործողություն");
            base.AddString(EditorStringId.DataColumnGroup_BitXor, "Տրամաբանական <Կամ-ի Բացառում> գործողություն");
            base.AddString(EditorStringId.DataColumnGroup_Ceiling, "Ceiling(Value) Տրված թվին ամենամոտ իրենից մեծ ամբողջ թիվը");
            base.AddString(EditorStringId.DataColumnGroup_Char, "Char(Number) Ըստ ASCII կոդի վերադարձնում է համապատասխան սիմվոլը");
            base.AddString(EditorStringId.DataColumnGroup_CharIndex, "CharIndex(String1, String2) String1 տողի առաջին հանդիպման դիրքը String2-տողի մեջ");
            base.AddString(EditorStringId.DataColumnGroup_CharIndex2, "CharIndex(String1, String2, StartLocation) String1 տողի առաջին հանդիպման դիրքը String2- տողի մեջ սկսած StartLocation դիրքից");
            base.AddString(EditorStringId.DataColumnGroup_Concat, "Concat(String1, ... , StringN) Միակցում է բոլոր տրված տողերն իրար");
            // The group headings Constants, Fields, Functions and Operators in the expression
            // editor, as opposed to the per-function descriptions around them.
            base.AddString(EditorStringId.DataColumnGroup_Constants, "Կոնստանտներ");
            base.AddString(EditorStringId.DataColumnGroup_Contains, "Contains(String, SubString) Ստուգում է, արդյոք առաջին տողը պարունակում է երկրորդ ենթատողը");
            base.AddString(EditorStringId.DataColumnGroup_Cos, "Cos(Value) Վերադարձնում է անկյան կոսինուսը ռադիաններով");
            base.AddString(EditorStringId.DataColumnGroup_Cosh, "Cosh(Value) Վերադարձնում է ռադիաններով տրված անկյան հիպերբոլիկ կոսինուսը");
            base.AddString(EditorStringId.DataColumnGroup_DateDiffDay, "DateDiffDay(startDate, endDate) Վերադարձնում է երկու ամսաթվերի միջև ընկած օրերի քանակը");
            base.AddString(EditorStringId.DataColumnGroup_DateDiffHour, "DateDiffHour(startDate, endDate) Վերադարձնում է երկու ամսաթվերի միջև ընկած ժամերի քանակը");
            base.AddString(EditorStringId.DataColumnGroup_DateDiffMilliSecond, "DateDiffMilliSecond(startDate, endDate) Վերադարձնում է երկու ամսաթվերի միջև ընկած միլիվայրկյանների քանակը");
            base.AddString(EditorStringId.DataColumnGroup_DateDiffMinute, "DateDiffMinute(startDate, endDate) Վերադարձնում է երկու ամսաթվերի միջև ընկած րոպեների քանակը");
            base.AddString(EditorStringId.DataColumnGroup_DateDiffMonth, "DateDiffMonth(startDate, endDate) Վերադարձնում է երկու ամսաթվերի միջև ընկած ամիսների քանակը");
            base.AddString(EditorStringId.DataColumnGroup_DateDiffSecond, "DateDiffSecond(startDate, endDate) Վերադարձնում է երկու ամսաթվերի միջև ընկած վայրկյանների քանակը");
            base.AddString(EditorStringId.DataColumnGroup_DateDiffTick, "DateDiffTick(startDate, endDate) Վերադարձնում է երկու ամսաթվերի միջև ընկած <Tick>-երի քանակը");
            base.AddString(EditorStringId.DataColumnGroup_DateDiffYear, "DateDiffYear(startDate, endDate) Վերադարձնում է երկու ամսաթվերի միջև ընկած տարիների քանակը");
            // Arithmetic and comparison operators have descriptions without a signature prefix,
            // because they are written as symbols and not called by name.
            base.AddString(EditorStringId.DataColumnGroup_Division, "Կատարում է 2 արտահայտությունների բաժանում");
            base.AddString(EditorStringId.DataColumnGroup_EndsWith, "EndsWith(String, EndString) Ստուգում է, արդյոք String տողը ավարտվում է EndString ենթատողով");
            base.AddString(EditorStringId.DataColumnGroup_Equals, "Ստուգում է 2 արտահայտությունների հավասար լինելը");
            base.AddString(EditorStringId.DataColumnGroup_Exp, "Exp(Value) Հաշվում է տրված թվի եքսպոնենտը");
            base.AddString(EditorStringId.DataColumnGroup_False, "Տրամաբանական <Սխալ> արժեք");
            base.AddString(EditorStringId.DataColumnGroup_Fields, "Դաշտեր");
            base.AddString(EditorStringId.DataColumnGroup_Floor, "Floor(Value) Տրված թվին ամենամոտ իրենից փոքր ամբողջ թիվը");
            base.AddString(EditorStringId.DataColumnGroup_Functions, "Ֆունկցիաներ");
            // Captions of the function-category filter in the expression editor: the entry for all
            // groups, then the date/time, logical, math and string groups.
            base.AddString(EditorStringId.DataColumnGroup_FunctionsGroupDateTime, "(Բոլորը)");
            base.AddString(EditorStringId.DataColumnGroup_FunctionsGroupDateTimeName, "Ամսաթիվ/Ժամանակ");
            base.AddString(EditorStringId.DataColumnGroup_FunctionsGroupLogical, "Տրամաբանական");
            base.AddString(EditorStringId.DataColumnGroup_FunctionsGroupMath, "Մաթեմատիկական");
            base.AddString(EditorStringId.DataColumnGroup_FunctionsGroupString, "Տողային");
            base.AddString(EditorStringId.DataColumnGroup_GetDate, "GetDate(DateTime) Ստանում է ամսաթիվը ամսաթիվ/ժամ դաշտից");
            base.AddString(EditorStringId.DataColumnGroup_GetDay, "GetDay(DateTime) Ստանում է օրը ամսաթիվ/ժամ դաշտից");
            base.AddString(EditorStringId.DataColumnGroup_GetDayOfWeek, "GetDayOfWeek(DateTime) Ստանում է շաբաթվա օրը ամսաթիվ/ժամ դաշտից");
            base.AddString(EditorStringId.DataColumnGroup_GetDayOfYear, "GetDayOfYear(DateTime) Ստանում է տարվա օրը ամսաթիվ/ժամ դաշտից");
            base.AddString(EditorStringId.DataColumnGroup_GetHour, "GetHour(DateTime) Ստանում է ժամը ամսաթիվ/ժամ դաշտից");
            base.AddString(EditorStringId.DataColumnGroup_GetMilliSecond, "GetMilliSecond(DateTime) Ստանում է միլիվայրկյանները ամսաթիվ/ժամ դաշտից");
            base.AddString(EditorStringId.DataColumnGroup_GetMinute, "GetMinute(DateTime) Ստանում է րոպեները ամսաթիվ/ժամ դաշտից");
            base.AddString(EditorStringId.DataColumnGroup_GetMonth, "GetMonth(DateTime) Ստանում է ամիսը ամսաթիվ/ժամ դաշտից");
            base.AddString(EditorStringId.DataColumnGroup_GetSecond, "GetSecond(DateTime) Ստանում է վայրկյանները ամսաթիվ/ժամ դաշտից");
            base.AddString(EditorStringId.DataColumnGroup_GetTimeOfDay, "GetTimeOfDay(DateTime) Ստանում է ժամանակը ամսաթիվ/ժամ դաշտից <Tick>-երով");
            base.AddString(EditorStringId.DataColumnGroup_GetYear, "GetYear(DateTime) Ստանում է տարին ամսաթիվ/ժամ դաշտից");
            // Gt and Gte keep the bare symbols, while Lt and Lte further down have word
            // descriptions; each id simply shows the text it is given.
            base.AddString(EditorStringId.DataColumnGroup_Gt, ">");
            base.AddString(EditorStringId.DataColumnGroup_Gte, ">=");
            // {1} and {2} are format placeholders filled by position when the hint is built, so
            // their numbers must stay as written; changing them to {0} and {1} would show the
            // wrong values in the wrong places. Index 0 is not used by this text.
            base.AddString(EditorStringId.DataColumnGroup_Hint_FieldInfo, "Դաշտի տվյալները. Անվանում` {1} Տիպ` {2}");
            base.AddString(EditorStringId.DataColumnGroup_Iif, "Iif(Expression, TruePart, FalsePart) Արտահայտության ճիշտ արժեքի դեպքում կատարվում է TruePart մասը,այլապես` FalsePart-ը");
            base.AddString(EditorStringId.DataColumnGroup_In, "In (,,,) Ստուգում է արժեքի պատկանելիությունը տրված արժեքների ցուցակին");
            base.AddString(EditorStringId.DataColumnGroup_Insert, "Insert(String1, StartPosition, String2) Տեղադրում է String1 տողը String2 տողի մեջ, սկսած StartPosition դիրքից");
            base.AddString(EditorStringId.DataColumnGroup_IsNull, "IsNull(Value) Վերադարձնում է <Ճիշտ> NULL արժեքի դեպքում");
            base.AddString(EditorStringId.DataColumnGroup_IsNullOrEmpty, "IsNullOrEmpty(String) Վերադարձնում է <Ճիշտ> NULL կամ դատարկ տողի դեպքում");
            base.AddString(EditorStringId.DataColumnGroup_Len, "Len(Value) Վերադարձնում է տողի երկարությունը (սիմվոլների քանակը)");
            base.AddString(EditorStringId.DataColumnGroup_Lt, "Փոքր է");
            base.AddString(EditorStringId.DataColumnGroup_Lte, "Փոքր կամ հավասար է");
            // Like's description refers to the pattern argument without a signature prefix,
            // matching the other operator entries.
            base.AddString(EditorStringId.DataColumnGroup_Like, "Համեմատում է տողը շաբլոնի հետ: Վերադարձնում է <Ճիշտ> եթե երկու տողն էլ դատարկ են, կամ տողը պարունակում է շաբլոնը, այլապես վերադարձնում է <Սխալ>");
            base.AddString(EditorStringId.DataColumnGroup_Log, "Log(Value) Վերադարձնում է տրված արժեքի բնական լոգարիթմը");
            base.AddString(EditorStringId.DataColumnGroup_Log10, "Log10(Value) Վերադարձնում է տրված արժեքի տասական լոգարիթմը");
            base.AddString(EditorStringId.DataColumnGroup_Log2, "Log(Value, Base) Վերադարձնում է տրված արժեքի տրված հիմքով լոգարիթմը");
            base.AddString(EditorStringId.DataColumnGroup_Lower, "Տողը բերում է փոքրատառի");
            base.AddString(EditorStringId.DataColumnGroup_Max, "Max(Value1, Value2) Վերադարձնում է երկու արժեքներից մեծագույնը");
            base.AddString(EditorStringId.DataColumnGroup_Min, "Min(Value1, Value2) Վերադարձնում է երկու արժեքներից փոքրագույնը");
            base.AddString(EditorStringId.DataColumnGroup_Minus, "Վերադարձնում է երկու արժեքների տարբերությունը");
            base.AddString(EditorStringId.DataColumnGroup_Modulo, "Վերադարձնում է երկու թվերի բաժանումից ստացած մնացորդը (modulus)");
            base.AddString(EditorStringId.DataColumnGroup_Multiplication, "Վերադարձնում է երկու արտահայտությունների արտադրյալը");
            base.AddString(EditorStringId.DataColumnGroup_Not, "Տրամաբանական <Ժխտում> ");
            base.AddString(EditorStringId.DataColumnGroup_NotEquals, "Ստուգում է երկու արժեքների ոչ հավասար լինելը");
            // Now, Today and UtcNow take no arguments, which the empty parentheses in each
            // signature show the user.
            base.AddString(EditorStringId.DataColumnGroup_Now, "Now() Ընթացիկ համակարգային ամսաթիվը և ժամանակը");
            base.AddString(EditorStringId.DataColumnGroup_Null, "Դատարկ հղում");
            base.AddString(EditorStringId.DataColumnGroup_Operators, "Օպերատորներ");
            base.AddString(EditorStringId.DataColumnGroup_Or, "Տրամաբանական <Կամ> գործողություն");
            base.AddString(EditorStringId.DataColumnGroup_PadLeft, "PadLeft(String, Length) Լրացնում է տողը բացատներով ձախից, բերելով տողի երկարությունը տրված Length-ի");
            base.AddString(EditorStringId.DataColumnGroup_PadLeft2, "PadLeft(String, Length, Char) Լրացնում է տողը Char սիմվոլներով ձախից, բերելով տողի երկարությունը տրված Length-ի");
            base.AddString(EditorStringId.DataColumnGroup_PadRight, "PadRight(String, Length) Լրացնում է տողը բացատներով աջից, բերելով տողի երկարությունը տրված Length-ի");
            base.AddString(EditorStringId.DataColumnGroup_PadRight2, "PadRight(String, Length, Char) Լրացնում է տողը Char սիմվոլներով աջից, բերելով տողի երկարությունը տրված Length-ի");
            base.AddString(EditorStringId.DataColumnGroup_Plus, "Գումարում է 2 թվային արժեք իրար, կամ միակցում տողերը");
            base.AddString(EditorStringId.DataColumnGroup_Power, "Power(Value, Power) Բարձրացնում է տրված արժեքը Power աստիճան");
            // Replace keeps the argument names exactly as written, SubString2 and String3, because
            // the description refers to those names.
            base.AddString(EditorStringId.DataColumnGroup_Replace, "Replace(String, SubString2, String3) Պատճենում է տրված տողը, փոխարինելով SubString2 ենթատողը տրված String3 տողով");
            base.AddString(EditorStringId.DataColumnGroup_Reverse, "Reverse(String) Շրջում է տրված տողը");
            // Rnd's description states its range, between 0 and 1, as part of the text the user
            // reads.
            base.AddString(EditorStringId.DataColumnGroup_Rnd, "Rnd() Վերադարձնում է պատահական թիվ, ընկած 0 և 1-ի միջև");
            base.AddString(EditorStringId.DataColumnGroup_Round, "Round(Value) Կլորացնում է տրված արժեքը մինչև ամենամոտիկ ամբողջ թիվը");
            base.AddString(EditorStringId.DataColumnGroup_Round2, "Round(Value, Precision) Կլորացնում է տրված արժեքը տրված ճշտությունով");
            // Sign lists its three possible results, +1, 0 and -1, next to the case each one
            // belongs to.
            base.AddString(EditorStringId.DataColumnGroup_Sign, "Sign(Value) Վերադարձնում է (+1)-դրական,(0)-զրոյական,(-1) բացասական արտահայտությունների համար");
            base.AddString(EditorStringId.DataColumnGroup_Sin, "Sin(Value) Վերադարձնում է անկյան սինուսը ռադիաններով");
            base.AddString(EditorStringId.DataColumnGroup_Sinh, "Sinh(Value) Վերադարձնում է ռադիաններով տրված անկյան հիպերբոլիկ սինուսը");
            base.AddString(EditorStringId.DataColumnGroup_Sqr, "Sqr(Value) Վերադարձնում է քառակուսի արմատը թվից");
            base.AddString(EditorStringId.DataColumnGroup_StartsWith, "StartsWith(String, StartString) Ստուգում է, արդյոք String տողը սկսվում է StartString ենթատողով");
            base.AddString(EditorStringId.DataColumnGroup_Substring2, "Substring(String, StartPosition) Վերադարձնում է տրված String տողի ենթատողը սկսած StartPosition դիրքից");
            base.AddString(EditorStringId.DataColumnGroup_Substring3, "Substring(String, StartPosition, Length) Վերադարձնում է տրված String տողի ենթատողը սկսած StartPosition դիրքից Length երկարության");
            base.AddString(EditorStringId.DataColumnGroup_Tan, "Tan(Value) Վերադարձնում է անկյան տանգենսը ռադիաններով");
            base.AddString(EditorStringId.DataColumnGroup_Tanh, "Tanh(Value) Վերադարձնում է անկյան հիպերբոլիկ տանգենսը ռադիաններով");
            base.AddString(EditorStringId.DataColumnGroup_TheFormula, "Բանաձև");
            base.AddString(EditorStringId.DataColumnGroup_Today, "Today() Վերադարձնում է այսօրվա ամսաթիվը առանց ժամի");
            base.AddString(EditorStringId.DataColumnGroup_ToStr, "ToStr(Value) Բերում է արժեքը սիմվոլային տիպի(տողի)");
            base.AddString(EditorStringId.DataColumnGroup_Trim, "Trim(String) Հեռացնում է բացատները տողի սկզբից և վերջից");
            base.AddString(EditorStringId.DataColumnGroup_True, "Տրամաբանական <Ճիշտ> արժեք");
            base.AddString(EditorStringId.DataColumnGroup_Upper, "Upper(String) Բերում է տողը մեծատառի");
            base.AddString(EditorStringId.DataColumnGroup_UtcNow, "UtcNow() Բերում է ընթացիկ համակարգային ամսաթիվը ու ժամը UTC-ով");
            // Filter-control condition names. Several pairs, such as AggregatePrefix and
            // AggregatePrefixOperator, get identical text, so the list entry and the operator
            // label read the same in the UI.
            base.AddString(EditorStringId.FilterControl_AggregateOneOf, "Նշված արժեքներից մեկը");
            base.AddString(EditorStringId.FilterControl_AggregateEmpty, "Դատարկ");
            base.AddString(EditorStringId.FilterControl_AggregateNonempty, "Ոչ դատարկ");
            base.AddString(EditorStringId.FilterControl_AggregatePrefix, "Նախդիր");
            base.AddString(EditorStringId.FilterControl_AggregatePrefixOperator, "Նախդիր");
            base.AddString(EditorStringId.FilterControl_AggregateBetweenHint, "Պատկանում է միջակայքին");
            // The word between the two bounds of a Between condition, shown between the lower and
            // upper value fields.
            base.AddString(EditorStringId.FilterControl_AggregateBetweenExpressionOperator, "և");
            base.AddString(EditorStringId.FilterControl_AggregateContains, "Պարունակում է");
            base.AddString(EditorStringId.FilterControl_AggregateContainsOperator, "Պարունակում է");
            base.AddString(EditorStringId.FilterControl_AggregateNotContains, "Չի պարունակում");
            base.AddString(EditorStringId.FilterControl_AggregateNotEquals, "Հավասար չէ");
            base.AddString(EditorStringId.FilterControl_AggregateSuffix, "Վերջավորություն");
            base.AddString(EditorStringId.FilterControl_AggregateSuffixOperator, "Վերջավորություն");
            base.AddString(EditorStringId.FilterControl_AggregateIsNull, "NULL կամ դատարկ");
            base.AddString(EditorStringId.FilterControl_AggregateEqual, "Հավասար է");
            base.AddString(EditorStringId.FilterControl_AggregateGreater, "Մեծ է");
            base.AddString(EditorStringId.FilterControl_AggregateGreaterOrEqual, "Մեծ կամ հավասար է");
            // Captions for the relative date ranges offered by the filter control, such as today,
            // tomorrow, next week and later than this month.
            base.AddString(EditorStringId.FilterControl_AliasThisMonth, "Այս տարվանից դուրս");
            base.AddString(EditorStringId.FilterControl_AliasLastMonth, "Մինչև այս ամիս");
            base.AddString(EditorStringId.FilterControl_AliasLastWeek, "Մինչև այս շաբաթ");
            base.AddString(EditorStringId.FilterControl_AliasLastYear, "Մինչև այս տարի");
            base.AddString(EditorStringId.FilterControl_AliasPriorThisWeek, "Անցյալ շաբաթ");
            base.AddString(EditorStringId.FilterControl_AliasLaterThanThisMonth, "Այս ամսից ուշ");
            base.AddString(EditorStringId.FilterControl_AliasLaterThanThisWeek, "Այս շաբաթվանից ուշ");
            base.AddString(EditorStringId.FilterControl_AliasLaterThanThisYear, "Այս տարվանից ուշ");
            base.AddString(EditorStringId.FilterControl_AliasNextWeek, "Հաջորդ շաբաթ");
            // Empty and non-empty filter alias captions; they are set separately from
            // AggregateEmpty and AggregateNonempty above, which name the conditions themselves.
            base.AddString(EditorStringId.FilterControl_AliasIsEmpty, "Դատարկ չէ");
            base.AddString(EditorStringId.FilterControl_AliasIsNonEmpty, "Դատարկ է");
            base.AddString(EditorStringId.FilterControl_AliasThisYear, "Մինչև այս տարի");
            base.AddString(EditorStringId.FilterControl_AliasToday, "Այսօր");
            base.AddString(EditorStringId.FilterControl_AliasTomorrow, "Վաղը");
            base.AddString(EditorStringId.FilterControl_AliasYesterday, "Երեկ");
            base.AddString(EditorStringId.FilterControl_AliasLessThan, "Փոքր է");
            base.AddString(EditorStringId.FilterControl_AliasLessOrEqual, "Փոքր կամ հավասար է");
            base.AddString(EditorStringId.FilterControl_AliasLike, "Նման է (Like)");
            base.AddString(EditorStringId.FilterControl_AliasInList, "Նշված արժեքներից ոչ մեկը");
            base.AddString(EditorStringId.FilterControl_AliasIsNotOutlook, "Չի պատկանում միջակայքին");
            base.AddString(EditorStringId.FilterControl_AliasNotLike, "Նման չէ (Not Like)");
            // {0} and {1} are filled by position, the first with the text being checked and the
            // second with the offending character, as the surrounding words indicate.
            base.AddString(EditorStringId.FilterControl_ConstantContainsWrongChar, "Նշված արժեքը պարունակում է անթույլատրելի սիմվոլ(տող` {0}, սիմվոլ` {1})");
            base.AddString(EditorStringId.FilterControl_ExpressionIsWrongHint, "Նշված արտահայտությունը սխալ է");
            base.AddString(EditorStringId.FilterControl_FilterOperatorBetween, "Միջև");
            // Operator labels keep their symbols and English keywords (Like, And, Or, In, Is Null,
            // Not) because they match the filter expression syntax, so what the user reads is what
            // the filter text contains.
            base.AddString(EditorStringId.FilterControl_FilterOperatorBitAnd, "&");
            base.AddString(EditorStringId.FilterControl_FilterOperatorBitOr, "|");
            base.AddString(EditorStringId.FilterControl_FilterOperatorBitXor, "^");
            base.AddString(EditorStringId.FilterControl_FilterOperatorDivide, "/");
            base.AddString(EditorStringId.FilterControl_FilterOperatorEqual, "=");
            base.AddString(EditorStringId.FilterControl_FilterOperatorGreater, ">");
            base.AddString(EditorStringId.FilterControl_FilterOperatorGreaterOrEqual, ">=");
            base.AddString(EditorStringId.FilterControl_FilterOperatorLess, "<");
            base.AddString(EditorStringId.FilterControl_FilterOperatorLessOrEqual, "<=");
            base.AddString(EditorStringId.FilterControl_FilterOperatorLike, "Like");
            base.AddString(EditorStringId.FilterControl_FilterOperatorMinus, "-");
            base.AddString(EditorStringId.FilterControl_FilterOperatorModulo, "%");
            base.AddString(EditorStringId.FilterControl_FilterOperatorMultiply, "*");
            base.AddString(EditorStringId.FilterControl_FilterOperatorNotEqual, "<>");
            base.AddString(EditorStringId.FilterControl_FilterOperatorPlus, "+");
            base.AddString(EditorStringId.FilterControl_FilterOperatorLogicalAnd, "And");
            base.AddString(EditorStringId.FilterControl_FilterOperatorLogicalOr, "Or");
            base.AddString(EditorStringId.FilterControl_FilterOperatorInList, "In");
            base.AddString(EditorStringId.FilterControl_FilterOperatorIsNotNull, "Is Not Null");
            base.AddString(EditorStringId.FilterControl_FilterOperatorIsNotOutlook, "Not Like");
            // The logical NOT has a short form (~) and a full form (Not), and unary minus and plus
            // reuse the - and + symbols; each is a separate id.
            base.AddString(EditorStringId.FilterControl_FilterOperatorLogicalNOT_Short, "~");
            base.AddString(EditorStringId.FilterControl_FilterOperatorIsNull, "Is Null");
            base.AddString(EditorStringId.FilterControl_FilterOperatorLogicalMINUS, "-");
            base.AddString(EditorStringId.FilterControl_FilterOperatorLogicalNOT_Full, "Not");
            base.AddString(EditorStringId.FilterControl_FilterOperatorLogicalPLUS, "+");
            base.AddString(EditorStringId.FilterControl_GroupFilterDateTimeOperators, "Ամսաթվային օպերատորներ");
            base.AddString(EditorStringId.FilterControl_GroupFilterIsAssigned, "Նշված է");
            base.AddString(EditorStringId.FilterControl_GroupFilterIsNotAssigned, "Նշված չէ");
            // Placeholder hints in angle brackets are what the filter editor shows in an empty
            // value or column slot; the brackets are part of the text.
            base.AddString(EditorStringId.FilterControl_HintExpressionText, "<մուտքագրեք արժեքը>");
            base.AddString(EditorStringId.FilterControl_HintFieldName, "<ընտրեք սյունը>");
            base.AddString(EditorStringId.FilterControl_HintValueTextBox, "Մուտքագրել արժեքը");
            base.AddString(EditorStringId.FilterControl_HintFieldName2, "Ընտրել սյունը");
            // Context-menu items of the filter editor for adding conditions or groups, switching a
            // group between and/or and their negations, removing items and clearing the whole
            // filter.
            base.AddString(EditorStringId.FilterControl_MenuItemAddNewExpressionCondition, "Ավելացնել պայման");
            base.AddString(EditorStringId.FilterControl_MenuItemAddNewGroupCondition, "Ավելացնել խումբ");
            base.AddString(EditorStringId.FilterControl_MenuItemAnd, "և");
            base.AddString(EditorStringId.FilterControl_MenuItemClearRoot, "Մաքրել բոլորը");
            base.AddString(EditorStringId.FilterControl_MenuItemNotAnd, "Ոչ և");
            base.AddString(EditorStringId.FilterControl_MenuItemNotOr, "Ոչ Կամ");
            base.AddString(EditorStringId.FilterControl_MenuItemOr, "Կամ");
            base.AddString(EditorStringId.FilterControl_MenuItemRemoveItem, "Հեռացնել խումբը");
            base.AddString(EditorStringId.FilterControl_MenuItemClearFilter, "Մաքրել ֆիլտրը");
            // Menu items that turn the filter string off and on or open it for editing.
            base.AddString(EditorStringId.FilterControl_MenuItemPassivateFilterString, "Պասիվացնել ֆիլտրը");
            base.AddString(EditorStringId.FilterControl_MenuItemEditFilterString, "Խմբագրել ֆիլտրը");
            base.AddString(EditorStringId.FilterControl_MenuItemActivateFilterString, "Ակտիվացնել ֆիլտրը");
            // Help texts for the list editor and condition rows. The key names Insert and Delete
            // stay in Latin so they match the labels on the keyboard.
            base.AddString(EditorStringId.FilterControl_TextAdd, "Ավելացնել նոր էլեմենտ ցուցակին");
            base.AddString(EditorStringId.FilterControl_TextAddCondistion, "Այս խմբին ավելացնել նոր պայման");
            base.AddString(EditorStringId.FilterControl_TextDelete, "Հեռացնել այս պայմանը");
            base.AddString(EditorStringId.FilterControl_TextInformation, "Գործողություններ");
            base.AddString(EditorStringId.FilterControl_TextInformationAdd, "(Սեղմեք Insert ստեղնը կամ Ավելացնել կոճակը)");
            base.AddString(EditorStringId.FilterControl_TextInformationDelete, "(Սեղմեք Delete ստեղնը կամ Հեռացնել կոճակը)");
            base.AddString(EditorStringId.FilterControl_TextContain, "Համեմատել այլ արժեքի կամ այլ դաշտի արժեքի հետ");
            // Uses the file-dialog filter format: description|pattern pairs joined by '|', with
            // several patterns in one pair separated by ';'. The two pairs here are an image
            // filter whose pattern is *.BMP;*.JPG;*.GIF;*.PNG, and an all-files filter whose
            // pattern is *.*. The number of '|'-separated parts must stay even, so a '|' added
            // inside a description would misalign description and pattern.
            base.AddString(EditorStringId.ImageOpenFileFilter, "Նկարների ֆայլերը(*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG|Բոլոր ֆայլերը (*.*)|*.*");
            // Four description|pattern pairs, one per image format, so the save dialog offers PNG,
            // BMP, JPG and GIF as separate choices. The descriptions are format names and are left
            // untranslated.
            base.AddString(EditorStringId.ImageSaveFileFilter, "PNG(*.png)|*.png|BMP(*.bmp)|*.BMP|JPG(*.jpg)|*.jpg|GIF(*.gif)|*.gif");
            base.AddString(EditorStringId.No, "Ոչ");
            base.AddString(EditorStringId.Ok, "Կատարել");
            base.AddString(EditorStringId.Open, "Բացել");
            base.AddString(EditorStringId.OutOfRange, "Արժեքը թույլատրված սահմաններից դուրս է");
            // The two password-editor hints about Caps Lock; the key name itself stays in Latin.
            base.AddString(EditorStringId.PasswordHandler_CapsLock_MustBeOff, "Անջատեք Caps Lock-ը գաղտնաբառ հավաքելիս");
            base.AddString(EditorStringId.PasswordHandler_CapsLock_On, "Caps Lock -ը միացված է");
            base.AddString(EditorStringId.Paste, "Տեղադրել(Paste)");
            base.AddString(EditorStringId.Save, "Հիշել");
            // Captions for the checked-list filter: selecting all items, showing only checked or
            // unchecked items, and the text shown while data loads.
            base.AddString(EditorStringId.ShowAll, "(Նշել բոլորը)");
            base.AddString(EditorStringId.ShowChecked, "Նշվածները");
            base.AddString(EditorStringId.ShowUnchecked, "Չնշվածները");
            base.AddString(EditorStringId.ShowAliasToday, "Այսօր");
            base.AddString(EditorStringId.ShowAllData, "Տվյալների բեռնում...");
            base.AddString(EditorStringId.Yes, "Այո");
            // Shown when typed text does not fit the editor's input mask.
            base.AddString(EditorStringId.ErrorMaskConstraintViolated, "Արժեքը չի համապատասխանում դիմակին");
            // Sort options in the filter pane: by value, by availability and by count.
            base.AddString(EditorStringId.FilterPaneSortAscending, "Սորտավորել ըստ արժեքի");
            base.AddString(EditorStringId.FilterPaneSortAvailability, "Սորտավորել ըստ հասանելիության");
            base.AddString(EditorStringId.FilterPaneSortCount, "Սորտավորել ըստ քանակի");
            // Negated and/or group captions, given the same words as the matching menu items above
            // so both places read alike.
            base.AddString(EditorStringId.FilterControl_AggregateNAnd, "Ոչ և");
            base.AddString(EditorStringId.FilterControl_AggregateNOr, "Ոչ կամ");
            base.AddString(EditorStringId.FilterControl_MenuItemAddNewNoTextCondition, "Ավելացնել արտահայտություն");
            base.AddString(EditorStringId.FilterControl_HintSelectOneOf, "Ավելացրեք արտահայտություն");
            // Three different ids get the same date-range caption. They are still separate
            // entries, so changing the text of one leaves the others as they are.
            base.AddString(EditorStringId.AutoFilterCustomDateRangeCaption, "Ամսաթվերի միջակայք");
            base.AddString(EditorStringId.FilterControl_AggregateDateRange, "Ամսաթվերի միջակայք");
            base.AddString(EditorStringId.AutoFilterCustomCaption, "Ամսաթվերի միջակայք");
            base.AddString(EditorStringId.FilterControl_AggregateDateOneOf, "Նշված ամսաթվերից մեկը");
            // Text-filter captions that reuse the wording of the equal and not-equal conditions
            // above.
            base.AddString(EditorStringId.AutoFilterTextFilterEquals, "Հավասար է");
            base.AddString(EditorStringId.AutoFilterTextFilterDoesNotEqual, "Հավասար չէ");
            base.AddString(EditorStringId.FilterMenu_CustomFilterCaption, "Միջինից բարձր");
            base.AddString(EditorStringId.FilterControl_AggregateEnumOneOf, "Նշված արժեքներից մեկը");
            // Top and bottom filters: the N in the captions is part of the displayed text, not a
            // placeholder to be replaced.
            base.AddString(EditorStringId.AutoFilterTop10FilterTopN, "Մեծագույն N");
            base.AddString(EditorStringId.AutoFilterTop10FilterBottomN, "Փոքրագույն N");
            base.AddString(EditorStringId.AutoFilterTop10FilterTopPercent, "Միջինից բարձր");
            base.AddString(EditorStringId.AutoFilterTop10FilterBottomPercent, "Միջինից ցածր");
            // Filter aliases for unique and repeating values.
            base.AddString(EditorStringId.FilterControl_AliasUnique, "Ունիկալ");
            base.AddString(EditorStringId.FilterControl_AliasRepeatingItem, "Կրկնվող");
            // Photo, camera and barcode-related captions, including the two messages shown when no
            // webcam is found or it cannot be opened.
            base.AddString(EditorStringId.LoadBarCodeException, "Կրկին փորձել");
            base.AddString(EditorStringId.CapturePhotoBtnText, "Լուսանկարել");
            base.AddString(EditorStringId.CameraCaptionText, "Լուսանկարել տեսախցիկից");
            base.AddString(EditorStringId.DrawPhotoBtnText, "Նկարել");
            base.AddString(EditorStringId.WebcamNotAccessible, "Տեսախցիկը հասանելի չէ: Փորձեք փակել այլ ծրագրեր, որոնք կարող են օգտագործել տեսախցիկը:");
            base.AddString(EditorStringId.RefreshText, "Թարմացնել");
            base.AddString(EditorStringId.WebcamNotFound, "Ծրագիրը չկարողացավ գտնել տեսախցիկ:");
            // The last entries name the filter pane's value and rule sections, its
            // conditional-formatting filters and its select-all and select-empty items. Nothing
            // follows them, so the table is complete once this call returns.
            base.AddString(EditorStringId.FilterControl_TextValues, "Ֆիլտրելու արժեքներ");
            base.AddString(EditorStringId.FilterControl_TextRules, "Ֆիլտրելու կանոններ");
            base.AddString(EditorStringId.FilterPaneConditionalFormattingFilters, "Պայմանական ձևաչափման ֆիլտրեր");
            base.AddString(EditorStringId.FilterPaneSelectAll, "(Բոլորը)");
            base.AddString(EditorStringId.FilterPaneSelectEmpty, "(Դատարկները)");


        }


    }
}
