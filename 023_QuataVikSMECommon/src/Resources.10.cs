/*
 * Supplies user-interface text in three languages through read-only static string properties. Each
 * getter reads the LanguageService flags at the moment it is called. Armenian is checked first,
 * then Russian, and any other setting falls through to English. Nothing is cached, so a language
 * switch shows up on the next read, while a string a caller has already stored keeps the old
 * language. Some texts hold composite-format placeholders such as {0} and {1}, and callers must
 * fill them with string.Format in the order the English text implies.
 */
namespace QuataVik.SME.Common
{
	public static partial class Resources
	{
		/// <summary>
		/// Label for importing partner data from an XML file; the text has no placeholders, so
		/// callers can show it as it is.
		/// </summary>
		public static string ImportPartsFromXML
		{
			// Both flags are read on every access. If IsArmenian and IsRussian were both true, the
			// Armenian branch would win because it is tested first. When both are false, the
			// English text is returned.
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Import parner's data from XML";
					}
					return "Импорт данных партнера из XML";
				}
				return "Ներմուծել գործընկերների տվյալները XML-ից";
			}
		}

		/// <summary>
		/// Caption for importing received orders; plain text with no format arguments.
		/// </summary>
		public static string ImportReceivedOrders
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Received orders import";
					}
					return "Импорт полученных заказов";
				}
				return "Ստացված պատվերների ներմուծում";
			}
		}

		/// <summary>
		/// Success message shown after an import finishes. NoDataForImport covers the case where
		/// nothing was brought in.
		/// </summary>
		public static string ImportSuccessful
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Data input completed successfully";
					}
					return "Данные благополучно импортированы";
				}
				return "Տվյալների ներմուծումը ավարտվեց բարեհաջող";
			}
		}

		/// <summary>
		/// Caption for importing print templates.
		/// </summary>
		public static string ImportTemplates
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Import print templates";
					}
					return "Импорт печатных форм";
				}
				return "Տպվող ձևերի ներմուծում";
			}
		}

		/// <summary>
		/// Full-length label for an income date. IncomeDateShort is the compact form, and its
		/// Armenian text uses the "ա/թ" abbreviation.
		/// </summary>
		public static string IncomeDate
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Input date";
					}
					return "Дата поступления";
				}
				return "Մուտքի ամսաթիվ";
			}
		}

		/// <summary>
		/// Short column caption for an income date. It sits alongside IncomeDate and does not
		/// replace it.
		/// </summary>
		public static string IncomeDateShort
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Income date";
					}
					return "Дата прихода";
				}
				return "Մուտքի ա/թ";
			}
		}

		/// <summary>
		/// Caption for the document that records incoming goods.
		/// </summary>
		public static string IncomeDoc
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Income doc.";
					}
					return "Документ прихода";
				}
				return "Մուտքի փաստաթուղթ";
			}
		}

		/// <summary>
		/// Label for a code kept inside the program. It pairs with InternalName and InternalUnit.
		/// </summary>
		public static string InternalCode
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Internal code";
					}
					return "Внутренний код";
				}
				return "Ներքին կոդ";
			}
		}

		/// <summary>
		/// Message for a mismatch between internal and external units of measure. It takes no
		/// arguments, so it does not name the units; InternalUnit gives the matching column
		/// caption.
		/// </summary>
		public static string InternalExternalUnitsDiff
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Internal and external unit of measures do not match.";
					}
					return "Внутренняя е/и отличается от внешней е/и";
				}
				return "Ներքին չ/մ տարբերվում է արտաքին չ/մ-ից";
			}
		}

		/// <summary>
		/// Label for an item's internal name.
		/// </summary>
		public static string InternalName
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Internal name";
					}
					return "Внутреннее наименование";
				}
				return "Ներքին անվանում";
			}
		}

		/// <summary>
		/// Column caption for the internal unit of measure. The Armenian text uses the same "չ/մ"
		/// abbreviation that appears in InternalExternalUnitsDiff.
		/// </summary>
		public static string InternalUnit
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Internal u/m";
					}
					return "Внутренняя ед. измерения";
				}
				return "Ներքին չ/մ";
			}
		}

		/// <summary>
		/// Name of the internet-banking service. The English and Russian branches return identical
		/// text, so only the Armenian setting changes the output.
		/// </summary>
		public static string InternetBank
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "AS-InternetBank";
					}
					return "AS-InternetBank";
				}
				return "ՀԾ-ԻնտերնետԲանկ";
			}
		}

		/// <summary>
		/// Format string with two placeholders: {0} is the field name and {1} the rejected value,
		/// in all three languages. The Russian wording mentions the value before the field, but the
		/// indices keep the same meaning, so callers always pass the field first. For example,
		/// field "Code" and value "x1" produce "\"Code\" field \"x1\" value is invalid" in English.
		/// </summary>
		public static string InvaildFieldValue
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "\"{0}\" field \"{1}\" value is invalid";
					}
					return "Неправильное значение \"{1}\" поля \"{0}\"";
				}
				return "\"{0}\" դաշտի \"{1}\" արժեքը  սխալ է";
			}
		}

		/// <summary>
		/// Message for a kit that lists itself among its own components. The text only reports the
		/// condition; the check happens elsewhere.
		/// </summary>
		public static string InvalidComplectMt
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "The kit cannot have itself as an ingredient";
					}
					return "Комплект не может быть включен в список собственных комплектующих";
				}
				return "Կոմպլեկտը ինքն իրեն ընդգրկել չի կարող";
			}
		}

		/// <summary>
		/// Message for a database name that was rejected; it takes no arguments.
		/// </summary>
		public static string InvalidDatabaseName
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Invalid database name";
					}
					return "Неверное наименование базы";
				}
				return "Սխալ պահոցի անվանում";
			}
		}

		/// <summary>
		/// Message for a document identifier that matches no stored document.
		/// </summary>
		public static string InvalidDocISN
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "The document is missing from the system";
					}
					return "Документ отсутствует в базе данных";
				}
				return "Փաստաթուղթը բացակայում է համակարգից";
			}
		}

		/// <summary>
		/// Message for a malformed or unknown system GUID; the text names GUID explicitly in every
		/// language.
		/// </summary>
		public static string InvalidGUID
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "The system number(GUID) is incorrect";
					}
					return "Системный номер системы (GUID) неверный";
				}
				return "Համակարգի սիստեմային համարը(GUID) սխալ է";
			}
		}

		/// <summary>
		/// Format string with a single {0} placeholder for the table name, which appears in double
		/// quotes in each language. For example, formatting with "Orders" gives "Table name
		/// \"Orders\" is invalid".
		/// </summary>
		public static string InvalidTableName
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Table name \"{0}\" is invalid";
					}
					return "Неправильное имя таблицы \"{0}\"";
				}
				return "Սխալ աղյուսակի անվանում \"{0}\"";
			}
		}

		/// <summary>
		/// Message for a working period that was rejected. OptionWorkPeriod is the caption of the
		/// matching setting.
		/// </summary>
		public static string InvalidWorkingPeriod
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Working period is invalid";
					}
					return "Указан неверный рабочий период";
				}
				return "Աշխատանքային ժամանակահատվածը սխալ է";
			}
		}

		/// <summary>
		/// Invoice-form option. The English branch returns text identical to the property name,
		/// while the Armenian and Russian branches return translated wording.
		/// </summary>
		public static string InvFormFromTaxPayer
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "InvFormFromTaxPayer";
					}
					return "От имени налогоплательщика";
				}
				return "Հարկ վճարողի անունից";
			}
		}

		/// <summary>
		/// Invoice-form option whose English branch returns the property name itself. The other two
		/// languages return a translated word.
		/// </summary>
		public static string InvFormSpecial
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "InvFormSpecial";
					}
					return "Специальный";
				}
				return "Հատուկ";
			}
		}

		/// <summary>
		/// Caption for an invoice document. The invoice-related properties that follow build on
		/// this wording.
		/// </summary>
		public static string Invoice
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Invoice";
					}
					return "Счет-фактура";
				}
				return "Հաշիվ-Ապրանքագիր";
			}
		}

		/// <summary>
		/// Variant of Invoice that indicates codes are shown. The Armenian text is abbreviated to
		/// fit a narrow caption.
		/// </summary>
		public static string InvoicecShort
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Invoice with code";
					}
					return "Счет-фактура (отображ. коды)";
				}
				return "Հաշիվ-Ապրանք.(կոդով)";
			}
		}

		/// <summary>
		/// Short caption for a purchase date. The text refers to acquisition, not to the invoice
		/// itself.
		/// </summary>
		public static string InvoiceDateShort
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Purchase date";
					}
					return "Дата приобретения";
				}
				return "Ձեռքբերման ա/թ";
			}
		}

		/// <summary>
		/// Short caption for a purchase document number, paired with InvoiceDateShort.
		/// </summary>
		public static string InvoiceNumberShort
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Purchase N";
					}
					return "Номер док. приобретения";
				}
				return "Ձեռքբերման N";
			}
		}

		/// <summary>
		/// Caption for a journals list or menu.
		/// </summary>
		public static string Journals
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Journals";
					}
					return "Журналы";
				}
				return "Մատյաններ";
			}
		}

		/// <summary>
		/// Warning that the program will stop in two minutes. The two-minute figure exists only in
		/// the text; no timer is set here, so whatever enforces the shutdown must match this
		/// wording.
		/// </summary>
		public static string KeyWasLost
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "The session will end after 2 minutes. Please finish your work and close the program.";
					}
					return "До завершения работы программы осталось 2 минуты. Необходимо завершить работу и закрыть программу.";
				}
				return "Համակարգի աշխատանքի ավարտին մնացել է 2 րոպե: Անհրաժեշտ է ավարտել աշխատանքը և փակել համակարգը:";
			}
		}

		/// <summary>
		/// Label for a phone number. MobilePhone is the separate caption for a cell number.
		/// </summary>
		public static string Phone
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Phone";
					}
					return "Телефон";
				}
				return "Հեռախոս";
			}
		}

		/// <summary>
		/// Caption for the time or record of the last change.
		/// </summary>
		public static string LastChange
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Last change";
					}
					return "Последнее изменение";
				}
				return "Վերջին փոփոխություն";
			}
		}

		/// <summary>
		/// Caption for the date of the last update.
		/// </summary>
		public static string LastValidDate
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Last update date";
					}
					return "Дата последнего обновления";
				}
				return "Վերջին թարմացման ամսաթիվ";
			}
		}

		/// <summary>
		/// Label for geographic latitude. LatitudeMustBeInRange is the message for values outside
		/// -90 to 90.
		/// </summary>
		public static string Latitude
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Latitude";
					}
					return "Широта";
				}
				return "Լայնություն";
			}
		}

		/// <summary>
		/// Validation message stating the range -90 to 90. The bounds are written only in the text;
		/// the comparison itself happens elsewhere, so changing the limits there also requires
		/// changing all three strings.
		/// </summary>
		public static string LatitudeMustBeInRange
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Geographical latitude should be in the range of -90 to 90";
					}
					return "Географическая ширина должна быть в диапазоне от -90 до 90";
				}
				return "Աշխարհագրական լայնությունը պետք է լինի -90-ից 90 միջակայքում";
			}
		}

		/// <summary>
		/// Label for the organisation's legal name. The Armenian text is abbreviated.
		/// </summary>
		public static string LegalName
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Legal name";
					}
					return "Юридическое наименование";
				}
				return "Իրավ. անվանում";
			}
		}

		/// <summary>
		/// Caption for the organisation's legal form.
		/// </summary>
		public static string LegalStatus
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Legal status";
					}
					return "Организационно-правовая форма";
				}
				return "Կազմակերպության տեսակ";
			}
		}

		/// <summary>
		/// Lower-case word for a line, meant to be joined into longer messages rather than shown
		/// alone.
		/// </summary>
		public static string Line
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "line";
					}
					return "строка";
				}
				return "տող";
			}
		}

		/// <summary>
		/// Generic caption for a list view.
		/// </summary>
		public static string List
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "List";
					}
					return "Список";
				}
				return "Ցուցակ";
			}
		}

		/// <summary>
		/// Caption for the local help port setting. The English text ends with a space that the
		/// other two languages do not have.
		/// </summary>
		public static string LocalHelpPort
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Local help port ";
					}
					return "Порт для локальной помощи";
				}
				return "Լոկալ օգնության պորտի համարը";
			}
		}

		/// <summary>
		/// Label for a single populated place. Locations is the plural caption.
		/// </summary>
		public static string Location
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Location";
					}
					return "Населенный пункт";
				}
				return "Բնակավայր";
			}
		}

		/// <summary>
		/// Plural caption for populated places.
		/// </summary>
		public static string Locations
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Locations";
					}
					return "Населенные пункты";
				}
				return "Բնակավայրեր";
			}
		}

		/// <summary>
		/// Prompt asking the user to sign in again.
		/// </summary>
		public static string LoginAgain
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Please log in again";
					}
					return "Пожалуйста еще раз войдите в систему";
				}
				return "Խնդրում ենք նորից մուտք գործել համակարգ";
			}
		}

		/// <summary>
		/// Hint that lists the parts of a street address in order: street, house or building, then
		/// apartment.
		/// </summary>
		public static string LongAddress
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Street, house/building, apartment";
					}
					return "Улица, дом/здание, квартира";
				}
				return "Փողոց, տուն/շենք, բնակարան";
			}
		}

		/// <summary>
		/// Label for geographic longitude. LongitudeMustBeInRange is the message for values outside
		/// -180 to 180.
		/// </summary>
		public static string Longitude
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Longitude";
					}
					return "Долгота";
				}
				return "Երկայնություն";
			}
		}

		/// <summary>
		/// Validation message stating the range -180 to 180. As with latitude, the limits live only
		/// in the text, so all three languages must be edited together.
		/// </summary>
		public static string LongitudeMustBeInRange
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Geographical longitude should be in the range of -180 to 180";
					}
					return "Географическая долгота должна быть в диапазоне от -180 до 180";
				}
				return "Աշխարհագրական երկայնությունը պետք է լինի -180-ից 180 միջակայքում";
			}
		}

		/// <summary>
		/// Caption for a transport unit. The English text says vehicle, while the Russian and
		/// Armenian texts name both a vehicle and a container.
		/// </summary>
		public static string Machine
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Vehicle";
					}
					return "Авт/Контейнер";
				}
				return "Ավտ/Բեռնարկղ";
			}
		}

		/// <summary>
		/// Label for the manager's full name. The Russian and Armenian texts use initial-style
		/// abbreviations.
		/// </summary>
		public static string ManagerFIO
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Manager first name, last name";
					}
					return "ФИО руководителя";
				}
				return "Ղեկավարի Ա.Ա.Հ.";
			}
		}

		/// <summary>
		/// Label for the manager's position. ManagerPost1 to ManagerPost3 supply three ready-made
		/// position titles.
		/// </summary>
		public static string ManagerPost
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Manager position";
					}
					return "Должность руководителя";
				}
				return "Ղեկավարի պաշտոն";
			}
		}

		/// <summary>
		/// First ready-made position title: director.
		/// </summary>
		public static string ManagerPost1
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Director";
					}
					return "Директор";
				}
				return "Տնօրեն";
			}
		}

		/// <summary>
		/// Second ready-made position title: president or chairman.
		/// </summary>
		public static string ManagerPost2
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "President";
					}
					return "Председатель";
				}
				return "Նախագահ";
			}
		}

		/// <summary>
		/// Third ready-made position title: executive director.
		/// </summary>
		public static string ManagerPost3
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Executive director";
					}
					return "Исполнительный директор";
				}
				return "Գործադիր տնօրեն";
			}
		}

		/// <summary>
		/// Explanation shown with a map. It asks the user to pin the business address and says the
		/// coordinates and company details will be sent to an external platform.
		/// </summary>
		public static string MapComment
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Pin your business address on the map. Geographical coordinates and other information about company will be send to b2b.quatavik platform.";
					}
					return "Укажите на карте адрес Вашей организации. Географические координаты вместе с основными реквизитами будут отправлены на b2b.quatavik.am.";
				}
				return "Քարտեզի վրա նշեք Ձեր գործունեության հասցեն: Աշխարհագրական կոորդինատները կազմակերպության այլ տվյալների հետ միասին կուղարկվեն b2b.quatavik հարթակ: ";
			}
		}

		/// <summary>
		/// Longer explanation for the map feature. It says the organisation's data shown on the map
		/// becomes visible to suppliers registered on the external platform. The three languages
		/// differ in how they name the platform.
		/// </summary>
		public static string MapCommentNew
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "The Company Contoso is conducting mapping of product ordering companies (shops, offices) in Armenia. In the map the information about Your company is available for supplier companies registered in b2b.quatavik";
					}
					return "Компания Quatavik осуществляет картографию организаций Армении (магазинов и офисов) которые периодически оформляют заказы поставки. Данные Вашей организации указанные на карте будут доступны поставщикам, зарегистрированным на портале b2b.quatavik.am.";
				}
				return "Կոնտոսո ընկերությունը իրականացնում է Հայաստանում ապրանքներ պատվիրող կազմակերպությունների (խանութներ, գրասենյակներ) տվյալների քարտեզագրում: Քարտեզում նշված Ձեր կազմակերպության տվյալները հասանելի են b2b.quatavik հարթակում գրանցված մատակարար կազմակերպությունների համար:";
			}
		}

		/// <summary>
		/// Format string whose {0} receives the number of matched documents. For example,
		/// formatting with 3 gives "Count of matched documents 3".
		/// </summary>
		public static string MatchedDocCount
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Count of matched documents {0}";
					}
					return "Количество документов соответствия {0}";
				}
				return "Համապատասխանող փաստաթղթերի քանակը {0}";
			}
		}

		/// <summary>
		/// Caption for a maximum quantity. Every language keeps the "(max)" suffix.
		/// </summary>
		public static string MaxQty
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Maximal quantity (max)";
					}
					return "Максимальное количество (max)";
				}
				return "Առավելագույն քանակ (max)";
			}
		}

		/// <summary>
		/// Caption for the date of a power of attorney held by an intermediary.
		/// </summary>
		public static string MediatorLicenseDate
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Mediator License Date";
					}
					return "Дата доверенности";
				}
				return "Լիազորագրի ամսաթիվ";
			}
		}

		/// <summary>
		/// Caption for a minimum quantity. The Russian and Armenian texts add "(min)" and the
		/// English text does not.
		/// </summary>
		public static string MinQty
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Minimum quantity";
					}
					return "Минимальное количество (min)";
				}
				return "Նվազագույն քանակ (min)";
			}
		}

		/// <summary>
		/// Plural caption for minimum quantities.
		/// </summary>
		public static string MinQtys
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Minimum quantities";
					}
					return "Минимальные количества";
				}
				return "Նվազագույն քանակներ";
			}
		}

		public static string MobilePhone
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Mobile phone";
					}
					return "Сотовый телефон";
				}
				return "Բջջային հեռախոս";
			}
		}

		/// <summary>
		/// Singular month caption. Months is the plural.
		/// </summary>
		public static string Month
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Month";
					}
					return "Месяц";
				}
				return "Ամիս";
			}
		}

		public static string Months
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Months";
					}
					return "Месяцы";
				}
				return "Ամիսներ";
			}
		}

		/// <summary>
		/// Caption for a product receipt.
		/// </summary>
		public static string MTCheck
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Product check";
					}
					return "Товарный чек";
				}
				return "Ապրանքային կտրոն";
			}
		}

		/// <summary>
		/// Caption for the accounting price of an item.
		/// </summary>
		public static string MtCurCost
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Accounting price";
					}
					return "Учетная цена";
				}
				return "Հաշվառման գին";
			}
		}

		/// <summary>
		/// Caption for a costing method. MTExpMethods is the plural.
		/// </summary>
		public static string MTExpenseMethod
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Costing  method";
					}
					return "Метод списания";
				}
				return "Հաշվառման մեթոդ";
			}
		}

		public static string MTExpMethods
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Costing methods";
					}
					return "Методы списания";
				}
				return "Հաշվառման մեթոդներ";
			}
		}

		/// <summary>
		/// Format string whose {0} receives the count of exported movement documents. For example,
		/// 5 gives "5 move documents were exported". The Russian grammatical form is fixed and does
		/// not change with the number.
		/// </summary>
		public static string MTMoveExportedCount
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "{0} move documents were exported";
					}
					return "Экспортировано {0} документа перемещения";
				}
				return "Արտահանվել է {0} տեղաշարժի փաստաթուղթ";
			}
		}

		/// <summary>
		/// Message for a movement document that is not eligible for export.
		/// </summary>
		public static string MTMoveNotForExport
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "This move document cannot be exported";
					}
					return "Указанный документ перемещения не подлежит экспорту";
				}
				return "Նշված տեղաշարժի փաստաթուղթը արտահանման ենթակա չէ";
			}
		}

		/// <summary>
		/// Caption for a new price. The Russian text ends with a space that the other languages do
		/// not have.
		/// </summary>
		public static string NewPrice
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "New price";
					}
					return "Новая цена ";
				}
				return "Նոր գին";
			}
		}

		/// <summary>
		/// Format string whose {0} receives a unit-of-measure name. For example, "kg" gives "Unit
		/// of measure - kg".
		/// </summary>
		public static string MTTAccCaptionUnit
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Unit of measure - {0}";
					}
					return "Единица измерения - {0}";
				}
				return "Չափման միավոր - {0}";
			}
		}

		/// <summary>
		/// Caption for a sale price.
		/// </summary>
		public static string MTTAccSalePrice
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Sale price";
					}
					return "Цена продажи";
				}
				return "Վաճառքի գին";
			}
		}

		/// <summary>
		/// Message saying the document must be saved before a cash-register receipt can be printed.
		/// It tells the user the order of steps to follow: save first, then print.
		/// </summary>
		public static string MustBeSaveDocBeforePrintECRCheck
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Document  must be saved before printing ECR check";
					}
					return "Перед печатью ККМ чека необходимо зарегистрировать документ";
				}
				return "ՀԴՄ կտրոն տպելուց առաջ անհրաժեշտ է գրանցել փաստաթուղթը";
			}
		}

		/// <summary>
		/// Label for a name taken from a reference directory.
		/// </summary>
		public static string NameFromDirectory
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Name from directory";
					}
					return "Наименование из справочника";
				}
				return "Անվանումը տեղեկատուից";
			}
		}

		/// <summary>
		/// Caption for newly arrived documents.
		/// </summary>
		public static string NewDocuments
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "New documents";
					}
					return "Новые документы";
				}
				return "Նոր փաստաթղթեր";
			}
		}

		/// <summary>
		/// Format string whose {0} receives the bank account identifier, shown in quotes. It is
		/// used when no electronic-service method is set for that account.
		/// </summary>
		public static string NoBankingMode
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "\"{0}\" account's e-Service method is not selected.";
					}
					return "Не указано средство электронного обслуживания банковского счета \"{0}\"";
				}
				return "\"{0}\" հաշվարկային հաշվի էլեկտրոնային սպասարկման միջոցը նշված չէ";
			}
		}

		/// <summary>
		/// Message for a lost connection to the internet-banking service. Both the Armenian and
		/// English settings return the English sentence; only the Russian setting returns different
		/// text.
		/// </summary>
		public static string NoConnectionWithIB
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "No connection with InternetBank";
					}
					return "Нет соединения с интернет банком";
				}
				return "No connection with InternetBank";
			}
		}

		/// <summary>
		/// Message for an import that brought in no data. It complements ImportSuccessful.
		/// </summary>
		public static string NoDataForImport
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "No data for import.";
					}
					return "Никакие данные не были импортированы";
				}
				return "Ոչ մի տվյալ չներմուծվեց";
			}
		}

		/// <summary>
		/// Message for an XML file that contains no tax invoice.
		/// </summary>
		public static string NoInvoiceInXML
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "The selected XML file does not contain tax invoice";
					}
					return "Указанный XML файл не содержит документа Налоговый счет";
				}
				return "Նշված XML ֆայլը հարկային հաշիվ չի պարունակում";
			}
		}

		/// <summary>
		/// Message for an XML file that contains no goods-movement document.
		/// </summary>
		public static string NoMTMoveDocInXML
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Specified XML file does not contain movement document";
					}
					return "Указанный XML файл не содержит документа Перемещение товаров";
				}
				return "Նշված XML ֆայլը տեղափոխման փաստաթուղթ չի պարունակում";
			}
		}

		/// <summary>
		/// Message for an XML file that contains no order to a supplier.
		/// </summary>
		public static string NoPOInXML
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Selected XML file does not contain order to supplier";
					}
					return "Указанный XML файл не содержит документа Заказ поставщику";
				}
				return "Նշված XML ֆայլը պատվեր մատակարարին չի պարունակում";
			}
		}

		/// <summary>
		/// Message for a document that is not an accounting document.
		/// </summary>
		public static string NotAccDoc
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "The selected document is not an accounting document";
					}
					return "Указанный документ не является расчетным документом";
				}
				return "Նշված փաստաթուղթը հաշիվ վավերագիր չէ";
			}
		}

		/// <summary>
		/// Format string whose {0} receives the number of documents that were not imported.
		/// </summary>
		public static string NotImportedDocsCount
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Not imported documents number {0}";
					}
					return "Количество не импортированных документов {0}";
				}
				return "Չներմուծված փաստաթղթերի քանակը {0}";
			}
		}

		/// <summary>
		/// Message for a document that is not a tax invoice. Its wording parallels NotAccDoc.
		/// </summary>
		public static string NotInvoiceDoc
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "The selected document is not an invoice";
					}
					return "Указанный документ не является налоговым счетом";
				}
				return "Նշված փաստաթուղթը հարկային հաշիվ չէ";
			}
		}

		/// <summary>
		/// Format string whose {0} receives an invoice number. It reports that the buyer's taxpayer
		/// ID on that invoice differs from the one in the options. In the Armenian text the number
		/// comes first, but it still uses index {0}.
		/// </summary>
		public static string NotReceivedTaxInvoice
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Buyer taxpayer's ID of Invoice with the number {0} is different from  taxpayer's ID in Options";
					}
					return "ИНН код покупателя в Налоговом счете с номером {0} отличается от ИНН кода в настройках организации";
				}
				return "{0} համարով հարկային հաշվի գնորդի ՀՎՀՀ-ն տարբեր է դրույթներում նշված ՀՎՀՀ-ից";
			}
		}

		/// <summary>
		/// Status text for an item that has not been signed.
		/// </summary>
		public static string NotSigned
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Not signed";
					}
					return "Не подписано";
				}
				return "Ստորագրված չէ";
			}
		}

		/// <summary>
		/// Success message shown after an export finishes.
		/// </summary>
		public static string OlapExpDone
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Export finished successfully";
					}
					return "Экспорт завершился благополучно";
				}
				return "Արտահանումն ավարտվեց բարեհաջող";
			}
		}

		/// <summary>
		/// Message requiring that at least one administrator keep access. The rule is stated only
		/// in the text; the check happens elsewhere.
		/// </summary>
		public static string OneMustBeAdmin
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "The access must be allowed at least to one administrator";
					}
					return "Вход в базу необходимо разрешить хотя бы для одного администратора";
				}
				return "Անրաժեշտ է, որ մուտքը թույլատրված լինի առնվազն մեկ ադմինիստրատորին";
			}
		}

		/// <summary>
		/// Command caption that opens a comparison window.
		/// </summary>
		public static string OpenCompareWindow
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Open comparing window";
					}
					return "Открыть окно сравнения";
				}
				return "Բացել համեմատման պատուհանը";
			}
		}

		/// <summary>
		/// Command caption that opens the document matched to the current one.
		/// </summary>
		public static string OpenCorrespondentDoc
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Open correspondent document";
					}
					return "Открыть синхронизированный документ";
				}
				return "Բացել համապատասխանեցված փաստաթուղթը";
			}
		}

		/// <summary>
		/// Command caption that opens an online map.
		/// </summary>
		public static string OpenGoogleMap
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Open Google map";
					}
					return "Открыть Google карту";
				}
				return "Բացել Google քարտեզը";
			}
		}

		/// <summary>
		/// Label for the cashier's full name in the options. The Armenian text uses the same
		/// abbreviation as ManagerFIO.
		/// </summary>
		public static string OptionCashierFIO
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Cashier name";
					}
					return "ФИО кассира";
				}
				return "Գանձապահի Ա.Ա.Հ.";
			}
		}

		/// <summary>
		/// Generic caption for a document.
		/// </summary>
		public static string Document
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Document";
					}
					return "Документ";
				}
				return "Փաստաթուղթ";
			}
		}

		/// <summary>
		/// Caption for re-recording a group of documents at once.
		/// </summary>
		public static string OptionGroupReRecord
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Document's group re-recording";
					}
					return "Групповая перезапись документов";
				}
				return "Փաստաթղթերի խմբային վերագրանցում";
			}
		}

		/// <summary>
		/// Caption for a record of changes to the options.
		/// </summary>
		public static string OptionsChange
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Options changes";
					}
					return "Изменения настроек";
				}
				return "Դրույթների փոփոխություն";
			}
		}

		/// <summary>
		/// Notice that colour-theme or font changes only take effect after a restart. The Armenian
		/// text frames this as the next sign-in, and the others frame it as closing and reopening
		/// the program.
		/// </summary>
		public static string OptionsChgInfo
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Close and reopen program to correctly apply color theme or font changes";
					}
					return "Чтобы изменение цветовой схемы или шрифта вступило в силу, необходимо перезапустить программу.";
				}
				return "Գունային թեմայի կամ տառատեսակի փոփոխությունը կկատարվի հաջորդ անգամ համակարգ մուտք գործելիս ";
			}
		}

		/// <summary>
		/// Caption for a general settings section.
		/// </summary>
		public static string General
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "General";
					}
					return "Общие";
				}
				return "Ընդհանուր";
			}
		}

		/// <summary>
		/// Caption for the interface-language setting. That setting presumably drives the flags
		/// every getter here reads, though this class only reads them through LanguageService.
		/// </summary>
		public static string OptionsLang
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Working language of system";
					}
					return "Язык интерфейса";
				}
				return "Աշխատանքային լեզու";
			}
		}

		/// <summary>
		/// Caption for a manager.
		/// </summary>
		public static string Manager
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Manager";
					}
					return "Руководитель";
				}
				return "Ղեկավար";
			}
		}

		/// <summary>
		/// Caption for a section of additional or miscellaneous settings.
		/// </summary>
		public static string Additional
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Additional";
					}
					return "Прочее";
				}
				return "Լրացուցիչ";
			}
		}

		/// <summary>
		/// Caption for the state registration number. All three texts are abbreviated.
		/// </summary>
		public static string OptionsStateRegister
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "State Reg. No.";
					}
					return "Гос. рег. номер";
				}
				return "Պետ. ռեգ. գրանցման N";
			}
		}

		/// <summary>
		/// Caption for value-added tax, given as each language's usual abbreviation.
		/// </summary>
		public static string OptionsVAT
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "VAT";
					}
					return "НДС";
				}
				return "ԱԱՀ";
			}
		}

		/// <summary>
		/// Caption for the working-period setting. InvalidWorkingPeriod is the message used when
		/// that value is rejected.
		/// </summary>
		public static string OptionWorkPeriod
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Working period";
					}
					return "Рабочий период";
				}
				return "Աշխատանքային ժամանակահատված";
			}
		}

		/// <summary>
		/// Caption for the order number within a day. The English text ends with a space and the
		/// other two are abbreviated.
		/// </summary>
		public static string OrderNumber
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Day order number ";
					}
					return "п/н дня";
				}
				return "Օրվա հ/հ";
			}
		}

		/// <summary>
		/// Caption for the quantity to order.
		/// </summary>
		public static string OrderQty
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Order quantity";
					}
					return "Количество заказа";
				}
				return "Պատվիրման քանակ";
			}
		}

		/// <summary>
		/// Caption for the organisation's details.
		/// </summary>
		public static string OrganizationData
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Organization data";
					}
					return "Реквизиты организации";
				}
				return "Կազմակերպության տվյալներ";
			}
		}

		/// <summary>
		/// Caption for other, uncategorised items.
		/// </summary>
		public static string Other
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Other";
					}
					return "Прочие";
				}
				return "Այլ";
			}
		}

		/// <summary>
		/// Caption for a coefficient used to spread additional expenses. The English and Armenian
		/// texts are abbreviations.
		/// </summary>
		public static string OverHeadExpCoeff
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "AOE coefficient";
					}
					return "Коэфф. распределения доп. расходов";
				}
				return "ՀԾԲ գործակից";
			}
		}

		/// <summary>
		/// Caption for how an overhead expense was obtained.
		/// </summary>
		public static string OverheadExpType
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return "Overhead expenses obtaining type";
					}
					return "Вид приобретения дополнительного расхода";
				}
				return "Հավելյալ ծախսի ձեռք բերման տեսակ";
			}
		}

		/// <summary>
		/// Word for "page", meant to be joined with a number. The spacing differs by language:
		/// English has a leading space, Armenian has spaces on both sides, and Russian has none. So
		/// "3" + Page gives "3 page" in English but "3страница" in Russian.
		/// </summary>
		public static string Page
		{
			get
			{
				if (!LanguageService.IsArmenian)
				{
					if (!LanguageService.IsRussian)
					{
						return " page";
					}
					return "страница";
				}
				return " էջ ";
			}
		}
	}
}
