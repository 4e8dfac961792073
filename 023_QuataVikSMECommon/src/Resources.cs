/*
 * Supplies the library's user-facing texts. Each one is a static string property whose getter
 * picks Armenian, Russian or English at the moment it is read. Every getter tests
 * LanguageService.IsArmenian first, then LanguageService.IsRussian, and falls back to English when
 * neither is true. Nothing is cached, so reading a property after the language changes returns the
 * new text, while a string stored earlier stays in its old language. The texts are plain captions,
 * month names for dates, number words and separators for spelling amounts, and message patterns
 * with {0} or {1} placeholders.
 */
#pragma warning disable

using System.Resources;

namespace QuataVik.SME.Common
{
	/// <summary>
	/// Ресурсы глобального класса.
	/// </summary>
	public static partial class Resources
	{
		/// <summary>
		/// A plain caption. Like every property here, it has a getter only and no backing field, so
		/// its text cannot be assigned at run time; it can only be chosen by the current language
		/// flags.
		/// </summary>
		public static string Authentication
		{
			get
			{
				// The order of the checks decides the result. Armenian is tested before Russian,
				// so if both flags are true the Armenian text is returned. When neither flag is
				// true, for example with any other language setting, the English text is returned.
				if (LanguageService.IsArmenian)
					return "Նույնականացում";
				else
					if (LanguageService.IsRussian)
						return "Идентификация";
					else
						return "Authentication";
			}
		}
		/// <summary>
		/// The singular caption for one database. The plural form is the separate Databases
		/// property further down.
		/// </summary>
		public static string Database
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Տվյալների պահոց";
				else
					if (LanguageService.IsRussian)
						return "База данных";
					else
						return "Database";
			}
		}
		/// <summary>
		/// A caption with no placeholder or punctuation, so it can be placed next to other text
		/// without trimming.
		/// </summary>
		public static string Details
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Մանրամասն";
				else
					if (LanguageService.IsRussian)
						return "Подробно";
					else
						return "Details";
			}
		}
		/// <summary>
		/// The three-letter month abbreviations start here, numbered 01 to 12 in calendar order. A
		/// month number m matches the property whose two-digit suffix equals m; for example March
		/// (m = 3) is DtocShortString03.
		/// </summary>
		public static string DtocShortString01
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "հնվ";
				else
					if (LanguageService.IsRussian)
						return "янв";
					else
						return "Jan";
			}
		}
		public static string DtocShortString02
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "փտր";
				else
					if (LanguageService.IsRussian)
						return "фев";
					else
						return "Feb";
			}
		}
		public static string DtocShortString03
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "մրտ";
				else
					if (LanguageService.IsRussian)
						return "мар";
					else
						return "Mar";
			}
		}
		public static string DtocShortString04
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "ապր";
				else
					if (LanguageService.IsRussian)
						return "апр";
					else
						return "Apr";
			}
		}
		public static string DtocShortString05
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "մյս";
				else
					if (LanguageService.IsRussian)
						return "май";
					else
						return "May";
			}
		}
		public static string DtocShortString06
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "հնս";
				else
					if (LanguageService.IsRussian)
						return "июн";
					else
						return "Jun";
			}
		}
		public static string DtocShortString07
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "հլս";
				else
					if (LanguageService.IsRussian)
						return "июл";
					else
						return "Jul";
			}
		}
		public static string DtocShortString08
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "օգս";
				else
					if (LanguageService.IsRussian)
						return "авг";
					else
						return "Aug";
			}
		}
		public static string DtocShortString09
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "սպտ";
				else
					if (LanguageService.IsRussian)
						return "сен";
					else
						return "Sep";
			}
		}
		public static string DtocShortString10
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "հկտ";
				else
					if (LanguageService.IsRussian)
						return "окт";
					else
						return "Oct";
			}
		}
		public static string DtocShortString11
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "նմբ";
				else
					if (LanguageService.IsRussian)
						return "ноя";
					else
						return "Nov";
			}
		}
		public static string DtocShortString12
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "դկտ";
				else
					if (LanguageService.IsRussian)
						return "дек";
					else
						return "Dec";
			}
		}
		/// <summary>
		/// The full month names, again numbered 01 to 12. The Armenian and Russian texts use the
		/// form that follows a day number in a date, while English uses the plain name, so these
		/// suit a day-month phrase more than a standalone month heading.
		/// </summary>
		public static string DtocString01
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "հունվարի";
				else
					if (LanguageService.IsRussian)
						return "января";
					else
						return "January";
			}
		}
		public static string DtocString02
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "փետրվարի";
				else
					if (LanguageService.IsRussian)
						return "февраля";
					else
						return "February";
			}
		}
		public static string DtocString03
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "մարտի";
				else
					if (LanguageService.IsRussian)
						return "марта";
					else
						return "March";
			}
		}
		public static string DtocString04
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "ապրիլի";
				else
					if (LanguageService.IsRussian)
						return "апреля";
					else
						return "April";
			}
		}
		/// <summary>
		/// For May, the English full name equals the English short form in DtocShortString05, but
		/// the Armenian and Russian texts differ between the two properties.
		/// </summary>
		public static string DtocString05
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "մայիսի";
				else
					if (LanguageService.IsRussian)
						return "мая";
					else
						return "May";
			}
		}
		public static string DtocString06
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "հունիսի";
				else
					if (LanguageService.IsRussian)
						return "июня";
					else
						return "June";
			}
		}
		public static string DtocString07
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "հուլիսի";
				else
					if (LanguageService.IsRussian)
						return "июля";
					else
						return "July";
			}
		}
		public static string DtocString08
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "օգոստոսի";
				else
					if (LanguageService.IsRussian)
						return "августа";
					else
						return "August";
			}
		}
		public static string DtocString09
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "սեպտեմբերի";
				else
					if (LanguageService.IsRussian)
						return "сентября";
					else
						return "September";
			}
		}
		public static string DtocString10
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "հոկտեմբերի";
				else
					if (LanguageService.IsRussian)
						return "октября";
					else
						return "October";
			}
		}
		public static string DtocString11
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "նոյեմբերի";
				else
					if (LanguageService.IsRussian)
						return "ноября";
					else
						return "November";
			}
		}
		public static string DtocString12
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "դեկտեմբերի";
				else
					if (LanguageService.IsRussian)
						return "декабря";
					else
						return "December";
			}
		}
		/// <summary>
		/// A single word with no placeholder or closing punctuation, unlike the full-sentence error
		/// texts further down.
		/// </summary>
		public static string ErrorWord
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Սխալ";
				else
					if (LanguageService.IsRussian)
						return "Ошибка";
					else
						return "Error";
			}
		}
		/// <summary>
		/// A generic empty-field message with no slot for the field's name. A message that names
		/// the field cannot be built from this string alone.
		/// </summary>
		public static string FieldIsEmptyWithoutName
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Դաշտի արժեքը դատարկ է";
				else
					if (LanguageService.IsRussian)
						return "Поле не заполнено";
					else
						return "Field is empty";
			}
		}
		/// <summary>
		/// A one-word caption; like the other captions, the English branch is the fallback for
		/// every language other than Armenian or Russian.
		/// </summary>
		public static string Home
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Գլխավոր";
				else
					if (LanguageService.IsRussian)
						return "Главная";
					else
						return "Home";
			}
		}
		/// <summary>
		/// The punctuation differs by language. The Armenian text ends with the Armenian full stop
		/// and a trailing space, the Russian text has no ending mark, and the English text ends
		/// with a period. Any text appended after it is separated by a space only in Armenian.
		/// </summary>
		public static string ParserErr
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Նկարագրությունը սխալ է: ";
				else
					if (LanguageService.IsRussian)
						return "Неверное описание";
					else
						return "Invalid description.";
			}
		}
		/// <summary>
		/// The caption for a password field. Password-related messages are separate properties:
		/// SQLPasswordValidationFailed, IncorrectOldPassword, PasswordIsIncorrect and
		/// PasswordNotConfirmed.
		/// </summary>
		public static string Password
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Գաղտնաբառ";
				else
					if (LanguageService.IsRussian)
						return "Пароль";
					else
						return "Password";
			}
		}
		/// <summary>
		/// A bare verb. SaveValuesTooltip below repeats the same verb with its key combination
		/// added.
		/// </summary>
		public static string Save
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Հիշել";
				else
					if (LanguageService.IsRussian)
						return "Сохранить";
					else
						return "Save";
			}
		}
		public static string Send
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ուղարկել";
				else
					if (LanguageService.IsRussian)
						return "Отправить";
					else
						return "Send";
			}
		}
		/// <summary>
		/// The English text reads 'Database server', while the Armenian and Russian texts are the
		/// single word for server, so the three wordings are not word-for-word equal.
		/// </summary>
		public static string Server
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Սերվեր";
				else
					if (LanguageService.IsRussian)
						return "Сервер";
					else
						return "Database server";
			}
		}
		/// <summary>
		/// The name SQL Server stays untranslated in all three languages. WindowsAuthentication is
		/// the other authentication caption of this pair.
		/// </summary>
		public static string SQLServerAuthentication
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "SQL Server նույնականացում";
				else
					if (LanguageService.IsRussian)
						return "Аутентификация SQL Server";
					else
						return "SQL Server Authentication";
			}
		}
		/// <summary>
		/// The settings for writing numbers as words start here. English returns 'point' and
		/// Armenian returns its own word, while the Russian branch returns an empty string, so a
		/// Russian spelling gets no word from this property.
		/// </summary>
		public static string StocSeparatorDecimals
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "ամբողջ";
				else
					if (LanguageService.IsRussian)
						return "";
					else
						return "point";
			}
		}
		/// <summary>
		/// Only the English branch returns text here: 'and ' with its own trailing space. It
		/// therefore needs no extra separator before the word that follows it. Armenian and Russian
		/// return an empty string.
		/// </summary>
		public static string StocSeparatorHundreds
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "";
				else
					if (LanguageService.IsRussian)
						return "";
					else
						return "and ";
			}
		}
		/// <summary>
		/// Only English returns '-'. Written with no spaces between StocString20 and StocString01,
		/// it gives 'twenty-one'. Armenian and Russian return an empty string here.
		/// </summary>
		public static string StocSeparatorTwoDigits
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "";
				else
					if (LanguageService.IsRussian)
						return "";
					else
						return "-";
			}
		}
		/// <summary>
		/// All three branches return one space, so this value does not depend on the language even
		/// though it keeps the same three-way check.
		/// </summary>
		public static string StocSeparatorWords
		{
			get
			{
				if (LanguageService.IsArmenian)
					return " ";
				else
					if (LanguageService.IsRussian)
						return " ";
					else
						return " ";
			}
		}
		/// <summary>
		/// A flag carried as text rather than as a bool. English returns 'True' and the other two
		/// return 'False', so bool.Parse on the result gives true only for English. A
		/// case-sensitive string comparison must match the capital first letter.
		/// </summary>
		public static string StocShowOneHundredInTheMiddle
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "False";
				else
					if (LanguageService.IsRussian)
						return "False";
					else
						return "True";
			}
		}
		/// <summary>
		/// The number words 00 to 20 follow, one per value, and then the whole tens 30 to 90. There
		/// is no single entry for values such as 21 or 47. Such a value is formed from a tens word
		/// and a units word, for example StocString40 and StocString07 for 47.
		/// </summary>
		public static string StocString00
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "զրո";
				else
					if (LanguageService.IsRussian)
						return "ноль";
					else
						return "zero";
			}
		}
		public static string StocString01
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "մեկ";
				else
					if (LanguageService.IsRussian)
						return "один";
					else
						return "one";
			}
		}
		public static string StocString02
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "երկու";
				else
					if (LanguageService.IsRussian)
						return "два";
					else
						return "two";
			}
		}
		public static string StocString03
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "երեք";
				else
					if (LanguageService.IsRussian)
						return "три";
					else
						return "three";
			}
		}
		public static string StocString04
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "չորս";
				else
					if (LanguageService.IsRussian)
						return "четыре";
					else
						return "four";
			}
		}
		public static string StocString05
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "հինգ";
				else
					if (LanguageService.IsRussian)
						return "пять";
					else
						return "five";
			}
		}
		public static string StocString06
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "վեց";
				else
					if (LanguageService.IsRussian)
						return "шесть";
					else
						return "six";
			}
		}
		public static string StocString07
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "յոթ";
				else
					if (LanguageService.IsRussian)
						return "семь";
					else
						return "seven";
			}
		}
		public static string StocString08
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "ութ";
				else
					if (LanguageService.IsRussian)
						return "восемь";
					else
						return "eight";
			}
		}
		public static string StocString09
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "ինը";
				else
					if (LanguageService.IsRussian)
						return "девять";
					else
						return "nine";
			}
		}
		public static string StocString10
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "տասը";
				else
					if (LanguageService.IsRussian)
						return "десять";
					else
						return "ten";
			}
		}
		public static string StocString11
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "տասնմեկ";
				else
					if (LanguageService.IsRussian)
						return "одиннадцать";
					else
						return "eleven";
			}
		}
		public static string StocString12
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "տասներկու";
				else
					if (LanguageService.IsRussian)
						return "двенадцать";
					else
						return "twelve";
			}
		}
		public static string StocString13
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "տասներեք";
				else
					if (LanguageService.IsRussian)
						return "тринадцать";
					else
						return "thirteen";
			}
		}
		public static string StocString14
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "տասնչորս";
				else
					if (LanguageService.IsRussian)
						return "четырнадцать";
					else
						return "fourteen";
			}
		}
		public static string StocString15
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "տասնհինգ";
				else
					if (LanguageService.IsRussian)
						return "пятнадцать";
					else
						return "fifteen";
			}
		}
		public static string StocString16
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "տասնվեց";
				else
					if (LanguageService.IsRussian)
						return "шестнадцать";
					else
						return "sixteen";
			}
		}
		public static string StocString17
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "տասնյոթ";
				else
					if (LanguageService.IsRussian)
						return "семнадцать";
					else
						return "seventeen";
			}
		}
		public static string StocString18
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "տասնութ";
				else
					if (LanguageService.IsRussian)
						return "восемнадцать";
					else
						return "eighteen";
			}
		}
		public static string StocString19
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "տասնինը";
				else
					if (LanguageService.IsRussian)
						return "девятнадцать";
					else
						return "nineteen";
			}
		}
		/// <summary>
		/// Twenty is the last value that has an entry in the units-style run. From here on, only
		/// multiples of ten up to ninety are listed.
		/// </summary>
		public static string StocString20
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "քսան";
				else
					if (LanguageService.IsRussian)
						return "двадцать";
					else
						return "twenty";
			}
		}
		public static string StocString30
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "երեսուն";
				else
					if (LanguageService.IsRussian)
						return "тридцать";
					else
						return "thirty";
			}
		}
		public static string StocString40
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "քառասուն";
				else
					if (LanguageService.IsRussian)
						return "сорок";
					else
						return "forty";
			}
		}
		public static string StocString50
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "հիսուն";
				else
					if (LanguageService.IsRussian)
						return "пятьдесят";
					else
						return "fifty";
			}
		}
		public static string StocString60
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "վաթսուն";
				else
					if (LanguageService.IsRussian)
						return "шестьдесят";
					else
						return "sixty";
			}
		}
		public static string StocString70
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "յոթանասուն";
				else
					if (LanguageService.IsRussian)
						return "семьдесят";
					else
						return "seventy";
			}
		}
		public static string StocString80
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "ութսուն";
				else
					if (LanguageService.IsRussian)
						return "восемьдесят";
					else
						return "eighty";
			}
		}
		public static string StocString90
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "իննսուն";
				else
					if (LanguageService.IsRussian)
						return "девяносто";
					else
						return "ninety";
			}
		}
		/// <summary>
		/// A single entry serves as the hundreds word. There is one property in total, not one per
		/// multiple of one hundred.
		/// </summary>
		public static string StocStringHundred
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "հարյուր";
				else
					if (LanguageService.IsRussian)
						return "сто";
					else
						return "hundred";
			}
		}
		/// <summary>
		/// English returns 'milliard' for ten to the ninth power, matching the Armenian and Russian
		/// scale terms. The scale words are thousand, million, milliard and trillion.
		/// </summary>
		public static string StocStringMilliard
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "միլիարդ";
				else
					if (LanguageService.IsRussian)
						return "миллиард";
					else
						return "milliard";
			}
		}
		public static string StocStringMillion
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "միլիոն";
				else
					if (LanguageService.IsRussian)
						return "миллион";
					else
						return "million";
			}
		}
		/// <summary>
		/// Each scale word appears in one grammatical form only; the Russian text is the nominative
		/// singular. These properties give no plural or case variants.
		/// </summary>
		public static string StocStringThousand
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "հազար";
				else
					if (LanguageService.IsRussian)
						return "тысяча";
					else
						return "thousand";
			}
		}
		public static string StocStringTrillion
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "տրիլիոն";
				else
					if (LanguageService.IsRussian)
						return "триллион";
					else
						return "trillion";
			}
		}
		/// <summary>
		/// The caption for the user-name field. UserNameIsEmpty just below is the matching
		/// validation text.
		/// </summary>
		public static string UserName
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Օգտագործող";
				else
					if (LanguageService.IsRussian)
						return "Пользователь";
					else
						return "User name";
			}
		}
		/// <summary>
		/// The Armenian and English texts end with a full stop in their own script, and the Russian
		/// text has no ending mark.
		/// </summary>
		public static string UserNameIsEmpty
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Օգտագործողի անունը դատարկ է:";
				else
					if (LanguageService.IsRussian)
						return "Имя пользователя не заполнено";
					else
						return "User name is empty.";
			}
		}
		/// <summary>
		/// Paired with SQLServerAuthentication. Here the platform name Windows stays untranslated
		/// in every language.
		/// </summary>
		public static string WindowsAuthentication
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Windows նույնականացում";
				else
					if (LanguageService.IsRussian)
						return "Аутентификация Windows ";
					else
						return "Windows Authentication";
			}
		}
		/// <summary>
		/// The connection messages start here. None of them has a placeholder, so they can be shown
		/// as they are or put next to each other, for example a cause text followed by SQLTryAgain.
		/// </summary>
		public static string SQLCheckNetworkConfiguration
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ստուգեք ցանցային միացումները";
				else
					if (LanguageService.IsRussian)
						return "Проверить сетевые подключения";
					else
						return "Check your network configuration";
			}
		}
		public static string SQLPasswordValidationFailed
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Սխալ գաղտնաբառ";
				else
					if (LanguageService.IsRussian)
						return "Неверный пароль";
					else
						return "Password validation failed";
			}
		}
		/// <summary>
		/// The English text names the failure as 'not found', while the Armenian and Russian texts
		/// say the database name is wrong. SQLSpecifiedSQLServerNotFound below does the same for
		/// the server.
		/// </summary>
		public static string SQLSpecifiedDatabaseNotFound
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Տվյալների պահոցի անունը սխալ է";
				else
					if (LanguageService.IsRussian)
						return "Неверное имя БД";
					else
						return "Specified Database not found";
			}
		}
		public static string SQLSpecifiedSQLServerNotFound
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Սերվերի անունը սխալ է";
				else
					if (LanguageService.IsRussian)
						return "Неправильно указано имя сервера";
					else
						return "Specified SQL Server not found";
			}
		}
		/// <summary>
		/// A short follow-up sentence with no placeholder, so it can follow any of the SQL cause
		/// messages above.
		/// </summary>
		public static string SQLTryAgain
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Փորձեք ևս մեկ անգամ";
				else
					if (LanguageService.IsRussian)
						return "Попробуйте еще раз";
					else
						return "Try again";
			}
		}
		/// <summary>
		/// A message pattern with one placeholder, {0}, for the database name. For example,
		/// string.Format with 'Main' gives 'This operation must be done in exclusive mode. Main
		/// database name.' in English. Only the Armenian text contains a CR LF pair, so it alone
		/// spans two lines.
		/// </summary>
		public static string ThisOperMustBeInExclusiveMode
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Տվյալ գործողությունը պետք է կատարվի մենաշնորհային ռեժիմով: \r\n\"{0}\" տվյալների պահոց:";
				else
					if (LanguageService.IsRussian)
						return "Выполнение данной операции возможно в монопольном режим. База данных \"{0}\".";
					else
						return "This operation must be done in exclusive mode. {0} database name.";
			}
		}
		/// <summary>
		/// The English and Russian texts are the usual cancel word. The Armenian text is a verb
		/// meaning to stop.
		/// </summary>
		public static string Cancel
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Դադարեցնել";
				else
					if (LanguageService.IsRussian)
						return "Отмена";
					else
						return "Cancel";
			}
		}
		/// <summary>
		/// The three caption suffixes (Edit, New, View) begin with a space and wrap their word in
		/// parentheses, so appending one directly to a title works; a title 'Item' plus this gives
		/// 'Item (Edit)'.
		/// </summary>
		public static string CaptionEdit
		{
			get
			{
				if (LanguageService.IsArmenian)
					return " (Խմբագրել)";
				else
					if (LanguageService.IsRussian)
						return " (Редакция)";
					else
						return " (Edit)";
			}
		}
		public static string CaptionNew
		{
			get
			{
				if (LanguageService.IsArmenian)
					return " (Նոր)";
				else
					if (LanguageService.IsRussian)
						return " (Новый)";
					else
						return " (New)";
			}
		}
		public static string CaptionView
		{
			get
			{
				if (LanguageService.IsArmenian)
					return " (Դիտել)";
				else
					if (LanguageService.IsRussian)
						return " (Просмотр)";
					else
						return " (View)";
			}
		}
		/// <summary>
		/// The key combination in parentheses is the same in every language, and only the verb
		/// before it is translated. The string just names the shortcut; nothing here binds the key.
		/// </summary>
		public static string ClearValuesTooltip
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Մաքրել (Ctrl+D)";
				else
					if (LanguageService.IsRussian)
						return "Очистить (Ctrl+D)";
					else
						return "Clear (Ctrl+D)";
			}
		}
		public static string Dates
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ամսաթվեր";
				else
					if (LanguageService.IsRussian)
						return "Даты";
					else
						return "Dates";
			}
		}
		public static string Delete
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Հեռացնել";
				else
					if (LanguageService.IsRussian)
						return "Удалить";
					else
						return "Delete";
			}
		}
		/// <summary>
		/// InvalidDate and InvalidTime are separate properties, so date and time errors can be
		/// reported with different wording in every language.
		/// </summary>
		public static string InvalidDate
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Սխալ ամսաթիվ";
				else
					if (LanguageService.IsRussian)
						return "Неверная дата";
					else
						return "Invalid date";
			}
		}
		public static string InvalidTime
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Սխալ ժամանակ";
				else
					if (LanguageService.IsRussian)
						return "Неправильное время";
					else
						return "Invalid time";
			}
		}
		/// <summary>
		/// The Armenian and Russian words mean designation or title, not a person's name. UserName
		/// is the separate property for the account name.
		/// </summary>
		public static string Name
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Անվանում";
				else
					if (LanguageService.IsRussian)
						return "Наименование";
					else
						return "Name";
			}
		}
		public static string NextWord
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Հաջորդը";
				else
					if (LanguageService.IsRussian)
						return "Следующий";
					else
						return "Next";
			}
		}
		public static string No
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ոչ";
				else
					if (LanguageService.IsRussian)
						return "Нет";
					else
						return "No";
			}
		}
		/// <summary>
		/// The English text is 'OK', while the Armenian and Russian texts are a verb meaning to
		/// execute.
		/// </summary>
		public static string Ok
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Կատարել";
				else
					if (LanguageService.IsRussian)
						return "Выполнить";
					else
						return "OK";
			}
		}
		public static string SaveValuesTooltip
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Հիշել (Ctrl+S)";
				else
					if (LanguageService.IsRussian)
						return "Сохранить (Ctrl+S)";
					else
						return "Save (Ctrl+S)";
			}
		}
		/// <summary>
		/// Names the Alt+D combination in all three languages. The Russian sentence is longer and
		/// speaks of choosing from a list of standard values.
		/// </summary>
		public static string SpecialDateHotKeyMsg
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Սեղմեք (Alt+D) հատուկ ամսաթիվ ընտրելու համար";
				else
					if (LanguageService.IsRussian)
						return "Нажмите клавиши ALT+D чтобы выбрать дату из списка стандартных значений ";
					else
						return "Press (Alt+D) for special dates";
			}
		}
		/// <summary>
		/// A sign-check message with no placeholder for the field or the value.
		/// </summary>
		public static string ValueIsNegative
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Դաշտի արժեքը բացասական է";
				else
					if (LanguageService.IsRussian)
						return "Значение поля отрицательное";
					else
						return "Value is negative";
			}
		}
		public static string Comment
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Մեկնաբանություն";
				else
					if (LanguageService.IsRussian)
						return "Комментарий";
					else
						return "Comment";
			}
		}
		/// <summary>
		/// Two placeholders in every language: {0} is the directory and {1} is the file name. The
		/// Russian sentence mentions {1} first. With the arguments ('Data', 'a.mdf'), string.Format
		/// fills the same slots in all three texts.
		/// </summary>
		public static string DatabaseExists
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "'{0}' գրադարանում '{1}' ֆայլ արդեն գոյություն ունի:";
				else
					if (LanguageService.IsRussian)
						return "Файл '{1}' в папке '{0}'  уже существует";
					else
						return "In '{0}' directory file '{1}' already exists.";
			}
		}
		public static string Databases
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Տվյալների պահոցներ";
				else
					if (LanguageService.IsRussian)
						return "Базы данных";
					else
						return "Databases";
			}
		}
		/// <summary>
		/// The backslash and the double quote are escaped in the C# literal, so the text contains a
		/// single backslash and a plain quote. There are no braces, so passing it through
		/// string.Format leaves it unchanged.
		/// </summary>
		public static string ErrDBNameContainsDot
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Տվյալների պահոցի անվանումը չի կարող պարունակել հետևյալ սիմվոլներից ոչ մեկը` \\ / : * ? \" < > | .";
				else
					if (LanguageService.IsRussian)
						return "Наименование базы данных не может содержать ни один из следующих символов-  \\ / : * ? \" < > | .";
					else
						return "Database name can't contain any of the following characters: \\ / : * ? \" < > | .";
			}
		}
		public static string ExitWord
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ելք";
				else
					if (LanguageService.IsRussian)
						return "Выход";
					else
						return "Exit";
			}
		}
		/// <summary>
		/// The Armenian and Russian texts state the rule (Latin letters only), while the English
		/// text only says the name is invalid.
		/// </summary>
		public static string InvalidDBName
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Տվյալների պահոցի անվանումը կարող է լինել միայն լատինատառ";
				else
					if (LanguageService.IsRussian)
						return "Имя базы данных может содержать только буквы латинского алфавита";
					else
						return "Invalid database name";
			}
		}
		public static string ReIndex
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ինդեքսավորել";
				else
					if (LanguageService.IsRussian)
						return "Индексирование ";
					else
						return "Indexing";
			}
		}

		/// <summary>
		/// In every language, {0} is the code and {1} is the name of the row; the English and
		/// Russian texts put {1} first. With the arguments ('A1', 'Item'), the English result is
		/// "Item" with "A1" code already exists.
		/// </summary>
		public static string RowWithCodeAlreadyExists
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "\"{0}\" կոդով \"{1}\" արդեն գոյություն ունի";
				else
					if (LanguageService.IsRussian)
						return "\"{1}\" с кодом \"{0}\" уже существует";
					else
						return "\"{1}\" with \"{0}\" code already exists.";
			}
		}
		/// <summary>
		/// The Armenian and Russian texts use the abbreviation SP, while English spells out stored
		/// procedures.
		/// </summary>
		public static string CreateSPs
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ստեղծվում են SP-ները";
				else
					if (LanguageService.IsRussian)
						return "Создаются SP";
					else
						return "Create stored procedures";
			}
		}
		/// <summary>
		/// One placeholder for the table name. ReindexDatabase takes the database name the same
		/// way, and the failed and successful results below have no placeholder.
		/// </summary>
		public static string IndexingTable
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ինդեքսավորվում է {0} աղյուսակը";
				else
					if (LanguageService.IsRussian)
						return "Индексация таблицы {0}";
					else
						return "Indexing {0} table";
			}
		}
		public static string ReindexDatabase
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ինդեքսավորել {0} տվյալների պահոցը";
				else
					if (LanguageService.IsRussian)
						return "Индексация базы данных {0}";
					else
						return "Indexing {0} database";
			}
		}
		public static string ReindexingFailed
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ինդեքսավորման ժամանակ տեղի է ունեցել սխալ";
				else
					if (LanguageService.IsRussian)
						return "Произошла ошибка во время индексации";
					else
						return "Indexing failed";
			}
		}
		public static string ReindexingSuccesfully
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Ինդեքսավորումն անցավ բարեհաջող";
				else
					if (LanguageService.IsRussian)
						return "Индексирование прошло успешно.";
					else
						return "Reindexing completed successfully";
			}
		}
		/// <summary>
		/// Paired with SetDBSingleUserMode. The Armenian and Russian texts describe leaving and
		/// entering the same exclusive mode that ThisOperMustBeInExclusiveMode mentions.
		/// </summary>
		public static string SetDBMultiUserMode
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Տվյալների պահոցը հանել մենաշնորհային ռեժիմից";
				else
					if (LanguageService.IsRussian)
						return "Снять базу данных с монопольного режима";
					else
						return "Set database multi user mode";
			}
		}
		public static string SetDBSingleUserMode
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Տվյալների պահոցն անցկացնել մենաշնորհային ռեժիմ";
				else
					if (LanguageService.IsRussian)
						return "Перенести базу данных в монопольный режим";
					else
						return "Set database single user mode";
			}
		}
		public static string Help
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Օգնություն";
				else
					if (LanguageService.IsRussian)
						return "Помощь";
					else
						return "Help";
			}
		}
		/// <summary>
		/// The Yes and No properties are an answer pair with one word per language and no
		/// punctuation.
		/// </summary>
		public static string Yes
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Այո";
				else
					if (LanguageService.IsRussian)
						return "Да";
					else
						return "Yes";
			}
		}
		public static string LoadedRows
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Բեռնված տողեր";
				else
					if (LanguageService.IsRussian)
						return "Загруженные строки";
					else
						return "Loaded rows";
			}
		}

		/// <summary>
		/// Ваш вход во все подсистемы БД "{0}" запрещен
		/// </summary>
		public static string AccessToAllSubsystemsDenied
		{
			// One placeholder for the database name. The blank line inside the else does not
			// change which branch runs, because the nested if is still the single statement of
			// that else.
			get
			{
				if (LanguageService.IsArmenian)
					return "Ձեր մուտքը \"{0}\" տվյալների պահոցի բոլոր ենթահամակարգեր արգելված է:";
				else
				
					if (LanguageService.IsRussian)
						return "Ваш вход во все подсистемы БД \"{0}\" запрещен";
					else
						return "Your access to subsystems of \"{0}\" database is denied.";
			}
		}
		/// <summary>
		/// Текущий пароль указан неверно
		/// </summary>
		public static string IncorrectOldPassword
		{
			// Refers to the current password in a change-password flow. PasswordIsIncorrect below
			// is the general retry message.
			get
			{
				if (LanguageService.IsArmenian)
					return "Հին գաղտնաբառը սխալ է";
				else
					if (LanguageService.IsRussian)
						return "Текущий пароль указан неверно";
					else
						return "Old password is incorrect";
			}
		}
		/// <summary>
		/// Неверный пароль, повторите попытку.
		/// </summary>
		public static string PasswordIsIncorrect
		{
			get
			{
				if (LanguageService.IsArmenian)
					return "Գաղտնաբառը սխալ է, փորձեք ևս մեկ անգամ:";
				else

					if (LanguageService.IsRussian)
						return "Неверный пароль, повторите попытку.";
					else
						return "Password is incorrect, try again.";
			}
		}
		/// <summary>
		/// Новый пароль не подтвержден
		/// </summary>
		public static string PasswordNotConfirmed
		{
			// Refers to the new password and its confirmation not matching, unlike
			// IncorrectOldPassword, which is about the current one.
			get
			{
				if (LanguageService.IsArmenian)
					return "Նոր գաղտնաբառը հաստատված չէ";
				else

					if (LanguageService.IsRussian)
						return "Новый пароль не подтвержден";
					else
						return "New password is not confirmed";
			}
		}
		/// <summary>
		/// Пользователь с именем {0} не существует, попробуйте еще раз.
		/// </summary>
		public static string UserDoseNotExists
		{
			// {0} is the user name. With 'guest', the English text becomes 'User name guest does
			// not exists, please try again.'
			get
			{
				if (LanguageService.IsArmenian)
					return "{0} անունով օգտագործող գոյություն չունի, փորձեք ևս մեկ անգամ:";
				else

					if (LanguageService.IsRussian)
						return "Пользователь с именем {0} не существует, попробуйте еще раз.";
					else
						return "User name {0} does not exists, please try again.";
			}
		}
		/// <summary>
		/// Ваш вход в программу запрещен. Обратитесь к Вашему системному администратору.
		/// </summary>
		public static string UsersAccessDenied
		{
			// Has no placeholder, unlike AccessToAllSubsystemsDenied, which names the database.
			// This text is about access to the whole program.
			get
			{
				if (LanguageService.IsArmenian)
					return "Ձեր մուտքը համակարգ արգելված է: Դիմեք Ձեր ադմինիստրատորին:";
				else
					if (LanguageService.IsRussian)
						return "Ваш вход в программу запрещен. Обратитесь к Вашему системному администратору.";
					else
						return "Users access to system is denied. Please contact Your administrator.";
			}
		}
	}
}
