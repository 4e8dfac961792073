/*
 * Defines one static class of public string constants that hold English text: captions, status
 * words, prompts, error messages, month and weekday names, and the word pieces used to spell out
 * numbers. Nothing is computed; each member is a compile-time literal. Because they are constants,
 * C# copies each value into every assembly that references it, so a changed value only reaches
 * another assembly after that assembly is rebuilt. Many members are composite format strings.
 * Their numbered placeholders must be filled through String.Format or an equivalent, and the
 * placeholder number, not its position in the sentence, decides which argument lands where.
 */
namespace QuataVik.SME.Common;

/// <summary>
/// Static, so it cannot be instantiated and every member is read as ConstantsEnglish.Name. Because
/// each member is const, it can also appear where C# demands a compile-time constant, such as a
/// case label, an attribute argument or a default parameter value, which a static readonly field
/// could not.
/// </summary>
public static class ConstantsEnglish
{
    /// <summary>
    /// Single-word captions carry no placeholders. Passing them to String.Format with extra
    /// arguments is harmless, because arguments that no placeholder refers to are ignored.
    /// </summary>
    public const string Authentication                                     = "Authentication";
    public const string Database                                           = "Database";
    public const string Details                                            = "Details";
    /// <summary>
    /// Twelve three-letter month abbreviations. The two-digit suffix in each name runs 01 to 12 in
    /// calendar order, so month 3 pairs with DtocShortString03, "Mar". The text of
    /// DtocShortString05 is identical to that of DtocString05, because "May" needs no shortening.
    /// </summary>
    public const string DtocShortString01                                  = "Jan";
    public const string DtocShortString02                                  = "Feb";
    public const string DtocShortString03                                  = "Mar";
    public const string DtocShortString04                                  = "Apr";
    public const string DtocShortString05                                  = "May";
    public const string DtocShortString06                                  = "Jun";
    public const string DtocShortString07                                  = "Jul";
    public const string DtocShortString08                                  = "Aug";
    public const string DtocShortString09                                  = "Sep";
    public const string DtocShortString10                                  = "Oct";
    public const string DtocShortString11                                  = "Nov";
    public const string DtocShortString12                                  = "Dec";
    /// <summary>
    /// Full month names with the same 01 to 12 numbering as the short forms above. The zero-padded
    /// suffix keeps the twelve members in calendar order when sorted by name: DtocString09 sorts
    /// before DtocString10, whereas an unpadded 9 would sort after 10.
    /// </summary>
    public const string DtocString01                                       = "January";
    public const string DtocString02                                       = "February";
    public const string DtocString03                                       = "March";
    public const string DtocString04                                       = "April";
    public const string DtocString05                                       = "May";
    public const string DtocString06                                       = "June";
    public const string DtocString07                                       = "July";
    public const string DtocString08                                       = "August";
    public const string DtocString09                                       = "September";
    public const string DtocString10                                       = "October";
    public const string DtocString11                                       = "November";
    public const string DtocString12                                       = "December";
    /// <summary>
    /// One placeholder, wrapped in literal single quotes. For example,
    /// String.Format(Encoding_ConversionOverflowBytes, "utf-8") produces "...contain the encoded
    /// data, encoding 'utf-8'.". A null argument is formatted as an empty string, which leaves the
    /// two quotes side by side.
    /// </summary>
    public const string Encoding_ConversionOverflowBytes                   = "The output byte buffer is too small to contain the encoded data, encoding '{0}'.";
    /// <summary>
    /// Mirrors the byte-buffer message above, but for decoded characters. The single placeholder
    /// again sits between literal single quotes at the end of the sentence.
    /// </summary>
    public const string Encoding_ConversionOverflowChars                   = "The output char buffer is too small to contain the decoded characters, encoding '{0}'.";
    public const string Encoding_InvalidCharacters                         = "The specified characters cannot be encoded in this encoding.";
    public const string ErrorWord                                          = "Error";
    public const string FieldIsEmptyWithoutName                            = "Field is empty";
    public const string Home                                               = "Home";
    public const string ParserErr                                          = "Invalid description.";
    public const string Password                                           = "Password";
    public const string Save                                               = "Save";
    public const string Send                                               = "Send";
    public const string Server                                             = "Database server";
    public const string SQLServerAuthentication                            = "SQL Server Authentication";
    /// <summary>
    /// The separators differ in the spacing they carry. StocSeparatorHundreds ends with a space,
    /// StocSeparatorWords is exactly one space, and StocSeparatorDecimals and
    /// StocSeparatorTwoDigits hold no spaces at all. Any concatenation of these pieces therefore
    /// gets exactly the spaces stored here and no more.
    /// </summary>
    public const string StocSeparatorDecimals                              = "point";
    public const string StocSeparatorHundreds                              = "and ";
    /// <summary>
    /// A bare hyphen. Concatenating StocString20, this value and StocString01 gives "twenty-one",
    /// with no spaces, because none of the three strings carries one.
    /// </summary>
    public const string StocSeparatorTwoDigits                             = "-";
    /// <summary>
    /// A single space, the only whitespace-only member in the Stoc group. Trimming it would turn it
    /// into an empty string and run adjacent words together.
    /// </summary>
    public const string StocSeparatorWords                                 = " ";
    /// <summary>
    /// Holds the four-character text "True", not a bool. Reading it as a flag needs a parse step;
    /// bool.Parse accepts "True" regardless of case and returns true. Changing the text to anything
    /// other than a recognised Boolean literal would make bool.Parse throw a FormatException.
    /// </summary>
    public const string StocShowOneHundredInTheMiddle                      = "True";
    /// <summary>
    /// Each of the numbers 0 to 19 has its own word, StocString00 through StocString19. Above
    /// nineteen only the tens exist, so a value such as 47 has no single constant: it is built from
    /// StocString40, StocSeparatorTwoDigits and StocString07, giving "forty-seven".
    /// </summary>
    public const string StocString00                                       = "zero";
    public const string StocString01                                       = "one";
    public const string StocString02                                       = "two";
    public const string StocString03                                       = "three";
    public const string StocString04                                       = "four";
    public const string StocString05                                       = "five";
    public const string StocString06                                       = "six";
    public const string StocString07                                       = "seven";
    public const string StocString08                                       = "eight";
    public const string StocString09                                       = "nine";
    public const string StocString10                                       = "ten";
    public const string StocString11                                       = "eleven";
    public const string StocString12                                       = "twelve";
    public const string StocString13                                       = "thirteen";
    public const string StocString14                                       = "fourteen";
    public const string StocString15                                       = "fifteen";
    public const string StocString16                                       = "sixteen";
    public const string StocString17                                       = "seventeen";
    public const string StocString18                                       = "eighteen";
    public const string StocString19                                       = "nineteen";
    /// <summary>
    /// Tens from twenty to ninety. The numeric suffix equals the value, so the constant for a tens
    /// digit d is StocString followed by d*10; for d = 6 that is StocString60, "sixty". No
    /// StocString10 exists in this series, because ten already has a word among the 0–19 entries.
    /// </summary>
    public const string StocString20                                       = "twenty";
    public const string StocString30                                       = "thirty";
    public const string StocString40                                       = "forty";
    public const string StocString50                                       = "fifty";
    public const string StocString60                                       = "sixty";
    public const string StocString70                                       = "seventy";
    public const string StocString80                                       = "eighty";
    public const string StocString90                                       = "ninety";
    /// <summary>
    /// Scale words appear here in alphabetical order of name, not by size: hundred, milliard,
    /// million, thousand, trillion. Their texts hold no spaces or plural endings, so "one thousand"
    /// needs StocSeparatorWords between StocString01 and StocStringThousand.
    /// </summary>
    public const string StocStringHundred                                  = "hundred";
    public const string StocStringMilliard                                 = "milliard";
    public const string StocStringMillion                                  = "million";
    public const string StocStringThousand                                 = "thousand";
    public const string StocStringTrillion                                 = "trillion";
    public const string UserName                                           = "User name";
    /// <summary>
    /// Sentence form with a trailing period, unlike UserName just above, which is a bare caption
    /// for the same value.
    /// </summary>
    public const string UserNameIsEmpty                                    = "User name is empty.";
    public const string WindowsAuthentication                              = "Windows Authentication";
    public const string SQLCheckNetworkConfiguration                       = "Check your network configuration";
    public const string SQLPasswordValidationFailed                        = "Password validation failed";
    public const string SQLSpecifiedDatabaseNotFound                       = "Specified Database not found";
    public const string SQLSpecifiedSQLServerNotFound                      = "Specified SQL Server not found";
    public const string SQLTryAgain                                        = "Try again";
    /// <summary>
    /// One placeholder, placed before the words "database name".
    /// String.Format(ThisOperMustBeInExclusiveMode, "Sales") gives "This operation must be done in
    /// exclusive mode. Sales database name.".
    /// </summary>
    public const string ThisOperMustBeInExclusiveMode                      = "This operation must be done in exclusive mode. {0} database name.";
    public const string Cancel                                             = "Cancel";
    /// <summary>
    /// The three caption suffixes begin with a space so they can be appended directly to a title.
    /// "Orders" + CaptionEdit gives "Orders (Edit)" with no extra joining text.
    /// </summary>
    public const string CaptionEdit                                        = " (Edit)";
    public const string CaptionNew                                         = " (New)";
    public const string CaptionView                                        = " (View)";
    /// <summary>
    /// The hotkey hint is part of the literal text inside the parentheses. Changing the shortcut
    /// elsewhere does not update this tooltip; the text has to be edited by hand.
    /// </summary>
    public const string ClearValuesTooltip                                 = "Clear (Ctrl+D)";
    public const string Dates                                              = "Dates";
    public const string Delete                                             = "Delete";
    public const string InvalidDate                                        = "Invalid date";
    public const string InvalidTime                                        = "Invalid time";
    public const string Name                                               = "Name";
    public const string NextWord                                           = "Next";
    public const string No                                                 = "No";
    public const string Ok                                                 = "OK";
    public const string SaveValuesTooltip                                  = "Save (Ctrl+S)";
    public const string SpecialDateHotKeyMsg                               = "Press (Alt+D) for special dates";
    public const string ValueIsNegative                                    = "Value is negative";
    public const string Comment                                            = "Comment";
    /// <summary>
    /// Two placeholders: {0} is the directory and {1} the file name, each in single quotes.
    /// String.Format(DatabaseExists, "D:\\Data", "Shop.mdf") gives "In 'D:\Data' directory file
    /// 'Shop.mdf' already exists.".
    /// </summary>
    public const string DatabaseExists                                     = "In '{0}' directory file '{1}' already exists.";
    public const string Databases                                          = "Databases";
    /// <summary>
    /// In the source, \\ stands for one backslash and \" for one quotation mark. The runtime text
    /// therefore lists the characters \ / : * ? " &lt; &gt; | followed by a space and a period.
    /// </summary>
    public const string ErrDBNameContainsDot                               = "Database name can't contain any of the following characters: \\ / : * ? \" < > | .";
    public const string ExitWord                                           = "Exit";
    public const string InvalidDBName                                      = "Invalid database name";
    public const string ReIndex                                            = "Indexing";
    /// <summary>
    /// The placeholder numbers run opposite to their order in the sentence: {1} is the object kind
    /// and comes first, {0} is the code. String.Format(RowWithCodeAlreadyExists, "A01", "Product")
    /// gives "\"Product\" with \"A01\" code already exists.".
    /// </summary>
    public const string RowWithCodeAlreadyExists                           = "\"{1}\" with \"{0}\" code already exists.";
    public const string CreateSPs                                          = "Create stored procedures";
    /// <summary>
    /// {0} is a table name inserted between "Indexing" and "table". String.Format(IndexingTable,
    /// "Partners") gives "Indexing Partners table".
    /// </summary>
    public const string IndexingTable                                      = "Indexing {0} table";
    /// <summary>
    /// Same shape as IndexingTable, but for a database name. String.Format(ReindexDatabase, "Main")
    /// gives "Indexing Main database".
    /// </summary>
    public const string ReindexDatabase                                    = "Indexing {0} database";
    public const string ReindexingFailed                                   = "Indexing failed";
    public const string ReindexingSuccesfully                              = "Reindexing completed successfully";
    public const string SetDBMultiUserMode                                 = "Set database multi user mode";
    public const string SetDBSingleUserMode                                = "Set database single user mode";
    public const string Help                                               = "Help";
    public const string Yes                                                = "Yes";
    public const string LoadedRows                                         = "Loaded rows";
    /// <summary>
    /// {0} is a database name wrapped in escaped quotation marks.
    /// String.Format(AccessToAllSubsystemsDenied, "Main") yields: Your access to subsystems of
    /// "Main" database is denied.
    /// </summary>
    public const string AccessToAllSubsystemsDenied                        = "Your access to subsystems of \"{0}\" database is denied.";
    public const string IncorrectOldPassword                               = "Old password is incorrect";
    public const string PasswordIsIncorrect                                = "Password is incorrect, try again.";
    public const string PasswordNotConfirmed                               = "New password is not confirmed";
    /// <summary>
    /// {0} is the user name, inserted without quotes. String.Format(UserDoseNotExists, "jsmith")
    /// gives "User name jsmith does not exists, please try again.".
    /// </summary>
    public const string UserDoseNotExists                                  = "User name {0} does not exists, please try again.";
    public const string UsersAccessDenied                                  = "Users access to system is denied. Please contact Your administrator.";
    /// <summary>
    /// {1} is the column and {0} the table, so the argument order is table then column. Their order
    /// in the sentence is the reverse: String.Format(DeleteIncorrectSymbolsFromTable, "Partners",
    /// "Name") gives: Delete the incorrect symbols from "Name" column of "Partners" table.
    /// </summary>
    public const string DeleteIncorrectSymbolsFromTable                    = "Delete the incorrect symbols from \"{1}\" column of \"{0}\" table";
    public const string ErrNestedTrans                                     = "Nested transaction found";
    public const string AppLockBlocking                                    = "The following resource is being edited by another user.";
    /// <summary>
    /// {0} is a field name in quotes. String.Format(FieldIsEmpty, "Code") gives "\"Code\" field is
    /// empty." The placeholder-free FieldIsEmptyWithoutName covers the case where no name is
    /// available.
    /// </summary>
    public const string FieldIsEmpty                                       = "\"{0}\" field is empty.";
    /// <summary>
    /// Three arguments: field name, its value, and the length limit.
    /// String.Format(FieldLengthExceeded, "Code", "ABCDEFGHIJK", 10) gives: The field "Code" has a
    /// value of "ABCDEFGHIJK", the length of which exceeds 10. Supplying only two arguments makes
    /// String.Format throw a FormatException, because {2} has nothing to bind to.
    /// </summary>
    public const string FieldLengthExceeded                                = "The field \"{0}\" has a value of \"{1}\", the length of which exceeds {2}.";
    /// <summary>
    /// {0} is the field name and {1} its value, both quoted. A DateTime argument is formatted with
    /// the current culture, so the inserted value depends on the thread culture at the time of
    /// formatting.
    /// </summary>
    public const string FieldValueContainsTime                             = "\"{0}\" field value \"{1}\" contains a time";
    public const string FieldValueNegative                                 = "\"{0}\" field value \"{1}\" is negative";
    /// <summary>
    /// Three arguments: field, value and the expected format, in that order.
    /// String.Format(FieldValueNotMatchFormat, "Date", "31/31/2024", "dd/MM/yyyy") yields: "Date"
    /// field value "31/31/2024" does not match the "dd/MM/yyyy" format.
    /// </summary>
    public const string FieldValueNotMatchFormat                           = "\"{0}\" field value \"{1}\" does not match the \"{2}\" format";
    public const string TableCellValueContainsTime                         = "The table \"{0}\" line {1} field \"{2}\" has a value of \"{3}\", which contains a time";
    /// <summary>
    /// Five arguments; the fifth, {4}, is the length limit. String.Format(TableCellValueExceeded,
    /// "Items", 2, "Name", "ABCDEFGHIJK", 10) ends with "...the length of which exceeds 10". There
    /// is no closing period, unlike the field-level FieldLengthExceeded.
    /// </summary>
    public const string TableCellValueExceeded                             = "The table \"{0}\" line {1} field \"{2}\" has a value of \"{3}\", the length of which exceeds {4}";
    /// <summary>
    /// Only three placeholders, because an empty cell has no value to show: table, line number and
    /// field.
    /// </summary>
    public const string TableCellValueIsEmpty                              = "The table \"{0}\" line {1} field \"{2}\" value is empty";
    public const string TableCellValueNegative                             = "The table \"{0}\" line {1} field \"{2}\" has a value of \"{3}\", which is negative";
    /// <summary>
    /// Five arguments, the last being the expected format. An argument list of four makes
    /// String.Format throw a FormatException, because {4} cannot be bound.
    /// </summary>
    public const string TableCellValueNotMatchFormat                       = "The table \"{0}\" line {1} field \"{2}\" has a value of \"{3}\", which does not match \"{4}\" format";
    public const string UnexpectedXMLConstruction                          = "Unexpected XML construction \"{2}\". Line {0} position {1}.";
    /// <summary>
    /// Same argument layout as UnexpectedXMLConstruction: line {0}, position {1}, element name {2}.
    /// Passing the name first would print it after "Line" and the line number in its quotes.
    /// </summary>
    public const string UnknownImportXMLElement                            = "Unknown import element \"{2}\". Line {0} position {1}.";
    /// <summary>
    /// Uses only {0} and {1}, the line and position. The expected root name is fixed literal text
    /// inside escaped quotation marks, not a placeholder.
    /// </summary>
    public const string XMLRootElementMustBeExchange                       = "Import XML file root element must be \"Exchange\". Line {0} position {1}.";
    public const string SystemAdministrator                                = "System administrator";
    public const string RowChangedWhenDeleted                              = "This row has been changed by another user while being deleted by You. Refresh the journal and repeat the operation.";
    public const string RowChangedWhenEdited                               = "This row has been changed by another user while being edited by You. Refresh the journal and repeat the operation.";
    /// <summary>
    /// {0} is a user name in quotes. String.Format(UserCanntRemoveADMIN, "admin") gives: Deleting
    /// user "admin" is not allowed.
    /// </summary>
    public const string UserCanntRemoveADMIN                               = "Deleting user \"{0}\" is not allowed";
    public const string UserCanntRemoveMyself                              = "You cannot delete current user.";
    /// <summary>
    /// {0} is the database name. String.Format(ConfDBDel, "Shop") gives: Confirm deleting database
    /// "Shop".
    /// </summary>
    public const string ConfDBDel                                          = "Confirm deleting database \"{0}\"";
    public const string CurrDBDel                                          = "Deleting current database is not allowed";
    /// <summary>
    /// {0} is the library folder and {1} the file name, each in single quotes. A path argument is
    /// inserted as is, with no escaping; any backslashes in it print once.
    /// </summary>
    public const string ErrFileIsntExists                                  = "In '{0}' library file '{1}' doesn't exist";
    public const string ErrOldSqlObjectsDll                                = "The version of Accountant.SqlObjects.dll file on server computer is old, you need to update it";
    public const string ErrRestoring2011Backup                             = "Restore backup from AS-Accountant 2011 to As-Accountant 6 is not allowed.";
    public const string ErrRestoringMustExclusive                          = "Recovery must be done in exclusive mode";
    /// <summary>
    /// {0} is a table name and {1} a field name, inserted bare.
    /// String.Format(CurrCodeExistenceInTableByField, "Rates", "CurrCode") gives "Table Rates by
    /// field CurrCode contains row with specified currency code.".
    /// </summary>
    public const string CurrCodeExistenceInTableByField                    = "Table {0} by field {1} contains row with specified currency code.";
    public const string Currency                                           = "Currency";
    /// <summary>
    /// {0} is the currency code in quotes. String.Format(CurrHaveCurrExchange, "USD") gives: There
    /// is exchange rate for "USD" currency.
    /// </summary>
    public const string CurrHaveCurrExchange                               = "There is exchange rate for \"{0}\" currency";
    public const string WithCurrencyRemExist                               = "There is balance by \"{0}\" currency";
    /// <summary>
    /// {0} is a currency code; the directory name is literal text in escaped quotes, not a second
    /// placeholder.
    /// </summary>
    public const string CurrMTHiNotExist                                   = "\"{0}\" currency is missing from \"Currencies\" directory";
    public const string ExchangeRate                                       = "Currency exchange rate";
    public const string ExchangeRates                                      = "Currency exchange rates";
    public const string ExchangeRateShort                                  = "Exchange rate";
    /// <summary>
    /// {0} is a parameter number inserted without quotes. String.Format(ParameterNotFound, 42)
    /// gives "Parameter with number 42 does not exist in the table of parameters".
    /// </summary>
    public const string ParameterNotFound                                  = "Parameter with number {0} does not exist in the table of parameters";
    /// <summary>
    /// Three placeholders in the order {2}, {0}, {1} as read: the object kind is argument 2, the
    /// code argument 0 and the date argument 1. String.Format(RowWithCodeAndDateAlreadyExists,
    /// "USD", "01/03/2024", "Exchange rate") yields: "Exchange rate" with "USD" code and
    /// "01/03/2024" date already exists.
    /// </summary>
    public const string RowWithCodeAndDateAlreadyExists                    = "\"{2}\" with \"{0}\" code and \"{1}\" date already exists.";
    public const string Unknown                                            = "Unknown";
    public const string Bank                                               = "Bank";
    public const string InnerPrintTemplate                                 = "Inner print template";
    public const string NotDocumentTemplate                                = "Template not attached to document";
    public const string PrintTemplate                                      = "Print Template";
    public const string PrintTemplateNotFound                              = "Print template is not found!";
    public const string PrintTemplates                                     = "Print Templates";
    public const string PrintTemplateType                                  = "Template type";
    /// <summary>
    /// Document state words. Member names and texts do not always match: Processed holds
    /// "Recorded", while MadeProcessed below holds "Processed". DeletedState and Deleted carry the
    /// same text "Deleted", so the displayed text cannot tell which member produced it.
    /// </summary>
    public const string Converted                                          = "Converted";
    public const string Created                                            = "Created";
    public const string DeletedState                                       = "Deleted";
    public const string DocImported                                        = "Imported";
    public const string Draft                                              = "Draft";
    public const string Edited                                             = "Edited";
    /// <summary>
    /// Text differs from the member name: EditedCodeOfDirectories reads "Code is edited". The
    /// caption for starting that edit is EditCodeOfDirectories, which reads "Edit code".
    /// </summary>
    public const string EditedCodeOfDirectories                            = "Code is edited";
    public const string Processed                                          = "Recorded";
    public const string VersionUpgraded                                    = "Version upgraded";
    public const string DateChanged                                        = "Date changed";
    public const string DayOrderNumberChanged                              = "Day order number changed";
    public const string Deleted                                            = "Deleted";
    public const string EntriesDeleted                                     = "Transactions deleted";
    public const string ExportedToBank                                     = "Exported to bank";
    public const string ExportedToXML                                      = "Exported to XML";
    public const string MadeDraft                                          = "Made draft";
    public const string MadeProcessed                                      = "Processed";
    public const string SystemEntriesGenerated                             = "System transactions are generated";
    /// <summary>
    /// Captions for relative date periods. Each period name comes in up to four forms sharing a
    /// stem: the whole period, its begin, its end and a to-date variant, such as CurrentMonth,
    /// CurrentMonthBegin, CurrentMonthEnd and CurrentMonthToDate. The Previous group has no to-date
    /// forms.
    /// </summary>
    public const string CurrentDate                                        = "Current date";
    public const string CurrentMonth                                       = "This month";
    public const string CurrentMonthBegin                                  = "Begin of this month";
    public const string CurrentMonthEnd                                    = "End of this month";
    public const string CurrentMonthToDate                                 = "This month-to-date";
    public const string CurrentQuarter                                     = "This quarter";
    public const string CurrentQuarterBegin                                = "Begin of this quarter";
    public const string CurrentQuarterEnd                                  = "End of this quarter";
    public const string CurrentQuarterToDate                               = "This quarter-to-date";
    public const string CurrentWeek                                        = "This week";
    public const string CurrentWeekBegin                                   = "Begin of this week";
    public const string CurrentWeekEnd                                     = "End of this week";
    public const string CurrentWeekToDate                                  = "This week-to-date";
    public const string CurrentYear                                        = "This year";
    public const string CurrentYearBegin                                   = "Begin of this year";
    public const string CurrentYearEnd                                     = "End of this year";
    public const string CurrentYearToDate                                  = "This year-to-date";
    public const string PreviousMonth                                      = "Last month";
    public const string PreviousMonthBegin                                 = "Begin of last month";
    public const string PreviousMonthEnd                                   = "End of last month";
    public const string PreviousQuarter                                    = "Last quarter";
    public const string PreviousQuarterBegin                               = "Begin of last quarter";
    public const string PreviousQuarterEnd                                 = "End of last quarter";
    public const string PreviousWeek                                       = "Last week";
    public const string PreviousWeekBegin                                  = "Begin of last week";
    public const string PreviousWeekEnd                                    = "End of last week";
    public const string PreviousYear                                       = "Last year";
    public const string PreviousYearBegin                                  = "Begin of last year";
    public const string PreviousYearEnd                                    = "End of last year";
    public const string Today                                              = "Today";
    public const string Yesterday                                          = "Yesterday";
    /// <summary>
    /// {0} is the name of a system, inserted before "system". String.Format(PrintedByAsSystem,
    /// "AS") gives "Printed by AS system".
    /// </summary>
    public const string PrintedByAsSystem                                  = "Printed by {0} system";
    public const string ShowAsInfoInPrint                                  = "Print AS-system name";
    public const string ShowCompanyName                                    = "Print company name";
    public const string ShowLinesInPrintForms                              = "Show gridlines in printable forms";
    public const string ActivateWayBill                                    = "Activate Waybill";
    public const string CloseWayBill                                       = "Close Waybill";
    public const string RSCreateInvoice                                    = "Create invoice";
    public const string RSGE                                               = "RS.GE";
    public const string RSSendInvoice                                      = "Send invoice";
    public const string WayBill                                            = "Waybill";
    /// <summary>
    /// Lower-case connective word, and the same text as CurrExChngBase further down. The two are
    /// separate constants, so changing one leaves the other unchanged.
    /// </summary>
    public const string At                                                 = "at";
    public const string Copy                                               = "Copy";
    public const string Edit                                               = "Edit";
    public const string NewAdd                                             = "Add";
    public const string RowSelection                                       = "Row Selection";
    public const string ValueDoesNotExistInTheList                         = "Value does not exist in the list";
    public const string ValueIsNegativeWithName                            = "\"{0}\" value is negative";
    public const string View                                               = "View";
    public const string DiagramKind                                        = "Diagram kind";
    /// <summary>
    /// {0} is the list name, placed at the start. String.Format(NamedListIsEpmty, "Items") gives
    /// "Items list is empty".
    /// </summary>
    public const string NamedListIsEpmty                                   = "{0} list is empty";
    /// <summary>
    /// Two bare placeholders separated by a slash, for a position and a total.
    /// String.Format(StatusRows, 5, 120) gives "5/120". Numbers are formatted with the current
    /// culture, so large counts print without group separators, because no format specifier is
    /// given.
    /// </summary>
    public const string StatusRows                                         = "{0}/{1}";
    public const string CaseSensitive                                      = "Case sensitive";
    /// <summary>
    /// Comparison operator captions kept in upper case. BETWEEN, LIKE and NOT LIKE read like SQL
    /// keywords, but they are plain display text; nothing here runs them.
    /// </summary>
    public const string CompareOpBetween                                   = "BETWEEN";
    public const string CompareOpEmpty                                     = "EMPTY";
    public const string CompareOpInvalidCondition                          = "Invalid operation or parameter value";
    public const string CompareOpLike                                      = "LIKE";
    public const string CompareOpNotEmpty                                  = "NOT EMPTY";
    public const string CompareOpNotLike                                   = "NOT LIKE";
    public const string PreserveSelection                                  = "Preserve previous selection";
    public const string SelectByCondition                                  = "Select by condition";
    public const string ClearWord                                          = "Clear";
    public const string UnSelectByCondition                                = "Deselect by condition";
    public const string Close                                              = "Close";
    public const string DocumentGridMode                                   = "Grid mode";
    public const string DocumentGridModeDialog                             = "Dialog";
    public const string DocumentGridModeRow                                = "Row";
    /// <summary>
    /// A complete sentence with no placeholder, so it cannot name the failing field. The
    /// field-level messages such as FieldIsEmpty carry that detail.
    /// </summary>
    public const string ErrorInSave                                        = "Save failed. Check required fields and filled data.";
    public const string ExportTo                                           = "Export to";
    public const string ExportToExcel                                      = "Export to Excel";
    public const string ExportToWord                                       = "Export to Word";
    public const string Operations                                         = "Operations";
    public const string Print                                              = "Print";
    public const string QuestionWhenCloseWindow                            = "Confirm closing the window";
    public const string Reload                                             = "Reload";
    public const string SaveAndClose                                       = "Save And Close";
    public const string SaveAndNew                                         = "Save And New";
    public const string Color                                              = "Color";
    public const string Deselect                                           = "Deselect";
    public const string Invert                                             = "Invert selection";
    public const string SelectAll                                          = "Select all";
    public const string FitToPage                                          = "Fit to page";
    public const string MarginBottom                                       = "Bottom";
    public const string MarginLeft                                         = "Left";
    public const string MarginRight                                        = "Right";
    public const string MarginTop                                          = "Top";
    public const string OptionPrintDate                                    = "Print date";
    /// <summary>
    /// The caption text ("Print parameters values") differs from what the member name suggests.
    /// ShowDetails further down holds a similar phrase, "Show parameters values".
    /// </summary>
    public const string OptionPrintHeader                                  = "Print parameters values";
    public const string OptionPrintPageNumbers                             = "Print page numbers";
    public const string PaperLandscape                                     = "Landscape";
    public const string PaperMargins                                       = "Paper margins";
    public const string PaperOrientation                                   = "Paper օrientation";
    public const string PaperPortrait                                      = "Portrait";
    public const string PrintEnablePageBreaks                              = "Enable page breaks";
    public const string PrintFilterCondition                               = "Print rows filter condition";
    public const string PrintTitleAlways                                   = "Print always";
    public const string PrintTitleDoNotPrint                               = "Do not print";
    public const string PrintTitleIfOpen                                   = "Print if visible";
    public const string PreviewOptions                                     = "Printing options";
    public const string ChangePassword                                     = "Change password";
    public const string ConfirmPassword                                    = "Confirm password";
    public const string NewPassword                                        = "New password";
    public const string OldPassword                                        = "Old password";
    /// <summary>
    /// {0} is the data version and {1} the program version. The argument order matches the order in
    /// the sentence; ExeVersOlderThenDBVers reverses the roles with the same two placeholders.
    /// </summary>
    public const string DBVersOlderThenExeVers                             = "Your data version ({0}) is older than program version ({1})";
    public const string TheDatabaseIsCreating                              = "Creating database";
    public const string TheDatabaseIsUpdating                              = "Updating database";
    public const string AllRows                                            = "All rows";
    public const string DocumentsImportMode                                = "Import documents";
    public const string File                                               = "File";
    public const string Import                                             = "Import";
    /// <summary>
    /// {0} is the count of successes and {1} the count of errors.
    /// String.Format(ImportCompletedWithErrors, 98, 2) gives "Import completed. Successfully
    /// imported 98. Errors count 2.".
    /// </summary>
    public const string ImportCompletedWithErrors                          = "Import completed. Successfully imported {0}. Errors count {1}.";
    public const string ImportDataType                                     = "Import data type";
    public const string Imported                                           = "Imported";
    public const string ImportedData                                       = "Imported data";
    public const string ImportErrorsCount                                  = "Import errors count";
    /// <summary>
    /// The text equals the member name, with no space between the words.
    /// </summary>
    public const string ImportProgress                                     = "ImportProgress";
    public const string ImportSuccessfullyCompleted                        = "Import successfully completed";
    public const string LineInFile                                         = "Line in file";
    public const string NotProcessed                                       = "Not processed";
    public const string Number                                             = "Number";
    public const string Open                                               = "Open";
    public const string Options                                            = "Options";
    public const string PositionInRow                                      = "Position in row";
    public const string PreserveState                                      = "Preserve State";
    public const string Quantity                                           = "Quantity";
    public const string RegistredMakeDraft                                 = "Registered make draft";
    public const string ReregisterAll                                      = "Reregister all";
    public const string SelectedRows                                       = "Selected rows";
    public const string SelectWord                                         = "Select";
    public const string State                                              = "State";
    public const string Summarized                                         = "Summarized";
    public const string ExecutingQuery                                     = "Executing Query...";
    public const string StopWord                                           = "Stop";
    public const string BackupExport                                       = "Backup file export";
    public const string BackupImport                                       = "Backup file import";
    public const string BackupInfo                                         = "Creating database backup ...";
    public const string BackupSuccessful                                   = "Backup completed successfully";
    public const string ConfirmBackUp                                      = "Please confirm the creation of backup";
    public const string CreatingArchive                                    = "Creating archive";
    public const string CreatingBackup                                     = "Creating backup";
    public const string ExtractingArchive                                  = "Extracting archive";
    public const string OptionAutoBackUpTab                                = "Autobackup";
    public const string Restore                                            = "Restore";
    public const string RestoreInfo                                        = "Restoring database";
    public const string RestoreSuccessful                                  = "Restore completed successfully";
    public const string Restoring                                          = "Restoring";
    public const string DatabaseRestoring                                  = "Database restoring";
    public const string DataView                                           = "Data";
    public const string Documents                                          = "Documents";
    public const string Export                                             = "Export";
    public const string Face                                               = "View";
    public const string Find                                               = "Find";
    public const string FindNext                                           = "Find next";
    public const string FindPrevious                                       = "Find previous";
    public const string FindSelect                                         = "Find/Select";
    public const string FindWholeWord                                      = "Whole word";
    public const string IgnoreCase                                         = "Ignore case";
    public const string Records                                            = "Records";
    public const string RepAvg                                             = "Average";
    public const string RepComment                                         = "Comment";
    public const string RepCount                                           = "Count";
    public const string RepSum                                             = "Sum";
    public const string SearchUp                                           = "Search Up";
    /// <summary>
    /// {0} is the selected row count. String.Format(StatusSelectedRows, 1) gives "Selected 1 rows";
    /// the noun is fixed and does not change with the count.
    /// </summary>
    public const string StatusSelectedRows                                 = "Selected {0} rows";
    public const string All                                                = "All";
    public const string Column                                             = "Column";
    public const string CopiedAll                                          = "The whole report is copied";
    public const string CopyAll                                            = "Copy All";
    /// <summary>
    /// Same text as Edited. The member name says Entries but the value carries no such word, so the
    /// two captions render identically.
    /// </summary>
    public const string EntriesManual                                      = "Edited";
    public const string EntriesSystemAndDraft                              = "System draft";
    /// <summary>
    /// Ends with "is" and no trailing space or colon. Appending a path directly gives "...File
    /// location isC:\\Out", so any separator must be supplied by the concatenation.
    /// </summary>
    public const string ExportOk                                           = "File export succeeded! File location is";
    public const string FileExport                                         = "File export";
    public const string Filtering                                          = "Filtering";
    public const string FolderView                                         = "View folder";
    public const string Grouping                                           = "Grouping";
    public const string NoFound                                            = "End of search! No more records found";
    public const string OnlyNotSelected                                    = "Not selected";
    public const string OnlySelected                                       = "Selected";
    public const string Operation                                          = "Operation";
    public const string PrintSelectedRows                                  = "Warning! The printing form is generated for selected rows. It may contain incomplete data.";
    public const string Refresh                                            = "Refresh";
    public const string RefreshAll                                         = "Refresh all";
    public const string ReportDetails                                      = "Parameters";
    public const string SelectColumns                                      = "Select columns";
    public const string ShowDocumentLog                                    = "Document log";
    public const string ShowSubTotals                                      = "Subtotals";
    public const string SummarySelectedRowsSum                             = "Selected rows sum";
    public const string Value                                              = "Value";
    public const string SummaryAvg                                         = "Avg";
    public const string SummaryCnt                                         = "Qty.";
    public const string SummaryMax                                         = "Max";
    public const string SummaryMin                                         = "Min";
    public const string PreviewErrorsReportTitle                           = "Preview errors report title";
    public const string ReportView                                         = "View report";
    public const string DateWord                                           = "Date";
    public const string Period                                             = "Period";
    public const string FilterCondition                                    = "Filter condition";
    public const string GridSummaryAvg                                     = "Average";
    public const string GridSummaryCount                                   = "Count";
    public const string GridSummaryMax                                     = "Maximum";
    public const string GridSummaryMin                                     = "Minimum";
    public const string SelectingWord                                      = "Selecting";
    public const string Total                                              = "Total";
    public const string RestoreError                                       = "Recovery error";
    public const string ActivateEmergencyMode                              = "Database is not available or corrupted. Do you want to login in emergency mode?";
    public const string CapsLockIsOn                                       = "Caps Lock is pressed";
    public const string EmergencyMode                                      = "Emergency mode";
    public const string Login                                              = "Login";
    public const string MsgDatabaseIsCorrupted                             = "Database is not available or damaged. Contact with the system administrator.";
    public const string CreateDatabase                                     = "Create database";
    /// <summary>
    /// {0} is the database name in escaped quotes. String.Format(DatabaseAlreadyExists, "Shop")
    /// gives: Database with "Shop" name already exists.
    /// </summary>
    public const string DatabaseAlreadyExists                              = "Database with \"{0}\" name already exists.";
    public const string Code                                               = "Code";
    /// <summary>
    /// {0} is the record name in quotes. String.Format(ConfRecordDel, "USD") gives: Confirm
    /// deleting record "USD".
    /// </summary>
    public const string ConfRecordDel                                      = "Confirm deleting record \"{0}\"";
    public const string Curr                                               = "Currency";
    public const string Currencies                                         = "Currencies";
    public const string CurrencyUnit                                       = "Currency unit";
    public const string SmallChange                                        = "Small change";
    /// <summary>
    /// {0} is a code inserted bare before "code". String.Format(UserCanntRemoveAMD, "AMD") gives
    /// "Deleting AMD code is not allowed".
    /// </summary>
    public const string UserCanntRemoveAMD                                 = "Deleting {0} code is not allowed";
    public const string DatePeriod                                         = "Period";
    public const string DatePeriodBegin                                    = "Period begin";
    public const string DatePeriodEnd                                      = "Period end";
    /// <summary>
    /// {0} is a code, inserted before "code is not currency". String.Format(RvlAMDisntCurrency,
    /// "XYZ") gives "XYZ code is not currency".
    /// </summary>
    public const string RvlAMDisntCurrency                                 = "{0} code is not currency";
    /// <summary>
    /// Identical text to WrongDatePeriod just below. They are separate constants, so editing one
    /// leaves the other as it was.
    /// </summary>
    public const string ValidateWrongPeriod                                = "Beginning date of period is greater than final date";
    public const string WrongDatePeriod                                    = "Beginning date of period is greater than final date";
    public const string DocumentType                                       = "Document type";
    public const string DocumentTypes                                      = "Document types";
    public const string EditPrintTemplate                                  = "Edit print template";
    public const string ExploreFileFolder                                  = "Explore file folder";
    public const string ExportFile                                         = "Export file";
    public const string ExportFileSelection                                = "Selection of exported file";
    /// <summary>
    /// {0} is a file name in quotes, with a trailing period. String.Format(FileAlreadyExists,
    /// "a.xml") gives: File "a.xml" exists.
    /// </summary>
    public const string FileAlreadyExists                                  = "File \"{0}\" exists.";
    /// <summary>
    /// {0} is the file name, inserted bare at the start. String.Format(FileDoesNotExist, "a.xml")
    /// gives "a.xml file does not exist.". FileDoesNotExistWithoutName further down is the
    /// placeholder-free form.
    /// </summary>
    public const string FileDoesNotExist                                   = "{0} file does not exist.";
    public const string ImportFile                                         = "Import file";
    public const string ImportFileSelection                                = "Selection of imported file";
    public const string InvalidFileFormat                                  = "Invalid file format";
    public const string SystemTemplateDeleteNotAllowed                     = "System template deletion not allowed";
    public const string TemplateEnabled                                    = "Enabled";
    public const string TypeWord                                           = "Type";
    public const string CompName                                           = "Workstation";
    public const string ConnectionID                                       = "Connection ID";
    public const string ConnWindow                                         = "Window";
    public const string DatabaseConnections                                = "Connections with database";
    public const string DocumentISN                                        = "Inner system number (ISN) of document";
    /// <summary>
    /// {0} is a document name placed before "document log". String.Format(DocumentLogCaption,
    /// "Invoice") gives "Invoice document log".
    /// </summary>
    public const string DocumentLogCaption                                 = "{0} document log";
    public const string ItemList                                           = "Items list";
    public const string LastCommand                                        = "Last command";
    public const string NameOfDirectories                                  = "Name of directories";
    public const string UserNameWord                                       = "User name";
    public const string Workstation                                        = "Station";
    public const string Banks                                              = "Banks";
    public const string IBANCODE                                           = "IBAN Code";
    /// <summary>
    /// A single space, not an empty string. Concatenating it after a year adds one space of output;
    /// it is the only Dtoc member that is pure whitespace.
    /// </summary>
    public const string DtocShortYear                                      = " ";
    public const string RibbonRSInvoiceCaption                             = "Invoice";
    public const string Reports                                            = "Reports";
    public const string SQLServerCommunicationFail                         = "Communication with SQL Server failed.";
    /// <summary>
    /// {0} is the file name. ApplicationCannotAccessTheFileWithoutName is the same message without
    /// the placeholder, for when no name is available.
    /// </summary>
    public const string ApplicationCannotAccessTheFile                     = "Error opening {0} file. File is in use.";
    public const string ApplicationCannotAccessTheFileWithoutName          = "Error opening file. File is in use.";
    public const string Image                                              = "Image";
    public const string Images                                             = "Images";
    public const string NoImage                                            = "No image";
    public const string GroupEditing                                       = "Edit selection rows";
    public const string NewValue                                           = "New value";
    public const string OldValue                                           = "Old value";
    public const string Buyer                                              = "Customer";
    public const string CBAImportExchangeRates                             = "Import exchange rates from CB site";
    public const string ExchangeRatesToImportNotFound                      = "Exchange rates to import not found.";
    public const string Extended                                           = "Extended";
    public const string IBEndpointNotFound                                 = "Failed due to remote server unreachability.";
    public const string OptionsTaxCode                                     = "Taxpayer’s ID";
    public const string Summa                                              = "Amount";
    public const string SupplierName                                       = "Supplier name";
    public const string SupplierTaxCode                                    = "Supplier tax code";
    public const string TaxInvoiceSeries                                   = "Invoice serial";
    /// <summary>
    /// The three service-call messages each take the service name as {0}.
    /// String.Format(ServiceCallTimeOut, "Rates") gives "Rates service call timed out.".
    /// </summary>
    public const string CommunicationFail                                  = "Communication with {0} service failed.";
    public const string ServiceCallTimeOut                                 = "{0} service call timed out.";
    public const string ServiceCallUnexpectedError                         = "Unexpected error occurred during call to {0} service.";
    public const string ExciseSumm                                         = "Excise amount";
    public const string IPAddress                                          = "IP Address";
    public const string SaveAndContinue                                    = "To continue operation the document must be saved. Do you want to save it?";
    public const string ScalePercent                                       = "Scale to % of original size";
    public const string FileNew                                            = "New File";
    public const string FileSaveAs                                         = "Save as...";
    /// <summary>
    /// The placeholder follows "mode" with no space, so the argument must carry its own leading
    /// space. String.Format(SpreadSheetMode, "") yields "Show reports in a Spreadsheet mode", and a
    /// null argument gives the same, because String.Format prints null as empty.
    /// </summary>
    public const string SpreadSheetMode                                    = "Show reports in a Spreadsheet mode{0}";
    public const string NewSpreadSheet                                     = "New Spreadsheet";
    public const string SpreadSheet                                        = "SpreadSheet";
    public const string OpenSpreadSheet                                    = "Open Spreadsheet";
    public const string AccessDenied                                       = "Access denied";
    /// <summary>
    /// The vertical bar is literal text with a space on each side; it is not a format character and
    /// needs no escaping in a C# string.
    /// </summary>
    public const string ExpandCollapseNodes                                = "Expand | Collapse";
    public const string RestoreCloudConnection                             = "Restore connection to cloud services";
    public const string ExportToXML                                        = "Export to XML";
    public const string LayoutClear                                        = "Restore default layout";
    /// <summary>
    /// {0} is the layout name, inserted bare. String.Format(LayoutDuplicate, "Monthly") gives
    /// "Report layout Monthly already exists. Choose another name.".
    /// </summary>
    public const string LayoutDuplicate                                    = "Report layout {0} already exists. Choose another name.";
    public const string LayoutEditLoad                                     = "Edit/Load";
    public const string LayoutLoad                                         = "Load";
    public const string LayoutTitle                                        = "Report layout";
    public const string PrintedByAsSystemWebPage                           = " (Northwind Systems - www.quatavik.example)";
    public const string ErrorWhileCheckingForUpdates                       = "Error while checking for updates";
    public const string CheckForUpdates                                    = "Check for updates";
    public const string NoUpdatesAreFound                                  = "No updates are found";
    public const string UpdateServerNotFound                               = "The update server not found";
    public const string ForUpdateMustUpdateKey                             = "For getting update you must update key version";
    public const string InstallUpdateQ                                     = "When installing the update, the program will be closed. Install Updates?";
    public const string ThereAreUpdatesAvailable                           = "Updates are available. When installing the update, the program will be closed. Install Updates?";
    public const string UpdateAvailable                                    = "Update available";
    public const string LayoutRestoreDefault                               = "Restore default layout";
    /// <summary>
    /// Three placeholders: database name, database version and system version. The text ends with a
    /// colon and no following text, so anything appended directly after it continues on the same
    /// line.
    /// </summary>
    public const string DifferentProgramAndDBVersions                      = "Indexing not allowed for database \"{0}\". Database version ({1}) is differs from system version ({2}):";
    public const string SWIFTCODE                                          = "SWIFT code";
    public const string TreeView                                           = "Tree-View";
    public const string Week                                               = "Week";
    public const string Weekly                                             = "Weekly";
    public const string BankCode                                           = "Bank's code";
    public const string EditCodeOfDirectories                              = "Edit code";
    public const string NewCode                                            = "New code";
    public const string NewCodeEqualToOldCode                              = "New code equal to old code";
    public const string OldCode                                            = "Old code";
    /// <summary>
    /// {0} is the code and {1} the directory name, both quoted. String.Format(CodeNotExistDir,
    /// "001", "Storages") yields: "001" code is missing from "Storages" directory.
    /// </summary>
    public const string CodeNotExistDir                                    = "\"{0}\" code is missing from \"{1}\" directory";
    public const string ErrChildasParent                                   = "Node cannot be as parent of itself";
    public const string ErrDeleteChildrenExist                             = "Parent node cannot be deleted";
    /// <summary>
    /// {0} is the node and {1} the tree, both quoted. Swapping the arguments swaps the two names in
    /// the text without any error.
    /// </summary>
    public const string NodeNotExistTree                                   = "\"{0}\" node is missing from \"{1}\" tree";
    public const string ValidateDepthLevIsLimit                            = "It is impossible to provide that level depth";
    /// <summary>
    /// {0} is the user and {1} the menu item; only {1} is quoted.
    /// String.Format(MenuItemNotAllowedForUser, "jsmith", "Reports") yields: For jsmith user
    /// "Reports" menu item is not available.
    /// </summary>
    public const string MenuItemNotAllowedForUser                          = "For {0} user \"{1}\" menu item is not available";
    public const string Aborting                                           = "Aborting";
    public const string CaptionLen                                         = "Caption length";
    /// <summary>
    /// {0} is the node code and {1} the directory name. The text has no fixed line break and ends
    /// with a period.
    /// </summary>
    public const string CodeIsNorLeaf                                      = "The node with \"{0}\" code is not leaf node from \"{1}\" directory.";
    public const string CodeLen                                            = "Code length";
    /// <summary>
    /// The placeholders are numbered against their reading order: {1} is the data view and {0} the
    /// group. String.Format(ConfDataViewDel, "Sales", "Monthly") yields: Confirm data view
    /// "Monthly" group "Sales" delete.
    /// </summary>
    public const string ConfDataViewDel                                    = "Confirm data view \"{1}\" group \"{0}\" delete.";
    /// <summary>
    /// {0} is the data item name, wrapped in single quotes rather than double quotes like most
    /// other messages.
    /// </summary>
    public const string DataItemHasMultipleDefinitions                     = "Data item '{0}' has multiple definitions.";
    public const string DataItemNotExists                                  = "The data item named '{0}' does not exist.";
    /// <summary>
    /// {0} is the data item name in single quotes. The sentence is fixed text and does not change
    /// with the item's kind.
    /// </summary>
    public const string DataItemNotForUI                                   = "Data item '{0}' es calculated and therefore can not be used for user interface.";
    public const string DataViewDefinition                                 = "Data view";
    public const string DataViewsExtensions                                = "Data views extensions";
    public const string DocumentBased                                      = "Document based";
    public const string Group                                              = "Group";
    public const string GroupName                                          = "Group name";
    public const string HasExtension                                       = "Extension";
    /// <summary>
    /// {0} is the column name inside escaped quotation marks, followed by a period.
    /// </summary>
    public const string InvalidColumnName                                  = "Invalid column name \"{0}\".";
    public const string InvalidIdentifier                                  = "Invalid Identifier - {0}";
    /// <summary>
    /// {0} is the offending expression in single quotes. String.Format(InvalidIntegerExpression,
    /// "12a") gives "Invalid integer expression - '12a'.".
    /// </summary>
    public const string InvalidIntegerExpression                           = "Invalid integer expression - '{0}'.";
    /// <summary>
    /// {0} is the name while {1} and {2} are the bounds, yet the name appears last in the sentence.
    /// String.Format(InvalidNumberLength, "Amount", 1, 18) gives "Number data item length must be
    /// between 1 and 18, number name Amount.". The other range messages below follow the same
    /// argument layout.
    /// </summary>
    public const string InvalidNumberLength                                = "Number data item length must be between {1} and {2}, number name {0}.";
    public const string InvalidNumberPrecision                             = "Number data item precision must be between {1} and {2}, number name {0}.";
    /// <summary>
    /// {1} is the length and {2} the precision, with {0} the number name. The space before the
    /// comma after {2} is part of the literal text.
    /// </summary>
    public const string InvalidNumberPrecisionForLength                    = "For number data item inconsistent length {1} and precision {2} values , number name {0}.";
    public const string InvalidStringLength                                = "String data item length must be between {1} and {2}, string name {0}.";
    /// <summary>
    /// Same layout as InvalidNumberLength: name {0}, lower bound {1}, upper bound {2}.
    /// String.Format(InvalidTreeCaptionLength, "Regions", 1, 50) ends with "tree name Regions.".
    /// </summary>
    public const string InvalidTreeCaptionLength                           = "Tree caption length must be between {1} and {2}, tree name {0}.";
    public const string InvalidTreeCodeLength                              = "Tree code length must be between {1} and {2}, tree name {0}.";
    public const string Multilevel                                         = "Multilevel";
    /// <summary>
    /// {0} is the node name in quotes, and "child node(s)" is fixed text that covers one or many.
    /// </summary>
    public const string NodeHasOpenChilds                                  = "\"{0}\" node has open child node(s)";
    public const string NodeName                                           = "Node name";
    public const string PrefixBased                                        = "Prefix based";
    /// <summary>
    /// {0} is the string name in single quotes, matching the style of
    /// DataItemHasMultipleDefinitions.
    /// </summary>
    public const string StringHasMultipleDefinitions                       = "String '{0}' has multiple definitions.";
    /// <summary>
    /// The quotes around {0} are the typographic characters ‘ and ’, not ASCII apostrophes. Code
    /// that searches for the message using ASCII quotes will not find it.
    /// </summary>
    public const string StringResourceNotFound                             = "String resource with ‘{0}’ id is not found";
    public const string System                                             = "System";
    public const string TreeDefs                                           = "Accessory directories";
    /// <summary>
    /// {0} is the tree name in single quotes. TreeNotExists, ConstantHasMultipleDefinitions and
    /// UserReportDoesNotExist use the same single-quote convention.
    /// </summary>
    public const string TreeHasMultipleDefinitions                         = "Tree '{0}' has multiple definitions.";
    public const string TreeNode                                           = "Treenode";
    public const string TreeNotExists                                      = "The tree '{0}' does not exist.";
    public const string Closed                                             = "Closed";
    public const string CodeNextNumbers                                    = "Next number of code";
    public const string ConstantHasMultipleDefinitions                     = "Constant '{0}' has multiple definitions.";
    public const string Opened                                             = "Opened";
    public const string Parent                                             = "Parent";
    /// <summary>
    /// Two adjacent quoted placeholders: {0} and {1} are printed as "{0}" "{1}" before "parent node
    /// is closed". String.Format(ParentNodeIsClosed, "Region", "North") yields: "Region" "North"
    /// parent node is closed.
    /// </summary>
    public const string ParentNodeIsClosed                                 = "\"{0}\" \"{1}\" parent node is closed";
    /// <summary>
    /// {0} is the item's name followed by the word "log". String.Format(DirectoryItemLogCaption,
    /// "Partner") gives "Partner log".
    /// </summary>
    public const string DirectoryItemLogCaption                            = "{0} log";
    public const string Disable                                            = "Disable";
    public const string Enable                                             = "Enable";
    public const string DynamicValuesCalculated                            = "Dynamic calculations";
    /// <summary>
    /// Weekday abbreviations numbered 1 to 7 from Monday. System.DayOfWeek numbers Sunday as 0 and
    /// Saturday as 6, so (int)DayOfWeek.Sunday is 0, while Sunday here carries suffix 7, and every
    /// other day's suffix equals its DayOfWeek value. A name built directly from (int)DayOfWeek
    /// finds no member for Sunday.
    /// </summary>
    public const string DayOfWeekShortString1                              = "Mon";
    public const string DayOfWeekShortString2                              = "Tue";
    public const string DayOfWeekShortString3                              = "Wed";
    public const string DayOfWeekShortString4                              = "Thu";
    public const string DayOfWeekShortString5                              = "Fri";
    public const string DayOfWeekShortString6                              = "Sat";
    public const string DayOfWeekShortString7                              = "Sun";
    /// <summary>
    /// Full weekday names, numbered like the abbreviations above: Monday is 1 and Sunday is 7.
    /// </summary>
    public const string DayOfWeekString1                                   = "Monday";
    public const string DayOfWeekString2                                   = "Tuesday";
    public const string DayOfWeekString3                                   = "Wednesday";
    public const string DayOfWeekString4                                   = "Thursday";
    public const string DayOfWeekString5                                   = "Friday";
    public const string DayOfWeekString6                                   = "Saturday";
    public const string DayOfWeekString7                                   = "Sunday";
    public const string DaysOfWeek                                         = "Days of a week";
    /// <summary>
    /// {0} is the node code and {1} the directory, both quoted. String.Format(TreeNodeIsClosed,
    /// "05", "Regions") yields: The node with "05" code is closed from "Regions" directory.
    /// </summary>
    public const string TreeNodeIsClosed                                   = "The node with \"{0}\" code is closed from \"{1}\" directory.";
    /// <summary>
    /// Three arguments: field name, value and directory name, each quoted.
    /// String.Format(ValueDoesNotExistInTheListWithName, "Storage", "S9", "Storages") yields:
    /// "Storage" field value "S9" does not exist in the "Storages" directory.
    /// </summary>
    public const string ValueDoesNotExistInTheListWithName                 = "\"{0}\" field value \"{1}\" does not exist in the \"{2}\" directory";
    /// <summary>
    /// {0} is the parent node name in quotes. The message has no trailing period, unlike
    /// RowChangedWhenEdited.
    /// </summary>
    public const string ParentNodeRowChangedWhenEdited                     = "\"{0}\" parent node has been changed by another user while being edited by You";
    public const string ExtensionsSuccessfullyImported                     = "Extensions successfully imported.";
    public const string ImportExtensions                                   = "Import extensions";
    /// <summary>
    /// Three placeholders: tree {0}, child code {1} and parent code {2}.
    /// String.Format(ErrPrefixChildParent, "Accounts", "2110", "22") yields: "Accounts" tree are
    /// prefix based. "2110" code does not match the parent code "22".
    /// </summary>
    public const string ErrPrefixChildParent                               = "\"{0}\" tree are prefix based. \"{1}\" code does not match the parent code \"{2}\"";
    public const string RSCorrectInvoice                                   = "Correct invoice";
    public const string ErrNumberOfDigitsBeforeDecimalPart                 = "Number of characters before comma cannot exceed 9";
    public const string Files                                              = "Files";
    public const string Links                                              = "Links";
    /// <summary>
    /// {0} follows "Attachments" and a space. String.Format(Attachments, "(3)") gives "Attachments
    /// (3)"; an empty argument leaves a trailing space.
    /// </summary>
    public const string Attachments                                        = "Attachments {0}";
    public const string Description                                        = "Description";
    public const string Link                                               = "Link";
    public const string SizeKB                                             = "Size(KB)";
    /// <summary>
    /// {0} is the object kind in quotes. The sentence asks for a reload, whereas
    /// RowChangedWhenEdited asks for a journal refresh.
    /// </summary>
    public const string ObjectChangedWhenEdited                            = "This \"{0}\" has been changed by another user while being edited by You. Reload the object and repeat the operation.";
    /// <summary>
    /// {1} is the object kind and {0} the name, in reverse of reading order.
    /// String.Format(ObjectWithNameAlreadyExists, "Main", "Layout") yields: "Layout" with "Main"
    /// name already exists.
    /// </summary>
    public const string ObjectWithNameAlreadyExists                        = "\"{1}\" with \"{0}\" name already exists.";
    /// <summary>
    /// {0} is the link text, inserted after " - ". String.Format(InvalidLink, "abc") gives "Invalid
    /// link - abc".
    /// </summary>
    public const string InvalidLink                                        = "Invalid link - {0}";
    /// <summary>
    /// {0} is a group name in quotes, before "group editing errors".
    /// </summary>
    public const string GroupEditingErrorsCaption                          = "\"{0}\" group editing errors";
    public const string AdjustGeoCoordinatesUsingMap                       = "Adjust geo coordinates using map";
    public const string Map                                                = "Map";
    /// <summary>
    /// Three arguments: field name, value and the characters found, each quoted.
    /// String.Format(FieldValueContainsIncorrectSymbols, "Name", "A|B", "|") yields: "Name" field
    /// value "A|B" contains following characters: "|".
    /// </summary>
    public const string FieldValueContainsIncorrectSymbols                 = "\"{0}\" field value \"{1}\" contains following characters: \"{2}\"";
    public const string AutoWidthColumns                                   = "Auto Width Columns";
    public const string ShowHeaderIn2Lines                                 = "2 Lines in Header";
    public const string Themes                                             = "Colors themes";
    public const string Fonts_Interface                                    = "Fonts of program interface";
    public const string ChangeFont                                         = "Change font";
    public const string AnalysisCaption                                    = "Analysis";
    public const string BestSellers                                        = "Bestsellers products";
    /// <summary>
    /// {0} is a count inside literal parentheses. String.Format(BestSellersTopCount, 10) gives
    /// "(Top 10)".
    /// </summary>
    public const string BestSellersTopCount                                = "(Top {0})";
    public const string ChartsBy                                           = "Chart by";
    public const string CompareFeature                                     = "Result to compare";
    public const string DashBoardWnd1                                      = "Management dashboard";
    public const string Dayly                                              = "Days";
    public const string Income                                             = "Income";
    public const string InvalidDaysCount                                   = "Days count exceeds the maximum value -31";
    public const string InvalidMonthsCount                                 = "Months count exceeds the maximum value -36";
    public const string InvalidWeeksCount                                  = "Weeks count exceeds the maximum value -36";
    public const string Monthly                                            = "Months";
    public const string ProfitPercent                                      = "Profit (%)";
    public const string ProfitWord                                         = "Profit";
    public const string Top                                                = "Top";
    public const string Year                                               = "Year";
    public const string Yearly                                             = "Years";
    public const string DocumentsExtensions                                = "Documents extensions";
    public const string SystemDataViewDefDeleteNotAllowed                  = "System data view extension deletion not allowed";
    public const string SystemTreeDefDeleteNotAllowed                      = "System tree deletion not allowed";
    public const string DefaultForBaseView                                 = "Default for group";
    public const string SetDefaultOff                                      = "Set default off";
    public const string SetDefaultOn                                       = "Set default";
    public const string Extensions                                         = "Extensions";
    /// <summary>
    /// {0} is the report name in quotes, followed by a period.
    /// </summary>
    public const string ConfUserReportDel                                  = "Confirm user report \"{0}\" delete.";
    public const string DataSource                                         = "Data source";
    public const string DataSourceName                                     = "Data source name";
    public const string SystemUserReportDefDeleteNotAllowed                = "System user report deletion not allowed";
    public const string UserReportsDefinitions                             = "User reports";
    public const string Down                                               = "Down";
    public const string CalculateReport                                    = "Execute";
    public const string Up                                                 = "Up";
    public const string CorrectWayBill                                     = "Correct WayBill";
    public const string CreationDatePeriod                                 = "Creation period";
    public const string CreationDatePeriodBegin                            = "Creation period begin";
    public const string CreationDatePeriodEnd                              = "Creation period end";
    public const string RemovalDatePeriod                                  = "Removal period";
    public const string RemovalDatePeriodBegin                             = "Removal period begin";
    public const string RemovalDatePeriodEnd                               = "Removal period end";
    public const string ExpandLevel                                        = "Expand by grouping level";
    /// <summary>
    /// {0} is the level number. String.Format(ExpandToLevel, 2) gives "Expand level 2".
    /// </summary>
    public const string ExpandToLevel                                      = "Expand level {0}";
    public const string DeleteSelected                                     = "Delete selected";
    public const string Matched                                            = "Matched";
    /// <summary>
    /// {0} is the name of the differing attribute in quotes.
    /// String.Format(b2bProductComparisonNotEqual, "Price") yields: "Price" is different.
    /// </summary>
    public const string b2bProductComparisonNotEqual                       = "\"{0}\" is different.";
    public const string b2bSystem                                          = "b2b.quatavik";
    public const string CompareWithB2B                                     = "Compare with  b2b.quatavik";
    public const string PublishToB2B                                       = "Publish to b2b.quatavik";
    public const string Compare                                            = "Compare";
    public const string DataStoredInB2B                                    = "Data registered in b2b.quatavik";
    public const string ImportFromB2B                                      = "Import from b2b.quatavik";
    public const string ImportFromB2BCompleted                             = "The data import from b2b.quatavik successfully completed.";
    public const string SendDataTob2b                                      = "Send data to b2b.quatavik";
    public const string AddPartnersFromB2B                                 = "Add partner";
    public const string LoadPartnerFromName                                = "Fill partner’s data based on the name from b2b.quatavik";
    public const string LoadPartnerFromTIN                                 = "Fill partner’s data based on Taxpayer’s ID from b2b.quatavik";
    public const string LogCommentImportedFromB2B                          = "Imported from b2b.quatavik";
    public const string PartnerDataFromB2B                                 = "Partner's data from b2b.quatavik";
    /// <summary>
    /// {0} is the taxpayer ID, inserted inside escaped quotation marks.
    /// </summary>
    public const string PartnerNotExistInB2B                               = "Partner with \"{0}\" Taxpayer ID is missing in b2b.quatavik";
    public const string PartnerWithNameDoesNotExistInB2B                   = "With imputed data no company has been found";
    /// <summary>
    /// {0} is a document identifier, inserted bare after "document".
    /// </summary>
    public const string ReceivedPOTaxCodeIncorrect                         = "Taxpayer ID in Order to supplier document {0} is different from Taxpayer ID in Options";
    public const string SendByEmail                                        = "Send by Email";
    public const string Sendedbyb2b                                        = "Sent to b2b.quatavik";
    public const string SendedbyEMail                                      = "Sent by Email";
    public const string SettlementAccountsStoredInB2B                      = "Settlement accounts registered in b2b.quatavik";
    public const string ViewOrganizationFromB2B                            = "View ogranization data by TaxCode from b2b.quatavik";
    public const string OrganizationDataOnB2B                              = "Organization data on b2b.quatavik";
    public const string b2bPartnerComparisonPartlNotFoundInB2B             = "Partner is not found in companies list of b2b.quatavik";
    public const string ShowClosed                                         = "Show closed";
    public const string ShowEqualRows                                      = "Show equal rows";
    public const string OpenPOJournal                                      = "Open Orders journal";
    public const string Fraction                                           = "Fractional part";
    public const string CompareSelectedWithB2B                             = "Compare selected with b2b.quatavik";
    public const string Logout                                             = "Log out";
    public const string RibbonPageFavorites                                = "Favorites";
    public const string QuataVikHomePage                                    = "QuataVik web site";
    public const string QuatavikOnline                                      = "Northwind Systems Online";
    public const string Explorer                                           = "Explorer";
    public const string FilterSelected                                     = "Filter selected";
    public const string HomePanel                                          = "Home page";
    public const string KnowledgeBase                                      = "Knowledge Base";
    public const string ShowDialog                                         = "Change parameters";
    public const string ShowFilterRow                                      = "Show filter row";
    public const string TempSmall                                          = "Download files";
    public const string YouTube                                            = "Training videos";
    public const string AddToFavorites                                     = "Add to Favorites";
    public const string Calculator                                         = "Calculator";
    public const string ClearSortShort                                     = "Clear sorting";
    public const string History                                            = "History";
    public const string PrintPreview                                       = "Print preview";
    public const string RemoveFromFavorites                                = "Remove from Favorites";
    public const string RibbonCloseAllWnds                                 = "Close all windows";
    public const string RibbonPageWindows                                  = "Windows";
    public const string Tools                                              = "Tools";
    public const string ViewTrans                                          = "View transactions";
    public const string ApricotSoftwareHomePage                            = "Maple Labs Home Page";
    public const string ApricotSoftwareOnline                              = "Maple Labs Online";
    public const string BeginOfPeriod                                      = "Beginning of the reporting period";
    public const string ConfirmLogout                                      = "Close all open windows and logout";
    public const string EndOfPeriod                                        = "End of the reporting period";
    public const string ExpandGroups                                       = "Expand all groups";
    public const string EmptySupplier                                      = "Supplier is not specified";
    public const string ForSend                                            = "Ready for sending";
    public const string NoLinesINPO                                        = "Number of rows in Items list is 0";
    public const string ExistPOWithEmptySupplier                           = "Order with unspecified supplier exists, which cannot be sent.";
    public const string POStateChanged                                     = "Order to supplier document status change";
    public const string OrderCommentMustOrder                              = "Need to order";
    public const string OrderCommentNotForOrder                            = "No need to order";
    public const string Source                                             = "Source";
    public const string CloseAllWnds                                       = "Do you want to close all opened windows?";
    public const string Windows                                            = "Windows";
    public const string BeginOfPeriodShort                                 = "Period first date";
    public const string CardView                                           = "Card View";
    public const string ClearFilter                                        = "Clear filter";
    public const string ClearGrouping                                      = "Clear grouping";
    public const string ClearSort                                          = "Clear sort";
    public const string CollapseGroups                                     = "Collapse all groups";
    public const string Colors                                             = "Colors";
    public const string EndOfPeriodShort                                   = "Period last date";
    public const string Filter                                             = "Filter";
    public const string Paste                                              = "Paste";
    public const string ReportExportExcel                                  = "Report to MS Excel";
    public const string SelectMarked                                       = "Select marked";
    public const string SelectRow                                          = "Select";
    public const string ShowDetails                                        = "Show parameters values";
    public const string ViewDetails                                        = "Show report in separate window";
    public const string ConfirmCloseAndExit                                = "Close all open windows and exit";
    public const string ConfirmExit                                        = "Are you sure you want to exit the program?";
    public const string ColumnAlreadyExists                                = "Column \"{0}\" already exists";
    public const string Main                                               = "Main";
    public const string Numbers                                            = "Numbers";
    public const string ResponsiblePersons                                 = "Responsible Person";
    public const string Connect                                            = "Connect";
    public const string Connected                                          = "Connected";
    public const string DemoVersion                                        = "Demo version";
    public const string Disconnect                                         = "Disconnect";
    public const string Disconnected                                       = "Disconnected";
    public const string ProductNumber                                      = "Serial number:";
    public const string AdditionalInfo                                     = "Additional information";
    /// <summary>
    /// {0} is a count and {1} the object name; the name is quoted and followed by a literal "-s".
    /// String.Format(ApproveDelete, 3, "Product") yields: Are you sure you want to delete selected
    /// 3 "Product"-s?
    /// </summary>
    public const string ApproveDelete                                      = "Are you sure you want to delete selected {0} \"{1}\"-s?";
    /// <summary>
    /// {0} is the barcode, inserted without quotes. String.Format(BarCodeRepeated, "4600000000001")
    /// gives "BarCode 4600000000001 is repeated.".
    /// </summary>
    public const string BarCodeRepeated                                    = "BarCode {0} is repeated.";
    public const string BarCodes                                           = "BarCodes";
    public const string Category                                           = "Category";
    public const string Confirm                                            = "Confirm";
    public const string Confirmed                                          = "Confirmed";
    public const string CPACodeShort                                       = "CPA";
    public const string CPACodeForServices                                 = "CNFEA code for services";
    public const string CreationDate                                       = "Creation date";
    public const string Customer                                           = "Customer";
    public const string CustomerName                                       = "Customer name";
    public const string Delivery                                           = "Delivery";
    public const string DeliveryDate                                       = "Delivery date";
    public const string DiscountedPrice                                    = "Discounted price";
    public const string DiscountPercent                                    = "Discount percent";
    public const string DocNumber                                          = "Document N";
    public const string BiometricPassport                                  = "Biometric passport";
    public const string BirthCert                                          = "Birth certificate";
    public const string IdCard                                             = "Id card";
    public const string IdentityDoc                                        = "Identification document";
    public const string RAPassport                                         = "RA Passport";
    public const string ResidenceCard                                      = "Residence card";
    public const string ConventionalTravelDoc                              = "Conventional travel doc";
    public const string ForeignPassportWork                                = "Foreign passport with the right to work in RA";
    public const string ForeignPassport                                    = "Foreign passport";
    public const string Default                                            = "Default";
    public const string FullName                                           = "Full name";
    public const string IncludedVAT                                        = "Included VAT";
    public const string IsService                                          = "Is service";
    public const string IsAvailableOnPatverSite                            = "Available on patver.quatavik.example website";
    public const string LastModifyDate                                     = "Last modification date";
    public const string LegalAddresses                                     = "Legal address";
    public const string ManageB2BProductsAndServices                       = "Manage products and services on b2b.quatavik";
    public const string MeasureUnit                                        = "Measure unit";
    public const string MeasureUnits                                       = "Measure units";
    public const string Mediator                                           = "Mediator";
    public const string ModifiedDate                                       = "Modified date";
    public const string NotReceived                                        = "Not received";
    public const string Passport                                           = "Passport";
    public const string Price                                              = "Price";
    public const string Process                                            = "Process";
    public const string Product                                            = "Product";
    public const string Products                                           = "Products";
    public const string PurchaseOrder                                      = "Purchase order";
    public const string Reject                                             = "Reject";
    public const string Rejected                                           = "Rejected";
    public const string SalesOrder                                         = "Sales order";
    public const string SettlementAccount                                  = "Settlement account";
    public const string Supplier                                           = "Supplier";
    public const string TotalSum                                           = "Total amount";
    public const string Undefined                                          = "Undefined";
    public const string Orders                                             = "Orders";
    public const string UserReportTemplate                                 = "User report template";
    public const string UserReportTemplateCodeEmpty                        = "User report template code is empty";
    /// <summary>
    /// {0} is the template code. The text ends with a trailing space after the placeholder.
    /// </summary>
    public const string UserReportTemplateFileNotExist                     = "There is no file attached to user report template {0} ";
    /// <summary>
    /// {0} is the template code, followed by " is not found!".
    /// </summary>
    public const string UserReportTemplateNotFound                         = "User report template {0} is not found!";
    public const string UserReportTemplates                                = "User reports templates";
    public const string AWPDefinitions                                     = "Personal explorers";
    /// <summary>
    /// {0} is the explorer name in quotes. String.Format(ConfAWPDel, "Sales") yields: Confirm
    /// personal explorer "Sales" delete.
    /// </summary>
    public const string ConfAWPDel                                         = "Confirm personal explorer \"{0}\" delete.";
    public const string SystemAWPDefDeleteNotAllowed                       = "System personal explorer deletion not allowed";
    public const string UserAWP                                            = "User personal explorer";
    public const string AssignUserAWPNavName                               = "Assign user personal explorer";
    public const string CompanyData                                        = "Company data";
    public const string DBVersion                                          = "Database version";
    public const string ConfirmWhenClosingWindow                           = "Request confirmation to close the window";
    public const string Notification                                       = "Notification";
    public const string Notifications                                      = "Notifications";
    public const string Company                                            = "Company";
    public const string Backup                                             = "Backup";
    public const string Backups                                            = "Backups";
    public const string OptionAutoBackUp                                   = "Create autobackup each";
    public const string OptionAutoBackUpDay                                = "days";
    public const string OptionAutoBackUpPrompt                             = "Request confirmation for creating autobackup";
    public const string User                                               = "User";
    public const string UserProperties                                     = "User properties";
    /// <summary>
    /// \r\n in the source becomes a carriage return and line feed, so the formatted message splits
    /// across two lines after the comma. {0} is the local date and {1} the server date. DateTime
    /// arguments are formatted with the current culture unless they are passed as preformatted
    /// strings.
    /// </summary>
    public const string LocalDateNotEqServerDate                           = "Computer local date is {0}, \r\nbut DB Server date {1}";
    public const string Warning                                            = "Warning!";
    /// <summary>
    /// Same argument layout as the other range messages: tree name {0}, lower bound {1}, upper
    /// bound {2}.
    /// </summary>
    public const string InvalidTreeNameLength                              = "Tree name length must be between {1} and {2}, tree name {0}.";
    /// <summary>
    /// {0} is the report name in single quotes.
    /// </summary>
    public const string UserReportDoesNotExist                             = "User report '{0}' does not exist.";
    public const string DocumentsNumbers                                   = "Documents' numbers";
    public const string DropDown                                           = "Drop down";
    /// <summary>
    /// {0} is the quota, inserted inside quotes as is.
    /// String.Format(PictureSizeExceededMaximumQuota, "1 MB") yields: Size of picture exceeded
    /// maximum quota "1 MB".
    /// </summary>
    public const string PictureSizeExceededMaximumQuota                    = "Size of picture exceeded maximum quota \"{0}\"";
    public const string Apply                                              = "Apply";
    public const string VATCalculationType                                 = "VAT calculation type";
    public const string ACBAClientBank                                     = "ACBA-ClientBank";
    public const string ACBAClientBankNotInstall                           = "The ACBA-ClientBank system is not installed";
    public const string AccInBankIntegrity                                 = "Accounts' integrity checking";
    public const string Account                                            = "Account";
    public const string AccountInBank                                      = "Settlement accounts";
    public const string AccQTY                                             = "Registered quantity";
    public const string AccSumm                                            = "Registered amount";
    public const string AccValue                                           = "Registered cost";
    public const string ActualQTY                                          = "Actual quantity";
    public const string ActualSumm                                         = "Actual amount";
    public const string ActualValue                                        = "Actual value";
    public const string AddAndMap                                          = "Add and match";
    /// <summary>
    /// {0} is inserted after "Partner". String.Format(AddedPartnersCount, "Alpha") gives "Partner
    /// Alpha has been added".
    /// </summary>
    public const string AddedPartnersCount                                 = "Partner {0} has been added";
    public const string AdditionalBusAddrList                              = "Additional addresses";
    public const string AdditionalData                                     = "Additional data";
    public const string AddNewCodes                                        = "Add new codes";
    public const string AddPartner                                         = "Add partner";
    public const string AddPartners                                        = "Add information about your business partners";
    public const string Address                                            = "Address";
    public const string Addresses                                          = "Addresses";
    public const string AddressLabel                                       = "Label for address";
    public const string AddSettlementAccounts                              = "Add your settlements accounts";
    public const string AdminHaveAllAllow                                  = "Administrator has all the permissions";
    public const string AdministrativeTools                                = "Administrative tools";
    public const string AEBClientBank                                      = "AEB Home Bank";
    public const string Allower                                            = "Allowed";
    public const string AllowListEdit                                      = "Allow edit list";
    public const string AlreadyDocBased                                    = "There are already documents based on this one. Continue?";
    public const string AlsoSendByMail                                     = "Send by Email";
    public const string Armenian                                           = "Armenian";
    public const string ArmenianBut                                        = ":";
    public const string ArmSwissBank                                       = "ArmSwissBank CJSC";
    public const string ASECRCheckItemCode                                 = "As item code print";
    public const string ASECRCheckItemName                                 = "As item name print";
    public const string ASECRCheckNamesHeader                              = "Options";
    public const string Assigned                                           = "Assigned";
    /// <summary>
    /// {0} is a count following fixed text. String.Format(AssignedDocCount, 7) gives "Count of
    /// assigned documents 7".
    /// </summary>
    public const string AssignedDocCount                                   = "Count of assigned documents {0}";
    public const string AssignMTOrServCode                                 = "Assign to internal code";
    public const string AssignServCode                                     = "Assign to internal service";
    public const string AssignTaxInvNums                                   = "Assignment of taxinvoices' series and numbers";
    public const string AutoCreatePurchase                                 = "Automatically create orders";
    public const string AutoSelect                                         = "Autoselect";
    public const string AutoSelection                                      = "Autoselection";
    public const string Availability                                       = "Availability";
    public const string BackupPath                                         = "Backup path";
    public const string Bank_Ameria                                        = "Ameriabank";
    public const string Bank_AraratBank                                    = "AraratBank";
    public const string Bank_AreximBank                                    = "Arexim Bank";
    public const string Bank_Fentevex                                          = "FENTEVEX Bank";
    public const string Bank_ArmDevBank                                    = "Armenian Development Bank";
    public const string Bank_ArmEconomBank                                 = "ArmEconomBank";
    public const string Bank_ArmSwissBank                                  = "ArmSwissBank";
    public const string Bank_ArdshinBank                                   = "ArdshinBank";
    public const string Bank_BTA                                           = "BTA Bank";
    public const string Bank_Byblos                                        = "Byblos Bank Armenia";
    public const string Bank_Converse                                      = "Converse Bank";
    public const string Bank_Demo                                          = "Demo Bank";
    public const string Bank_Alronor                                         = "Evocabank";
    public const string BarCode                                            = "Barcode";
    public const string Base                                               = "Base";
    public const string BaseDoc                                            = "Base document";
    public const string BaseDocDateValidate                                = "Document date cannot be earlier than the base document date.";
    public const string BaseDocIsDraft                                     = "Base document is draft";
    public const string BaseDocNotExist                                    = "Base document does not exist";
    public const string BoughtServices                                     = "Received services";
    public const string BoughtServicesShort                                = "Received services";
    public const string BreakCorrespondenceToDoc                           = "Undo matching";
    public const string Brief                                              = "Abbreviation";
    public const string BringOneStepToDayBegin                             = "Bring document 1 step to day begin";
    public const string BringOneStepToDayEnd                               = "Bring document 1 step to day end";
    public const string BringToDayBegin                                    = "Bring document to day begin";
    public const string BringToDayEnd                                      = "Bring document to day end";
    public const string BusinessAddress                                    = "Business address";
    public const string BusinessAddresses                                  = "Bus. address";
    public const string ButtonLoad                                         = "Load";
    public const string ByDiffParties                                      = "By different batches";
    public const string Calculation                                        = "Calculation";
    public const string CantFindDongle                                     = "Can't find the dongle Retry.";
    /// <summary>
    /// Starts with a space, like CaptionEdit, CaptionNew and CaptionView, so it can be appended
    /// directly to a title.
    /// </summary>
    public const string CaptionDelete                                      = " (Delete)";
    public const string Cash                                               = "Cash";
    public const string CashBankReport                                     = "Cash/Bank remainders";
    public const string CashDeskExistenceInUserParamsTable                 = "In Users documents options there is an entry with the given cash desk.";
    public const string Cashes                                             = "Cash desks";
    public const string CashesIntegrity                                    = "Cash desk's integrity checking";
    public const string Cashier                                            = "Cashier";
    public const string CashInputOrder                                     = "Cash input order";
    /// <summary>
    /// Short abbreviations paired with the longer order names just above; CashOutputOrderVS and
    /// PaymentOrderVS follow the same pattern.
    /// </summary>
    public const string CashInputOrderVS                                   = "CIO";
    public const string CashOutputOrder                                    = "Cash output order";
    public const string CashOutputOrderVS                                  = "COO";
    public const string CBAmountIsZero                                     = "\"Payment order\" amount is zero";
    public const string CBAmountNotRounded                                 = "Amount in AMD must be rounded to 1 digit after decimal.";
    public const string CBDocInsideRA                                      = "Payments inside RA (Incoming)";
    public const string CBDocOutsideRA                                     = "Payments outside RA (Incoming)";
    public const string CBDocTypeNotSupported                              = "Wrong type of document";
    public const string CBErrDocNummore6symbols                            = "\"Payment order\" document number is longer than 6 symbols";
    public const string CBErrInvalidBank                                   = "\"Payment order\", wrong code value of receiver bank";
    public const string CBErrRepeatDateAndDocNum                           = "Duplicate number and date of \"Payment order\" document";
    public const string CBExportErrorsCaption                              = "Errors in exporting to bank";
    public const string CBFieldContainInvalidSymbol                        = "One of the fields of \"Payment Order\" document contains an invalid symbol";
    public const string CBInvalidFieldValue                                = "Invalid data in one of the Payment Order document's fields.";
    public const string CBInvalidPayerAccount                              = "\"Payment order\" payer's account is incorrect";
    public const string CBInvalidPaymentCurr                               = "\"Payment order\" currency does not match with settlement account currency";
    public const string CBInvalidReceiverAccKey                            = "\"Payment Order\" receiver account key is incorrect";
    public const string CBRequiredFieldEmpty                               = "One of required fields of \"Payment Order\" document is empty";
    /// <summary>
    /// {0} is a system name in escaped quotation marks. String.Format(CBSystemIsntActivate,
    /// "ClientBank") yields: "ClientBank" system is not activated.
    /// </summary>
    public const string CBSystemIsntActivate                               = "\"{0}\" system is not activated";
    public const string ChAccFIO                                           = "Accountant first name, last name";
    public const string AccountantPost                                     = "Accountant position";
    public const string ChAccPost1                                         = "Chief accountant";
    public const string ChAccPost2                                         = "Financial director";
    public const string ChAccPost3                                         = "Deputy chief accountant";
    public const string Change                                             = "Change";
    public const string ChangeDocumentOrderNumber                          = "Change day order number";
    public const string ChangeRequestCompleted                             = "The data was sent successfully";
    /// <summary>
    /// {0} is the version, in quotes. String.Format(ChangingDBVersion, "9.1") yields: Changing
    /// database version "9.1".
    /// </summary>
    public const string ChangingDBVersion                                  = "Changing database version \"{0}\"";
    public const string CheckDBIntegrity                                   = "Database integrity checking";
    public const string CheckDocsIntegrity                                 = "Documents integrity checking";
    public const string CheckEntriesIntegrity                              = "Transactions integrity checking";
    public const string CheckPartnerIntegrity                              = "\"Partners\" directory's integrity checking";
    public const string City                                               = "City, village";
    public const string ClientBank                                         = "AS-ClientBank";
    public const string ClosingYearFinish                                  = "\"Archive\" operation is successfully completed";
    public const string CodeEmpty                                          = "Code field is empty";
    public const string CodeInitvalue                                      = "Initial value of the code";
    public const string Coefficient                                        = "Coefficient";
    public const string ComfirmDiscountChange                              = "Confirm discount change";
    public const string CommissionHeadName                                 = "Committee president name";
    public const string CommissionHeadPosition                             = "Committee president position";
    public const string CommissionMemberName                               = "Committee member name";
    public const string CommissionMemberPosition                           = "Committee member position";
    public const string CommissionMembers                                  = "Committee members";
    public const string CommonSummaCur                                     = "Total amount in currency";
    public const string Commune                                            = "Community";
    public const string CompanyInformation                                 = "Add your company information";
    public const string CompanyName                                        = "Company name";
    public const string Complect                                           = "Kit";
    public const string ComplectQty                                        = "Kit's quantity";
    public const string Complects                                          = "Kits";
    public const string CompressedSize                                     = "Zipped size (byte)";
    public const string ConfBreakCorrespondence                            = "Confirm undo matching";
    public const string ConfBreakCorrespondenceSel                         = "Confirm undo matching for selected rows";
    /// <summary>
    /// {0} is the document name in quotes, followed by a trailing space in the literal.
    /// </summary>
    public const string ConfDocDel                                         = "Confirm deleting of \"{0}\" document ";
    public const string ConfDocDraft                                       = "Confirm making draft of \"{0}\" document ";
    /// <summary>
    /// {0} is the document name. The \r\n escape puts "Do you want to continue?" on its own line.
    /// </summary>
    public const string ConfDocFullDelete                                  = "Confirm full deleting document \"{0}\". Document will be lost permanently.\r\nDo you want to continue?";
    public const string ConfirmBckpDel                                     = "Delete backup?";
    public const string ConfirmDeleteSelectedRows                          = "Delete all selected rows?";
    public const string ConfirmRestore                                     = "Restore backup?";
    public const string ConfirmSelectedDocsDelete                          = "Confirm deleting of selected documents";
    public const string ConfirmSelectedRowsDelete                          = "Confirm deleting selected rows";
    /// <summary>
    /// {0} is the document name in quotes. ConfProcSelDrDoc is the form for several selected
    /// documents and carries no placeholder.
    /// </summary>
    public const string ConfProcDrDoc                                      = "Confirm recording \"{0}\" document";
    public const string ConfProcSelDrDoc                                   = "Confirm recording selected documents";
    public const string ConfSelDocDraft                                    = "Confirm making draft of the selected documents";
    /// <summary>
    /// Two \r\n breaks split the text into three lines. {0} is the number of selected documents,
    /// inserted in the last line; String.Format(ConfSelDocFullDelete, 4) ends with "Confirm full
    /// deleting the 4 selected documents. Do you want to continue?".
    /// </summary>
    public const string ConfSelDocFullDelete                               = "ATTENTION ! ! ! \r\nAfter full deleting the selected documents will be lost permanently.\r\nConfirm full deleting the {0} selected documents. Do you want to continue?";
    public const string Contacts                                           = "Contacts";
    public const string Contract                                           = "Contract";
    public const string ContractDate                                       = "Contract date";
    public const string Contracts                                          = "Contracts";
    public const string ConvertDB                                          = "Convert";
    public const string ConvertedDBName                                    = "Converted Database Name";
    public const string ConverterLog                                       = "Convert Log";
    public const string CorrAcc                                            = "Corr. account";
    public const string CorrName                                           = "Corr. name";
    public const string CostWithInVAT                                      = "Including VAT";
    public const string CostWithoutVAT                                     = "Without VAT";
    public const string CostWithVAT                                        = "With VAT";
    public const string CostZeroVAT                                        = "Zero VAT";
    public const string Countries                                          = "Countries";
    public const string Country                                            = "Country";
    public const string CPAClassification                                  = "CPA classifier";
    public const string CPAClassifications                                 = "CPA classifiers";
    public const string Create                                             = "Create";
    public const string CreateBackup                                       = "Create backup";
    public const string CreateBasedOnDoc                                   = "Create based on ...";
    public const string CreatedDocs                                        = "Created documents";
    public const string CreatedDocsCount                                   = "Number of created documents";
    public const string CreateDoc                                          = "Create document";
    /// <summary>
    /// {0} follows a colon and a space. The operation name is wrapped in typographic quotes “ and
    /// ”, not ASCII quotation marks.
    /// </summary>
    public const string CreatedOnClosingOfYear                             = "Created by “Archivation” operation: {0}";
    public const string CreatePurchaseOrder                                = "Create order";
    public const string CreatingSPs                                        = "Creating stored procedures";
    public const string CredentialDate                                     = "Credential date";
    public const string CredentialNumber                                   = "Credential number";
    public const string Credit                                             = "Credit";
    public const string CreditorRems                                       = "Creditor's remainder";
    public const string CurrCr                                             = "Credit curr.";
    public const string CurrDb                                             = "Debit curr.";
    public const string CurrencyCode                                       = "Currency ISO code";
    public const string CurrencyName                                       = "Currency name";
    public const string Current                                            = "Current";
    public const string CurrShort                                          = "Curr.";
    public const string DatabaseAlreadyExistsContinue                      = "Database with this name already exists. Continue?";
    public const string DatabaseConverter                                  = "Database converter";
    /// <summary>
    /// {0} is the database name in quotes. DatabaseConvertionStarted and DatabaseCreated take the
    /// same single argument.
    /// </summary>
    public const string DatabaseConvertionFinished                         = "Conversion of database \"{0}\" is successfully finished";
    public const string DatabaseConvertionStarted                          = "Conversion of database \"{0}\" is started";
    public const string DatabaseCreated                                    = "Database \"{0}\" created";
    public const string DatabaseNotConnected                               = "Database connection not established";
    public const string DatabaseSystemInfo                                 = "System information";
    public const string DataIntegrityChecking                              = "Data integrity checking";
    public const string DataStoredInDB                                     = "Data registered in DB";
    public const string DateInWords                                        = "Date in words";
    public const string DateShort                                          = "Date";
    public const string Day                                                = "day";
    /// <summary>
    /// {0} is the order number and {1} the date.
    /// String.Format(DayOrderNumberAssignedAnotherDocument, 3, "01/02/2024") begins "3 - order
    /// number on 01/02/2024 date".
    /// </summary>
    public const string DayOrderNumberAssignedAnotherDocument              = "{0} - order number on {1} date already assigned  another document";
    public const string Days                                               = "Number of days";
    public const string DbCrRems                                           = "Receivable and payable remainders";
    /// <summary>
    /// {0} is the database name in quotes. The sentence ends with a question, so it reads as a
    /// confirmation prompt.
    /// </summary>
    public const string DBCurDataRemove                                    = "The current data of \"{0}\" database will be deleted. Continue restoring?";
    public const string DBLoginNotAllowed                                  = "Database is in exclusive mode";
    /// <summary>
    /// {0} is the database name, inserted bare. String.Format(DbNotExists, "Shop") gives "The
    /// database Shop does not exist.".
    /// </summary>
    public const string DbNotExists                                        = "The database {0} does not exist.";
    public const string Debit                                              = "Debit";
    public const string DebitorRems                                        = "Debtor's remainder";
    public const string DecodeFormulas                                     = "Confirm formulas decoding to synchronize with current AddIn.";
    public const string DecodeTitle                                        = "Formulas decoding";
    public const string DecodingError                                      = "Correct invalid formulas and try again";
    public const string DecodingOK                                         = "Decoding is successfully completed!";
    public const string DefaultCashDeskCaption                             = "Default cash desk";
    public const string DeficitQty                                         = "Deficit quantity";
    public const string DeficitValue                                       = "Deficit value";
    public const string DegreeOfRound                                      = "Rounding degree";
    public const string DeleteAllRows                                      = "Delete all rows";
    public const string ConfirmDeleteAllRows                               = "Delete all rows?";
    public const string DeletedDocumentsJournal                            = "Deleted documents journal";
    public const string DeleteIncorrectSymbols                             = "Delete the incorrect symbols?";
    public const string Demand                                             = "Requested";
    public const string Directories                                        = "Directories";
    public const string DistributionBase                                   = "Distribution base";
    public const string DistributionBases                                  = "Distribution bases";
    public const string DocCashInShort                                     = "Input order";
    public const string DocCashOutShort                                    = "Output order";
    public const string DocChanged                                         = "The document has been changed by another user while being edited by You";
    public const string DefaultValues                                      = "Default values";
    public const string DocInvoiceRetail                                   = "Retail Sale";
    public const string DocInvoiceRetailShort                              = "Retail Sale ";
    public const string DocInvoiceShort                                    = "Invoice";
    public const string DocIsDeleted                                       = "Document is deleted";
    public const string DocMTExpense                                       = "Storage output order";
    public const string DocMTExpenseShort                                  = "Storage output";
    public const string DocMTIncome                                        = "Storage input order";
    public const string DocMTIncomeShort                                   = "Storage input";
    public const string DocMTOverheadExpenses                              = "Allocation of overhead expenses";
    public const string DocMTOverheadExpShort                              = "Overhead expenses";
    public const string DocMTPurchaseOrder                                 = "Order to supplier";
    public const string DocNextCashInNumbers                               = "Next number of cash Input order";
    public const string DocNextCashOutNumbers                              = "Next number of cash output order";
    public const string DocNextNumbers                                     = "Next number of document";
    public const string DocNotForSending                                   = "Document is not for sending";
    public const string DocNumberShort                                     = "Doc. N";
    public const string DocOptions                                         = "Document's options";
    public const string DocPayOrdShort                                     = "Paym. ord.";
    public const string DocsOrderNumberNotUnique                           = "Documents' \"{1}\" successive number's \"{1}\" document's with the date \"{0}\"  repeat of day's ordinal number";
    /// <summary>
    /// {0} is the ISN in quotes, followed by "inner system number(ISN)".
    /// </summary>
    public const string DocumentISNNotExist                                = "The \"{0}\" inner system number(ISN) of document is missing from Documents journal.";
    public const string DocumentsInvoiceItogo                              = "Total:";
    public const string DocumentsInvoiceVAT                                = "% VAT";
    public const string DocumentsJournal                                   = "Documents journal";
    public const string DocumentState                                      = "Document state";
    public const string DocumentStates                                     = "Document states";
    public const string DocumentsTotalLabel                                = "Label for documents total";
    public const string DocumentThatDayOrderNumberToBeChanged              = "Current document";
    /// <summary>
    /// {0} is the ISN, inserted bare. String.Format(DocumentWithISNExists, 1024) gives "Document
    /// with ISN 1024 exists".
    /// </summary>
    public const string DocumentWithISNExists                              = "Document with ISN {0} exists";
    public const string DocumentWithNextDayOrderNumber                     = "Next document";
    public const string DocumentWithPreviousDayOrderNumber                 = "Previous document";
    public const string DontShowNextTime                                   = "Don't show this again";
    public const string DraftOrProcessed                                   = "Draft or processed";
    /// <summary>
    /// Starts with a space before the first quote. {0} is the tax code and {1} the partner name.
    /// DuplicateTaxCodeWithoutAsk further down is the same text without the closing question.
    /// </summary>
    public const string DuplicateTaxCode                                   = " \"{0}\" TaxCode is assigned to \"{1}\" partner, do you want to continue?";
    /// <summary>
    /// {0} is the serial number, inserted bare, followed by " exists.".
    /// </summary>
    public const string DuplicateReceivedTaxInv                            = "Document with the {0} serial number exists.";
    public const string ECRCheck                                           = "ECR check";
    public const string ECRCheckNum                                        = "ECR check num";
    public const string ECRCheckOptions                                    = "ECR check options";
    public const string ECRChecksJournal                                   = "ECR checks journal";
    public const string ECRCrn                                             = "ECR registration N";
    /// <summary>
    /// Contains two \r\n breaks, so it prints as three lines. It has no placeholders.
    /// </summary>
    public const string ECRInitFailed                                      = "ECR configuration is not given. \r\nCheck Your user's ECR options. \r\nAfter changes You should exit and then enter to system.";
    public const string ECROperator                                        = "ECR operator";
    public const string ECROperatorPassword                                = "ECR operator password";
    public const string ECRPrintLastCheckDuplicate                         = "Print last ECR receipt";
    public const string ECRPrintMode                                       = "ECR print mode";
    public const string ECRPrintModes                                      = "ECR print modes";
    public const string ECRReturnCheck                                     = "ECR return check";
    public const string EditAccessMenuList                                 = "User permissions";
    public const string EditUserAccessOper                                 = "Change folder operation property (Visible/Invisible)";
    public const string EditUserAccessView                                 = "Change menu item property (Enabled/Disabled)";
    public const string EInvoicing                                         = "e-invoicing";
    public const string ElSupportSystem                                    = "e-Service System";
    public const string ElSupportSystems                                   = "e-Service Systems";
    public const string Email                                              = "E-mail address";
    public const string EMailShort                                         = "E-Mail";
    public const string Employee                                           = "Employee";
    public const string Employees                                          = "Employees";
    public const string EmptyComplect                                      = "The kit is empty";
    public const string EncodeTitle                                        = "Formulas encoding";
    public const string EncodingOK                                         = "Encoding is successfully completed!";
    public const string EndOfLastYear                                      = "End of last year";
    public const string EndOfYear                                          = "End of reporting year";
    public const string English                                            = "English";
    public const string ErrAEBClientBankNotInstall                         = "AEB Home Bank system not installed";
    public const string ErrBaseDocDeletedState                             = "Base document is deleted";
    public const string ErrClientBankNotInstall                            = "AS-ClentBank system is not installed";
    /// <summary>
    /// {0} and {1} are the start and end of the working period, inside parentheses and separated by
    /// " - ". String.Format(ErrDateIsNotInPeriod, "01/01/2024", "31/12/2024") ends with
    /// "(01/01/2024 - 31/12/2024)".
    /// </summary>
    public const string ErrDateIsNotInPeriod                               = "The date is out of the working period ({0} - {1})";
    /// <summary>
    /// Three arguments: user name {0} in quotes, then the period start {1} and end {2}. Passing
    /// only the two dates would shift them into the user slot and leave {2} unbound, which throws a
    /// FormatException.
    /// </summary>
    public const string ErrDateNotInUserPeriod                             = "The date is not in \"{0}\" user's working period ({1} - {2})";
    /// <summary>
    /// {0} is the bank name in quotes.
    /// </summary>
    public const string ErrExistSettlAccByBank                             = "Exists an account in \"{0}\" bank";
    public const string ErrInvalidSNforDatabases                           = "Number of databases in Demo version expired.";
    public const string ErrInvalidSNforDocuments                           = "Number of documents expired in Demo version.";
    public const string ErrorConnectionWithIB                              = "Error during connection with InternetBank";
    public const string EstablishCorrespondenceToExistingDoc               = "Matching";
    /// <summary>
    /// {0} is the program version and {1} the key version. The \r\n puts the parenthesised detail
    /// on its own line.
    /// </summary>
    public const string ExeAndKeyVersDifferent                             = "Program and key versions are different.\r\n(Program version is {0}, key version is {1})";
    /// <summary>
    /// Mirror of DBVersOlderThenExeVers with the roles reversed: here {0} is the program version
    /// and {1} the data version.
    /// </summary>
    public const string ExeVersOlderThenDBVers                             = "Program version ({0}) is older than Your data version ({1})";
    /// <summary>
    /// {0} is the program version. The \r\n places the support request on a second line.
    /// </summary>
    public const string ExeVersNewerThenServiceVersion                     = "Program version ({0}) is newer than Web service version.\r\nPlease contact support center.";
    /// <summary>
    /// {0} is the partner name, inserted bare before "partner".
    /// </summary>
    public const string ExistDocumentWithSpecifiedPartner                  = "There is a document with {0} partner";
    public const string ExistsRowsWithMapping                              = "In selected rows there are rows with already matched internal code, continue?";
    public const string ExistsRowsWithoutCodeMapping                       = "In items list of the document rows exist which are not matched with internal code, continue?";
    public const string Expenses                                           = "Expenses";
    public const string ExportAccDocToXML_For_e_Invoicing                  = "Export accounting document to XML for e-invoicing";
    public const string ExportData                                         = "Export...";
    public const string Exported                                           = "Exported";
    public const string ExportInvoiceToXML_For_e_Invoicing                 = "Export invoice to XML for e-invoicing";
    public const string ExportMTMovesToXml                                 = "Export move documents to XML";
    public const string ExportReport                                       = "Export report";
    public const string ExportReports                                      = "Export reports";
    public const string ExportToSWIFT_MT103                                = "Export to MT103";
    public const string ExportToXmlInvoices                                = "Invoice export to XML";
    public const string ExportXMLToIBankFormat                             = "Export to XML in Internet Bank's format";
    public const string ExpSpecification                                   = "Expense specification";
    public const string ExpSumm                                            = "Expense sum";
    public const string WantToWorkWithDemoVersion                          = "Do you want to work with Demo version?";
    public const string OperationNotWritten                                = "No changes were made, there is no need for recording the operation.";
    public const string FCPrice                                            = "Price in curr.";
    public const string FCSumma                                            = "Amount in curr.";
    /// <summary>
    /// {0} is the field name in quotes; the message does not name the symbol, unlike
    /// FieldValueContainsIncorrectSymbols.
    /// </summary>
    public const string FieldContainInvalidSymbol                          = "\"{0}\" field contains invalid symbol";
    /// <summary>
    /// {0} is the field name and {1} the required length. String.Format(FieldLengthMustBeEqualTo,
    /// "Account", 16) yields: Length of the value in "Account" field must have 16 symbols.
    /// </summary>
    public const string FieldLengthMustBeEqualTo                           = "Length of the value in \"{0}\" field must have {1} symbols";
    /// <summary>
    /// {0} is the field name in quotes.
    /// </summary>
    public const string FieldValueGraterZero                               = "Value of \"{0}\" must be greater than zero";
    public const string FillCodes                                          = "Fill codes";
    public const string FIO                                                = "Full name";
    public const string Fonts_And_Colors                                   = "Fonts and colors";
    public const string Formula                                            = "Formula";
    public const string Formulas                                           = "Formulas";
    public const string FullCaption                                        = "Full name";
    public const string FullNameFromDirectory                              = "Full name from directory";
    public const string GeoCoordinates                                     = "Geographic coordinates";
    public const string Georgian                                           = "Georgian";
    public const string GroupsCode                                         = "Group's code";
    public const string GUIDisEmpty                                        = "Empty value of system number(GUID)";
    public const string HeaderAccountInBank                                = "Bank account";
    public const string IBAccessDenied                                     = "Failed due to insufficient user permissions related errors. ";
    public const string IBCodeInPayerAccNotValid                           = "InternetBank code in payerAcc is unknown";
    public const string IBCommunicationErrors                              = "Failed due to communication errors. Check your connection with the bank.";
    public const string IBConnectionFailedUnknownErrors                    = "Could not connect to Internet Banking due to unknown errors.";
    public const string IBCreditAcc                                        = "Credit account for importing from Internet bank";
    public const string IBDebetAcc                                         = "Debit account for importing from Internet bank";
    /// <summary>
    /// Three arguments: account {0} in quotes, then the period start {1} and end {2}. The sentence
    /// ends with "Continue?", so it reads as a confirmation prompt.
    /// </summary>
    public const string IBExistsImportedTransaction                        = "For the settlement account \"{0}\" for the period {1} - {2} already imported transaction. Continue?";
    public const string IBImportedTransactionProcessing                    = "Imported transaction processing";
    public const string IBImportedTransactions                             = "Transactions imported from InternetBank";
    public const string IBImportTransactions                               = "Import transactions from Internet bank";
    public const string IBLogin                                            = "Internet bank login";
    public const string LoginButton                                        = "Login";
    public const string IBLoginFailedInvalidUsernamePassword               = "Invalid username or password.";
    public const string IBLoginFailedMustChangePassword                    = "You are forced to change your password from Internet Banking website.";
    public const string IBLoginFailedUnallowableIPAddress                  = "Your workstation is not allowed.";
    /// <summary>
    /// {0} is the name of the system the user is not logged in to. String.Format(IBNotLoggedIn,
    /// "InternetBank") gives "You are not logged in to InternetBank.".
    /// </summary>
    public const string IBNotLoggedIn                                      = "You are not logged in to {0}.";
    public const string IBRepeatOperationErrors                            = "You need to log in again. Please repeat the operation.";
    public const string IBSecurityErrors                                   = "Failed due to security errors. Check your date, time and time zone settings.";
    public const string IBSelectedLineMustHaveDifferentAccAndCorrAcc       = "Selected row’s settlement account and corresponding account must be different.";
    public const string IBSelectedLinesHaveCorrespondent                   = "At least one of the selected rows corresponds to the document.";
    public const string IBSelectedLinesHaveDiffentDbCrSummsNCC             = "One of selected rows’ debit amount field must match another’s credit amount field.";
    public const string IBSelectedLinesHaveDifferentAccAndCorrAcc          = "One of selected rows’ settlement account must match another’s corresponding account.";
    public const string IBSelectedLinesHaveDifferentDates                  = "Selected lines have different rows.";
    public const string IBSelectedLinesHaveDifferentDocNums                = "Selected rows’ document numbers are different.";
    public const string IBSelectedLinesHaveDifferentSettlementAccounts     = "Selected lines have different settlement accounts.";
    public const string IBSelectedLinesMustHaveDifferentCurr               = "Selected rows’ currencies must be different.";
    public const string IBServerError                                      = "Failed during processing of the request. Check your permissions with the bank.";
    public const string IBTokenResponse                                    = "Token response";
    public const string IBTokenResponseInvalid                             = "Token response is invalid.";
    public const string IBTransactionsToImportNotFound                     = "Transactions to import not found";
    public const string IBTwoRowsMustBeSelected                            = "For creating currency conversion document, You need to select two rows.";
    /// <summary>
    /// {0} is the bank identifier taken from the account number, inserted bare.
    /// </summary>
    public const string IBUnknownBank                                      = "The bank {0} specified in the payer account number is unknown.";
    public const string IBUserNoLoggedOn                                   = "User of InternetBank is not logged in";
    public const string IBXmlCaption                                       = "Documents (Payments inside RA)";
    public const string Ignore                                             = "Ignore";
    public const string ImportData                                         = "Import data";
    /// <summary>
    /// The three import counters each put the count in a different position: first here, last in
    /// ImportedDocsCount and ImportedItemsCount. String.Format(ImportedCPACodesCount, 12) gives "12
    /// CPA classifiers have been imported".
    /// </summary>
    public const string ImportedCPACodesCount                              = "{0} CPA classifiers have been imported";
    public const string ImportedDocsCount                                  = "Imported documents number {0}";
    public const string ImportedItemsCount                                 = "Imported items count {0}";
    public const string ImportNewParameters                                = "Import new parameters";
    public const string ImportPartsFromXML                                 = "Import parner's data from XML";
    public const string ImportReceivedOrders                               = "Received orders import";
    public const string ImportSuccessful                                   = "Data input completed successfully";
    public const string ImportTemplates                                    = "Import print templates";
    public const string IncomeDate                                         = "Input date";
    public const string IncomeDateShort                                    = "Income date";
    public const string IncomeDoc                                          = "Income doc.";
    public const string InternalCode                                       = "Internal code";
    public const string InternalExternalUnitsDiff                          = "Internal and external unit of measures do not match.";
    public const string InternalName                                       = "Internal name";
    public const string InternalUnit                                       = "Internal u/m";
    public const string InternetBank                                       = "AS-InternetBank";
    /// <summary>
    /// {0} is the field name and {1} the value, both quoted. String.Format(InvaildFieldValue,
    /// "Rate", "abc") yields: "Rate" field "abc" value is invalid.
    /// </summary>
    public const string InvaildFieldValue                                  = "\"{0}\" field \"{1}\" value is invalid";
    public const string InvalidComplectMt                                  = "The kit cannot have itself as an ingredient";
    public const string InvalidDatabaseName                                = "Invalid database name";
    public const string InvalidDocISN                                      = "The document is missing from the system";
    public const string InvalidGUID                                        = "The system number(GUID) is incorrect";
    /// <summary>
    /// {0} is the table name in escaped quotation marks.
    /// </summary>
    public const string InvalidTableName                                   = "Table name \"{0}\" is invalid";
    public const string InvalidWorkingPeriod                               = "Working period is invalid";
    /// <summary>
    /// The text repeats the member name with no spaces; InvFormSpecial, TaxInvoicesForm,
    /// SupBookNPageNRowN and InvFormFromSupplier follow the same pattern.
    /// </summary>
    public const string InvFormFromTaxPayer                                = "InvFormFromTaxPayer";
    public const string InvFormSpecial                                     = "InvFormSpecial";
    public const string Invoice                                            = "Invoice";
    public const string InvoicecShort                                      = "Invoice with code";
    public const string InvoiceDateShort                                   = "Purchase date";
    public const string InvoiceNumberShort                                 = "Purchase N";
    public const string Journals                                           = "Journals";
    public const string KeyWasLost                                         = "The session will end after 2 minutes. Please finish your work and close the program.";
    public const string Phone                                              = "Phone";
    public const string LastChange                                         = "Last change";
    public const string LastValidDate                                      = "Last update date";
    public const string Latitude                                           = "Latitude";
    /// <summary>
    /// The range -90 to 90 exists only as text. Nothing here checks a latitude; the numbers must be
    /// kept in step with whatever validation emits the message. The same holds for the -180 to 180
    /// longitude range below.
    /// </summary>
    public const string LatitudeMustBeInRange                              = "Geographical latitude should be in the range of -90 to 90";
    public const string LegalName                                          = "Legal name";
    public const string LegalStatus                                        = "Legal status";
    public const string Line                                               = "line";
    public const string List                                               = "List";
    public const string LocalHelpPort                                      = "Local help port ";
    public const string Location                                           = "Location";
    public const string Locations                                          = "Locations";
    public const string LoginAgain                                         = "Please log in again";
    public const string LongAddress                                        = "Street, house/building, apartment";
    public const string Longitude                                          = "Longitude";
    public const string LongitudeMustBeInRange                             = "Geographical longitude should be in the range of -180 to 180";
    public const string Machine                                            = "Vehicle";
    public const string ManagerFIO                                         = "Manager first name, last name";
    public const string ManagerPost                                        = "Manager position";
    public const string ManagerPost1                                       = "Director";
    public const string ManagerPost2                                       = "President";
    public const string ManagerPost3                                       = "Executive director";
    public const string MapComment                                         = "Pin your business address on the map. Geographical coordinates and other information about company will be send to b2b.quatavik platform.";
    public const string MapCommentNew                                      = "The Company Northwind Systems is conducting mapping of product ordering companies (shops, offices) in Armenia. In the map the information about Your company is available for supplier companies registered in b2b.quatavik";
    public const string MatchedDocCount                                    = "Count of matched documents {0}";
    public const string MaxQty                                             = "Maximal quantity (max)";
    public const string MediatorLicenseDate                                = "Mediator License Date";
    public const string MinQty                                             = "Minimum quantity";
    public const string MinQtys                                            = "Minimum quantities";
    public const string MobilePhone                                        = "Mobile phone";
    public const string Month                                              = "Month";
    public const string Months                                             = "Months";
    public const string MTCheck                                            = "Product check";
    public const string MtCurCost                                          = "Accounting price";
    public const string MTExpenseMethod                                    = "Costing  method";
    public const string MTExpMethods                                       = "Costing methods";
    /// <summary>
    /// {0} is a count at the start. String.Format(MTMoveExportedCount, 5) gives "5 move documents
    /// were exported".
    /// </summary>
    public const string MTMoveExportedCount                                = "{0} move documents were exported";
    public const string MTMoveNotForExport                                 = "This move document cannot be exported";
    public const string NewPrice                                           = "New price";
    /// <summary>
    /// {0} is the unit name after " - ". String.Format(MTTAccCaptionUnit, "kg") gives "Unit of
    /// measure - kg".
    /// </summary>
    public const string MTTAccCaptionUnit                                  = "Unit of measure - {0}";
    public const string MTTAccSalePrice                                    = "Sale price";
    public const string MustBeSaveDocBeforePrintECRCheck                   = "Document  must be saved before printing ECR check";
    public const string NameFromDirectory                                  = "Name from directory";
    public const string NewDocuments                                       = "New documents";
    /// <summary>
    /// {0} is the account in quotes, followed by a possessive "'s".
    /// </summary>
    public const string NoBankingMode                                      = "\"{0}\" account's e-Service method is not selected.";
    public const string NoConnectionWithIB                                 = "No connection with InternetBank";
    public const string NoDataForImport                                    = "No data for import.";
    public const string NoInvoiceInXML                                     = "The selected XML file does not contain tax invoice";
    public const string NoMTMoveDocInXML                                   = "Specified XML file does not contain movement document";
    public const string NoPOInXML                                          = "Selected XML file does not contain order to supplier";
    public const string NotAccDoc                                          = "The selected document is not an accounting document";
    /// <summary>
    /// {0} is a count at the end, matching ImportedDocsCount. String.Format(NotImportedDocsCount,
    /// 2) gives "Not imported documents number 2".
    /// </summary>
    public const string NotImportedDocsCount                               = "Not imported documents number {0}";
    public const string NotInvoiceDoc                                      = "The selected document is not an invoice";
    /// <summary>
    /// {0} is the invoice number, inserted bare. The doubled space before "taxpayer's" is part of
    /// the literal.
    /// </summary>
    public const string NotReceivedTaxInvoice                              = "Buyer taxpayer's ID of Invoice with the number {0} is different from  taxpayer's ID in Options";
    public const string NotSigned                                          = "Not signed";
    public const string OlapExpDone                                        = "Export finished successfully";
    public const string OneMustBeAdmin                                     = "The access must be allowed at least to one administrator";
    public const string OpenCompareWindow                                  = "Open comparing window";
    public const string OpenCorrespondentDoc                               = "Open correspondent document";
    public const string OpenGoogleMap                                      = "Open Google map";
    public const string OptionCashierFIO                                   = "Cashier name";
    public const string Document                                           = "Document";
    public const string OptionGroupReRecord                                = "Document's group re-recording";
    public const string OptionsChange                                      = "Options changes";
    public const string OptionsChgInfo                                     = "Close and reopen program to correctly apply color theme or font changes";
    public const string General                                            = "General";
    public const string OptionsLang                                        = "Working language of system";
    public const string Manager                                            = "Manager";
    public const string Additional                                         = "Additional";
    public const string OptionsStateRegister                               = "State Reg. No.";
    public const string OptionsVAT                                         = "VAT";
    public const string OptionWorkPeriod                                   = "Working period";
    public const string OrderNumber                                        = "Day order number ";
    public const string OrderQty                                           = "Order quantity";
    public const string OrganizationData                                   = "Organization data";
    public const string Other                                              = "Other";
    public const string OverHeadExpCoeff                                   = "AOE coefficient";
    public const string OverheadExpType                                    = "Overhead expenses obtaining type";
    /// <summary>
    /// Starts with a space and carries no number, so it reads correctly only when appended after
    /// something, as in "3" + Page giving "3 page". Row further down has the same leading space.
    /// </summary>
    public const string Page                                               = " page";
    public const string PageN                                              = "page N";
    public const string Stockkeeper                                        = "Stockkeeper";
    public const string ParticipateCEIP                                    = "Participate customer experience improvement program";
    public const string Partner                                            = "Partner";
    public const string PartnerAccountInBank                               = "Partner's settlement account";
    public const string PartnerAccountsInBank                              = "Partner's settlement accounts";
    public const string ExternalCode                                       = "External code";
    /// <summary>
    /// {0} and {1} are joined by " - " inside literal parentheses.
    /// String.Format(PartnerMTDirectory, "P001", "Alpha") gives "Supplier products (P001 - Alpha)".
    /// </summary>
    public const string PartnerMTDirectory                                 = "Supplier products ({0} - {1})";
    public const string ExternalName                                       = "External name";
    public const string ExternalUnit                                       = "External u/m";
    public const string PartnerName                                        = "Partner name";
    public const string Partners                                           = "Partners";
    public const string PartnersGroup                                      = "Partners group";
    public const string PartnersGroups                                     = "Partners groups";
    public const string PartnersReports                                    = "Partners reports";
    public const string PartnerTaxCodeEmpty                                = "Partner Taxpayer ID is empty";
    public const string Party                                              = "Batch";
    public const string PartySelected                                      = "Batch selected";
    public const string PassportNum                                        = "Passport N";
    public const string PasteValues                                        = "Do you want to paste values instead of formulas? Formulas will be lost permanently.";
    public const string DatabasePath                                       = "Database path";
    public const string PayerBankCode                                      = "Payer bank code";
    public const string PayerBankName                                      = "Payer bank name";
    public const string PayerBut                                           = "Payer";
    public const string PayerName                                          = "Payer name";
    public const string PayerSettlAcc                                      = "Payer account";
    public const string PayerTaxCode                                       = "Payer tax code";
    public const string PaymentAim                                         = "Payment aim";
    public const string PaymentMainAim                                     = "Payment main aim";
    public const string PaymentOrder                                       = "Payment order";
    public const string PaymentOrders                                      = "Payment orders";
    public const string PaymentOrderVS                                     = "PO";
    public const string PaymentsTypes                                      = "Payments types";
    public const string Percent                                            = "Percent";
    public const string PercentLessHundred                                 = "Percent can't be greater than hundred";
    public const string PhoneNumber                                        = "Phone number";
    public const string POForming                                          = "Forming orders ";
    public const string Position                                           = "Position";
    public const string Positions                                          = "Positions";
    public const string Accuracy                                           = "Accuracy";
    public const string Preview                                            = "Print preview";
    public const string PriceList                                          = "Price list";
    public const string PriceListType                                      = "Pricelist type";
    public const string PriceListTypes                                     = "Pricelist types";
    public const string Prices                                             = "Prices";
    public const string PrintECRCheck                                      = "Print ECR check";
    public const string ECRC                                               = "ECRC";
    public const string PrintImmediately                                   = "Print Immediately";
    public const string Producer                                           = "Producer";
    public const string Producers                                          = "Producers";
    public const string PurchaseOrderDocsJournal                           = "Sent orders journal";
    public const string QuickStartCentre                                   = "Quick Start";
    public const string Reason                                             = "Reason";
    public const string ReceiverBankCode                                   = "Receiver bank code";
    public const string ReceiverBankName                                   = "Receiver bank name";
    public const string ReceiverBut                                        = "Receiver";
    public const string ReceiverFullName                                   = "Receiver full name";
    public const string ReceiverName                                       = "Receiver name";
    public const string ReceiverSettlAcc                                   = "Receiver account";
    public const string ReceiverTaxCode                                    = "Receiver tax code";
    public const string RecTO                                              = "Receiver";
    public const string RefreshComplectGrid                                = "Do you want to fill in the kit's components? (the previous data will be deleted)";
    public const string Region                                             = "Region";
    public const string Regions                                            = "Regions";
    public const string ReportCurr                                         = "Report currency";
    public const string ReportPeriod                                       = "Reporting period";
    /// <summary>
    /// {0} is a date or period text. The literal ends with a trailing space, so concatenating a
    /// value directly after the formatted result keeps one space between them. RemInStartDay does
    /// the same.
    /// </summary>
    public const string RemInEndDay                                        = "Balance at the end of {0} ";
    public const string RemInStartDay                                      = "Balance at the beginning of {0} ";
    public const string TheTurn                                            = "The turnover";
    public const string RepQueryTimeOut                                    = "Maximal query time (in seconds) for reports";
    public const string Respons                                            = "Accepted";
    /// <summary>
    /// {0} is the thing to restore, inserted bare before "?".
    /// </summary>
    public const string RestoreAccdMasterDB                                = "Do you want to restore {0}?";
    public const string Revaluation                                        = "Revaluation";
    public const string Revaluations                                       = "Revaluations";
    public const string Row                                                = " line";
    public const string RowCount                                           = "Row count";
    public const string RowCountInWords                                    = "Row count In Words";
    public const string RowN                                               = "line N";
    public const string RowNumber                                          = "Row N";
    public const string RowsOfDifferentTypesAreSelected                    = "This operation can be done only for selected rows of the same type.";
    public const string Russian                                            = "Russian";
    public const string RussianCent                                        = "coin";
    public const string RussianRub                                         = "Russian rouble";
    public const string RussianRubShort                                    = "rouble";
    public const string SaleDocuments                                      = "Sale documents";
    public const string Sales                                              = "Sales";
    public const string SaveAs                                             = "Save as";
    public const string SearchingHardwareKey                               = "Searching the hardware key";
    public const string SearchOptions                                      = "Search options";
    public const string SectionShort                                       = "Department";
    public const string SelectColumn                                       = "Column's selection";
    /// <summary>
    /// {0} is the count of selected documents. The sentence covers the case where none of them
    /// qualify. String.Format(SelectedAccDocsNotForExportToXML, 4) yields "None of the 4 selected
    /// accounting documents can be exported to XML".
    /// </summary>
    public const string SelectedAccDocsNotForExportToXML                   = "None of the {0} selected accounting documents can be exported to XML";
    /// <summary>
    /// {0} comes before "documents" here, after "selected". The sibling messages put it before
    /// "selected".
    /// </summary>
    public const string SelectedDocsNotForSending                          = "None of the selected {0} documents are for sending";
    public const string SelectedInvoicesNotForExportToXML                  = "None of the {0} selected invoices can be exported to XML";
    public const string SelectedMTMovesNotForExport                        = "None of the {0} selected move documents can be exported to XML";
    public const string SelectedPartnersTaxCodesEmpty                      = "Selected partners taxpayer IDs are empty";
    public const string SelfCost                                           = "Cost";
    public const string SerialNumIsNotSame                                 = "Serial and  number is not the same";
    /// <summary>
    /// {0} is the serial and number; SerialNumServiceTaxInv is the same sentence for services.
    /// </summary>
    public const string SerialNumMTTaxInvoice                              = "{0} serial and number are for products' invoice";
    public const string SerialNumServiceTaxInv                             = "{0} serial and number are for services' invoice";
    public const string SerialNum_NotAssignReason                          = "Serial and Number / Reason of not assigning";
    public const string SerialNum_Reason                                   = "Serial and Number / Reason";
    public const string Service                                            = "Service";
    public const string Services                                           = "Services";
    public const string SetDocDraft                                        = "Make draft";
    public const string SetDocProcess                                      = "Record";
    public const string SettlementAccounts                                 = "Settlement accounts";
    public const string SettlementAccountsStoredInDB                       = "Settlement accounts registered in DB";
    public const string ShippingMethod                                     = "Shipping method";
    public const string ShowAll                                            = "Show all";
    public const string ShowNames                                          = "Show names";
    public const string ShowZeroRows                                       = "Show zero rows";
    public const string ShowParties                                        = "Show batches";
    public const string ShowPartners                                       = "Show the partners";
    public const string Signed                                             = "Signed";
    public const string Simple                                             = "Simple";
    public const string Size                                               = "Size";
    public const string SOFullName                                         = "Full name";
    public const string SOUnit                                             = "Unit";
    public const string SpecifyCorrespondentDocumentAttributes             = "Specify the attributes  of the correspondent document";
    public const string Standart                                           = "Standard";
    public const string StandartComment                                    = "Expression";
    public const string StandartComments                                   = "Expressions";
    public const string Storage                                            = "Storage";
    public const string Storages                                           = "Storages";
    public const string Street                                             = "Street";
    public const string SubmissionDate                                     = "Submission date";
    public const string SubSystem                                          = "Subsystem";
    public const string SumCur                                             = "Amount in curr.";
    public const string SummaInWords                                       = "Amount in words:";
    public const string SummaInWordsCur                                    = "Amount in words in foreign currency";
    public const string SUMMAOut                                           = "/Sum out";
    public const string SummaVAT                                           = "VAT amount";
    public const string SummCur                                            = "Amount in foreign currency";
    public const string SupBookN                                           = "Distributor entries book N";
    public const string SupBookNPageNRowN                                  = "SupBookNPageNRowN";
    public const string Suppliers                                          = "Suppliers";
    public const string SurplusQty                                         = "Surplus quantity";
    public const string SurplusValue                                       = "Surplus value";
    public const string Tar                                                = "Match case";
    public const string TarePrice                                          = "Tare price";
    public const string TaxCodeSeparated                                   = "Tax code separated  by symbols";
    public const string TaxCodeStateRegNumPassport                         = "TaxCode StateRegister Number  and Passport";
    public const string TaxCodeStateRegNumPassportLabel                    = "Label for TaxCode, StateRegister Number and Passport";
    /// <summary>
    /// {0} is a count, and "invoice(s)" is fixed text that covers one or many.
    /// String.Format(TaxInvExportedCount, 1) gives "1 invoice(s) were exported".
    /// </summary>
    public const string TaxInvExportedCount                                = "{0} invoice(s) were exported";
    public const string TaxInvExportFormElectronic                         = "Electronic";
    public const string TaxInvExportFormPaper                              = "Paper";
    public const string TaxInvNumAlreadyAssigned                           = "Document serial number is already assigned";
    public const string TaxInvoiceDateShort                                = "Disposal date";
    public const string TaxInvoiceExportForm                               = "Electronic/Paper";
    public const string TaxInvoiceSerialsAndNum                            = "Invoice serial and number";
    public const string TaxInvoiceSerialsAndNums                           = "Invoice serials and numbers";
    public const string TaxSerialNumber                                    = "Tax serial number";
    public const string TaxInvoicesForm                                    = "TaxInvoicesForm";
    public const string TaxAccType                                         = "Tax account type";
    public const string TaxAccountOfGoods                                  = "Tax account of products";
    public const string TaxAccountOfServices                               = "Tax account of services";
    /// <summary>
    /// {0} is the serial and number, inserted bare at the start.
    /// </summary>
    public const string TaxSNAnuled                                        = "{0} serial and number are marked as invalid";
    /// <summary>
    /// {0} is the serial and number, placed in mid-sentence with no quotes.
    /// </summary>
    public const string TaxSNNotForElectronicInv                           = "An e-invoice with {0} serial and number cannot be created.";
    public const string TCPPort                                            = "Port";
    public const string TeamViewerNotInstalled                             = "Program is not installed";
    public const string Templates                                          = "Report forms";
    public const string Time                                               = "Time";
    public const string TotalAccQuantity                                   = "Total Acc quantity";
    public const string TotalAccValue                                      = "Total Acc value";
    public const string TotalActualQuantity                                = "Total actual quantity";
    public const string TotalActualQuantityInWords                         = "Total actual quantity in words";
    public const string TotalActualValue                                   = "Total actual value";
    public const string TotalActualValueInWords                            = "Total actual value in words";
    public const string TotalCost                                          = "Total amount of cost";
    public const string TotalDeficitQuantity                               = "Total deficit quantity";
    public const string TotalDeficitValue                                  = "Total deficit value";
    public const string TotalQty                                           = "Total quantity";
    public const string TotalSurplusQuantity                               = "Total surplus quantity";
    public const string TotalSurplusValue                                  = "Total surplus value";
    public const string TotalVolumeInLiter                                 = "Total volume in liter";
    public const string TransferringDocGridsToSpecTables                   = "Transferring documents grids to specific tables";
    public const string TransportationDocumentsJournal                     = "Transportation documents journal";
    public const string TransportationMethod                               = "Transportation method";
    public const string Trust                                              = "Letter of attorney";
    public const string TurnOver                                           = "Turnover";
    public const string Type                                               = "Type";
    public const string UnallocSpace                                       = "Unallocated space";
    public const string UnCompressedSize                                   = "Size (byte)";
    public const string Unit                                               = "Unit";
    public const string UnnecessaryMakeThisOperation                       = "To make this operation unnecessary";
    public const string UnrecognizableFileFormat                           = "Unrecognizable file format";
    public const string UseLocalHelp                                       = "Use local help";
    public const string UserAccessEditDbLabel                              = "Accessibility of users by subsystems";
    /// <summary>
    /// {0} is the user name before "user permissions". String.Format(UserAccessHeader, "jsmith")
    /// gives "jsmith user permissions".
    /// </summary>
    public const string UserAccessHeader                                   = "{0} user permissions";
    public const string UserAccessMenu                                     = "Menus";
    public const string UserAccessOper                                     = "Operations of folder Visible/Invisible";
    public const string UserAccessView                                     = "Menu item Enabled/Disabled";
    public const string UserAdminCanntBeLocked                             = "Access of administrator to system cannot be denied";
    public const string UserDescription                                    = "User description";
    /// <summary>
    /// {0} is the user name in quotes, placed before "User documents options".
    /// </summary>
    public const string UserDocOptions                                     = "\"{0}\" User documents options";
    public const string UserIsAdmin                                        = "Administrator";
    public const string UserLoginEnable                                    = "Access allowed";
    public const string Users                                              = "Users";
    public const string ValidateAllocation                                 = "At least one row must be checked for allocation";
    public const string ValidateAmountGTZero                               = "The amount must be greater than zero";
    public const string ValidateEmptyCode                                  = "The code is empty";
    public const string ValidateEmptyDate                                  = "Date is empty";
    public const string ValidateEmptyStorage                               = "Storage is empty";
    /// <summary>
    /// {0} is the currency code, followed by a space and "!".
    /// </summary>
    public const string ValidateEntriesRowInvalidCurrCode                  = "Invalid currency {0} !";
    public const string ValidEmptyCash                                     = "Cash is empty";
    public const string ValidEmptyExpenseStorage                           = "Expense storage is empty";
    public const string VarianceQty                                        = "Variance";
    public const string VATPercent                                         = "VAT percent";
    public const string VATType                                            = "VAT type";
    public const string VATTypes                                           = "VAT types";
    public const string Version                                            = "version";
    public const string WholeWord                                          = "whole";
    public const string WorkPeriodShort                                    = "W.P.";
    public const string CalculateActiveSheet                               = "Calculate active sheet";
    public const string CalculateAllSheets                                 = "Calculate all sheets";
    public const string Specification                                      = "Specification";
    public const string EncodeFormulas                                     = "Confirm formulas encoding to move file to another location.";
    public const string Contents                                           = "Contents";
    public const string ADGGAAClassification                               = "CNFEA classifier";
    public const string LangChgInfo                                        = "Working language change will affect after next program run!";
    public const string Output                                             = "Output";
    public const string minutes                                            = "minutes";
    public const string CPACaption                                         = "CPA /CNFEA classifier name";
    public const string PrintWithCPA                                       = "By products` with CPA /CNFEA codes";
    public const string PrintWithoutCPA                                    = "By products` without CPA /CNFEA codes";
    public const string April                                              = "April";
    public const string August                                             = "August";
    public const string December                                           = "December";
    public const string February                                           = "February";
    public const string January                                            = "January";
    public const string July                                               = "July";
    public const string June                                               = "June";
    public const string March                                              = "March";
    public const string May                                                = "May";
    public const string November                                           = "November";
    public const string October                                            = "October";
    public const string September                                          = "September";
    /// <summary>
    /// {0} is the database name in quotes. The rest of the sentence is fixed.
    /// </summary>
    public const string CantRestoreDBFrAnDB                                = "Restoring \"{0}\" database is possible only if working with database with the same name";
    public const string PostalNum                                          = "Postal N";
    public const string ADGTClassification                                 = "CPA classifier";
    public const string Categories                                         = "Categories";
    public const string Test                                               = "Test";
    public const string ReceivedInvoicesForPayment                         = "Received Transfer Invoices";
    public const string Proposed                                           = "Proposed";
    public const string ImportExchangeRatesOnLogin                         = "Import exchange rates on login";
    public const string CBAImportExchangeRatesWarning                      = "Import process has  found mismatch ";
    public const string CBExchangeRatesShort                               = "CB currency exchange rates";
    public const string SuccessfullyImported                               = "Successfully Imported";
    public const string SentInvoicesForPayment                             = "Submitted Transfer Invoices";
    public const string ExistAttachment                                    = "There are attached files";
    public const string ViewAttachments                                    = "Show attached files";
    public const string AttachedFiles                                      = "Attached files";
    public const string NoAttachmentsFound                                 = "No attachment found for the document";
    public const string IncludeAttachments                                 = "Attach print templates(s)?";
    public const string NotSent                                            = "Not sent";
    public const string Pending                                            = "Sent";
    public const string Received                                           = "Received";
    public const string Back                                               = "Back";
    public const string NextWord2                                          = "Next";
    public const string InvoiceForPay                                      = "Transfer Invoice";
    public const string ReconciliationStatement                            = "Reconciliation statement";
    public const string EditSelected                                       = "Edit selected";
    public const string Bank_AEB                                           = "ARMECONOMBANK";
    public const string XmlSchemaValidationError                           = "Error during XML file import.";
    public const string CompareSelectedWithMTDir                           = "Compare selected with the directory";
    public const string CompareWithMTDir                                   = "Compare with the directory";
    /// <summary>
    /// {0} is the invoice identifier before "Invoice". AccordanceWithInvoices further down places
    /// its placeholder after the noun.
    /// </summary>
    public const string AccordanceWithInvoice                              = "According to {0} Invoice";
    public const string DoesntExistDificit                                 = "There are no deficits";
    public const string ExistsRowWithZeroAmountInSelection                 = "Operation is not allowed: in selected rows, draft document exists with 0-amount row.";
    public const string PublishedInB2B                                     = "Published in b2b.quatavik";
    public const string DocComment                                         = "Doc. comment";
    public const string DocDateShort                                       = "Doc. date";
    public const string DocumentsLog                                       = "Documents history";
    public const string OperationDatePeriod                                = "Operation period";
    public const string OperationDatePeriodBegin                           = "Start of operation period";
    public const string OperationDatePeriodEnd                             = "End of operation period";
    public const string RSGEExportOptions                                  = "RS.GE export options";
    public const string NewWord                                            = "NEW";
    public const string ConvertToXML                                       = "Convert to xml";
    public const string EnvFeePercent                                      = "Env. fee (%)";
    public const string EnvFeeSumma                                        = "Env. fee amount";
    public const string EnvironmentalFeePayer                              = "Environmental fees payer";
    public const string EcoFeeRate                                         = "Environmental fee (%)";
    public const string CurrentRowMode                                     = "Current row";
    public const string InsertPageBreaks                                   = "Insert page breaks";
    public const string SelectedRowsMode                                   = "Selected rows";
    public const string DuplicatePassportNum                               = " \"{0}\" passport number is assigned to \"{1}\" partner, do you want to continue?";
    public const string ASerrWindow                                        = "Errors";
    public const string NoFieldEditDemand                                  = "No field editing has been demanded";
    /// <summary>
    /// The element messages share one argument layout: {0} is the identifying value (code, GUID,
    /// ISN or number) and {1} the object kind, printed in the reverse order.
    /// String.Format(ElemWithCodeNotExists, "A01", "Product") yields: "Product" with "A01" code
    /// does not exist.
    /// </summary>
    public const string ElemWithCodeNotExists                              = "\"{1}\" with \"{0}\" code does not exist.";
    public const string ElemWithGUIDNotExists                              = "\"{1}\" with \"{0}\" id not exists.";
    /// <summary>
    /// Same layout: {1} is the object kind and {0} the ISN. Passing the arguments as (kind, isn)
    /// prints the ISN where the kind should be, with no exception raised.
    /// </summary>
    public const string ElemWithISNAlreadyExists                           = "\"{1}\" with \"{0}\" inner system number(ISN) already exists.";
    public const string ElemWithISNNotExists                               = "\"{1}\" with \"{0}\" inner system number(ISN) not exists.";
    public const string ElemWithNumNotExists                               = "\"{1}\" with \"{0}\" number not exists.";
    public const string MakeAssemblyFromExtensions                         = "Make Assembly";
    public const string LoadAssembly                                       = "Load assembly";
    public const string ShowAssemblySourceCode                             = "Show assembly source code";
    public const string StoreAssemblyIntoDB                                = "Store assembly into database";
    public const string EndRem                                             = "Closing balance";
    public const string Exclude                                            = "Exclude cross payments between accounts";
    public const string InitRem                                            = "Initial balance";
    public const string OurCalculations                                    = "Our calculations";
    public const string PartnerCalculations                                = "Partner's calculations";
    public const string ReconciliationAccounts                             = "Mutual settlements account";
    public const string CRRem                                              = "Credit balance";
    public const string DBRem                                              = "Debit balance";
    public const string RefreshCalcGrid                                    = "Fill calculations rows? (previous data will be deleted)";
    public const string ShowPartnerTaxCode                                 = "Show Taxpayer’s ID of the Partner in journals and reports";
    public const string AssignTaxInvNumToDocNum                            = "Assign serial number to document number";
    public const string AskContinue                                        = "Do you want to continue?";
    public const string RememberTheAnswer                                  = "Also apply the answer to the following";
    public const string ChangingVersionIsBeta                              = "Version which you want to change is beta version.";
    public const string FieldIsReadOnly                                    = "\"{0}\" field is read only.";
    public const string MakeNotProcessed                                   = "Make not processed";
    public const string ExtensionFields                                    = "User extension fields";
    public const string GroupByColumns                                     = "Group by columns";
    public const string GrpColGroupAvg                                     = "Avg";
    public const string GrpColGroupBy                                      = "Grp.";
    public const string GrpColGroupMax                                     = "Max";
    public const string GrpColGroupMin                                     = "Min";
    public const string GrpColGroupSum                                     = "Sum";
    public const string GrpDlgShowQTY                                      = "Show quantities";
    public const string GrpDlgText                                         = "Drag and drop columns to the right area";
    public const string WithoutVAT                                         = "(Without VAT)";
    public const string WithVAT                                            = "(VAT included)";
    public const string Insert                                             = "Insert";
    public const string GrpQTY                                             = "Group count";
    public const string GrpShowQty                                         = "Show group count";
    public const string ExportToDropBox                                    = "Export to DropBox";
    public const string ImportFromDropBox                                  = "Import fromDropBox";
    public const string FilesFromDropBox                                   = "DropBox files";
    public const string AutoBackUp                                         = "Auto backup";
    /// <summary>
    /// {0} is the name of what was backed up, inserted bare. BackUpError takes the same single
    /// argument.
    /// </summary>
    public const string BackUpCompleted                                    = "Backup of the {0} is completed";
    public const string BackUpError                                        = "An error occurred while creating the {0} backup";
    public const string BackupIsNotYetComplete                             = "Backup is not yet complete";
    public const string ConnectToDropbox                                   = "Connect to Dropbox cloud drive?";
    public const string DisConnectFromDropbox                              = "Disconnect from Dropbox";
    public const string OnlineBackups                                      = "Online backups";
    public const string OptionOnlineBackUpExportDropbox                    = "Auto-export to Dropbox while creating a backup";
    public const string DropboxUser                                        = "Dropbox-ի օգտագործող {0}";
    public const string ExistInvoiceForPayWithEmptyBuyer                   = "Invoice for payment with unspecified buyer exists, which cannot be sent.";
    public const string ExistInvoiceWithEmptyBuyer                         = "Invoice with unspecified buyer exists, which cannot be sent.";
    public const string ForActionMustSaveDoc                               = "You need to save the document to perform the operation. Do you want to save document?";
    public const string CreateMTIncome                                     = "Create Storage input order";
    /// <summary>
    /// {1} is the partner name and {0} the code, in reverse of reading order.
    /// String.Format(AddedNewPartner, "P015", "Alpha") gives "Added new partner Alpha with code
    /// P015".
    /// </summary>
    public const string AddedNewPartner                                    = "Added new partner {1} with code {0}";
    /// <summary>
    /// {0} is a count placed after "Added".
    /// </summary>
    public const string AddedRowsInPartnersMT                              = "Added {0} materials to suppliers materials";
    public const string AvailableColumns                                   = "Available";
    public const string Columns                                            = "Columns";
    public const string Reset                                              = "Reset";
    public const string ShowColumns                                        = "Show";
    public const string GroupPanel                                         = "Group Panel";
    public const string BuyerName                                          = "Buyer name";
    public const string BuyerTaxCode                                       = "Buyer tax code";
    /// <summary>
    /// {0} is the buyer name between "from" and "buyer". FromSupplier has the same shape for a
    /// supplier.
    /// </summary>
    public const string FromBuyer                                          = "from {0} buyer";
    public const string FromSupplier                                       = "from {0} supplier";
    /// <summary>
    /// {0} sits at the end after a space, so a signature or note can be appended. An empty argument
    /// leaves the text ending in ". ". SendInvoicePDFMailBody has the same ending.
    /// </summary>
    public const string SendInvoiceForPayMailBody                          = "Please, see attached transfer invoice(s) print template in Pdf format. {0}";
    public const string SendInvoiceForPayMailSubject                       = "Transfer invoice(s)";
    public const string SendInvoiceMailBody                                = "Please, see attached invoice(s) exchange file in b2b.quatavik.example format that can be imported to AS-Accountant 9 and AS-Trade 9 as well as print template in Pdf format. {0}";
    public const string SendInvoiceMailSubject                             = "Invoice(s)";
    public const string SendPurchaseOrderMailSubject                       = "Purchase order(s)";
    public const string SendInvoicePDFMailBody                             = "Please, see attached invoice(s) print template in Pdf format. {0}";
    /// <summary>
    /// {0} is the name of the item whose visibility is fixed, in quotes.
    /// </summary>
    public const string VisibilityControlledBySystem                       = "Visibility of the \"{0}\" is controlled by the system";
    public const string ManageDataViewSettings                             = "Manage data views";
    public const string Fonts                                              = "Fonts";
    public const string LocalBackups                                       = "Local backups";
    public const string OptionLocalBackUpExportPath                        = "Auto-export to the local folder while creating a backup";
    public const string SelectLocalDefaultBackupPath                       = "Select default path for BackUps";
    public const string EditViewSetting                                    = "Edit view setting";
    public const string Sorting                                            = "Sorting";
    /// <summary>
    /// {0} is the data view name, inserted bare; LayoutDuplicate has the same wording for report
    /// layouts.
    /// </summary>
    public const string DataViewNameDuplicate                              = "Data view {0} already exists. Choose another name.";
    public const string Ascending                                          = "Ascending";
    public const string Descending                                         = "Descending";
    public const string SortBy1                                            = "Sort by";
    public const string SortBy2                                            = "Then by";
    public const string NotSelected                                        = "Not selected";
    public const string GroupBy1                                           = "Group by";
    public const string GroupBy2                                           = "Then by";
    public const string GroupLevel                                         = "Level";
    public const string Calendar                                           = "Working time calendar";
    /// <summary>
    /// Like SpreadSheetMode, the placeholder follows the last word with no space, so the argument
    /// must supply any leading space. An empty argument ends the text at "grid".
    /// </summary>
    public const string FilterPopupModeExcel                               = "Use Excel style filtering for data grid{0}";
    public const string PriceVAT                                           = "Unit VAT";
    public const string ConfirmCurDateChange                               = "Confirm changing of current date";
    public const string FIOShort                                           = "Full name";
    public const string ListOfRowsCount                                    = "Number of rows";
    public const string IBImportedTransactionsShort                        = "Transactions imported from IB";
    public const string InvalidLicense                                     = "Invalid license";
    public const string ShowPrePaymentChecks                               = "Show prepayment checks";
    public const string DownloadingLicense                                 = "Downloading license";
    public const string ProgramVersionDoesNotMatchKey                      = "Program version does not match the key.";
    public const string ProgramVersionDoesNotMatchLicense                  = "Program version does not match the license.";
    public const string LargeData                                          = "(large data)";
    public const string ShowASInfo                                         = "Show AS-system name";
    /// <summary>
    /// {0} is placed after "Invoices". String.Format(AccordanceWithInvoices, "15, 16") gives
    /// "According to Invoices 15, 16".
    /// </summary>
    public const string AccordanceWithInvoices                             = "According to Invoices {0}";
    /// <summary>
    /// The value {1} is printed before the field name {0}, then the limit {2}.
    /// String.Format(FieldPrecisionExceeded, "Qty", "1000000", "999999") yields: Value "1000000" of
    /// field "Qty" is bigger than 999999.
    /// </summary>
    public const string FieldPrecisionExceeded                             = "Value \"{1}\" of field \"{0}\" is bigger than {2}";
    public const string MixedPayForbidden                                  = "Mixed payment is not possible";
    public const string AllowEditCodeOfDirectories                         = "Allow to edit codes of directories";
    public const string Settings                                           = "Settings";
    /// <summary>
    /// {0} is the detail text after "ECR error: ". An empty argument leaves a trailing space.
    /// </summary>
    public const string ECRError                                           = "ECR error: {0}";
    public const string ShowStatisticInfo                                  = "Show statistic info";
    public const string DeficitSumm                                        = "Sum of deficit";
    public const string MTColStList                                        = "Materials collation stat. list";
    public const string RowCountInWordsEng                                 = "Number of rows in words (English)";
    public const string SurplusSumm                                        = "Sum of surplus";
    public const string TotalActualQuantityInWordsEng                      = "Actual balance quantity in words (English)";
    public const string TotalActualValueInWordsEng                         = "Actual balance amount in words (English)";
    public const string TotalDeficitSumm                                   = "Total Sum of Deficit ";
    public const string TotalSurplusSumm                                   = "Total Sum of Surplus";
    public const string CannotCloseCurrentConnection                       = "Cannot close current connection";
    /// <summary>
    /// {0} is the ID in quotes. String.Format(PartnerWithTINNotExist, "01234567") yields: Partner
    /// with ID "01234567" does not exist.
    /// </summary>
    public const string PartnerWithTINNotExist                             = "Partner with ID \"{0}\" does not exist.";
    public const string JumpTo                                             = "Jump To";
    public const string ExportedXMLPassPayToIBankFormat                    = "Exported to XML in Internet Bank’s format with passport data";
    public const string FilterByCurrentValue                               = "Filter by current value";
    /// <summary>
    /// {0} is the column caption and {1} the value, the value inside single quotes.
    /// String.Format(FilterBy, "Storage", "Main") gives "Filter: Storage 'Main'".
    /// </summary>
    public const string FilterBy                                           = "Filter: {0} '{1}'";
    public const string IncludeDebugInfo                                   = "Include debug information";
    public const string Warnings                                           = "Warnings";
    /// <summary>
    /// {0} is the count of imported rows and {1} the count of updated rows.
    /// String.Format(ImportedOrUpdated, 10, 3) gives "Imported 10 rows, updated 3 rows".
    /// </summary>
    public const string ImportedOrUpdated                                  = "Imported {0} rows, updated {1} rows";
    public const string ImportBanksFromB2B                                 = "Import banks from b2b.quatavik";
    public const string StorageName                                        = "Storage name";
    /// <summary>
    /// Starts with a space before "There". {0} is the user name in quotes.
    /// </summary>
    public const string AccessToStoragesDenied                             = " There are no available storages for user \"{0}\"";
    /// <summary>
    /// {0} is the user name, used only once, in quotes at the start. The rest of the sentence is
    /// fixed and keeps its lower-case "it" after the period.
    /// </summary>
    public const string CannotCopyAdminUserAccessInfo                      = "\"{0}\" user is an administrator. it is not allowed to copy administrator's rights";
    public const string CopyUserAccessInfo                                 = "Copy User Access info from other user";
    public const string ETLExported                                        = "Exported";
    public const string ETLState                                           = "Exchange status";
    public const string ETLStates                                          = "Exchange statuses";
    public const string ForETLExport                                       = "For export";
    public const string NotForETLExport                                    = "Not for export";
    public const string ChangeETLState                                     = "Change exchange status";
    /// <summary>
    /// {0} and {1} are the two states, joined by a hyphen inside parentheses.
    /// String.Format(ETLStateChange, "For export", "Exported") gives "Change of Exchange status
    /// (For export-Exported)".
    /// </summary>
    public const string ETLStateChange                                     = "Change of Exchange status ({0}-{1})";
    public const string DlgExtTabbedUINotImplemented                       = "Tabs extension is not implemented in dialog window.";
    public const string CopyFromSpecifiedUser                              = "Copy from specified user";
    public const string CopyUserAccessInformationMessage                   = "Operation will be done for selected user";
    public const string AuthenticateWithDropbox                            = "Authenticate with dropbox";
    public const string WaitingResponseFromBrowser                         = "Waiting response from browser.";
    public const string SqlObjectsVersionError                             = "Backup problem";
    /// <summary>
    /// The only member in this part of the class whose value is not aligned in the same column as
    /// its neighbours; the layout has no effect on the value.
    /// </summary>
    public const string SqlObjectsVersionErrorMsg = "A problem occurred while backing up the database. In order to fix the problem please contact the hot line.";
    public const string DBParticipateInETL                                 = "Database participates in data exchange process";
    public const string ETLExportDefaultValue                              = "Set the exchange status as \"Ready to send\"";
    public const string Check                                              = "Check";
    public const string HardwareKey                                        = "key";
    public const string Published                                          = "Published";
    public const string UpdateInformation                                  = "Update information";
    public const string UpdateSystem                                       = "Update system";
    public const string VersionCapital                                     = "Version";
    public const string Download                                           = "Download";
    /// <summary>
    /// {0} is the version, inserted bare. String.Format(UpdateDescriptionNotFound, "9.2") gives
    /// "Description of update for version 9.2 not found".
    /// </summary>
    public const string UpdateDescriptionNotFound                          = "Description of update for version {0} not found";
    public const string Downloaded                                         = "Downloaded";
    public const string DownloadError                                      = "An error occurred while downloading";
    public const string Install                                            = "Install";
    public const string ReadyToInstallUpdate                               = "The update is ready for installation";
    public const string CheckOnlineServices                                = "Check acs connections";
    public const string Key                                                = "Key";
    public const string RESTServices                                       = "REST services";
    public const string VersionsUpdates                                    = "Versions updates";
    public const string WCFServices                                        = "WCF services";
    public const string CloudServices                                      = "Cloud services";
    public const string PrintECRReport                                     = "Print ECR reports";
    public const string Report                                             = "Report";
    public const string Transaction                                        = "Operation";
    public const string CashSum                                            = "Cash";
    public const string PlCardSum                                          = "Non-cash";
    public const string DBIsBeingUpgraded                                  = "Database version is being upgraded.\r\nPlease contact support center.";
    public const string AutoCalcDiscount                                   = "Automatically calculate discount while selling";
    public const string PaymentsSmallerThanTotal                           = "Payment amount is less than total sum";
    public const string DiscountCalculated                                 = "Discount is calculated";
    public const string KeyNumCopedToBufer                                 = "Copied to buffer";
    public const string CancellingProcessMsg                               = "On next action the process will stop";
    public const string ExternalBankCaption                                = "External caption ( b2b.quatavik )";
    public const string ImportBankInfoFromb2bLongText                      = "Import the data of new banks and branches, as well as update the names of existing banks and branches using b2b.quatavik's up to date information";
    public const string InternalBankCaption                                = "Internal caption";
    public const string UpdateB2bBankInfoWasSuccessfull                    = "Bank directory was successfully updated from b2b.quatavik.example";
    public const string DateOfBirth                                        = "Birth date";
    public const string Sex                                                = "Gender";
    public const string SexFemale                                          = "Female";
    public const string SexMale                                            = "Male";
    /// <summary>
    /// {0} is the script name in quotes. UserScriptDoesNotExist uses single quotes instead.
    /// </summary>
    public const string ConfUserScriptDel                                  = "Confirm user script \"{0}\" delete.";
    public const string UserScriptDoesNotExist                             = "User script '{0}' does not exist.";
    public const string UserScriptsDefinitions                             = "User scripts";
    public const string StateChangeComment                                 = "Edit comment";
    public const string ExportDiscount                                     = "Export discount percent";
    public const string CopyFilterString                                   = "Copy filter string";
    public const string FilterString                                       = "Filter";
    /// <summary>
    /// Four arguments: product {0}, case {1}, and two field names {2} and {3}, all quoted. A call
    /// with three arguments throws a FormatException, because {3} has nothing to bind to.
    /// </summary>
    public const string IsWebAccessCheckedWhenCategoryImageFieldsAreRequired   = "For \"{0}\" product in the case \"{1}\", the \"{2}\" and \"{3}\" fields are required";
    public const string CheckConnection                                    = "Check connection";
    public const string MoveDBToAnotherServer                              = "Move DB to another server";
    /// <summary>
    /// {0} is the server name in quotes. ConnectionFailed has the same single argument and the
    /// opposite outcome.
    /// </summary>
    public const string ConnectionEstablished                              = "Connection to the \"{0}\" server was successfully established";
    public const string ConnectionFailed                                   = "Failed to establish connection to the \"{0}\" server";
    /// <summary>
    /// {0} is the list of field names, inserted inside one pair of quotes as a single value.
    /// </summary>
    public const string OnlyOneFieldFromListCanBeNotEmpty                  = "Only one field from \"{0}\" can be not empty.";
    public const string Servers                                            = "Servers";
    public const string CertForDigiSign                                    = "Select the certificate for digital signature";
    public const string SelectCertificate                                  = "Select Certificate";
    public const string CertificateError                                   = "Signing failеd";
    public const string DocHasBeenCreated                                  = "Document has been created";
    public const string PartnerInnerCode                                   = "Partner inner code";
    public const string PartnerInnerName                                   = "Partner inner name";
    /// <summary>
    /// {0} is the database name, inserted bare after "database".
    /// </summary>
    public const string BackupAndDBOnDiffServers                           = "Selected backup and database {0} are on different servers";
    public const string InputFile                                          = "Input Pdf file";
    public const string OutputFile                                         = "Output Pdf file";
    public const string UseLTV                                             = "Use LTV";
    public const string SignUsingIdCard                                    = "Signing using IDCard";
    public const string ReportsTemplates                                   = "Reports templates";
    public const string ReconciliationStatements                           = "Reconciliation statements";
    public const string ApricotSoftwareLiveChat                            = "Maple Labs LiveChat";
    public const string QuataVikLiveChat                                        = "Northwind Systems LiveChat";
    public const string PrintExpenseJustifyingCheck                        = "Print expense confirming check";
    public const string NotActive                                          = "Not active";
    public const string DeedsAndRems                                       = "Operations list is empty and there are no remains";
    public const string DeedsList                                          = "Operations list";
    public const string PrintingAndGettingNumber                           = "Printing and getting the number";
    public const string Connecting                                         = "Connecting";
    public const string Disconnecting                                      = "Disconnecting";
    public const string OperatorLogin                                      = "Operator log in";
    public const string OperatorLogout                                     = "Operator log out";
    public const string ShowPrintTrackingWindow                            = "Show print's tracking";
    public const string ECR                                                = "ECR";
    /// <summary>
    /// {0} is the key identifier, inserted bare.
    /// </summary>
    public const string CertificateDoseNotExist                            = "Certificate for key {0} dose no exist";
    public const string Quatavik                                            = "Northwind Systems";
    public const string ApricotSoft                                        = "Maple Labs";
    public const string FileaAllSaveAs                                     = "Save all as...";
    public const string OperationSucceeded                                 = "Operation succeeded";
    public const string JumpToDirectory                                    = "Move to directory";
    public const string Resolution                                         = "Screen resolution";
    public const string ViewMoreDetails                                    = "View details";
    public const string StorageAndShop                                     = "Storage (Shop)";
    public const string StoragesAndShops                                   = "Storage (Shops)";
    public const string ProductsAndServices                                = "Products and Service";
    public const string DockToBottom                                       = "Dock to Bottom";
    public const string DockToRight                                        = "Dock to Right";
    public const string UsersLoginHistory                                  = "Users login/logout history";
    public const string EditpublishedGoods                                 = "Edit published products";
    public const string MappedOrganizations                                = "Organizations Map";
    public const string MappedOrganizationsDescription                     = "Data about buyers (shops, offices) in Armenia, their location, occupied space, activity field etc.";
    public const string PartnersMTAndServicesDescription                   = "Suppliers have the opportunity to publish their products on b2b.quatavik, making the information available in Quatavik programs.";
    public const string PatverHartak                                       = "patver.quatavik platform";
    public const string PatverHartakDescription                            = "By signing up to patver.quatavik.example, customers can order products from suppliers at any time of the day.";
    public const string PublishGoods                                       = "Publish products";
    public const string PublishServices                                    = "Publish services";
    public const string Publish                                            = "Publish";
    public const string CreatePurchaseOrderDoc                             = "Create purchase order";
    public const string CreateReconcilationDoc                             = "Create reconciliation document";
    public const string ViewSupplierMT                                     = "View supplier's MT";
    /// <summary>
    /// {0} is the day count. String.Format(LastXDays, 30) gives "Last 30 days".
    /// </summary>
    public const string LastXDays                                          = "Last {0} days";
    public const string PartnerStatisticUpdatedFromb2b                     = "Partners' data was updated from b2b.quatavik";
    public const string PartnerStatisticFromb2b                            = "Update partners' data from b2b.quatavik";
    public const string WebSite                                            = "Website";
    public const string AttachPdfFile                                      = "Attach Pdf file";
    public const string OrganizationDataOnB2BNotExist                      = "Organization data is not found on b2b.quatavik";
    public const string DotPicInfoMessage                                  = "Partner published his products on b2b.quatavik";
    public const string SupplierPartnerDataView                            = "Partners/Suppliers";
    public const string DeleteAttachmentFile                               = "Delete attachment file";
    public const string B2BMTList                                          = "Suppliers b2b.quatavik";
    public const string MaterialList                                       = "Materials";
    public const string Organization                                       = "Organization";
    public const string SupplierLowerCase                                  = "supplier";
    public const string WatchVideo                                         = "Watch video";
    public const string News                                               = "News";
    public const string EditAttachmentFile                                 = "Edit attachment file";
    public const string Signatories                                        = "Signers";
    public const string ExportCaptionInterpretation                        = "Export as row's name";
    public const string ASNews                                             = "QuataVik news";
    public const string ForSignedSendingMustSelectCert                     = "To send this signed, you must select a certificate";
    public const string DocDateNotCurrent                                  = "Document date differs from the current date";
    public const string QRCode                                             = "QR code";
    public const string CheckQRPayment                                     = "PS։ Payment verification";
    public const string EasyPay                                            = "EasyPay ";
    public const string Idram                                              = "Idram";
    public const string InecoPay                                           = "InecoPay ";
    public const string PayX                                               = "PayX ";
    public const string PaymentSystems                                     = "Payment Systems";
    public const string ScanAndPay                                         = "Scan and Pay";
    public const string ActivatePaymentSystems                             = "Use payment systems";
    public const string PaymentId                                          = "Payment N";
    public const string IsPaid                                             = "PS։ Paid";
    public const string PaymentSystemQuickSelection                        = "Quick selection of payment system";
    public const string QRPaymentID                                        = "PS։ Payment number";
    public const string PaymentSystem                                      = "Payment system";
    public const string PaymentIsInProcess                                 = "Processing payment";
    /// <summary>
    /// {0} is the payment system name before "QR code". String.Format(PaymentQR, "Idram") gives
    /// "Idram QR code".
    /// </summary>
    public const string PaymentQR                                          = "{0} QR code";
    public const string ErrNonCashSumField                                 = "Noncash amount should be smaller than total amount.";
    public const string WebPage                                            = "Website";
    public const string Telcell                                            = "Telcell";
    public const string PaymentSystemIsNotConfigured                       = "Payment system configuration is not given";
    public const string SellerScans                                        = "Seller scans";
    public const string Pay                                                = "Pay";
    public const string Scan                                               = "Scan";
    public const string Token                                              = "Token";
    public const string KeyNumberShort                                     = "Key #";
    public const string FillProductInfoFromb2bByBarCode                    = "Fill product’s data based on the barcode from b2b.quatavik";
    public const string FillProductInfoFromb2bByEAN                        = "Fill product's data based on the EAN barcode from b2b.quatavik \"Unified Product Catalog\".";
    public const string FillProductInfoFromb2bByName                       = "Fill product’s data based on the name from b2b.quatavik";
    public const string ProductWithBarCodeDoesNotExistInB2B                = "There was no product with this barcode";
    public const string ProductWithNameDoesNotExistInB2B                   = "There was no product with this name";
    public const string KeyNotInSupport                                    = "Key is not supported!";
    public const string FindeInUnitedProducts                              = "Product is not found. Continue to search at \"Unified Product Catalog\"?";
    public const string ProductDataFromB2B                                 = "Product data at b2b.quatavik";
    public const string ProductNotExistInB2B                               = "Product with \"{0}\" barcode is not found at b2b.quatavik";
    public const string QuantityUnitShort                                  = "Unit";
    public const string ViewGoodFromB2B                                    = "View barcode data at b2b.quatavik";
    public const string Piece                                              = "Piece";
    public const string Weight                                             = "Kilo";
    /// <summary>
    /// {0} is the target system name, near the end of the text. The two paragraph-length catalog
    /// texts here and in Unitedb2bCloudGoodsCatalogText each use a single placeholder.
    /// </summary>
    public const string CloudUnitedroductsCatalog                          = "b2b.quatavik \"Unified product Catalog\" contains data about more than 100000 grocery, household and pharmacy products. You can easily import products from b2b.quatavik to {0} system.";
    public const string FirstChunkFromUnitedProducts                       = "List contains the first 250 names";
    public const string ImportedFromUnitedProducts                         = "Imported from Unified Catalog";
    /// <summary>
    /// {0} is a count at the start. String.Format(ImportedFromUnitedProductsCount, 25) begins "25
    /// new products".
    /// </summary>
    public const string ImportedFromUnitedProductsCount                    = "{0} new products were imported from the Unified Catalog";
    public const string ImportFromUnitedProducts                           = "Import from Unified Catalog";
    public const string ProductImportFromb2b                               = "b2b.quatavik: Import Products";
    public const string IsWeight                                           = "Weight";
    public const string EnterProductName                                   = "Enter the product name";
    public const string UnitedProductsDirectory                            = "Unified Product Catalog (b2b.quatavik)";
    public const string CNFEA                                              = "CNFEA";
    public const string CPA                                                = "CPA";
    public const string Classifiers                                        = "Classifiers";
    public const string AttentionDisconectFromDropBox                      = "Attention! After disabling Dropbox upload of all backups will be stopped";
    public const string IsRefunded                                         = "PS։ Refunded";
    public const string PaymentSystemsEnum                                 = "(PayX, Idram, Telcell, …)";
    public const string BaseDocDate                                        = "Base document date";
    public const string BaseDocNum                                         = "Base document number";
    public const string Sphere                                             = "Field";
    public const string Spheres                                            = "Fields";
    public const string AddBarCodeAndGetGoodsDataFromB2b                   = "Enter the barcode and get product data from b2b.quatavik";
    public const string AddNewMT                                           = "Add new product";
    public const string DontShowNextTimeThisWindow                         = "Don't show this window again";
    public const string FillBarCode                                        = "Scan or enter the product's barcode";
    public const string HouseholdAndGrocery                                = "Household and Grocery products";
    public const string NothingWasFound                                    = "Not found";
    public const string Unitedb2bCloudGoodsCatalog                         = "Unified Product Catalog";
    public const string Unitedb2bCloudGoodsCatalogText                     = "Northwind Systems forms a unified catalog of consumer products of domestic market. Catalog contains more than 100000 grocery, household and pharmacy products data, such as name, barcode, unit, VAT info etc. By just entering the barcode, you can automatically download detailed product data from b2b.quatavik to {0} system.";
    public const string PharmacyProducts                                   = "Pharmacy products";
    public const string CashIncome                                         = "input";
    public const string ofCash                                             = "Cash";
    public const string CashExit                                           = "exit";
    /// <summary>
    /// {0} is the target version. String.Format(VersionChangeToX, "9.3") gives "Change version to
    /// 9.3".
    /// </summary>
    public const string VersionChangeToX                                   = "Change version to {0}";
    public const string NotEnoughMemoryInComputer                          = "There is not enough memory(RAM) in computer for doing operation";
    public const string ECRPrintTemplate                                   = "Print ECR template";
    public const string ExecutionsCount                                    = "Executions count";
    public const string LastExecutionTime                                  = "Last execution time";
    public const string ChangeDescription                                  = "Edit description";
    /// <summary>
    /// {0} is the copied text inside single quotes. String.Format(CopyValue, "A01") gives "Copy
    /// 'A01'".
    /// </summary>
    public const string CopyValue                                          = "Copy '{0}'";
    /// <summary>
    /// Three arguments: field name {0}, value {1}, and the object kind {2}, which is printed first.
    /// String.Format(FieldWithValueAlreadyExists, "Code", "A01", "Product") yields: "Product" for
    /// "Code" field with "A01" value already exists.
    /// </summary>
    public const string FieldWithValueAlreadyExists                        = "\"{2}\" for \"{0}\" field with \"{1}\" value already exists";
    /// <summary>
    /// {0} is the field name in quotes.
    /// </summary>
    public const string FieldNextNumbers                                   = "Next number of \"{0}\" field";
    public const string CodeForECR                                         = "ECR code";
    public const string NameForECR                                         = "ECR name";
    public const string ConfirmLicenseRevocation                           = "Confirm license revocation";
    public const string LastRenew                                          = "Last renew date";
    public const string License                                            = "License";
    public const string OnlineLicenses                                     = "Online licenses";
    public const string ProcessesAttachedToTheLicense                      = "Processes attached to the license";
    public const string ProcessId                                          = "Process id";
    public const string RegisteredProcessesCount                           = "Registered processes count";
    public const string Terminal                                           = "Terminal";
    public const string ViewProcessesAttachedToTheLicense                  = "View processes attached to the license";
    public const string LicenseCannotBeRevoked                             = "The license cannot be revoked.";
    public const string Partnerb2bStatus                                   = "Status";
    public const string Partnerb2bStatusActive                             = "Active";
    public const string Partnerb2bStatusBankrupt                           = "Bankrupt";
    public const string Partnerb2bStatusBankrupting                        = "Under the process of threat of bankruptcy ";
    public const string Partnerb2bStatusDead                               = "Dead";
    public const string Partnerb2bStatusExclusionFromRegister              = "Exclusion from register";
    public const string Partnerb2bStatusLiquidated                         = "Liquidated ";
    public const string Partnerb2bStatusLiquidatedAffiliated               = "Liquidated-affiliated";
    public const string Partnerb2bStatusLiquidatedMerged                   = "Liquidated-merged";
    public const string Partnerb2bStatusLiquidating                        = "In the process of liquidation";
    public const string Partnerb2bStatusNewRegistered                      = "Recently registered";
    public const string Partnerb2bStatusNotFound                           = "Not found";
    public const string Partnerb2bStatusProvidedByMistake                  = "Provided by mistake";
    public const string Partnerb2bStatusReorganized                        = "Reorganized";
    public const string Partnerb2bStatusSpinOff                            = "Spin-off";
    public const string Partnerb2bStatusTmpInactive                        = "Temporarily Inactive";
    public const string SelectFieldsToSave                                 = "Select fields to save";
    /// <summary>
    /// {0} is a dialog name in quotes.
    /// </summary>
    public const string FieldsToSaveForDialog                              = "Fields to save for \"{0}\"";
    /// <summary>
    /// Contains no placeholder. The eight X characters are literal text, not a format item, so
    /// String.Format leaves them as they are.
    /// </summary>
    public const string ECRMessageForXXXXXXXX = "ECR Check N is XXXXXXXX. This means that there was an attempt to print the Check for this sale, but ECR machine did not return serial number of Check. You must check the registration of the Sale Check in ECR machine. To check, print a copy of the last check or Z report.";
    public const string NoDatabasesAvailable                               = "The database available for you was not found.";
    public const string SelectDatabase                                     = "Select database";
    public const string AllowChangeECRCheckNum                             = "Allow editing check N";
    public const string ChangeECRCheckNum                                  = "Edit ECR check N";
    public const string InnerNumber                                        = "Inner number";
    public const string InnerUserIdDuplicate                               = "Inner code repetition";
    public const string UserToken                                          = "User token";
    /// <summary>
    /// {0} is the amount, inserted before the currency word. String.Format(ClientPayConfirm,
    /// "25.50") gives "Please, confirm payment 25.50 lari".
    /// </summary>
    public const string ClientPayConfirm                                   = "Please, confirm payment {0} lari";
    public const string WaitClientPay                                      = "Wait until client accepts";
    /// <summary>
    /// {0} is the amount placed before "payment in lari".
    /// </summary>
    public const string WaitClientPay1                                     = "{0} payment in lari";
    public const string ExistMorePaymentRequest                            = "There are more than one payment orders";
    public const string NoPaymentRequest                                   = "No payment requests were found";
    public const string LastBackupDate                                     = "Last backup date";
    public const string ErrorMessage                                       = "Error message";
    public const string AutoFilterRowOldStyle                              = "Fast filtering old way";
    public const string IdentityProvider                                   = "Identity provider";
    public const string ShowDBSelection                                    = "Select DB on logging in";
    public const string RequestCreationDate                                = "Request opening date";
    public const string UsersRequests                                      = "User's requests";
    public const string IsDbAdmin = "Is DB admin";
    public const string ForDemoDatabase = "Demo database";
    public const string SendRequest = "Send request";
    public const string ForExistingDatabase = "Existing database";
    public const string RequestDemoDatabase = "Request demo database";
    /// <summary>
    /// {0} is the address that will receive the email, followed by a period.
    /// </summary>
    public const string RequestDemoDatabaseInfo = "After processing request confirmation email will be sent on {0}.";
    public const string RequestExistingDatabase = "Request existing database";
    /// <summary>
    /// Three arguments: administrator name {0} in quotes, a second administrator detail {1} in
    /// parentheses, and the address {2}.
    /// </summary>
    public const string RequestExistingDatabaseInfo = "After processing request by administrator \"{0}\"({1}) confirmation email will be sent on {2}.";
    public const string ArmNkrCompanies                                    = "Companies of Armenia";
    public const string ArmNkrCompaniesDescription                         = "Data of almost all companies from Armenia are available in b2b.quatavik platform.";
    public const string EconomicalAndFoodProducts                          = "Household goods and products";
    public const string EconomicalAndFoodProductsDescription               = "The directory contains data about more than 80,000 household and food products – names, barcodes, FEA CN classifier codes etc.";
    public const string PharmacyProductsDescription                        = "Currently the directory contains data about more than 9,000 pharmacy products – names, barcodes in EAN format, FEA CN classifier codes etc.";
    public const string WorkCalendar                                       = "Calendar";
    public const string WorkCalendarDescription                            = "The service provides information about holidays, memorial days and non-working days of RA.";
    public const string InformationServices                                = "Information services";
    public const string EdgeServices                                       = "Edge services";
    public const string CloudMode                                          = "cloud mode";
    public const string SelectCloudDB                                      = "Select cloud DB";
    public const string GroupingView                                       = "Grouping view";
    public const string ExportToPDF                                        = "Export to PDF";
    public const string DataViewCaption                                    = "Data view name";
    public const string DataViewLayouts                                    = "Report layouts";
    public const string ConfirmLayoutDelete                                = "Are you sure you want to delete the report layout ?";
    public const string LayoutName                                         = "Report layout name";
    public const string NotAllowRowMoveInSortedGrid = "In order to change the position of the current line You should clear the column layout and filter of the rows.";
    public const string PaymentsPLCardAndBonusGreaterThanTotal             = "The total amount of payments by plastic card and bonus must be less than the total amount";
    /// <summary>
    /// {0} is the key serial, inserted bare at the start.
    /// </summary>
    public const string KeyNumberNotFound                                  = "{0} key serial not found";
    public const string SQLQuery                                           = "SQL query";
    public const string b2bExportState                                     = "b2b export status";
    public const string CloudDatabaseType                                  = "Cloud";
    public const string DatabaseType                                       = "Database type";
    public const string LocalDatabaseType                                  = "Local";
    public const string SaveUser                                           = "Save user account";
    public const string SQLServerNotConfigured                             = "SQL Server not configured";
    public const string CloudDBRequest                                     = "Cloud Demo DB request";
    public const string AvailableKeys                                      = "Available keys";
    public const string ConfirmTransitionToDemo                            = "All licenses are in use. Do you want to use the demo version?";
    public const string AnotherUser                                        = "Sign in with a different user";
    public const string ServerNotConfigurated                              = "The server is not specified in the configuration file.";
    public const string NoAvailableKeys                                    = "The user has no keys available.";
    public const string CloudVersion                                      = "Cloud version";
    public const string AddWebServiceUser                                 = "Add web service user";
    public const string AttachCloudUser                                   = "Attach cloud user";
    public const string CloudUser                                         = "Cloud user";
    public const string DetachCloudUser                                   = "Detach cloud user";
    public const string WebServiceUser                                    = "Web service user";
    /// <summary>
    /// {0} is the user in single quotes. CloudUserWithEmailNotExists and ConfirmCloudUserDetach use
    /// the same quoting.
    /// </summary>
    public const string CloudUserAlreadyAttached                          = "The '{0}' cloud user is already attached.";
    public const string CloudUserEMailIsEmpty                             = "Cloud user email is not specified.";
    public const string CloudUserWithEmailNotExists                       = "Cloud user with '{0}' email not exists.";
    public const string ConfirmCloudUserDetach                            = "Confirm '{0}' cloud user detach.";
    /// <summary>
    /// {0} is the key and {1} the workstation limit. String.Format(OnlineLicensesForKey, "K1", 5)
    /// gives "Online licenses: key K1, workstations limit 5".
    /// </summary>
    public const string OnlineLicensesForKey                              = "Online licenses: key {0}, workstations limit {1}";
    public const string WorkstationsLimit                                 = "Workstations limit";
    public const string IsAvailable                                       = "Is available";
    public const string InvalidCustomerId                                 = "The database is linked to another customer․";
    /// <summary>
    /// Same argument layout as the other range messages: tree name {0}, then lower and upper bounds
    /// {1} and {2}.
    /// </summary>
    public const string InvalidTreeSpecLength                             = "Tree spec field length must be between {1} and {2}, tree name {0}.";
    public const string SpecField                                         = "Additional field";
    public const string SpecLen                                           = "Spec field length";
    public const string QuatavikB2CLoginMessageSuccess                     = "Authentication complete. You can return to the application. Feel free to close this browser tab.";
    public const string QuatavikB2CLoginTitleSuccess                       = "Authentication complete";
    public const string LoginName                                         = "Login";
    public const string EmptyCustomerId                      = "Database is not connected to any customer";
    public const string DatabaseNotSelected                              = "Database is not selected";
    public const string EInvoicingDraft            = "Draft";
    public const string EInvoicingDraftInvoice     = "Draft tax invoice";
    public const string EInvoicingReceived         = "Received";
    public const string EInvoicingSubmitted        = "Issued";
    public const string EInvoicingReceivedOrSubmitted = "Issued/Received";
    public const string TaxAccDocs = "Accounting documents";
    public const string TaxInvoices = "Tax Invoices";
    public const string AssignSeriaNumber                 = "Assignment of series and numbers";
    public const string OnlineRequests                    = "Online requests";
    public const string EInvDisconnected                  = "e-invoicing system communication failure";
    public const string EinvStatusConfirmAgain            = "Subject to reconfirmation";
    public const string EinvStatusConfirmed               = "Reconfirmed";
    public const string EinvStatusDeleted                 = "Deleted";
    public const string EinvStatusForConfirm              = "Subject to approval";
    public const string EinvStatusSigned                  = "Approved by the customer";
    public const string EinvStatusSignedAgain             = "Subject to reapproval";
    public const string ExportAccDocs                     = "Export of accounting documents";
    public const string ExportAccDocToEInv                = "Export of accounting documents to e-invoicing";
    public const string ExportDosToEInvoicing             = "Export to e-invoicing";
    public const string ExportInvoices                    = "Export of tax invoices";
    public const string ExportInvoiceToEInv               = "Export of tax invoices to e-invoicing";
    public const string ExportMTMovesToEInv               = "Export of move documents to e-invoicing";
    public const string ExportToEInvAccDocs               = "Export accounting documents to e-invoicing";
    public const string ExportToEInvMTMoves               = "Export move documents to e-invoicing";
    public const string ExportToEInvTaxInv                = "Export tax invoices to e-invoicing";
    public const string DirrectConnection                 = "(direct connection)";
    public const string WorkWithReceivedDocs              = "Work with received documents";
    public const string WorkWithSubmittedDocs             = "Work with issued documents";
    public const string XMLFile                           = "XML file";
    public const string SubmitedInvoice                   = "Issued invoices";
    public const string MakeUserOperation                 = "Make user operation";
    public const string UserOperations                    = "User operations";

    public const string HelperCentre                      = "Work assistants";
    public const string AskUpdateSystem                   = "Update the system?";
    public const string MustLogin                         = "Please select the database and log in to the system";
    public const string CloudBenefits                     = "Advantages of working with cloud version";
    public const string AddFroMoveToCloud                 = "Add to move to cloud";
    public const string FailedConnectToLocalServer        = "Failed to connect to local server. Do you want to switch to the cloud version?";
    public const string TryConnectToLocalServer           = "Local server connection";
    public const string OnlineView                        = "Online work";
    public const string RemoteSupport                     = "Remote Support";
    public const string ShowDatabasesSizes                = "Show databases sizes";
    public const string ForActionDocMustBeRegistered      = "The document must be registered to perform this action.";
    public const string ChooseAKey                        = "Choose a key ․․․";
    public const string ClearKey                          = "Empty the key";
    public const string KeyWasNotFound                    = "No key found";
    public const string ContractEndDate                   = "Expiration of contract";
    public const string KeyCode                           = "Key number";
    public const string WSLimit                           = "Nuber of users";
    public const string KeyDoesNotHaveLicense             = "All licenses of this key are in use. Do you want to use the demo version?";
    public const string ExecuteOnServer                   = "Execute on server";
    public const string ExecuteSQLQuery                   = "Execute SQL query";
    public const string RowsLoaded                        = "Rows loaded";
    public const string RowsProcessed                     = "Rows processed";
    public const string RowsStored                        = "Rows stored";
    public const string PrintECRXZReport                  = "Print ECR X / Z report";
    public const string ProfitPercentByCost               = "Profit percent by cost";
    public const string ProfitPercentBySale               = "Profit percent by sale";
    public const string Client                            = "Client";
    /// <summary>
    /// {0} is a count inside parentheses. String.Format(CurrentWorkingApps, 3) gives "Current
    /// connections (3)".
    /// </summary>
    public const string CurrentWorkingApps                = "Current connections ({0})";
    public const string DataBaseName                      = "DB Name";
    /// <summary>
    /// {0} is the key, after " - ".
    /// </summary>
    public const string OnlineLicensesForSpecifiedKey     = "Online licenses - key {0}";
    public const string RenewDate                         = "Update date";
    public const string DocIsNotDraft                     = "The document is not draft";
    public const string DocIsNotProcessed                 = "The document is not registered";
    /// <summary>
    /// {0} is the key in quotes. The text ends in a question, so it reads as a confirmation prompt.
    /// </summary>
    public const string KeyIsDisabled                     = "The cloud key \"{0}\" is deactivated. Please renew the service contract to continue using cloud services. Do you want to work with Demo version?";
    public const string ConfirmExportInNCC                = "There are documents in foreign currency in the list. Do you want to export the mentioned documents in equivalent currency?";
    public const string CloudDBCreateRequest              = "Application for creating Cloud Dbs";
    public const string CloudDBCreateRequestSuccess       = "Application for creating Cloud Dbs is created successfully";
    public const string AllowOpFromHistoryPanel           = "Allow to edit documents and directories from \"History\" panel";
    public const string NotPermissionEditHistoryPanelRow  = "There is no authority to edit documents or directories from \"History\" panel";
    public const string DontExistUserViewAccess           = "All menu items are unavailable";
    public const string AgreeWithTermsAndConditionsAcc    = "By using AS-Accounting system you agree to terms and conditions of General offer.";
    public const string AgreeWithTermsAndConditionsTrade  = "By using AS-Trade system you agree to terms and conditions of General offer.";
    public const string CloudDB                           = "Cloud DB";
    
    public const string Deficit = "Deficit";
    public const string Match   = "Match";
    public const string Surplus = "Surplus";

    public const string BaseDocNeedsForECRC             = "You must select base document in order to print ECRC";
    public const string ValidateEmptyECRNumForBaseDoc   = "The ERC receipt is not printed for the mentioned document.";

    /// <summary>
    /// {0} is the document name in quotes. ErrDifferentPartNotAllowedForDocument is the same
    /// sentence for partners.
    /// </summary>
    public const string ErrDifferentCurrNotAllowedForDocument  = "\"{0}\" document cannot be created on the basis of lines with different currencies.";
    public const string ErrDifferentPartNotAllowedForDocument  = "\"{0}\" document cannot be created on the basis of lines with different partners.";

    public const string PayOnlyNonCash                  = "Non-cash payment must be made";
    public const string CashLimit                       = "Cash limit";
    public const string CashLimits                      = "Cash limits";
    /// <summary>
    /// The amount and currency are fixed text, not formatted from a number, so the thousands
    /// separator stays a comma regardless of the current culture.
    /// </summary>
    public const string CashLimitSumm                   = "300,000 AMD";
    public const string NoLimit                         = "Without any limit";
    /// <summary>
    /// Like CashLimitSumm, the amount is literal text and is not formatted from a number.
    /// </summary>
    public const string WholeSummNonCash                = "0 AMD (only non-cash payments)";
    public const string ApplicationType                 = "Application type";
    public const string MobileApp                       = "Mobile app";
    public const string WebClient                       = "Web client";
    public const string BasedOnDocExists                = "Another document was created based on the document";
    public const string DiscountNotCalculated           = "Discount is not calculated";
    public const string PaymentByBank                   = "Non-cash payment";
    public const string PaymentByCash                   = "In cash";
    public const string PaymentByPrePay                 = "Prepayment";
    public const string ShowPayments                    = "Show payments";
    public const string DoneFromWebServices             = "Done from WebSevices";
    public const string ShowOutSumNegative              = "Show output amounts as negatives";
    public const string GroupExportOk                   = "Files are exported successfully. File path:";
    public const string GroupExport                     = "Group export";
    public const string SQLServerVersion                = "SQL Server version";
    public const string EInvoicingDraftAccDocs          = "Draft sales accounting documents";
    public const string EInvoicingDraftInvoices         = "Draft sales invoices";
    public const string EInvoicingReceivedAccDocs       = "Received accounting documents";
    public const string EInvoicingReceivedInvoices      = "Received invoices";
    public const string EInvoicingSubmittedAccDocs      = "Sales accounting documents";
    public const string EInvoicingSubmittedInvoices     = "Sales invoices";

    public const string AssignAccDocTransportationInvNums = "Assignment of transportation documents' series and numbers";
    public const string ErrorCreatingRegKeyInCurrentUser  = "Error while creating the registry key in current user";
    public const string ErrorCreatingRegKeyInLocalMachine = "Error while creating the registry key in local machine";
    public const string ImportFiles                       = "Import files";
    /// <summary>
    /// {0} is the path in quotes. Backslashes in a path argument print as given; they do not need
    /// escaping, because only the format string's literals are parsed by the compiler.
    /// </summary>
    public const string IncorrectDirectoryPath            = "\"{0}\" path is incorrect or is not accessible";
    public const string RegisterExcelAddin                = "Register Excel Add-in";
    public const string RunPrilaLoristrator                = "It is necessary to run the program as administrator";
    public const string NameRU                            = "Name (russian)";
    public const string ShowRussianNames                  = "Display russian names in chart of accounts";
    public const string PrePayOnlyNonCash                 = "Prepayment must be non-cash";
    public const string CopyAsXMLTemplate                 = "Copy as XML Template";
    public const string NoAvailableDBForUser              = "User has no available database";
    public const string SyncECR                           = "ECR synchronization";
    public const string SyncCompleted                     = "Synchronization completed";
    public const string ErrPrePaymentSumField             = "Prepayment amount should be smaller than total amount.";
    public const string TaxAccountWithExcise              = "Tax account with excise";
    public const string ExportToTaxProgram                = "Export to tax program";
    public const string EInvCanceled                      = "Cancelled";
    public const string EInvInvalid                       = "Invalid";
    public const string EInvTypeLeasing                   = "Act of acceptance and transfer of leasing";
    public const string EInvTypeVatRerutn                 = "VAT return invoice";
    public const string EInvWaitForInvalidAcceptance      = "During cancellation";

    public const string InvFormJoinCaseMng                = "On behalf of the joint curator";
    public const string InvFormPrincipal                  = "On behalf of the assignor (Principal)";
    public const string MobiDram                          = "MobiDram";
    public const string CardPayment                       = "Card Payment";
    public const string FastShift                         = "Fast Shift";
    public const string StakProcessing                    = "Stak Processing";
    public const string TeamPay                           = "TeamPay";

    public const string AccDocExportEEU                   = "Accounting document for export to EAEU";
    public const string AccDocGoods                       = "Accounting document for the supply of goods";
    public const string AccDocServices                    = "Accounting document for the provision of services, performance of work";
    public const string AccDocTraceableG                  = "Waybill for goods movement subject to deferral";
    public const string AccDocTransportation              = "Waybill for goods movement";

    public const string AgreeWithTermsAndConditionsSalesManagement = "By using AS-Sales Management system you agree to terms and conditions of General offer.";

    public const string Marking                           = "Marking";
    public const string UseMarking                        = "Products marking";
    public const string Add                               = "Add";
    public const string Complete                          = "Complete";
    public const string GreaterMarkingListCount           = "The marking list count is greater than the quantity in the row";
    public const string GreaterThanCountInRow             = "Greater than count in row";
    public const string InComplete                        = "Incomplete";
    public const string Markable                          = "Markable";
    public const string NeedToFill                        = "Need to fill";
    public const string NotMarkable                       = "Not subject to marking";
    public const string ValueIsInList                       = "Value is in the list";
    public const string CodesCountExceedsItemsQuantity      = "The number of entered codes exceeds the quantity of items in the document. The product quantity will be updated.";
    /// <summary>
    /// The placeholders carry the custom format #,##0: integers with group separators and no
    /// decimals. String.Format(MarkingSelectWindowQuantityInfo, 1234, 16, 1250) gives "Entered:
    /// 1,234 (Remained: 16) Item Quantity: 1,250" under a culture whose group separator is a comma.
    /// A value of 2.6 would print as 3, because #,##0 rounds to the nearest integer.
    /// </summary>
    public const string MarkingSelectWindowQuantityInfo     = "Entered: {0:#,##0} (Remained: {1:#,##0}) Item Quantity: {2:#,##0}";
    public const string ChooseWord                          = "Choose";
    public const string AmountByPriceType                   = "Amount by price type";
    public const string PriceByPriceType                    = "Price by price type";
    public const string CompressedSizeMB                    = "Zipped size (MB)";
    public const string SizeMB                              = "Size (MB)";
    public const string ECRSettings = "ECR settings";
    public const string ISN = "System number (ISN)";
    public const string MarkableFrom = "Markable from";
    public const string ECRIPAddress = "ECR IP Address";
    public const string ECRCheckConnection = "Check connection";
    public const string ECRCompIP = "IP address of aut. system";
    public const string ECRDep = "ECR department";
    public const string ECRMode = "ECR model";
    public const string ECRModelAISINO = "Aisino A90";
    public const string ECRModelCASTLES = "CASTLES Vega 3000";
    public const string ECRModelINGENICO = "Ingenico Move/3500";
    public const string ECRModelMITAC = "MITAC MF2351";
    public const string ECRModelNEWLAND = "Newland SP930";
    public const string ECRModelPAX = "PAX S900";
    public const string ECRModelPAYMOB = "PAYMOB A90";
    public const string ECROperatorPass = "ECR operator password";
    public const string ECRPassword = "ECR password";
    public const string ECRPort = "ECR port";
    public const string ECRPrintTestCheck = "Print a test ECR check";
    public const string TextForTelegramSupport = "Group for cloud version technical support";
    public const string RemoteConnectionSupport = "Remote connection to a computer for support";
    public const string Support = "Support";
    public const string ProductWithBarCodeDoesNotExist = "No product found with barcode \"{0}\"";
    public const string Restored                        = "Restored";

    public const string ASEmployee = "AS employee";
    public const string MobileVersion                    = " Mobile version  ";
    public const string WebVersion                       = " Web version  ";
    public const string DirectConnectionWEB              = "(direct connection)";
    public const string EInvoiceWebVersionWarning        = "e-invoicing-ի նոր վեբ տարբերակը գտնվում է վրիպազերծման և հղկման փուլում։ Կարող են լինել ծրագրային և տեխնիկական խնդիրներ։ Խնդրում ենք լրացուցիչ ստուգել արտահանված տվյալների ճշտությունը։";
    /// <summary>
    /// {0} is the tax code in quotes, followed by a period and a fixed instruction.
    /// </summary>
    public const string TaxServiceShowTaxCodeAndDispose  = "Connected with Tax Code \"{0}\". Dispose connection";

    public const string MarkingCodes                     = "Marking codes";

    public const string Decreasing     = "Decreasing";
    public const string Increasing     = "Increasing";

    /// <summary>
    /// {0} is the type name, inserted bare at the start. DocTypeNotSupported has the same shape for
    /// documents.
    /// </summary>
    public const string DirectoryTypeNotSupported  = "{0} directory type not supported";
    public const string DocTypeNotSupported        = "{0} document type not supported";

    public const string TaxInvDocGoods    = "Tax invoice for the supply of goods";
    public const string TaxInvDocService  = "Tax invoice for the provision of services, performance of work";
    public const string TaxInvExcise      = "Tax invoice for excise goods";

    /// <summary>
    /// {1} is printed first and {0} second. String.Format(CsSourceFileDoesNotExist, "a.cs", "b.cs")
    /// gives "File b.cs to be specified for file a.cs does not exist".
    /// </summary>
    public const string CsSourceFileDoesNotExist  = "File {1} to be specified for file {0} does not exist";
    /// <summary>
    /// The \r\n breaks the text into two lines; {0} is the file name on the second line.
    /// </summary>
    public const string CustomerIsEmpty           = "The value of the \"Customer\" column is empty.\r\nThe {0} file is a customer-specific solution.";
    public const string CheckPhysicalIntegrity    = "Physical integrity checking";

    /// <summary>
    /// The four permission messages take the object name as {0} in quotes and differ only in the
    /// verb.
    /// </summary>
    public const string DontHavePermissionToCreatePO   = "You don't have permission to create \"{0}\"";
    public const string DontHavePermissionToDeletePO   = "You don't have permission to delete \"{0}\"";
    public const string DontHavePermissionToEditPO     = "You don't have permission to edit \"{0}\"";
    public const string DontHavePermissionToViewPO     = "You don't have permission to view \"{0}\"";
    /// <summary>
    /// {0} is the row type code in quotes.
    /// </summary>
    public const string ItemTypeNotService             = "Row type with code \"{0}\" is not a service";
    /// <summary>
    /// {0} is the document identifier in quotes.
    /// </summary>
    public const string TotalSummIntegrityErr          = "Total for document \"{0}\" mismatched with sum of line amounts";

    public const string UnhandledExceptionWord = "Unhandled exception";
    public const string RowISN = "Row ID";
    public const string DeleteErrors = "Delete errors";
    public const string DirectoryType = "Directory type";
    public const string DirectoriesLog = "Directories history";
    /// <summary>
    /// {0} is the partner and {1} the account, both quoted. String.Format(PartHaveSettlAcc,
    /// "Alpha", "1234567890") yields: "Alpha" partner already has "1234567890" account.
    /// </summary>
    public const string PartHaveSettlAcc = "\"{0}\" partner already has \"{1}\" account";
    /// <summary>
    /// {0} is the data view name, inserted bare at the start.
    /// </summary>
    public const string DataViewNotSupported = "{0} data view not supported";
    /// <summary>
    /// Same layout as the other range messages: name {0}, bounds {1} and {2}.
    /// String.Format(InvalidNumberInRange, "Qty", 0, 100) ends with "between 0 and 100, number name
    /// Qty.".
    /// </summary>
    public const string InvalidNumberInRange = "Number data item value must be between {1} and {2}, number name {0}.";
    /// <summary>
    /// Ends with a colon and no following text, so any list of parameters appended to it continues
    /// on the same line.
    /// </summary>
    public const string IncompatibleParameters = "Parameters cannot be filled at the same time:";
    public const string TaxesAndRates = "Taxes and rates";
    public const string VATTypeRetail = "VAT Type (Retail)";
    /// <summary>
    /// {0} and {1} are the minimum and maximum lengths, and {2} the code in quotes.
    /// String.Format(WrongMarkingFormat, 20, 30, "ABC") yields: The length of the marking code must
    /// be minimum 20 and maximum 30. Code "ABC".
    /// </summary>
    public const string WrongMarkingFormat = "The length of the marking code must be minimum {0} and maximum {1}. Code \"{2}\"";
    /// <summary>
    /// {0} is the element ID. Like the three data-provider messages below, it takes one argument.
    /// </summary>
    public const string FailedToExtendItemLifetime = "The extension of the lifetime for the element identified by ID {0} has failed.";
    /// <summary>
    /// {0} is the fetch ID inside parentheses. DPNotFetchable and DPResultFetched use the same
    /// parenthesised placement.
    /// </summary>
    public const string InvalidDPFetchId = "Invalid data provider fetchID ({0})";
    public const string DPNotFetchable = "Data source result is not fetchable ({0})";
    public const string DPResultFetched = "Data source result already completely fetched ({0})";
    public const string Abort = "Abort";
    public const string ActionNotSupported = "The operation is not available for the selected bank";
    public const string AbortQuery               = "Aborting query";
    /// <summary>
    /// {0} is the data source name at the start.
    /// </summary>
    public const string DataViewProgressCanceled = "{0} data source query has been aborted.";
    public const string Execute                  = "Execute";
    public const string ExecuteAction            = "Execute action";
    public const string ExecuteDialog            = "Execute dialog";
    public const string ExecuteQuery             = "Query execution";
    public const string ExecutionProcess         = "Execution process";
    public const string InQueue                  = "In queue";
    public const string ProcessingData           = "Processing data";
    public const string PrepareDataView          = "Preparing a data view";
    public const string ProcessingMode           = "Processing Mode";
    public const string ProcessingQuantity       = "Quantity";
    public const string ProcMode                 = "Running mode";
    /// <summary>
    /// {0} is the earlier code and {1} the later one. String.Format(ProgressIdExceptionMessage, 5,
    /// 3) gives "It is not possible to add the 3 code after the 5 code, ...", a worked case where
    /// the later code is smaller than the earlier one.
    /// </summary>
    public const string ProgressIdExceptionMessage   = "It is not possible to add the {1} code after the {0} code, as the progress phase codes must be added in ascending order";
    public const string ProgressIdInvalidMessage     = "0 and 1 progress ids cannot be used because they are used by the system";
    /// <summary>
    /// {0} is the maximum row count.
    /// </summary>
    public const string ProgressMaxCountExeptionMessage = "The number of dynamically added rows in the progress window exceeds {0}";
    public const string RowsLoadedInService      = "Rows loaded in service";
    public const string Nob2bService                           = "Cloud service is not available without an active contract";
    public const string KeyboardLanguageForMarkingScanShouldBeEnglish = "Keyboard language for marking scan should be English";
    /// <summary>
    /// Two bare placeholders after "executing". String.Format(DprError, "query", "Sales") gives "An
    /// error occurred while executing query Sales".
    /// </summary>
    public const string DprError = "An error occurred while executing {0} {1}";
    /// <summary>
    /// {0} is the job identifier inside parentheses.
    /// </summary>
    public const string InvalidJob               = "Invalid job ({0})";
    public const string Job                      = "Job";
    /// <summary>
    /// {0} is the user name at the end.
    /// </summary>
    public const string JobCanceledByUser        = "Job canceled by user {0}";
    public const string JobCount                 = "Job's count";
    public const string JobDoesNotExist          = "There is no job with given code";
    /// <summary>
    /// {0} is the task item identifier, inserted bare.
    /// </summary>
    public const string JobDuplicateException    = "A task item {0} already exists";
    public const string JobElem                  = "Job element";
    /// <summary>
    /// {0} is the priority value. String.Format(JobElementAlreadyExists, 2) gives "An element with
    /// 2 priority already exists".
    /// </summary>
    public const string JobElementAlreadyExists  = "An element with {0} priority already exists";
    public const string JobGroup                 = "Job template";
    public const string JobId                    = "Job's Id";
    public const string JobName                  = "Job Name";
    /// <summary>
    /// {0} is the job identifier between "Job" and "not completed".
    /// </summary>
    public const string JobNotComplete           = "Job {0} not completed";
    public const string Jobs                     = "Jobs";
    public const string JobsAdm                  = "Administrative Jobs";
    public const string NotSentExecuting         = "The object is not sent for execution";
    public const string ReportCaption            = "Report";
    /// <summary>
    /// {0} is the mark and {1} the product code, both quoted. String.Format(MarkIsWrong, "M1",
    /// "P9") yields: "M1" mark is not product's mark with "P9" code.
    /// </summary>
    public const string MarkIsWrong              = "\"{0}\" mark is not product's mark with \"{1}\" code";
    public const string OpenMarkingWindow        = "Open marking window";

    /// <summary>
    /// The removal and editing counters put the count in the middle.
    /// String.Format(RemovedDocsCount, 4) gives "Removed 4 documents"; RemovedDirsCount and
    /// RemovedRowsCount follow the same pattern.
    /// </summary>
    public const string RemovedDocsCount = "Removed {0} documents";
    public const string RemovingDocuments = "Removing documents";
    public const string RemovingDirectories      = "Removing directories";
    public const string RemovedDirsCount = "Removed {0} directories";

    public const string RemovedRowsCount = "Removed {0} rows";
    public const string MarkingNotActive = "Product marking is not activated";
    public const string EditingDirectories       = "Editing directories";
    public const string EditingDocuments         = "Editing documents";
    public const string EditErrors               = "Editing errors";
    public const string SendErrors               = "Sending errors";
    public const string CPAEmptyOrNotMarkable    = "FEA CN is not specified or not markable";
    public const string UseDarkTheme             = "Dark theme";
    public const string ChildDoc = "Child document";
    public const string LinkedDoc = "Related documents";
    public const string Linkes = "Relationships";
    public const string ParentDoc = "Parent document";
    public const string DocOwner = "Owner";
    public const string BaseDocTimeValidate = "Document registration time cannot be earlier than the base document registration time.";
    /// <summary>
    /// {1} is the document kind and {0} its number. String.Format(DocDateIsLessThanSelectedDoc, 12,
    /// "Invoice") yields: The document date is earlier than the document date of "Invoice" number
    /// 12.
    /// </summary>
    public const string DocDateIsLessThanSelectedDoc = "The document date is earlier than the document date of \"{1}\" number {0}.";

    public const string RefreshCacheInService  = "Refresh cache in service";
    public const string RefreshName            = "Refresh name";
    public const string RefreshNavTreesCache   = "Refresh navigator trees' cache";
    public const string RefreshParametersCache = "Refresh parameter's cache";
    /// <summary>
    /// As with the other tooltip texts, the shortcut is literal text and has to be changed here by
    /// hand if it changes elsewhere.
    /// </summary>
    public const string RefreshTooltip         = "Refresh (Ctrl+R)";
    public const string RefreshTreeElementsCache = "Refresh tree elements' cache";
    public const string RefreshTreesCache      = "Refresh trees' cache";

    public const string ChangeDocumentState  = "Change document state";
    public const string ProgramNotSupported = "Program is not supported";
    public const string ProgramNameTrade    = "AS-Trade";
    public const string UseWindowsOSNotifications = "Use Windows OS notifications";
    public const string SupplyDate                        = "Supply date";
    public const string CorrectionInvoice                 = "Correction invoice";
    public const string InvalidationTypeName              = "State";
    public const string InvFormFromSupplier               = "InvFormFromSupplier";
    public const string InvoiceProcedureName              = "Invoice procedure";
    public const string SignDate                          = "Sign date";

    public const string SupportContract            = "Support contract";
    public const string SupportContractExpired     = "Support contract expired";
    /// <summary>
    /// {0} is the day count. String.Format(SupportContractExpiresDays, 5) gives "Support contract
    /// expires in 5 days"; a count of zero has its own text, SupportContractExpiresToday.
    /// </summary>
    public const string SupportContractExpiresDays = "Support contract expires in {0} days";
    public const string SupportContractExpiresToday= "Support contract expires today";
    public const string CheckActualnessDateForReports = "Check the dates of formation and reliability when creating reports";

    public const string ShowQuickStartCenter = "Show \"Quick Start\" section";
    /// <summary>
    /// {0} is the value in quotes. The parameter name at the end is fixed text in escaped quotation
    /// marks.
    /// </summary>
    public const string CorrespondNumsAreBusyChangeValue = "All corresponding numbers of \"{0}\" value are busy. Change \"Document number\" parameter value";
    public const string FileFormat                       = "File format";

    public const string BackupNoEnoughSpace = "Not enough free space on server for performing backup operation";
    public const string CommunicationLinkFailure = " The network Connection released. Contact with Network Administrator";
    public const string DuplicateField = "Duplicate unique field";
    public const string InvalidDateTimeFormat = "Invalid datetime format";
    /// <summary>
    /// {0} is the ISN, inserted bare after "Repetition of".
    /// </summary>
    public const string InvalidExistsISN = "Repetition of {0} ISN";
    public const string InvalidLoginExists = "Such a user already exists";
    public const string PasswordValidationFailed = "Password validation failed.";
    public const string ResourceIsBusy = "Resource is busy";
    public const string SQLOperationCanceled = "Operation canceled by SQL Server probably due to the load";
    public const string SQLServerConnectionFailure = "SQL Server does not exist or access denied";
    /// <summary>
    /// {0} is the SQL state code inside the parentheses after "SQLState = ".
    /// </summary>
    public const string SQLUndefinedError = "SQL Unidentified error  (SQLState = {0})";
    /// <summary>
    /// The \r\n starts a second line with the suggested actions.
    /// </summary>
    public const string TimeoutExpiredExceptionMessage = "Timeout expired until the complete execution of the query.\r\nChange query parameters or allocated execution time or try later";

    public const string BaseInvoiceNumber                       = "Base serial number";
    public const string BaseSubmissionDate                      = "Base submission date";
    public const string Excise                                  = "Excise";
    public const string ExciseRate          = "Excise rate";
    public const string UnitFromDirectory    = "Internal unit";

    public const string QueryTimeout = "Maximal query time (in seconds)";
    public const string ReportQueryTimeout   = "Maximal query time (in seconds) for reports";
    public const string ReceivedTaxInvoice                = "Received invoice";
    public const string SettlementDocument                = "Settlement document";

    public const string Article = "Article";
    public const string Wildberries = "Wildberries";
    /// <summary>
    /// {0} is the count at the end, the counterpart of AssignedDocCount.
    /// </summary>
    public const string NotAssignedDocCount = "Count of not assigned documents {0}";
    public const string ReceivedTaxInvImport = "Import received invoices";
    public const string NoImportedInv = "No Invoices have been imported";
    public const string TimeMrsUnit     = "Time measurement unit";

    public const string OnlineStores        = "Online store";
    public const string DocAdditionalOptions  = "Additional options and permissions";
    public const string ExternalBarCode     = "External barcode";
    public const string ExternalCodeExtended = "External code (Article, Article/size, ...)";

    public const string WasNotImported = "Not imported";
    public const string ExportErrors = "Export errors";
    /// <summary>
    /// {0} is the user name in quotes at the start.
    /// </summary>
    public const string UserAdditionalOptions = "\"{0}\" user additional options";
    /// <summary>
    /// {0} is the currency and {1} the date, both quoted.
    /// String.Format(ErrEmptyCurrExchangeWithParams, "EUR", "01/03/2024") yields: The exchange rate
    /// of "EUR" currency is missing up to "01/03/2024" date included.
    /// </summary>
    public const string ErrEmptyCurrExchangeWithParams  = "The exchange rate of \"{0}\" currency is missing up to \"{1}\" date included";
    public const string Parameter = "Parameter";
    public const string UserAccess = "User access";
    public const string UserParameter = "User parameter";
    public const string PrintECRCheckAndNew               = "Print and New";
    public const string ConfSelDocProc = "Confirm recording of the selected documents";
    public const string DateFormat  = "day/month/year";
    public const string InvalidYear  = "The date cannot be less than 1900.";
    /// <summary>
    /// {0} is the success count and {1} the error count. String.Format(ExportCompletedWithErrors,
    /// 8, 1) gives "Export complete. Successfully 8. Number of errors 1.".
    /// </summary>
    public const string ExportCompletedWithErrors = "Export complete. Successfully {0}. Number of errors {1}.";
    public const string ImportCompletedSuccessfully = "Import completed successfully";
    public const string PriceTypeIsNotSelected  = "Price type is not specified";
    public const string Order                             = "Order";
    /// <summary>
    /// {0} is the directory name. ConfDirDelWithCode adds the code as {1}.
    /// </summary>
    public const string ConfDirDel                        = "Confirm deleting of \"{0}\" directory";
    public const string ConfDirDelWithCode                = "Confirm deleting of \"{0}\" directory with \"{1}\" code";
    public const string Errors                            = "Errors";
    /// <summary>
    /// Starts with a space. {0} is the passport number and {1} the partner. DuplicatePassportNum is
    /// the same sentence ending in a question.
    /// </summary>
    public const string DuplicatePassportNumWithoutAsk    = " \"{0}\" passport number is assigned to \"{1}\" partner";
    public const string DuplicateTaxCodeWithoutAsk        = " \"{0}\" TaxCode is assigned to \"{1}\" partner";
    public const string BelongToSameBankAccount           = "The indicated accounts must belong to the same bank";
    public const string BankStatement                     = "Bank statement";
    public const string CreditNCC                         = "Credit in Dram";
    public const string DebitNCC                          = "Debit in Dram";
    public const string ShowDailyRemTurn                  = "Show daily rems/turns";
    /// <summary>
    /// {0} is a currency name or code inside quotes. String.Format(ShowInNCC, "AMD") yields: Show
    /// in "AMD".
    /// </summary>
    public const string ShowInNCC  = "Show in \"{0}\"";

    /// <summary>
    /// {0} is the user and {1} the database, both quoted. Passing only the database would put it in
    /// the user slot and leave {1} unbound, which throws a FormatException.
    /// </summary>
    public const string AccessForUserToAllSubsystemsDenied  = "\"{0}\" user's access to all subsystems of \"{1}\" database is denied.";
    public const string AccAvailableBalance  = "Available balance";
    public const string AccBalance  = "Balance";
    public const string AccountsBalance  = "Accounts' balance";
    public const string CBSameDebitAndCreditAcc  = "Payer's and receiver's bank accounts are the same";
    /// <summary>
    /// {0} is the document kind, {1} its number and {2} its date. String.Format(DocDescrWithDate,
    /// "Invoice", 15, new DateTime(2024, 3, 1)) gives "Invoice N 15, Date " followed by the date in
    /// the current culture's general format, which includes a time part. Passing a preformatted
    /// date string avoids the time. DocDescr is the same text without the date.
    /// </summary>
    public const string DocDescrWithDate = "{0} N {1}, Date {2}";
    public const string DocDescr = "{0} N {1}";
    public const string IBTransactions  = "Internet bank transactions";
    public const string Automatically  = "Automatically";
    public const string DistributionType = "Distribution type";
    public const string Manually  = "Manually";
    /// <summary>
    /// {0} is the account in quotes.
    /// </summary>
    public const string CouldNotLoginToIBWithAccount = "Couldn't login to internet bank with \"{0}\" account";
    public const string ExportedXMLToIBankFormat = "Exported to XML in Internet Bank's format";
    /// <summary>
    /// {0} is the count at the end, the counterpart of ImportedItemsCount.
    /// </summary>
    public const string NotImportedItemsCount = "Not imported items count {0}";

    public const string WgNoInform  = "No data";
    /// <summary>
    /// {1} is the partner code and {0} the social card number, printed in reverse of argument
    /// order. String.Format(DuplicateSocCardNum, "1234567890", "P7") yields: There is a partner
    /// with code "P7" with social card "1234567890", continue?
    /// </summary>
    public const string DuplicateSocCardNum = "There is a partner with code \"{1}\" with social card \"{0}\", continue?";
    /// <summary>
    /// {0} is the maximum number of characters.
    /// </summary>
    public const string SocCardLengthIsLonger = "Social card number cannot exceed {0} characters.";

    public const string Curres  = "Currencies";
    public const string LicensePlate = "License plate";
    public const string MotorVehicle = "Vehicle";
    public const string InvalidVATType = "Vat type is invalid";
    public const string FontSize               = "Font size";
    /// <summary>
    /// {0} is the IP address, inserted bare. PingECRIPOK is the success counterpart with the same
    /// argument.
    /// </summary>
    public const string PingECRIPNotOK   = "Connection verification failure with IP address {0}";
    public const string PingECRIPOK   = "Connection test with IP address {0} was successful";
    public const string ViewECROpersAndDeps = "View ECR cashiers and departments";
    public const string Departments  = "Departments";
    public const string Operators  = "Operators";
    public const string ECROpersAndDeps  = "ECR cashiers and departments";
    public const string ECRAvailableDepartments = "Available departments";
    public const string ECRDepartmentType = "Taxation type";
    public const string CloseMSExcel = "Before installing the update, you must close MS Excel";

    public const string ECRDepTypeFamily = "Family business";
    public const string ECRDepTypeFixed = "Fixed fee";
    public const string ECRDepTypeMicro = "Microenterprise";
    public const string ECRDepTypePatent = "Patent fee";
    public const string ECRDepTypeTurnOver = "Turnover tax";
    public const string ECRDepTypeWithOutVAT = "Exempt from VAT";
    public const string ECRDepTypeWithVAT = "Taxable with VAT";

    /// <summary>
    /// {0} is the program version inside parentheses.
    /// </summary>
    public const string ExeVersOldNeedUpdate = "Program version ({0}) is old. Need update";

    public const string OtherDirectories = "Other directories";

    public const string ImportExportSources = "Import and Export Sources";
    public const string DeletingIncorrectSymbols = "Deleting the incorrect symbols";
    public const string Indexing = "Indexing";
    /// <summary>
    /// Four placeholders laid out as "{0} {1} - {2} [{3}]".
    /// String.Format(DirectoryHistoryItemCaption, "Partner", "P7", "Alpha", "Edited") gives
    /// "Partner P7 - Alpha [Edited]". The square brackets are literal; only curly braces are format
    /// syntax.
    /// </summary>
    public const string DirectoryHistoryItemCaption = "{0} {1} - {2} [{3}]";
    public const string CantChangeDbState = "Can't change database state";
    public const string DatabaseIsBlocked = "Database is blocked";
    public const string DatabaseNameReserved = "Database name is reserved";
    public const string DatabaseIsDeleted = "Database is deleted";
    public const string UpdateLastStage = "Update last stage";
    /// <summary>
    /// {0} is the version and {1} the number, both bare.
    /// </summary>
    public const string VersionChangeFuncFailed = "{0} version change by {1} number execution failed";
    public const string SMKeyIsDisabled = "The cloud key \"{0}\" is deactivated. Please call 000 000000․";
    public const string ProgramNameCabinet = "ACS Cabinet";
    public const string Serial = "Serial";
    public const string BaseSerial = "Base serial";
    /// <summary>
    /// {0} and {1} are the start and end of the period, separated by " - ". The text ends in a
    /// question, so it reads as a confirmation prompt.
    /// </summary>
    public const string ExistsExchangeRates = "For the specified period {0} - {1} exchange rates  already exist. Continue?";
    public const string AboutSystem                                     = "About system";
    public const string DBVersionUpgrade = "Database version upgrate";
    public const string VersionUpgrade = "Version upgrate";
    public const string KeepUICacheUpToDate = "Keep directory cache data up to date";
    public const string Creator = "Creator";
    public const string LastModifier = "Last modifier";
    public const string QuataVikAddress = "1 Example str., Sample City. Tel. +000 (00) 000000";
    public const string OldUIDisabled = "Old UI is not available";
    public const string IBTokenCodeResponseInvalid                         = "Token response is invalid.";
    public const string AbsenceOfMultiFilterType                           = "Filter's type is undefined";
    /// <summary>
    /// \\ in the source is a single backslash in the text, so the message reads '\' with one
    /// backslash between the single quotes.
    /// </summary>
    public const string TreeEndsWithSlashExceptionMessage                  = "The existence of '\\' symbol at the end of tree's path must be given to the function as a parameter";
    public const string TreeNameIsNotSpecifiedExceptionMessage             = "The tree name is not specified";
    public const string AnyOf                                              = "Is any of";
    public const string Between                                            = "Is between";
    public const string Blank                                              = "IsBlank";
    public const string Contains                                           = "Contains";
    public const string DoesNotContain                                     = "Does not contain";
    public const string EndDateMissingMessage                              = "Specify the end date to complete the date range.";
    public const string EndsWith                                           = "Ends with";
    public const string Greater                                            = "Is greater than";
    public const string GreaterOrEqual                                     = "Is greater than or equal to";
    public const string IsEqual                                            = "Is equal";
    public const string Less                                               = "Is less than";
    public const string LessOrEqual                                        = "Is less than or equal to";
    public const string Like                                               = "Is like";
    /// <summary>
    /// {0} is the parameter name in single quotes. The rest, including the filter type names, is
    /// fixed text.
    /// </summary>
    public const string MultiFilterIsRequiredConflictError                 = "Cannot set IsRequired to true for the parameter '{0}' because its FilterTyp includes IsBlank or IsNotBlank";
    public const string MultiSelectAndTreeTypesIncompatible                = "It isn't possible to use \"IsTree\" and \"IsMultiSelectTree\" filter types together․";
    public const string NoneOf                                             = "Is none of";
    public const string NotBetween                                         = "Is not between";
    public const string NotBlank                                           = "Is not blank";
    public const string NotEndsWith                                        = "Does not ends with";
    public const string NotEqual                                           = "Is not equal";
    public const string NotLike                                            = "Is not like";
    public const string NotStartsWith                                      = "Does not starts with";
    public const string StartDateMissingMessage                            = "Specify the start date to complete the date range.";
    public const string StartsWith                                         = "Starts with";
    public const string TreeViewFlat                                       = "Node of tree";
    public const string UnsupportedFilterTypesMessage                      = "One or more specified filter types are not supported.";
    /// <summary>
    /// Three arguments: value {0}, parameter {1} and data source {2}.
    /// String.Format(InvalidConvertParameterToTimeSpan, "abc", "Timeout", "Sales") yields: The
    /// value abc given to the Timeout parameter of Sales data source can't be converted to TimeSpan
    /// type.
    /// </summary>
    public const string InvalidConvertParameterToTimeSpan = "The value {0} given to the {1} parameter of {2} data source can't be converted to TimeSpan type.";

    public const string HotKey                           = "Hot key";
    public const string FontSizesAndColors       = "Font size and colors";
    public const string ProgramNameSalesManagement = "AS-Sales Management";
    public const string ProgramNameAccountant = "AS-Accountant";

    public const string NotSupportSeveralKeys          = "Not support several keys case";
    public const string StoreImagesLocal                           = "Store images into local folder";
    public const string CloseCloudConnection                       = "Disconnect from cloud services";
    public const string LoginOffline                               = "Offline login";
    public const string DownloadFile                               = "Download file";
    public const string InvalidOperationForBrokenConnection = "Operation is not possible if the connection is broken.";
    /// <summary>
    /// {0} is the version detail at the end. DbVersOldNeedUpdateFromBackoffice adds fixed words
    /// after the same placeholder.
    /// </summary>
    public const string DbVersOldNeedUpdate                       = "Database version is old. Need update {0}";
    public const string DbVersOldNeedUpdateFromBackoffice         = "Database version is old. Need update {0} from backoffice";
    public const string LoginModeSelectionPrompt                   = "Cloud services are unavailable. Go offline?";
    public const string PINCode                              = "PIN code";
    public const string Sending                            = "Dispatch";

    public const string RepColor                         = "Color";
    public const string ViewProductFromB2B         = "View product bar codes data from b2b.quatavik";
    public const string ImportPartnersMTFromB2b          = "Importing a product list from b2b.quatavik.example";
    public const string ArithmeticOverflowMessage = "";
    /// <summary>
    /// {0} is the document identifier inside parentheses at the end.
    /// </summary>
    public const string ExistChildDocByBaseISN = "A document was created based on the selected document ({0})";
    public const string IsBlocked                          = "Blocked";
    public const string ErrorInLoadData = "Error occurred in data loading";
    public const string LoadData = "Loading data";
    public const string SubscriptionRenewalNotice = "Subscription Renewal Notice";
    public const string SubscriptionExpire = "Your subscription is about to expire.";
    public const string ExpandSubscription = "In order to use the program without interruption, it is necessary to extend the subscription.";
    public const string PaySubsciptionInAdvance = "It is recommended to pay the monthly subscription amount in advance.";
    public const string CreatePayOrder = "Create Payment order";
    public const string GetRekvizits = "Get payment details";
    public const string Remain = "left";
    public const string ExpirationDate = "Expiration date";
    public const string RenewalAmount = "Renewal amount";

    public const string WithdrawnFromAccountingHMK              = "Հաշվառումից հանված ՀՄԿ";
    public const string DramWordSmallLetter                     = "dram";
    public const string ShowAlsoClosed                          = "Show also closed";
    public const string SyncState = "Synchronize state";
    public const string DealType = "Deal type";
    public const string DealTypes = "Deal types";
    public const string DealTypeName = "Deal type name";
    public const string PINIsIncorrect                          = "PIN code is incorrect, try again.";
    public const string ConfirmPINCode                          = "Confirm PIN code";
    public const string PINCodesNotMatched                      = "PIN codes are not the same";
    public const string ChangePinCode                           = "Change PIN code";
    public const string OldPINCode                              = "Old PIN code";
    public const string NewPINCode                              = "New PIN code";
    public const string IsNotNumeric = "Entered value is not numerical";
    public const string DocumentIsNotSynchronizedSuccessfully   = "An error occurred while sending the document";
    public const string PaymentDetails                          = "Data for transfer";
    public const string ExpolorerTag                      = "To open the explorer, click this link or press the CTRL+F11 key combination.";
    public const string HomePanelTag                      = "To open the home page, click this link or press the F11 key.";
    /// <summary>
    /// Three quoted placeholders for a field name, its old value and its new value, joined by a
    /// literal "-&gt;". String.Format(FieldEdited, "Price", 10, 12) gives ("Price", "10" -&gt;
    /// "12"), with the surrounding parentheses from the literal.
    /// </summary>
    public const string FieldEdited                             = "(\"{0}\", \"{1}\" -> \"{2}\")";
    /// <summary>
    /// {0} is the list name in quotes.
    /// </summary>
    public const string ListEdited                              = "\"{0}\" list has been edited";
    public const string EmployeeName                        = "Employee name";
    public const string Desktop                                 = "Desktop";
    public const string Desktop7                                = "Desktop (7)";
    public const string PercentSymbol                                = "%";
    public const string ImportedFromOfflineMode                 = "Imported from offline";
    public const string OfflineECRChecksJournal                 = "ECR checks journal (Offline)";
    /// <summary>
    /// Four arguments: column {0}, table {1}, and two row numbers {2} and {3}.
    /// String.Format(ColNumRepeatedInTable, "Code", "Items", 3, 7) yields: "Code" column value
    /// repeated in "Items" table, rows 3, 7.
    /// </summary>
    public const string ColNumRepeatedInTable = "\"{0}\" column value repeated in \"{1}\" table, rows {2}, {3}";
    /// <summary>
    /// {0} is the grid name and {1} and {2} the two row numbers.
    /// </summary>
    public const string RowsRepeatedInGrid = "There are repeated rows in \"{0}\" grid. Rows {1} and {2}";
    public const string SendSelected                       = "Send selected";
    public const string SumNCC                        = "Sum in AMD";
    public const string AutoSaved                               = "AutoSaved";
    public const string Sent                                    = "Sent";
    public const string RefreshCPACodes                             = "CPA classifiers update";

    public const string AutoSave                   = "Autosave";
    public const string AutoSaveInterval           = "second";
    /// <summary>
    /// {0} is the caption and {1} the key combination inside parentheses.
    /// String.Format(CaptionWithHotKey, "Save", "Ctrl+S") gives "Save (Ctrl+S)".
    /// </summary>
    public const string CaptionWithHotKey          = "{0} ({1})";
    public const string ContractDay                = "day";
    public const string SpecialTaxSystem           = "Special taxation system";
    public const string ExcludedFromVAT = "Not subject to VAT";
    public const string ExportEAEUAir = "Export by EEA air transport";
    public const string VatExempt = "VAT exempt";
    public const string VatExport = "Export";
    public const string VatZeroRate = "Taxable at 0% VAT rate";
    public const string VatNonPayers = "Non-VAT taxpayers";
    public const string Online                     = "Online";
    public const string Offline                    = "Offline";
    /// <summary>
    /// {0} is the user and {1} the path, both quoted. NoAccessToPathWithoutName drops only the path
    /// and still expects the user as {0}.
    /// </summary>
    public const string NoAccessToPath            = "\"{0}\" user has no access to \"{1}\" path";
    /// <summary>
    /// {0} is the path in quotes. IncorrectFileDirectoryPathWithoutName is the placeholder-free
    /// form.
    /// </summary>
    public const string IncorrectFileDirectoryPath  = "\"{0}\" file directory path is incorrect or not supported";
    public const string IncorrectFileDirectoryPathWithoutName  = "File directory path is incorrect or not supported";
    public const string NoAccessToPathWithoutName = "\"{0}\" user has no access to path";
    public const string FileDoesNotExistWithoutName             = "File does not exist.";
    public const string InvalidState                            = "Invalid state";
    public const string CloudServicesUnavailable                   = "Cloud services are unavailable";
    public const string AdditionalCaption = "Additional caption";
    /// <summary>
    /// {1} is the child document kind and {0} the base document number, printed in reverse of
    /// argument order.
    /// </summary>
    public const string DocHasChildDoc                            = "There is a \"{1}\" document based on document by \"{0}\" number";
    public const string ECRMacAddress               = "ECR MAC address";
    public const string FindingDevices                              = "Device identification";
    public const string MacAddress                         = "MAC address";
    public const string SearchECR                                   = "Find ECR";
    public const string UpdateIP                         = "Update IP";
    public const string NoOpenTransaction = "There is no active transaction";
    public const string InB2B = "in b2b";
    public const string InDB = "in DB";
    public const string ProductsCheckWithB2B                        = "b2b.quatavik: Products inspection";
    public const string CurrExChngBase                     = "at";
    public const string OnlineReportsTemplates                      = "Online reports templates";
    public const string PriceChangeInformation      = "NOTICE: The current price list is changing from 01/07/25.";
    public const string ExpectedContractPriceTrade  = "The monthly subscription fee will be 12,900 AMD,\r\ncost of each additional license is 5 000 AMD.";
    public const string ExpectedContractPriceStore  = "The monthly subscription fee will be 7,000 AMD.";
    public const string More                        = "More";

    public const string MerchantAccountNotExist = "There are no merchants for the specified account.";

    /// <summary>
    /// {0} is the list name in quotes.
    /// </summary>
    public const string NamedListHasErrors = "There are errors in \"{0}\" list";
    public const string SelectFolder = "Select folder";
    public const string TaxInvoice = "Tax invoice";

    public const string PrecisionDigitsCount = "Price precision digits count";
    public const string SupplyDatePeriod                           = "Delivery period";
    public const string SupplyDatePeriodBegin                      = "Delivery period begin";
    public const string SupplyDatePeriodEnd                        = "Delivery period end";
    public const string SubmissionDatePeriodBegin                  = "Issued date begin";
    public const string SubmissionDatePeriod                       = "Issued period";
    public const string SubmissionDatePeriodEnd                    = "Issued date end";
    public const string Types                                      = "Type";

    /// <summary>
    /// The \r\n splits the recommendation across two lines, after the word "exporting".
    /// </summary>
    public const string XMLExportBanErrorMessage = "For convenience and security, it is recommended to use a direct connection to the AS-InternetBank system instead of exporting \r\nand importing payments via a file (txt, xml, csv).";
    public const string AllowPaymentsXmlExport = "Allow XML export of payments";


    /// <summary>
    /// {0} is the minimum version, inserted bare.
    /// </summary>
    public const string SQLServerVersionMustNotBeLessThan = "The version of SQL server must not be less than {0}";

    /// <summary>
    /// {0} is the object name in quotes. DontHavePermissionToExecuteData uses the same wording as
    /// DontHavePermissionToViewPO.
    /// </summary>
    public const string DontHavePermissionToViewEditPO = "You don't have permission to view / edit \"{0}\"";
    public const string DontHavePermissionToExecuteData      = "You don't have permission to view \"{0}\"";
    public const string AccType = "Invoice type";
    public const string ShowCorrectionDocSummsAsNegatives = "Show correction invoices amount as negative";
    public const string Bank_Demo777 = "Karbi Bank";
    public const string Bank_Demo888 = "Hatis Bank";
    public const string ShowSynthAccRemains = "Show synthetic account remains";
    /// <summary>
    /// Three placeholders: a caption, then a start and an end joined by " - ".
    /// String.Format(CaptionInPeriod, "Sales", "01/01/2024", "31/01/2024") gives "Sales 01/01/2024
    /// - 31/01/2024".
    /// </summary>
    public const string CaptionInPeriod = "{0} {1} - {2}";
    public const string XMLExportNotSupported                      = "No XML export intended";
    public const string InternetBanking                            = "InternetBanking";

    public const string DifferentPrivilegeOutlook                  = "Outlook failed to load, probably because the program and Outlook are opened with different elevations.";
    /// <summary>
    /// {0} is the bank name, placed before "Bank".
    /// </summary>
    public const string ConnectionToIBanks                         = "AS-InternetBank. Connection with {0} Bank";
    public const string IBConnectionNotAvailable                   = "AS-Internet Bank. No connection";

    public const string CBInvalidDocPasses                         = "Wrong document";
    public const string ValidDbCrCurrs                       = "Debit and Credit currencies do not match";

    public const string LegalStatuses = "Legal statuses";
    public const string LegalEntity  = "Legal Entity";
    public const string FizPerson    = "Natural Person";
    public const string PrivateEntity  = "Private Entrepreneur";

    public const string Residency        = "Residence";
    public const string Resident         = "Resident";
    public const string NotResident      = "Non-Resident";

    public const string IDDocTypes                                 = "ID document types";
    public const string DeathCertificate                           = "";

    public const string DeviceModel                  = "Device model";
    public const string OperatingSystem              = "Operating system";
    public const string CancelPayment                = "Cancel";
    public const string SignPayment                  = "Sign";
    public const string ChooseBank                   = "Select bank";

    public const string DirectlyAccessibleBanks              = "Direct work from AS systems is possible with the following banks:";
    public const string IBInfoMessage = "From the AS system, it is possible to work simultaneously with different banks․";
    public const string InternetBankProviderBanks            = "Banks providing AS-InternetBank";
    public const string DirectBankingFromQuataVik             = "Work with your bank directly from the AS system";
    public const string PayOrderExport                       = "Payment order export";
    public const string WGPaymentExport                      = "Export of salary payments";

    public const string ViewStatementsAndBalances            = "Online view of statements and balances";
    public const string ImportAndProcessTransactions         = "Import statement and automatic processing of transactions";
    /// <summary>
    /// {0} is the bank name, placed before "bank".
    /// </summary>
    public const string IntegrationWithBankIsNotAvailable    = "Integration with {0} bank is not possible at the moment.";
    /// <summary>
    /// The \r\n puts "statements directly..." on a second line.
    /// </summary>
    public const string ManageBankTransactionsDirectlyFromQuataVik = "You can export and sign transfers, as well as import\r\nstatements directly from the AS-Accountant system.";
    public const string ShowOnlineLicenses = "View online licenses";
    public const string PayDocCantBeCanceled                 = "Document cannot be canceled";
    public const string PayDocsCantBeRemoved                 = "Documents cannot be deleted";
    public const string PayDocCantBeRemoved                  = "Document cannot be deleted";
    public const string DocumentAlreadySentToBank            = "The document has been sent to the bank. Do You want to continue? ";
    public const string SendToBank                           = "Send to bank";

    public const string IBConnected                          = "Connected";
    public const string IBDisconnected                       = "Disconnected";
    public const string EInvoicingError                      = "e-invoicing error: ";
    public const string RemovedFromBank                      = "Removed from bank";
    public const string ExportXMLPassPayToIBankFormat        = "Export to XML in Internet Bank’s format with passport data";
    public const string ReconciliationAccountsForPartners    = "Mutual settlement accounts - Partner";
    public const string CodeName         = "Code/Name";
    public const string CommissionMemberName1              = "Committee member name 1";
    public const string CommissionMemberName2              = "Committee member name 2";
    public const string CommissionMemberPosition1          = "Committee member position 1";
    public const string CommissionMemberPosition2          = "Committee member position 2";
    public const string CurrPrice                          = "Price in currency";
    public const string EndRemInWords                      = "Closing balance in words";
    public const string EndRemInWordsCurr                  = "Closing balance in currency in words";
    public const string StartRemInWords                    = "Initial balance in words";
    public const string StartRemInWordsCurr  = "Initial balance in currency in words";
    public const string TotalSumCurrVAT                    = "Total Amount (VAT) in currency";
    public const string TotalSumCurrWithVAT                = "Total Amount with VAT in currency";
    public const string TotalSumVAT                        = "Total Amount (VAT)";
    public const string TotalSumWithVAT                    = "Total Amount with VAT";
    public const string VarianceSummInWords                = "Variance in words";
    public const string VarianceSummInWordsCurr            = "Variance in currency in words";
    public const string OfflineDocsSending = "Sending offline documents";
    public const string OfflineDocumentsKeepDaysCount = "Offline document retention period (days)";

    public const string WorkCompletedSuccess = "The work completed successfully";
    public const string WorkCompletedWithErrors = "Work completed.\r\nErrors:";

    public const string Requiredx32VersionOfProgram = "A 32-bit version of the program is required.";
    public const string CheckMode  = "Check method";
    public const string CheckOnlyAsking  = "Warn";
    /// <summary>
    /// The placeholder touches "check" with no space, so the argument must end with its own space.
    /// An empty argument gives "e-invoicing export classifier check level"; an argument of "strict
    /// " gives "...classifier strict check level".
    /// </summary>
    public const string EInvoicingClassifierCheckLevel  = "e-invoicing export classifier {0}check level";
    public const string NoCheck  = "Do not check";
    public const string StrictCheck  = "Check strictly";

    public const string SettlAccountNotExist                       = "Incorrect settlement account";

    public const string MarksCount                                 = "Number of marks";

    public const string VerificationNumber  = "Verification number";
    /// <summary>
    /// {0} is the parameter name in quotes.
    /// </summary>
    public const string ParamValuesByUsers = "\"{0}\" parameter values by users";
    public const string DefaultValue = "Default value";
    public const string ChangeAffectAfterNextRun = "Change will affect after next program run!";
    public const string TreeDef = "Accessory directory";
    public const string FinMobile = "FinMobile";
    /// <summary>
    /// {0} is the old version and {1} the new one. String.Format(VersionChangeFromXToY, "9.1",
    /// "9.2") gives "Version change from 9.1 to 9.2".
    /// </summary>
    public const string VersionChangeFromXToY = "Version change from {0} to {1}";

    public const string WrongPrintTemplate = "\"{0}\" փաստաթղթի \"{1}\" տպելու ձևանմուշը բացակայում է համակարգում";
    public const string NameEn = "Name (english)";
    public const string UnboundColumns                              = "Calculated columns";
    public const string WorkWithUnboundColumns                      = "Work with calculated columns";
    public const string ShowPosition                                = "Display position (after the specified column)";
    public const string NumberWord                                  = "Number";
    public const string Boolean                                     = "Boolean (yes/no)";
    public const string String                                      = "String";
    public const string UnboundColumn                               = "Calculated column";
    public const string DateTime                                    = "Date";
    public const string Names                                       = "Names";
    public const string DateTimeWithHours                           = "Date (with time)";
    public const string External                                    = "External";
    public const string Internal                                    = "Internal";
    /// <summary>
    /// A short literal marker with no placeholder. Because it is plain text, any cell that shows it
    /// cannot be told apart from a cell whose real value is the same four characters.
    /// </summary>
    public const string UnboundErrorObjectValue                     = "#Err";
    /// <summary>
    /// Two placeholders joined by " - ". String.Format(ColumnNameWithParts, "Qty", "Total") gives
    /// "Qty - Total".
    /// </summary>
    public const string ColumnNameWithParts  = "{0} - {1}";
    public const string PerformՕperationQuestion  = "Perform operation \"{0}\" ?";
    /// <summary>
    /// {0} is the tax code in quotes at the end of the question.
    /// </summary>
    public const string DisconnectEInvoicingSystem                  = "Disconnect e-invoicing system ? Tax code - \"{0}\"";
    /// <summary>
    /// {0} is the column name in quotes.
    /// </summary>
    public const string ColumnNotFound                                 = "Grouping column \"{0}\" is not displayed.";
	
    public const string ScanQRAandInstallMobileApp = "Scan the QR code and install the mobile app.";
    public const string Archive = "Archive";
    public const string ArchivationFirstDBName = "First database name";
    public const string ArchivationFirstDBComment = "First database comment";
    public const string ArchivationSecondDBComment = "Second database’s comment";
    public const string ArchivationSecondDBName = "Second database’s name";
    public const string ArchivationResults = "Archivation results";
    public const string ArchivationStart = "Archivation start";
    public const string ArchivationSuccessful = "Archivation successfully completed";
    /// <summary>
    /// {0} is the database name in quotes.
    /// </summary>
    public const string ArchivationDBCreation = "Creating database \"{0}\"";
    public const string CreateFirstDb = "Create first DB";
    public const string CreateSecondDb = "Create second DB";
    public const string MarkingStatus = "Marking status";
    public const string OldBackUpMode = "Old (to restore previously created copies)";
    public const string NewBackUpMode = "New (for creating and restoring copies)";
    /// <summary>
    /// {0} is the size limit, placed before "MB".
    /// </summary>
    public const string DatabaseSizeLimitInDemo                        = "Database size should be less then {0} MB in Demo version.";
    public const string DemoTimeExpired                                = "Demo version time expired";
    public const string InconsistencyInTotal                           = "Inconsistency in Total amounts";
    public const string Directory                                      = "Directory";
    public const string IsRequired                                     = "Is required";
    public const string TaxRegime                                      = "Tax regime";
    public const string TaxRegimeStart                                 = "Tax regime start date";
    public const string FinalUse                                       = "Final use";
    public const string EInvoicingCancelled                = "Cancelled";
    public const string EInvoicingCancelledAccDocs         = "Cancelled accounting documents";
    public const string EInvoicingCancelledInvoices        = "Cancelled tax invoices";
    public const string CancelledDate                      = "Date of confirmation/rejection of cancellation";
    public const string CanceleApproveDate                 = "Cancellation date";
    public const string NewForAddedFeature                     = "new";
    public const string UpdatedFeature                     = "updated";
    public const string TaxDocType                         = "Tax document type";
    public const string TaxDocTypes                        = "Tax document types";
    public const string ASWarningWindow                    = "Warnings";
    public const string MarkingsAreExportedDirectConnection = "Markings are exported through direct connection";
    public const string MarkingsAreExportedXML = "Markings are exported through XML";
    public const string DBSize                             = "Database size (MB)";
    public const string ApiKeys = "REST API Keys";
    public const string ApiKey = "API Key";
    /// <summary>
    /// The \r\n starts a second line with the instruction to copy the key before closing.
    /// </summary>
    public const string MessageForAPIConnection = "To connect to the API, you need to send the following API Key to the external application.\r\nThis API Key will only be shown once. Please copy and save it before closing the window.";
    public const string GenerateNewApiKey = "Generate a new API Key";
    public const string Integrations = "Integrations";
    public const string OperationNotSucceededTryAgain = "The operation failed. Please try again later.";
    public const string ViewNodes                                 = "View rows";
    public const string NodeCaptionId                             = "Node's caption's Id";
    public const string CaptionId                                 = "Caption's Id";
    public const string CodeCaptionId                             = "Node's code's caption's Id";
    public const string SpecFieldCaptionId                        = "Additional field caption's Id";
    /// <summary>
    /// Starts with a space. {0} is the name of the earlier value, in quotes.
    /// </summary>
    public const string NewValueMustBeGreaterThanOld  = " Value must not be smaller than the previous \"{0}\" value.";

    /// <summary>
    /// Organisation status words, a second set alongside the Partnerb2bStatus members further up,
    /// whose wording differs (for example "Dissolved" here against "Liquidated" there).
    /// </summary>
    public const string NewRegistered = "New registered";
    public const string Active = "Active";
    public const string Bankrupt = "Bankrupt";
    public const string Dissolved = "Dissolved";
    public const string Died = "Died";
    public const string IncorrectlyProvided = "Incorrectly provided";
    public const string DissolvedMerged = "Dissolved merged";
    public const string DissolvedUnited = "Dissolved united";
    public const string TimedSuspended = "Timed suspended";
    public const string DissolvedProcess = "Dissolved process";
    public const string ExtractedFromAccounting = "Extracted from accounting";
    public const string InRiskOfBankruptcy = "In risk of bankruptcy";
    public const string MobileLimit                      = "Mobile devices limit";
    public const string Extension = "Extension";
    public const string Pages = "Pages";
    public const string Groups = "Groups";
    public const string Fields = "Fields";

    public const string IsCollapsible = "Is collapsible";
    public const string IsClosed = "Is closed";
    public const string EditAttributes = "Edit attributes";
    public const string HorizontalAlignment = "Horizontal alignment";
    public const string ShowInMobile = "Show in mobile";
    public const string FieldTypes = "Field types";
    /// <summary>
    /// {0} is the type name. String.Format(EditFieldTypeAttributes, "Date") gives "Edit Date type's
    /// attributes".
    /// </summary>
    public const string EditFieldTypeAttributes = "Edit {0} type's attributes";
    public const string SaveValueOnCopy = "Copy value";
    public const string ValidatorName = "Validator's name";
    public const string UseLongDate = "Use long date";
    public const string Length = "Length";
    public const string AllowNegativeNumbers = "Allow negative numbers";
    public const string UseCurrencyFormat = "Use currency format";
    public const string ShowInLeftSide = "Show in left side";
    public const string AddTrailingSpaces = "Add Trailing Spaces";
    public const string ShowSeconds = "Show Seconds";
    public const string TreeName = "Tree's name";
    public const string OnlyLeafs = "Only leafs";
    public const string AllowAdditionButtons = "Allow Addition Buttons";
    public const string DocumentExtension = "Document's extension";
    public const string UserResources = "User's text resources";
    public const string UserResource = "User's text resource";
    public const string NameArm = "Name (armenian)";
    public const string ResourcesCaption = "Resources";
    public const string MustRelogin = "You need to log in to the app again";
    public const string DropDownTypes = "Drop downs' types";
    public const string DropDownComment = "Drop down comment";
    public const string MultiSelectDropDown = "Multi select drop down";
    public const string FileDialog = "File's dialog";
    /// <summary>
    /// {0} is the table list or count, inserted before "tables".
    /// </summary>
    public const string GridHasRowsWithEmptyCode = "There are rows with empty code value in {0} tables";
    public const string HideCaption = "Hide caption";
    public const string StoreValue = "Save value";
    /// <summary>
    /// {0} is the table, {1} the code and {2} the row, printed in the order row, code, table.
    /// String.Format(DocExtensionFieldTypeNotConfigured, "Fields", "F1", 3) yields: The properties
    /// of the "Type" column in row 3 with code F1 in table Fields are not populated.
    /// </summary>
    public const string DocExtensionFieldTypeNotConfigured = "The properties of the \"Type\" column in row {2} with code {1} in table {0} are not populated.";
    /// <summary>
    /// Five arguments, printed in the order {4}, {2}, {3}, {1}, {0}: value, row, column, source
    /// table, then target table. String.Format(ValueNotExistsInGrid, "Groups", "Fields", 3,
    /// "Group", "G9") yields: The specified value G9 in row 3 of column Group of table Fields does
    /// not exist in table Groups.
    /// </summary>
    public const string ValueNotExistsInGrid = "The specified value {4} in row {2} of column {3} of table {1} does not exist in table {0}.";
    public const string DeleteExtension = "Delete extension";
    public const string DocumentDoesNotHaveEMarks = "The list of exported markings is empty";
    public const string EMarkCodesExported = "Markings are exported";
    public const string ExportEMarkCodes = "Export marking code";
    /// <summary>
    /// {0} is the error count. String.Format(ErrorsCount, 2) gives "Errors count 2".
    /// </summary>
    public const string ErrorsCount = "Errors count {0}";

    public const string CheckFrequencyInSeconds = "Check frequency in seconds";
    public const string EditUserDefinedFields = "Edit additional fields";
    public const string CreateUserDefinedFields = "Create additional fields";
    public const string OptionsDevices = "Devices";
    public const string EMarksExportAsXML = "XML export of marking codes";
    public const string EMarksExportToEInvoicing = "Exporting marking codes to a tax system";
    public const string DocNotFoundInEInvoicing = "The document was not found in the e-invoicing system";

    public const string ScannerOptions = "Scanner options";
    public const string RefreshBanks                     = "Bank directory update";
    public const string DialogValuesGroups = "Dialog's values' groups";
    public const string DialogValuesGroup = "Dialog's values' group";
    public const string DialogName = "Dialog's name";
    public const string ValuesGroupName = "Values' group's name";
    /// <summary>
    /// {0} is the barcode, inserted bare at the end.
    /// </summary>
    public const string ErrBarCodeNotExist                             = "Product does not exist with {0} bar code";
    public const string SearchByBarcode = "Search by barcode";
    public const string SearchByBarCodeShort = "Find BarCode";
    /// <summary>
    /// The run of spaces before F2 is part of the value, padding the shortcut hint away from the
    /// caption inside one string. The visible alignment depends on the font it is drawn in.
    /// </summary>
    public const string SearchByBarcodeContextMenu = "Search by barcode                                   F2";
    public const string ExceptSelectedUsers = "Except selected users";
    public const string ClassifierCheckLevel = "e-invoicing export classifier";
    public const string ConfExtDel = "Confirm deleting extension";
    public const string DocumentExtensionExist = "For selected document extension already exists";
    public const string InvalidBackup = "The selected backup does not match the current system";

    public const string ClosingProperty = "Closing property";
    /// <summary>
    /// Same argument layout as ElemWithCodeNotExists: {0} is the code and {1} the object kind,
    /// printed kind first.
    /// </summary>
    public const string ElemWithCodeAlreadyExists = "\"{1}\" with \"{0}\" code already exists.";
    public const string ViewToXML = "View to xml";
    public const string DirectoryExtension = "Directory's extension";
    public const string DirectoryExtensionExist = "For selected directory extension already exists";
    public const string DirectoriesExtensions = "Directories extensions";
    public const string SystemFields = "System fields";
    public const string DirectoryCaptionId = "Directory caption id";
    public const string EditingWindowCaptionId = "Editing window caption id";
    public const string ParentGroup = "Parent group";
    public const string IsNotConnected = "Is not connected";
    public const string InternetBankNewProtocol = "InternetBanking (new)";
    public const string BankConnectionModes = "Bank connection method";
    public const string ConnectionMode = "Connection method";
    /// <summary>
    /// {0} is the field name in quotes.
    /// </summary>
    public const string FieldNotExistInDirectory = "\"{0}\" field doesn't exist in the directory";
    public const string ClosedDescription = "Closed directories does not shown in drop downs";
    public const string ExecutionProcessInside = "Execution process";
    public const string ClosedNotShowInDropDown = "Closed (Not show in drop downs)";
    public const string SelectedLinesHaveDifferentDocTypes                 = "Selected rows’ document types are different.";
    public const string InternetBankWithoutAS = "InternetBank";
    /// <summary>
    /// {0} is the bank name in quotes.
    /// </summary>
    public const string IBConnectionModeNotSpecified = "The connection method for the bank \"{0}\" is not specified.";
    public const string PublicApi                                          = "Public API";
    public const string QuataVikIntegration                                 = "QuataVik Integration API";
    public const string ImportMethods                                      = "Import methods";
    /// <summary>
    /// {0} is the version in quotes. The \r\n puts the second sentence on its own line.
    /// </summary>
    public const string DbVersOldNeedOldUI                                 = "Database version \"{0}\" is old.\r\nNeed old UI version for login";
    public const string LoginNotAllowedInBeta                              = "Login not allowed with beta files";
    public const string IsOpened = "Is opened";
    public const string Loading                                            = "Loading...";
    public const string Checks                                             = "Checks";
    public const string OtherPayment = "Other payment";
    public const string ConfirmDocumentDelete                              = "Confirm deleting of document(s)";
    /// <summary>
    /// {0} is the field name in quotes. The \r\n puts the confirmation question on its own line.
    /// </summary>
    public const string ConfUDFieldDeleteDelete  = "Confirm deleting \"{0}\" additional field. Field values will be lost permanently.\r\nDo you want to continue?";
    public const string SpecFields = "Additional fields";
    public const string UDFieldsCreationExplantation =  "Can create additional fields";
    public const string FieldMustBeEmpty                                   = "\"{0}\" field must be empty.";
    public const string UDFieldsChangeInfo                                 = "Close and reopen program to correctly apply additional fields changes";
    public const string EditedFeature                                      = "Modified";
    public const string AutoBackupOptions                                  = "Autobackup options";
    public const string Periodicity                                        = "Periodicity";
    public const string Daily                                              = "Daily";
    public const string PeriodicityMonthly                                 = "Monthly";
    public const string Annual                                             = "Annual";
    public const string DayMonthFormat  = "day/month";
    public const string CountOfLastCopies                                  = "Count of last copies";
    public const string BackupOnExistedLogin                               = "Create backup it there was a login";
    public const string RestoreDefaultValues                               = "Restore default values";
    /// <summary>
    /// {0} is the number of copies kept. String.Format(DailyBackupsDescription, 7) gives "7 daily".
    /// </summary>
    public const string DailyBackupsDescription                            = "{0} daily";
    /// <summary>
    /// {0} is the number of copies and {1} the day of the month.
    /// String.Format(MonthlyBackupsDescription, 3, 1) gives "3 monthly, created on the 1 day of the
    /// month"; no ordinal suffix is added.
    /// </summary>
    public const string MonthlyBackupsDescription                          = "{0} monthly, created on the {1} day of the month";
    /// <summary>
    /// {0} is the copy count, {2} the day and {1} the month. The day comes before the month in the
    /// sentence but after it in the argument list. String.Format(AnnualBackupsDescription, 2, 12,
    /// 31) gives "2 annual, create on the 31 day of the 12 month".
    /// </summary>
    public const string AnnualBackupsDescription                           = "{0} annual, create on the {2} day of the {1} month";
    public const string CreateOnExistedLoginDescription                    = "create backups only on the days when users logged in system";
    /// <summary>
    /// {0} is the database count. The \r\n puts "Showing default values" on a second line.
    /// </summary>
    public const string DifferentBackupPolicies                            = "The change will affect selected {0} databases.\r\nShowing default values";
    public const string ShowAutoBackupOptions                              = "Show autobackup options";
    public const string AdminHaveAccessForWork                             = "Only administrator has permission to do this work";

    /// <summary>
    /// {0} is the program name in quotes. The rest of the message is fixed.
    /// </summary>
    public const string CloseOtherRunningApplications = "More than one instance of the \"{0}\" program is open. Before installing the update, you must close the remaining instances.";
    public const string LegalEntityPE = "Legal Entity / PE";
}
