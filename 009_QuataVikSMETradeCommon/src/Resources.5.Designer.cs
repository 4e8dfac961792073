namespace QuataVik.SME.Trade.Common
{
	public static partial class Resources
	{
        public static string BankCard
        {
            get
            {   
                
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Բանկ. քարտ";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Банк. карта";
                return "Bank card";
            }
        }

        public static string AmountMustBePositiveForAtLeastOneRow
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Առնվազն մեկ տողի գումարը պետք է մեծ լինի 0-ից";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Сумма хотя бы одной из строк должна быть больше 0";
                return "The amount of at least one line must be greater than 0";
            }
        }

        public static string AllRowQtyOutZero
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Բոլոր տողերի ելքագրված քանակները 0-ական են";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Для всех указанных строк значение в колонке \"Количество расхода\" нулевое";
                return "For all specified rows, the value in the column \"Output quantity\" is zero";
            }
        }

        public static string AllRowQtyRemZero
        {
            get
            {
            	if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Բոլոր տողերի վերջնական քանակները 0-ական են";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Для всех указанных строк остатки равны 0";
                return "For all specified lines, the remainders are 0";
            }
        }

        public static string AllowCashInOut
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Թույլ տալ կանխիկի մուտք և ելք";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Разрешить внесение и выемку денег";
                return "Allow cash input and output";
            }
        }

        public static string TransitCashDesk
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Տարանցիկ դրամարկղ";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Транзитная касса";
                return "Transit cashdesk";
            }
        }

        public static string FillDefaultTransitCashDesk
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Կանխիկի մուտք կամ ելք անելու համար լրացրեք օգտագործողի տարանցիկ դրամարկղը";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Для внесение или выемки денег необходимо в настройках пользователя указать транзитную кассу";
                return "For cash input or output you need to specify transit cashdesk in the user settings";
            }
        }

        public static string CashIn
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Կանխիկի մուտք";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Внесение денег";
                return "Cash input";
            }
        }


        public static string CashOut
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Կանխիկի ելք";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Выемка денег";
                return "Cash output";
            }
        }


        public static string CashOutCreatedNotification
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "{0} համարով ԴԵՕ փաստաթուղթը գրանցված է";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Расходный кассовый ордер с номером {0} зарегистрирован";
                return "Cash output order with number {0} is reagistered";
            }
        }

        public static string InCashDesk
        {
            get
            {
            	if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Առկա կանխիկ գումարը";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Наличные в кассе";
                return "Available cash in cashdesk";
            }
        }
        
         public static string ImmediatlyEditRow
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Ցանկից ապրանքը(ծառայություն) ընտրելուց հետո բացել տողի խմբագրման պատուհանը";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "При подборе товара (услуги) из списка открывать окно редактирования строки ";
                return "After selecting the product (service) from the list, open the row's edit window";
            }
        }

        public static string ValidateMTReturnMTCode
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Հիմք փաստաթղթում \"{0}\" կոդով ապրանք գոյություն չունի";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "В документе основании товар с кодом  \"{0}\" не существует";
                return "Product with the code \"{0}\" does not exist in the base document";
            }
        }

        public static string QRCodeChooseTransaction
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "QR Code ընտրել գործարքը";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "QR Code выбрать операцию";
                return "QR Code choose transaction";
            }
        }

        public static string TransactionId
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Գործարքի ID";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Операции ID";
                return "Transaction ID";
            }
        }

        public static string TransactionRowNotListed
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Գործարքի տող նշված չէ";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Строка операции не указана";
                return "Operation string is not specified";
            }
        }

        public static string DontForgetYourCard
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Չմոռանաք վերցնել Ձեր բանկային քարտը";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Не забудьте взять свою банковскую карту";
                return "Don't forget to take your bank card";
            }
        }

        public static string DontForgetYourChange
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Չմոռանաք վերցնել Ձեր մանրը`";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Не забудьте взять свою сдачу";
                return "Don't forget to take your cash change";
            }
        }

        public static string DontForgetYourChangeAndCard
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Չմոռանաք վերցնել Ձեր բանկային քարտը և մանրը`";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Не забудьте взять свою банковскую карту и сдачу";
                return "Don't forget to take your bank card and cash change";
            }
        }

        public static string ReturnBuyerCard
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Վերադարձնել գնորդի բանկային քարտը";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Вернуть банковскую карту покупателя";
                return "Return buyer's bank card";
            }
        }

        public static string ReturnBuyerChange
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Վերադարձնել գնորդի մանրը`";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Вернуть сдачу покупателя";
                return "Return buyer's cash change";
            }
        }

        public static string ReturnBuyerChangeAndCard
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Վերադարձնել գնորդի բանկային քարտը և մանրը`";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Вернуть банковскую карту и сдачу покупателя";
                return "Return buyer's bank card and cash change";
            }
        }
        
        public static string EditPartner
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Խմբագրել գործընկերոջը";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Редактировать партнера";
                return "Edit Partner";
            }
        }

        public static string EndDateIsRequired
        {
            get
            {
                if (QuataVik.SME.Common.LanguageService.IsArmenian)
                    return @"Հերթափոխի ավարտի ամսաթիվը և ժամը միաժամանակ պետք է լինեն լրացված կամ դատարկ:";
                if (QuataVik.SME.Common.LanguageService.IsRussian)
                    return "Дата и время закрытия смены должны быть обе заполнены или пусты. ";
                return "End date and time of the shift must be both filled or empty.";
            }
        }
        public static string EditGoodOrService
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Խմբագրել Ապրանքը կամ Ծառայությունը";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Редактировать Товар или Услугу";
                return "Edit Product or Service";
            }
        }
        public static string ChooseDocType
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Ընտրեք փաստաթղթի տեսակը";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Выберите вид документа";
                return "Select the document type";
            }
        }
        public static string DocMTBillReturn
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Վերադարձ (Կտրոն)";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Возврат (Чек)";
                return "Return (Bill)";
            }
        }

        public static string ApplyLastPrice
        {
            get
            {
                if (QuataVik.SME.Common.LanguageService.IsArmenian)
                    return "Կիրառել վերջին սահմանված գինը և վերահաշվարկել հիմնական չ/մ-ի";
                if (QuataVik.SME.Common.LanguageService.IsRussian)
                    return "Применить последнюю установленную цену и пересчитать в основную единицу";
                return "Apply the last set price and recalculate to the base U/M";
            }
        }
        public static string MTBillPageInfo
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Ընթացիկ էջից կարգավորվում է Վաճառք (Կտրոն) և Վերադարձ (Կտրոն) փաստաթղթերի աշխատանքը";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "На данной странице осуществляется настройка работы документов Реализация (Чек) и Возврат (Чек)";
                return "From the current page, the Sale (Check) and Return (Check) documents are configured";
            }
        }

        public static string PartnerEmployeeCardCodeOptions
        {
            get
            {
                if (QuataVik.SME.Common.LanguageService.IsArmenian)
                    return "Գործընկերոջ/աշխատակցի քարտի կոդի պարամետրեր";
                if (QuataVik.SME.Common.LanguageService.IsRussian)
                    return "Параметры карты партнера/сотрудника";
                return "Partner/Employee Card Code Parameters";
            }
        }

        public static string PartnerEmployeeCardCodePrefix
        {
            get
            {
                if (QuataVik.SME.Common.LanguageService.IsArmenian)
                    return "Գործընկերոջ/աշխատակցի քարտի կոդի նախդիրներ";
                if (QuataVik.SME.Common.LanguageService.IsRussian)
                    return "Префикс кода карты партнера/сотрудника ";
                return "Partner/Employee Card Code Prefix";
            }
        }

        public static string UsePartnerEmployeeCardcodePrefix
        {
            get
            {
                if (QuataVik.SME.Common.LanguageService.IsArmenian)
                    return "Օգտագործել քարտի կոդի տարբերակման նախդիր";
                if (QuataVik.SME.Common.LanguageService.IsRussian)
                    return "Использовать префикс для определения кода карты";
                return "Use prefix to determine card code";
            }
        }

        public static string DocNextMTBillReturnNumber
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Վերադարձ (Կտրոն) հերթական համար";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Порядковый номер Возврата (Чек)";
                return "Return (Bill) serial number";
            }
        }

        public static string ValueDoesNotExistInTհeMTList
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "\"{0}\" դաշտի \"{1}\" արժեքը բացակայում է \"{2}\" կոդով  ապրանքի \"{3}\" ցուցակից:";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Значения \"{1}\" поля \"{0}\" отсутствует из списка \"{3}\" товара \"{2}\"";

                return "\"{1}\" value  of \"{0}\" field is not in the \"{3}\" list of \"{2}\" product";
            }
        }

        public static string GoodsBySegment
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Ապրանքները ըստ սեգմենտների";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Товары по сегментам";
                return "Goods by segments";
            }
        }
            
        public static string GoodsSegmentInGoodsBySegment
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "\"{0}\" ապրանքների սեգմենտը չի կարելի հեռացնել";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Сегмент товаров \"{0}\" нельзя удалить";
                return "Product segment \"{0}\" cannot be deleted";
            }
        }

        public static string GoodsSegments
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Ապրանքների սեգմենտներ";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Товарные сегменты";
                return "Goods segments";
            }
        }

        public static string SegmentCaption
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Սեգմենտի անվանում";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Наименование сегмента";

                return "Segment name";
            }
        }

        public static string GoodBySegment
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Ապրանք ըստ սեգմենտի";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Товар по сегменту";

                return "Good by segment";
            }
        }

        public static string GoodsBySegmentAlreadyExistByGood
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "\"{0}\" ապրանքն արդեն ներառված է \"{1}\" սեգմենտում";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Товар \"{0}\" уже включен в сегмент \"{1}\"";

                return "\"{0}\" product is already included in \"{1}\" segment";
            }
        }

        public static string GoodsBySegmentAlreadyExistByService
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "\"{0}\" ծառայությունն արդեն ներառված է \"{1}\" սեգմենտում";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Услуга \"{0}\" уже включена в сегмент \"{1}\"";

                return "\"{0}\" service is already included in \"{1}\" segment";
            }
        }

        public static string Segment
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Սեգմենտ";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Сегмент";

                return "Segment";
            }
        }

        public static string MaxPercent
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Առավելագույն զեղչ";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Максимальная скидка";

                return "Maximum discount";
            }
        }


        public static string Priority
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Առաջնահերթություն";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Приоритет";

                return "Priority";
            }
        }

        public static string SequentialUsage
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Հաջորդական կիրառում";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Последовательное применение";

                return "Successive application";
            }
        }

        public static string Summation
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Գումարում";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Сложение";

                return "Addition";
            }
        }

        public static string DiscountConditionTypes
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Պայմանի տեսակներ";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Виды условий";

                return "Types of conditions";
            }
        }


        public static string DiscountsMergeMethods
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Զեղչերի միավորման եղանակներ";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Методы объединения скидок";

                return "Discounts merge methods";
            }
        }


        public static string UseSelectedPercentDiscount
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Ապրանքի համար նշված %-ի կիրառում";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Применение % указанного для товара";

                return "Application of % specified for the item";
            }
        }


        public static string UseDiscountPriceType
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Զեղչի գնի տեսակի կիրառում";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Применить тип скидочной цены";

                return "Apply discount price type";
            }
        }


        public static string UseDiscountPercent
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "%-ի կիրառում";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "% скидки";

                return "% application";
            }
        }

        public static string UsageMethods
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Կիրառման եղանակներ";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Методы применения";

                return "Application methods";
            }
        }


        public static string AlwaysCalcDiscountAuto
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Ավտոմատ զեղչի հաշվարկ ամեն գործողությունից հետո";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Автоматический расчет скидок при редактировании документа";

                return "Automatic calculation of discount after each action";
            }
        }


        public static string AddToSegment
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Ավելացնել սեգմենտին";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Добавить в сегмент";

                return "Add to segment";
            }
        }


        public static string Segments
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Սեգմենտներ";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Сегменты";

                return "Segments";
            }
        }


        public static string MtReturnsFromCustomer
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Վերադարձներ";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Возвраты";

                return "Returns";
            }
        }

        public static string ArithmeticOverflowMessage
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Գնի ձևավորման բանաձևում թվային արժեքի սահմանաչափի խախտում:";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Нарушения лимита числового значения в формуле формирования цены ";

                return "Violation of the limit of numerical value in the pricing formula";
            }
        }

        public static string MTBillRetDiffDocError
        {
            get
            {
                if (QuataVik.SME.Common.LanguageService.IsArmenian)
                    return "Վերադարձ (Կտրոն) փաստաթուղթը հնարավոր չէ ստեղծել տարբեր փաստաթղթերի հիման վրա:";
                if (QuataVik.SME.Common.LanguageService.IsRussian)
                    return "Документ Возврата (Чек) не возможно создать на основе разных документов.";
                return "Return (Bill) document cannot be created based on different documents.";
            }
        }

        public static string ErrInvalidBaseDocTypeForMTBillReturn
        {
            get
            {
                if (QuataVik.SME.Common.LanguageService.IsArmenian)
                    return "Վերադարձ (Կտրոն) փաստաթուղթը հնարավոր է ստեղծել միայն Վաճառք (Կտրոն)-ի տողերի հիման վրա";
                if (QuataVik.SME.Common.LanguageService.IsRussian)
                    return "Документ Возврата (Чек) можно создать только на основании документа Реализации (Чек).";
                return "Return (Bill) document can only be created based on Sales (Bill) lines ";
            }
        }
        
        public static string DiscountGroup
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Զեղչի խումբ";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Группа скидки";

                return "Discount group";
            }
        }

        public static string DiscountGroups
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Զեղչերի խմբեր";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Группы скидок";

                return "Discount groups";
            }
        }

        public static string DiscountExistsWithGivenDiscountGroup
        {
            get
            {
                if (QuataVik.SME.Common.LanguageService.IsArmenian)
                    return "Տվյալ զեղչի խմբով գոյություն ունի զեղչ";
                if (QuataVik.SME.Common.LanguageService.IsRussian)
                    return "С данной группой связана запись из справочника Скидки";
                return "There is a discount from this discount group";
            }
        }

        public static string IsActive
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Գործում է";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Действует";

                return "Enabled";
            }
        }

        public static string UsageMethod
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Կիրառման եղանակ";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Метод применения";

                return "Application method";
            }
        }

        public static string ValueGreaterOrEqual
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Արժեքը մեծ կամ հավասար է";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Значение больше или равно";

                return "Value is greater or equal";
            }
        }

        public static string Conditions
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Պայմաններ";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Условия";

                return "Conditions";
            }
        }

        public static string DiscountWindowCaption
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Զեղչ (Կիրառում, Պայման)";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Скидка (Действия, Условия)";

                return "Discount (Application, Terms)";
            }
        }

        public static string GoodDiscountPercentInformation
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Զեղչի % ժառանգվում է ապրանքի տեղեկատուից";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "% скидки наследуется из справочника (карточки) товара ";

                return "Discount % is inherited from the directory (card) of goods";
            }
        }

        public static string IncludeCurrentSale
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Կուտակման մեջ ներառել ընթացիկ վաճառքը";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Учитывать текущую продажу в накоплениях";

                return "Include current sale in accumulation";
            }
        }

        public static string OpenList
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Բացել ցուցակը";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Открыть список";

                return "Open list";
            }
        }

        public static string PartnerCardInformation
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Զեղչի % ժառանգվում է գործընկերոջ պայմանագրերի տեղեկատուից";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "% скидки наследуется из справочника договора партнера";

                return "Discount % is inherited from the partner contract directory";
            }
        }

        public static string Period
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Ժամկետ";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Период";

                return "Period";
            }
        }

        public static string PeriodEnd
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Ժամկետի վերջ";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Дата окончания действия";

                return "End date";
            }
        }

        public static string PeriodStart
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Ժամկետի սկիզբ";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Дата начала действия";

                return "Start date";
            }
        }

        public static string ScaleInformation
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Սանդղակը կիրառվում է վաճառքի փաստաթղթի գումարի վրա";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Шкала применяется на сумму документа реализации";

                return "Scale is applied to the amount of sales document";
            }
        }

        public static string SegmentInformation
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Զեղչը կիրառվում է նշված սեգմենտի ապրանքների վրա: Եթե սեգմենտ նշված չէ, ապա կամայական ապրանքի վրա:";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Скидка применяться на товары из указанного сегмента. Если сегмент не указан, то на все товары.";

                return "The discount applies to products from the specified segment. If the segment is not specified, then for all products.";
            }
        }

        public static string CloseAfterSelect
        {
            get
            {
                if (QuataVik.SME.Common.LanguageService.IsArmenian)
                    return "Փակել ընտրելուց հետո";
                if (QuataVik.SME.Common.LanguageService.IsRussian)
                    return "Закрыть после выбора";
                return "Close after pick";
            }
        }
        public static string ContractName
        {
            get
            {
                if (QuataVik.SME.Common.LanguageService.IsArmenian)
                    return "Պայմանագրի անվանում";
                if (QuataVik.SME.Common.LanguageService.IsRussian)
                    return "Наименование договора";
                return "Contract name";
            }
        }

        public static string DiscountCodeDoesNotExist
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "{0} կոդով զեղչ գոյություն չունի";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Скидка с кодом {0} не существует";

                return "Discount with code {0} does not exist"; ;
            }
        }
        
        public static string UserCannotCreateBillReturn
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "{0} օգտագործողն իրավասու չէ ստեղծել Վերադարձ(Կտրոն) փաստաթուղթ";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "{0} пользователь не имеет полномочия создавать документ Возврата (Чек)";

                return "{0} user does not have permission to create a Return (Bill) document"; ;
            }
        }
        
        public static string EditOrderMinMax
        {
            get
            {
                if(QuataVik.SME.Common.LanguageService.IsArmenian) return "Խմբագրել Պատվերների ձևավորման պարամետրերը";
                if(QuataVik.SME.Common.LanguageService.IsRussian) return "Редактировать параметры формирование заказов";

                return "Edit ordering parameters"; ;
            }
        }


    }
}
