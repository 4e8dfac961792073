/*
 * Static checks that run on input before saving; each failed check throws ASException with a
 * message from Resources. Date-range checks come in DateTime and DateOnly forms, and their
 * nullable overloads check only when both ends are set. ValidateNumber and ValidateString combine
 * the smaller required, non-negative and empty checks with precision and length limits, and
 * ValidatePercent adds a ceiling of 100 on top of ValidateNumber.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;

#nullable enable

namespace QuataVik.SME.Core.UI;

public class ValidationService
{
    /// <summary>
    /// Проверяет входной отрезок дат на корректность. Выбрасывает исключение типа ASException.
    /// </summary>
    /// <param name="startDate">Дата начала отрезка дат</param>
    /// <param name="endDate">Дата конца отрезка дат</param>
    /// <param name="isWordPeriod">Передаваемое значение должно относится к регистру слова "Период"</param>
    public static void ValidateWrongPeriod(DateTime startDate, DateTime endDate, bool isWordPeriod = true)
    {
        // Equal dates pass; only an end strictly before the start throws, and isWordPeriod chooses
        // between the two message resources.
        if (endDate < startDate)
            throw new ASException(
                isWordPeriod
                    ? Resources.WrongDatePeriod
                    : Resources.ValidateWrongPeriod);
    }

    public static void ValidateWrongPeriod(DateTime? startDate, DateTime? endDate, bool isWordPeriod = true)
    {
        // If either end is null the check is skipped, so a half-filled range is accepted.
        if (startDate != null && endDate != null)
            ValidateWrongPeriod((DateTime)startDate, (DateTime)endDate, isWordPeriod);
    }

    public static void ValidateWrongPeriod(DateOnly startDate, DateOnly endDate, bool isWordPeriod = true)
    {
        if (endDate < startDate)
            throw new ASException(
                isWordPeriod
                    ? Resources.WrongDatePeriod
                    : Resources.ValidateWrongPeriod);
    }

    public static void ValidateWrongPeriod(DateOnly? startDate, DateOnly? endDate, bool isWordPeriod = true)
    {
        if (startDate != null && endDate != null)
            ValidateWrongPeriod((DateOnly)startDate, (DateOnly)endDate, isWordPeriod);
    }

    public static void OnlyOneNotEmpty(IList<(string Name, string Value)> list)
    {
        // Null and empty values count as empty, and two or more filled entries throw. Names are
        // joined with ", " in quotes between them, so the names A and B give A", "B inside the
        // message format.
        var notEmpty = list.Where(p => !string.IsNullOrEmpty(p.Value)).ToArray();

        if (notEmpty.Count() > 1)
        {
            string concat = string.Concat(string.Join("\", \"", notEmpty.Select(p => p.Name).ToArray()));
            throw new ASException(string.Format(Resources.OnlyOneFieldFromListCanBeNotEmpty, concat));
        }
    }

    #region Число

    /// <summary>
    /// Проверка процентного значения
    /// </summary>
    public static void ValidatePercent(string name, string caption, decimal value, bool isRequired = false)
    {
        // With length 6 and precision 2, at most three integer digits fit, so 100 passes the
        // length check and is then tested against the ceiling, where 100.5 fails.
        ValidateNumber(name, caption, value, 6, 2, isRequired, isNonNegative: true);

        if (value > 100)
            throw new ASException(Resources.PercentLessHundred, name);
    }

    /// <summary>
    /// Обобщенный метод проверки числового значения перед сохранением
    /// </summary>
    public static void ValidateNumber(string name, string caption, decimal value, short length, short precision, bool isRequired = false, bool isNonNegative = false)
    {
        if (isRequired)
            NonZeroValidate(name, caption, value);

        if (isNonNegative)
            NonNegativeValidate(name, caption, value);

        // Недопустимая точность
        if (value - value.RoundAs(precision) != 0)
            throw new ASException(
                string.Format(
                    string.Format(Resources.InvalidNumberPrecision, caption, 0, precision), caption),
                name);

        // Недопустимая длина целой части числа
        if (Convert.ToString(Math.Truncate(value)).Length + (precision > 0 ? precision + 1 : 0) > length)
            throw new ASException(
                string.Format(Resources.InvalidNumberLength, caption, 0, length),
                name);
    }

    /// <summary>
    /// Проверка на отрицательные значения
    /// </summary>
    protected static void NonNegativeValidate(string name, string caption, decimal value)
    {
        if (value < 0)
            throw new ASException(string.Format(Resources.ValueIsNegativeWithName, caption), name);
    }

    /// <summary>
    /// Проверка на ненулевое значение
    /// </summary>
    protected static void NonZeroValidate(string name, string caption, decimal value)
    {
        // Zero counts as empty, so a required number field holding 0 is rejected.
        if (value == 0)
            throw new ASException(string.Format(Resources.FieldIsEmpty, caption), name);
    }
    #endregion

    #region Строки
    /// <summary>
    /// Обобщенный метод проверки строкового значения перед сохранением
    /// </summary>
    public static void ValidateString(string name, string caption, string value, int length, bool isRequired = false)
    {
        if (isRequired)
            EmptyStringValidate(name, caption, value);

        // Null and whitespace-only values skip the length limit; any other value is measured by
        // its full Length, spaces included.
        if (!string.IsNullOrWhiteSpace(value) && value.Length > length)
            throw new ASException(string.Format(Resources.FieldLengthExceeded, caption, value, length), name);
    }

    /// <summary>
    /// Проверка на пустую строку
    /// </summary>
    protected static void EmptyStringValidate(string name, string caption, string value)
    {
        if (string.IsNullOrWhiteSpace(value))
            throw new ASException(string.Format(Resources.FieldIsEmpty, caption), name);
    }
    #endregion
}
