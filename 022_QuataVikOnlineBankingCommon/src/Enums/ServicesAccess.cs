using System;

namespace QuataVik.OnlineBanking.Common.Enums
{
    /// <summary> Флаг - доступ к определённому разделу сервисов </summary>
    [Flags]
    public enum ServicesAccess : byte
    {
        /// <summary>
        /// These are flags, so Main | Corporate gives 3. Test single bits, because a combined value
        /// equals neither member.
        /// </summary>
        NotSet = 0,

        /// <summary> Доступ к основному разделу сервисов (платежи и переводы, продажи/покупка валюты, вызов курьера) </summary>
        Main = 1,

        /// <summary> Доступ к разделу сервисов "Предприятия" (платежи через операциониста, загрузка выписок, приглашение сотрудников (?)) </summary>
        Corporate = 2,
    }
}
