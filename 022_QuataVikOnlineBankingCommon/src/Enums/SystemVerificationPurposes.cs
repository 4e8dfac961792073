namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum SystemVerificationPurposes : byte
    {
        /// <summary>
        /// Every code is explicit and matches the stored value listed in its summary, so reordering
        /// members is harmless but renumbering breaks stored rows. SmsOrEmailVerification 255 has
        /// no stored row and exists only on the device, so it must never be written to the
        /// database. With a byte underlying type, codes run up to 255, and 36 to 254 are free for
        /// new purposes. Each new member needs its own unused code.
        /// </summary>
        NotSet = 0,

        /// <summary> Подтверждения email (DB value - '1') </summary>
        EmailVerification = 1,

        /// <summary> Проверка валидности введённой информации для подтверждения почты (DB value - '2') </summary>
        SmsVerification = 2,

        /// <summary> Смена пароля (DB value - '3') </summary>
        PasswordReset = 3,

        /// <summary> Активация оборудования для входа в систему (DB value - '4') </summary>
        SecurityProviderActivation = 4,

        /// <summary> Обновление данных оборудования (DB value - '5') </summary>
        RefreshSecurityProviderData = 5,

        /// <summary> Проверка повторного входа в одной сессии (DB value - '6'). Нужна для защиты от случайного нажима на кнопку "Входа" (повторного нажима) </summary>
        Login = 6,

        /// <summary> Подтверждение возможности работы в данной системе (DB value - '7').
        ///     NetBank.Gateway.Server\Resources\Version_150.SQL_Script.sql:
        ///         (UPDATE t_DNKitems SET DefVal_txt = 1 WHERE Item_cod = 10) </summary>
        RequireUsername = 7,

        /// <summary> Доп аутентификация (DB value - '8') </summary>
        SecureAuthentication = 8,

        /// <summary> Получение типов верификации (DB value - '9') </summary>
        GetVerificationTypes = 9,

        /// <summary> Отправка кода верификации (DB value - '10') </summary>
        SendVerificationCode = 10,

        /// <summary> Получение типов оборудований для входа в систему (DB value - '11') </summary>
        GetUserAttachedSecurityProviderTypes = 11,

        /// <summary> Подготовка оборудования (DB value - '12') </summary>
        PrepareSecurityProvider = 12,

        /// <summary> Отправка ссылки верификации на электронный адрес (DB value - '13') </summary>
        SendEmailVerificationCode = 13,

        /// <summary> Отправка SMS кода верификации (DB value - '14') </summary>
        SendSmsVerificationCode = 14,
        
        /// <summary> Изменение данных пользователя (DB value - '15') </summary>
        UpdatePersonalData = 15,

        /// <summary> Подтверждение смены почты по паролю (DB value - '16') </summary>
        PasswordVerification = 16,

        /// <summary> Подтверждение смены почты по ОТП (DB value - '17') </summary>
        OtpVerification = 17,

        /// <summary> Проверка информации клиента (DB value - '18') </summary>
        CheckClientInformation = 18,

        /// <summary> Идентификация по биометрии (DB value - '19') </summary>
        BiometricIdentification = 19,

        /// <summary> Регистрация физического лица (DB value - '20') </summary>
        NaturalClientRegistration = 20,

        /// <summary> Регистрация юридического лица (DB value - '21') </summary>
        LegalClientRegistration = 21,

        /// <summary> Восстановление имени пользователя (DB value - '22') </summary>
        RecoverUsername = 22,

        /// <summary> Верификация для установки пин кода карты (DB value - '23') </summary>
        SetCardPin = 23,

        /// <summary>
        /// Code 24 has no summary. Its explicit value keeps it between SetCardPin 23 and
        /// PrepareRegistration 25 whatever the order of members, so stored rows using 24 still map
        /// here.
        /// </summary>
        ActivateAndSetCardPin = 24,

        /// <summary> Аутентификация личности по id document из паспорта (DB value - '25') </summary>
        PrepareRegistration = 25,

        /// <summary> Получить результат верификации по id card number (DB value - '26') </summary>
        GetPersonIdentificationResult = 26,

        /// <summary> Аутентификация личности по реквизитам id card (идентификацияა/.ი) (DB value - '27') </summary>
        PersonIdentification = 27,

        /// <summary> Оповестить банк об успехе процесса верификации текущего id card number (DB value - '28') </summary>
        ProcessCompleted = 28,

        /// <summary> Работа службы по upvadate congition score и резидентства клиента РФ не активного >7day (DB value - '29') </summary>
        KYC = 29,

        /// <summary> Идентификация по биометрии и сравнение с карточкой клиента (DB value - '30') </summary>
        BiometricVerification = 30,

        /// <summary> Проверка верификации контактных данных клиента (DB value - '31') </summary>
        CheckSecurityProviderData = 31,

        /// <summary>  (DB value - '32') </summary>
        RetrieveUserInformation = 32,
        
        /// <summary> Verification process type for asking verification code for Change Security Provider action (DB value - '33'). </summary>
        PrepareChangeSecurityProvider = 33,
        
        /// <summary> Verification process type for checking verification code for Change Security Provider action (DB value - '34') </summary>
        ConfirmChangeSecurityProvider = 34,

        /// <summary>  Verification process type for Deactivating security provider and sending activation code to the old security provider. (DB value - '35') </summary>
        DeactivateSecurityProvider = 35,

        /// <summary> Фиктивное значение только для устройства (в DB не существует) - верификация по смс или по email (DB value - '255')</summary>
        SmsOrEmailVerification = 255,
    }
}
