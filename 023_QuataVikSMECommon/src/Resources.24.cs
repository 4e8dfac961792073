/*
 * Supplies localized UI text as static string properties of the partial Resources class, one
 * property per message. Each getter checks LanguageService.IsArmenian first, then
 * LanguageService.IsRussian, and otherwise returns English. Armenian therefore wins if both flags
 * are set, and English is the fallback for any other language. Nothing is cached: the text is
 * chosen on every read, so a property read after the language flags change returns the new
 * language. Several entries are composite format templates with {n} placeholders, and the position
 * of a placeholder in the sentence can differ between languages while its meaning stays the same.
 */
using System.Diagnostics.CodeAnalysis;

namespace QuataVik.SME.Common;

#pragma warning disable CS1591
public static partial class Resources
{
	/// <summary>
	/// Each text ends with a run of spaces and then F2, the shortcut key shown beside the menu
	/// caption. The amount of padding differs per language, so changing a caption's length also
	/// shifts where F2 lands when the label is rendered.
	/// </summary>
	public static string SearchByBarcodeContextMenu
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Փնտրել գծ. կոդով                                               F2";
			}
			else if (LanguageService.IsRussian)
			{
				return "Поиск по штрихкоду                                      F2";
			}
			return "Search by barcode                                   F2";
		}
	}

	/// <summary>
	/// The Russian text is a single word and does not mention the selected users, unlike the
	/// Armenian and English texts. None of the three texts has a placeholder.
	/// </summary>
	public static string ExceptSelectedUsers
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Բացառությամբ նշված օգտագործողների";
			}
			else if (LanguageService.IsRussian)
			{
				return "Кроме";
			}
			return "Except selected users";
		}
	}

	/// <summary>
	/// The English text is worded differently from the Armenian and Russian texts, which name a
	/// classifier check. The Russian string ends with a trailing space, which callers receive as
	/// part of the value.
	/// </summary>
	public static string ClassifierCheckLevel
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "ԱՏԳԱԱ դասակարգչի ստուգում";
			}
			else if (LanguageService.IsRussian)
			{
				return "Проверка классификатора ТНВЭД ";
			}
			return "e-invoicing export classifier";
		}
	}

	public static string ConfExtDel
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Հաստատեք ընդլայնման հեռացնելը";
			}
			else if (LanguageService.IsRussian)
			{
				return "Подтверждение удаления расширение";
			}
			return "Confirm deleting extension";
		}
	}

	/// <summary>
	/// The Armenian string ends with a trailing space, and DirectoryExtensionExist below does the
	/// same. The Russian and English strings have no trailing space.
	/// </summary>
	public static string DocumentExtensionExist
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Նշված փաստաթղթի համար արդեն կա սահմանված ընդլայնում ";
			}
			else if (LanguageService.IsRussian)
			{
				return "Расширение документа уже существует";
			}
			return "For selected document extension already exists";
		}
	}

	public static string InvalidBackup
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Ընտրված պահուստային պատճենը չի համապատասխանում ընթացիկ համակարգին";
			}
			else if (LanguageService.IsRussian)
			{
				return "Выбранная резервная копия не соответствует текущей системе";
			}
			return "The selected backup does not match the current system";
		}
	}

	/// <summary>
	/// For Russian this returns the same English text as the fallback, so only Armenian has its own
	/// wording. SystemFields, DirectoryCaptionId, EditingWindowCaptionId, ParentGroup and several
	/// later properties follow the same pattern.
	/// </summary>
	public static string ClosingProperty
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Փակվածության հայտանիշ";
			}
			else if (LanguageService.IsRussian)
			{
				return "Closing property";
			}
			return "Closing property";
		}
	}

	/// <summary>
	/// This template has two placeholders: {0} is placed as the code and {1} as the element.
	/// Armenian puts {0} first in the sentence, while Russian and English put {1} first. Callers
	/// pass the arguments in the same order whatever the language. For example, formatting with
	/// "A01" and "Item" yields "Item" with "A01" code already exists. in English.
	/// </summary>
	public static string ElemWithCodeAlreadyExists
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "\"{0}\" կոդով \"{1}\" արդեն գոյություն ունի";
			}
			else if (LanguageService.IsRussian)
			{
				return "\"{1}\" с кодом \"{0}\" уже существует";
			}
			return "\"{1}\" with \"{0}\" code already exists.";
		}
	}

	public static string ViewToXML
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Դիտել որպես XML";
			}
			else if (LanguageService.IsRussian)
			{
				return "Просмотр XML";
			}
			return "View to xml";
		}
	}

	public static string DirectoryExtension
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Տեղեկատուի ընդլայնում";
			}
			else if (LanguageService.IsRussian)
			{
				return "Расширение справочника";
			}
			return "Directory's extension";
		}
	}

	public static string DirectoryExtensionExist
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Նշված տեղեկատուի համար արդեն կա սահմանված ընդլայնում ";
			}
			else if (LanguageService.IsRussian)
			{
				return "Расширение справочника  уже существует";
			}
			return "For selected directory extension already exists";
		}
	}

	public static string DirectoriesExtensions
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Տեղեկատուների ընդլայնումներ";
			}
			else if (LanguageService.IsRussian)
			{
				return "Расширения справочников";
			}
			return "Directories extensions";
		}
	}
	
	public static string SystemFields
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Համակարգային դաշտեր";
			}
			else if (LanguageService.IsRussian)
			{
				return "System fields";
			}
			return "System fields";
		}
	}

	public static string DirectoryCaptionId
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Տեղեկատուի անվանման id";
			}
			else if (LanguageService.IsRussian)
			{
				return "Directory caption id";
			}
			return "Directory caption id";
		}
	}

	public static string EditingWindowCaptionId
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Խմբագրման պատուհանի անվանման id";
			}
			else if (LanguageService.IsRussian)
			{
				return "Editing window caption id";
			}
			return "Editing window caption id";
		}
	}
	
	public static string ParentGroup
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Կուտակիչ խումբ";
			}
			else if (LanguageService.IsRussian)
			{
				return "Parent group";
			}
			return "Parent group";
		}
	}

	public static string IsNotConnected
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Համակցված չէ";
			}
			else if (LanguageService.IsRussian)
			{
				return "Не связано";
			}
			return "Is not connected";
		}
	}

	public static string InternetBankNewProtocol
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "ԻնտերնետԲանկ (նոր)";
			}
			else if (LanguageService.IsRussian)
			{
				return "ИнтернетБанк (новый)";
			}
			return "InternetBanking (new)";
		}
	}

	public static string BankConnectionModes
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Բանկին միացման եղանակներ";
			}
			else if (LanguageService.IsRussian)
			{
				return "Метод подключения к банку";
			}
			return "Bank connection method";
		}
	}
	
	public static string ConnectionMode
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Միացման եղանակ";
			}
			else if (LanguageService.IsRussian)
			{
				return "Метод подключения";
			}
			return "Connection method";
		}
	}

	/// <summary>
	/// {0} is the field name. For Russian the English sentence is returned.
	/// </summary>
	public static string FieldNotExistInDirectory
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Տվյալ տեղեկատուն չի պարունակում \"{0}\" դաշտ";
			}
			else if (LanguageService.IsRussian)
			{
				return "\"{0}\" field doesn't exist in the directory";
			}
			return "\"{0}\" field doesn't exist in the directory";
		}
	}

	/// <summary>
	/// The Armenian text spans two lines, joined by \r\n. Russian and English share one shorter
	/// single-line sentence.
	/// </summary>
	public static string ClosedDescription
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "«Փակված» հայտանիշը նշված լինելու դեպքում տողը չի ցուցադրվում (թաքցվում է) ընտրման ցուցակներում։  \r\nԸնտրման ցուցակում փակված տողերը կցուցադրվեն համապատասխան ֆիլտրը հանելու դեպքում։";
			}
			else if (LanguageService.IsRussian)
			{
				return "Closed directories does not shown in drop downs";
			}
			return "Closed directories does not shown in drop downs";
		}
	}

	/// <summary>
	/// Only the Armenian text is a two-line message, split by \r\n. Russian and English both return
	/// the short English phrase "Execution process".
	/// </summary>
	public static string ExecutionProcessInside
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Կարող եք չսպասել ձևավորման ավարտին և \r\nշարունակել աշխատանքը համակարգում։";
			}
			else if (LanguageService.IsRussian)
			{
				return "Execution process";
			}
			return "Execution process";
		}
	}

	public static string ClosedNotShowInDropDown
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Փակված (Ցույց չտալ ընտրման ցուցակներում)";
			}
			else if (LanguageService.IsRussian)
			{
				return "Closed (Not show in drop downs)";
			}
			return "Closed (Not show in drop downs)";
		}
	}
	
	public static string SelectedLinesHaveDifferentDocTypes
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Ընտրված տողերի փաստաթղթի տեսակները տարբեր են:";
			}
			else if (LanguageService.IsRussian)
			{
				return "Тип  документов выбранных строк разные";
			}
			return "Selected rows’ document types are different.";
		}
	}
	
	public static string InternetBankWithoutAS
	{
		get
		{
				if (LanguageService.IsArmenian)
				{
					return "ԻնտերնետԲանկ";
				}
				else if (LanguageService.IsRussian)
				{
					return "ИнтернетБанк";
				}
			return "InternetBank";

		}
	}

	/// <summary>
	/// {0} is filled with the bank name in all three languages.
	/// </summary>
	public static string IBConnectionModeNotSpecified
	{
		get
		{
				if (LanguageService.IsArmenian)
				{
					return "\"{0}\" բանկի համար միացման եղանակը նշված չէ";
				}
				else if (LanguageService.IsRussian)
				{
					return "Способ подключения к банку \"{0}\" не указан.";
				}
			return "The connection method for the bank \"{0}\" is not specified.";
		}
	}
	
	/// <summary>
	/// Every branch returns the same text, so the language checks do not change the result here.
	/// </summary>
	public static string PublicApi
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Public API";
			}
			else if (LanguageService.IsRussian)
			{
				return "Public API";
			}
			return "Public API";
		}
	}
	
	/// <summary>
	/// Caption of ApiKeyTypesSE.QuataVikIntegration.
	/// </summary>
	public static string QuataVikIntegration
	{
		// Only Armenian has its own wording; Russian and English return the same English caption.
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "ՓԾ Համակարգերի համակցման API";
			}
			else if (LanguageService.IsRussian)
			{
				return "QuataVik Integration API";
			}
			return "QuataVik Integration API";
		}
    }

	public static string ImportMethods
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Ներմուծման եղանակներ";
			}
			else if (LanguageService.IsRussian)
			{
				return "Способы импорта";
			}
			return "Import methods";
		}

	}

	/// <summary>
	/// {0} receives the database version. \r\n splits each message into two lines. Russian and
	/// English share the same text.
	/// </summary>
	public static string DbVersOldNeedOldUI
	{
		get
		{
				if (LanguageService.IsArmenian)
				{
					return "Տվյալների պահոցի տարբերակը հին է \"{0}\":\r\nԱնհրաժեշտ է հին տարբերակով մուտք գործել ծրագիր";
				}
				else if (LanguageService.IsRussian)
				{
					return "Database version \"{0}\" is old.\r\nNeed old UI version for login";
				}
			return "Database version \"{0}\" is old.\r\nNeed old UI version for login";
		}
	}
	
	/// <summary>
	/// Russian and English share the same English text; only Armenian differs.
	/// </summary>
	public static string LoginNotAllowedInBeta
	{
		get
		{
				if (LanguageService.IsArmenian)
				{
					return "Թեստային ֆայլերով չի թույլատրվում մուտք գործել ծրագիր";
				}
				else if (LanguageService.IsRussian)
				{
					return "Login not allowed with beta files";
				}
			return "Login not allowed with beta files";
		}
	}
	
	public static string IsOpened
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Բաց է";
			}
			else if (LanguageService.IsRussian)
			{
				return "Открыто";
			}
			return "Is opened";
		}
	}
	
	public static string Loading
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Բեռնում";
			}
			else if (LanguageService.IsRussian)
			{
				return "Загрузка...";
			}
			return "Loading...";
		}
	}

	public static string Checks
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Կտրոններ";
			}
			else if (LanguageService.IsRussian)
			{
				return "Чекы";
			}
			return "Checks";
		}
	}
	
	public static string OtherPayment
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Այլ վճարում";
			}
			else if (LanguageService.IsRussian)
			{
				return "Другие оплаты";
			}
			return "Other payment";
		}
	}

	public static string ConfirmDocumentDelete
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Հաստատեք փաստաթղթ(եր)ի հեռացնելը";
			}
			else if (LanguageService.IsRussian)
			{
				return "Confirm deleting of document(s)";
			}
			return "Confirm deleting of document(s)";
		}
	}

	/// <summary>
	/// {0} is the field name. The Russian branch returns an English sentence that omits the word
	/// "additional", unlike the English fallback. The Russian and English texts break onto a second
	/// line with \r\n, while the Armenian text stays on one line.
	/// </summary>
	public static string ConfUDFieldDeleteDelete
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Հաստատեք \"{0}\" լրացուցիչ դաշտի հեռացնելը: Դաշտում լրացված արժեքները անվերադարձ կկորեն: Շարունակե՞լ:";
			}
			else if (LanguageService.IsRussian)
			{
				return "Confirm deleting \"{0}\" field. Field values will be lost permanently.\r\nDo you want to continue?";
			}
			return "Confirm deleting \"{0}\" additional field. Field values will be lost permanently.\r\nDo you want to continue?";
		}
	}

	public static string SpecFields
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Լրացուցիչ դաշտեր";
			}
			else if (LanguageService.IsRussian)
			{
				return "Специальное поле";
			}
			return "Additional fields";
		}
	}

	/// <summary>
	/// The Russian branch returns the same text as the Russian SpecFields value, not an explanation
	/// like the other two languages.
	/// </summary>
	public static string UDFieldsCreationExplantation
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Կարելի է նկարագրել լրացուցիչ դաշտեր, որոնք կցուցադրվեն համապատասխան հաշվետվություններում սյուները նախնական ֆիլտրման պատուհանից ընտրելու միջոցով";
			}
			else if (LanguageService.IsRussian)
			{
				return "Специальное поле";
			}
			return "Can create additional fields";
		}
	}

	/// <summary>
	/// {0} is the field name. Russian returns the English sentence.
	/// </summary>
	public static string FieldMustBeEmpty
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "\"{0}\" դաշտի արժեքը պետք է լինի դատարկ";
			}
			else if (LanguageService.IsRussian)
			{
				return "\"{0}\" field must be empty.";
			}
			return "\"{0}\" field must be empty.";
		}
	}

	public static string UDFieldsChangeInfo
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Փոփոխությունները ուժի մեջ կմտնեն համակարգը վերագործարկելուց հետո";
			}
			else if (LanguageService.IsRussian)
			{
				return "Close and reopen program to correctly apply additional fields changes";
			}
			return "Close and reopen program to correctly apply additional fields changes";
		}
	}


	public static string EditedFeature
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Փոփոխված";
			}
			else if (LanguageService.IsRussian)
			{
				return "Обновленный";
			}
			return "Modified";
		}
	}

	public static string AutoBackupOptions
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Ավտոպատճենման դրույթներ";
			}
			else if (LanguageService.IsRussian)
			{
				return "Настройки резервного автокопирования";
			}
			return "Autobackup options";
		}
	}
	
	public static string Periodicity
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Պարբերականություն";
			}
			else if (LanguageService.IsRussian)
			{
				return "Периодичность";
			}
			return "Periodicity";
		}
	}

	public static string Daily
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Օրական";
			}
			else if (LanguageService.IsRussian)
			{
				return "Ежедневный";
			}
			return "Daily";
		}
	}

	public static string PeriodicityMonthly
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Ամսական";
			}
			else if (LanguageService.IsRussian)
			{
				return "Ежемесячный";
			}
			return "Monthly";
		}
	}

	public static string Annual
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Տարեկան";
			}
			else if (LanguageService.IsRussian)
			{
				return "Ежегодный";
			}
			return "Annual";
		}
	}

	public static string DayMonthFormat
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "օր/ամիս";
			}
			else if (LanguageService.IsRussian)
			{
				return "день/месяц";
			}
			return "day/month";
		}
	}

	public static string CountOfLastCopies
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Վերջին պատճենների քանակ";
			}
			else if (LanguageService.IsRussian)
			{
				return "Количество последних копий";
			}
			return "Count of last copies";
		}
	}

	public static string BackupOnExistedLogin
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Ստեղծել պատճեն միայն մուտքի առկայության դեպքում";
			}
			else if (LanguageService.IsRussian)
			{
				return "Создать копию только при наличии входа в программу";
			}
			return "Create backup it there was a login";
		}
	}

	public static string RestoreDefaultValues
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Վերականգնել լռությամբ արժեքները";
			}
			else if (LanguageService.IsRussian)
			{
				return "Restore default values";
			}
			return "Restore default values";
		}
	}

	/// <summary>
	/// {0} is the number shown before the word for daily. For example, formatting with 7 gives "7
	/// daily" in English.
	/// </summary>
	public static string DailyBackupsDescription
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "{0} օրական";
			}
			else if (LanguageService.IsRussian)
			{
				return "{0} ежедневный";
			}
			return "{0} daily";
		}
	}

	/// <summary>
	/// {0} is the leading number and {1} is the day of the month. For example, formatting with 3
	/// and 15 gives "3 monthly, created on the 15 day of the month".
	/// </summary>
	public static string MonthlyBackupsDescription
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "{0} ամսական, ստեղծել ամսվա {1} օրը";
			}
			else if (LanguageService.IsRussian)
			{
				return "{0} месяцев, созданных в {1} день месяца";
			}
			return "{0} monthly, created on the {1} day of the month";
		}
	}
	
	/// <summary>
	/// {0} is the leading number, {1} the month and {2} the day. Armenian writes {1} before {2},
	/// while Russian and English write {2} first, but the arguments keep the same meaning. For
	/// example, formatting with 2, 6 and 15 gives "2 annual, create on the 15 day of the 6 month".
	/// </summary>
	public static string AnnualBackupsDescription
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "{0} տարեկան, ստեղծել {1} ամսվա {2} օրը";
			}
			else if (LanguageService.IsRussian)
			{
				return "{0} ежегодный, созданный в {2} день {1} месяца";
			}
			return "{0} annual, create on the {2} day of the {1} month";
		}
	}

	public static string CreateOnExistedLoginDescription
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "ստեղծել պահուստային պատճեններ միայն այն օրերին, երբ օգտագործողները մուտք են գործել համակարգ";
			}
			else if (LanguageService.IsRussian)
			{
				return "создать резервные копии только в те дни, когда пользователи входили в систему.";
			}
			return "create backups only on the days when users logged in system";
		}
	}

	/// <summary>
	/// {0} is the count of selected databases. \r\n puts the note about default values on a second
	/// line.
	/// </summary>
	public static string DifferentBackupPolicies
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Փոփոխությունը կկատարվի նշված {0} պահոցների համար:\r\nՑուցադրված են լռությամբ արժեքները";
			}
			else if (LanguageService.IsRussian)
			{
				return "Изменение будет применено к выделенным {0} базам данных.\r\nОтображаются значения по умолчанию";
			}
			return "The change will affect selected {0} databases.\r\nShowing default values";
		}
	}
	
	public static string ShowAutoBackupOptions
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Ցույց տալ ավտոպատճենման դրույթները";
			}
			else if (LanguageService.IsRussian)
			{
				return "Показать настройки резервного автокопирования";
			}
			return "Show autobackup options";
		}
	}

	public static string AdminHaveAccessForWork
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
                return "Միայն համակարգի ադմինիստրատորն ունի իրավասություն տվյալ գործողությունը կատարելու համար";
            }
            else if (LanguageService.IsRussian)
			{
                return "Only administrator has permission to do this work";
            }
			return "Only administrator has permission to do this work";
		}
    }

	/// <summary>
	/// {0} is the program name. The Armenian text is itself wrapped in literal double quotes, and
	/// the Russian and English texts are not.
	/// </summary>
	public static string CloseOtherRunningApplications
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
                return "\"Բացված են մեկից ավել \"{0}\" ծրագրի օրինակներ: Թարմացումը տեղադրելուց առաջ անհրաժեշտ է փակել մնացած օրինակները:\"";
            }
            else if (LanguageService.IsRussian)
			{
                return "Открыто более одного экземпляра программы \"{0}\". Перед установкой обновления необходимо закрыть все остальные экземпляры.";
            }
			return "More than one instance of the \"{0}\" program is open. Before installing the update, you must close the remaining instances.";
		}
    }

	public static string LegalEntityPE
	{
		get
		{
			if (LanguageService.IsArmenian)
			{
				return "Իրավաբանական անձ / ԱՁ";
			}
			else if (LanguageService.IsRussian)
			{
				return "Юридическое лицо / ИП";
			}
			return "Legal Entity / PE";
		}
	}
}
#pragma warning restore CS1591
