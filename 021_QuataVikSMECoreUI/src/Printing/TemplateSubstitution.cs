/*
 * Flattens a document object into a PrintTemplateSubstitution by reflection. The two-argument
 * constructor walks every property marked with PrintDataMemberAttribute, recursing into nested
 * classes and turning collections into grids. Sealed values become atomic entries keyed by a
 * dotted path, and each collection item becomes a grid row whose columns are the row type's
 * property names. AddAtomicSubstitution receives both kinds of value and picks the atomic list or
 * a grid cell by whether rowNum is -1. ConvertToString turns each value into text.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using QuataVik.PrintTemplates;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Common.Printing;

namespace QuataVik.SME.Core.UI.Printing
{
    public class TemplateSubstitution
    {
        /// <summary>
        /// Read only by ConvertToString for precision taken from parameters; set only by the
        /// two-argument constructor, so it stays null after the parameterless one.
        /// </summary>
        private readonly IParametersService _parametersService;

        /// <summary>
        /// информация о подстановках для печати
        /// </summary>
        public PrintTemplateSubstitution PrintTemplateSubstitution { get; }

        /// <summary>
        /// Starts with an empty substitution set; the other constructor chains here so the set
        /// exists before the walk fills it.
        /// </summary>
        public TemplateSubstitution()
        {
            PrintTemplateSubstitution = new PrintTemplateSubstitution();
        }

        public TemplateSubstitution(IParametersService parametersService, DocumentPrintWrapper doc)
            : this()
        {
            // The service is stored before the walk because formatting during the walk may read
            // it; the walk starts with an empty prefix and row -1, meaning top-level atomic
            // values.
            _parametersService = parametersService;
            // рекурсивный проход по объекту
            DocumentTemplateSubstitutionDoRecursive(doc, "", -1);
        }

        /// <summary>
        /// Sorts each marked property into one of three cases tested in order: sealed value,
        /// collection, then other class. typePrephix is the dotted path of the enclosing object and
        /// rowNum is -1 outside tables.
        /// </summary>
        private void DocumentTemplateSubstitutionDoRecursive(object sourceDoc, string typePrephix, int rowNum)
        {
            foreach (var prop in sourceDoc.GetType().GetProperties())
            {
                var attr = prop.GetCustomAttributes(typeof(PrintDataMemberAttribute), false);
                if (attr.Length == 0)
                    continue;

                // Only the first attribute is read; its DecimalPrecisionType decides number
                // formatting for this property, or for every column of a table.
                var dataMemberAttribute = (PrintDataMemberAttribute)attr[0];
                var prephix = prop.Name; // префикс подстановки

                // атомарные подстановки
                if (prop.PropertyType.IsSealed) // атомарные подстановки (не класс)
                {
                    // Strings, structs, nullable values, enums, arrays and sealed classes all land
                    // here; this test runs before the collection test, so string, which is
                    // IEnumerable, stays a single value.
                    AddAtomicSubstitution(prephix, prop.GetValue(sourceDoc, null), typePrephix, rowNum,
                        prop.PropertyType, dataMemberAttribute.DecimalPrecisionType);
                    continue;
                }

                // таблицы
                if (typeof(IEnumerable).IsAssignableFrom(prop.PropertyType))
                {
                    // Cast throws if the collection property is null.
                    var detail = ((IEnumerable)prop.GetValue(sourceDoc, null)).Cast<object>();

                    // Row numbers restart at 0 for each table and follow enumeration order.
                    var dataRowNum = 0;
                    if (!string.IsNullOrEmpty(typePrephix))
                        prephix = typePrephix + "." + prephix; // добавляем префикс
                    // Columns are registered only the first time a grid key is seen; the key
                    // carries the parent path, e.g. Table under Order becomes Order.Table.
                    if (!PrintTemplateSubstitution.GridSubstitutions.Contains(prephix))
                    {
                        // Column names come from the first generic argument of the runtime type of
                        // the sequence that Cast returned.
                        var dataRowType = detail.GetType().GetGenericArguments()[0];
                        PrintTemplateSubstitution.GridSubstitutions.Add(prephix);
                        var gridSubstitution = PrintTemplateSubstitution.GridSubstitutions.Value(prephix);
                        foreach (var p in dataRowType.GetProperties())
                        {
                            gridSubstitution.AddColumn(p.Name, p.Name);
                        }
                    }

                    foreach (var stringDetail in detail)
                    {
                        // Every public property of a row is written with no attribute check, and
                        // all columns share the table property's precision type; this reads each
                        // item's own runtime type.
                        foreach (var p in stringDetail.GetType().GetProperties())
                        {
                            // добавляем атомарные подстановки строки
                            AddAtomicSubstitution(p.Name, p.GetValue(stringDetail, null), prephix, dataRowNum,
                                p.PropertyType, dataMemberAttribute.DecimalPrecisionType);
                        }

                        dataRowNum++;
                    }

                    continue;
                }

                // вложенные объекты
                if (prop.PropertyType.IsClass)
                {
                    // Nested objects extend the path, so Name inside Client becomes Client.Name.
                    if (!string.IsNullOrEmpty(typePrephix))
                        prephix = typePrephix + "." + prephix; // добавляем префикс
                    {
                        var childDoc = prop.GetValue(sourceDoc, null); // дочерний объект
                        // A null nested object still yields an atomic entry, which ConvertToString
                        // turns into an empty string.
                        if (childDoc != null) // рекурсивно обрабатываем дочерние объекты
                            DocumentTemplateSubstitutionDoRecursive(childDoc, prephix, -1);
                        else // иначе добавляем атомарную подстановку
                            AddAtomicSubstitution(prephix, prop.GetValue(sourceDoc, null), typePrephix, rowNum,
                                prop.PropertyType);
                    }
                }
            }
        }

        /// <summary>
        /// With rowNum -1 a keyed atomic value is stored; any other row number writes one cell,
        /// with prephix as the column and typePrephix as the grid key.
        /// </summary>
        private void AddAtomicSubstitution(string prephix, object value, string typePrephix, int rowNum,
            Type valueType, DecimalPrecisionType decimalPrecisionType = DecimalPrecisionType.TwoDigits)
        {
            if (rowNum == -1)
            {
                // Example: typePrephix Client and prephix Name give the key Client.Name; an empty
                // typePrephix gives just Name.
                typePrephix = !string.IsNullOrEmpty(typePrephix) ? typePrephix + "." + prephix : prephix;
                PrintTemplateSubstitution.AtomicSubstitutions.Add(typePrephix,
                    ConvertToString(value, valueType, decimalPrecisionType));
                return;
            }

            var gridSubstitution = PrintTemplateSubstitution.GridSubstitutions.Value(typePrephix);

            // A grid unknown to the set is created on demand, without registering columns.
            if (gridSubstitution == null)
            {
                PrintTemplateSubstitution.GridSubstitutions.Add(typePrephix);
                gridSubstitution = PrintTemplateSubstitution.GridSubstitutions.Value(typePrephix);
            }

            // Rows are appended until index rowNum exists: with RowCount 1 and rowNum 2, two rows
            // are added. Existing rows are reused, so later columns of the same item fill the same
            // row.
            while (gridSubstitution.RowCount - 1 < rowNum)
                gridSubstitution.AddRow();

            gridSubstitution.SetValue(rowNum, prephix, ConvertToString(value, valueType, decimalPrecisionType));
        }

        /// <summary>
        /// Преобразовать значение в строку
        /// </summary>
        /// <remarks>
        /// Если значение строки/даты не заполнено, необходимо возвращать пустую строку
        /// </remarks>
        protected virtual string ConvertToString(object value, Type valueType, DecimalPrecisionType decimalPrecisionType = DecimalPrecisionType.TwoDigits)
        {
            if (value == null)
                return "";

            if (valueType == typeof(string))
                return value.ToString();

            if (valueType == typeof(DateTime))
                return Convert.ToDateTime(value).FormatDDMMYY();

            if (valueType == typeof(DateTime?))
            {
                // A boxed nullable date arrives as a boxed DateTime, which this cast accepts.
                var dateNullable = (DateTime?)value;
                if (dateNullable != null)
                    return dateNullable.Value.FormatDDMMYY();
                return "";
            }

            if (valueType == typeof(decimal))
            {
                // Zero prints as blank, e.g. 0m gives an empty string. MaximumSum passes 13 and 3
                // to CurrencyFormat, while TwoDigits and any unlisted type pass 16 and 2.
                if (Convert.ToDecimal(value) == 0) return "";
                if (decimalPrecisionType == DecimalPrecisionType.MaximumSum)
                    return Convert.ToDecimal(value).CurrencyFormat(13, 3);
                // SumFromParam and Price read their CurrencyFormat arguments through
                // _parametersService, which is set only by the two-argument constructor.
                if (decimalPrecisionType == DecimalPrecisionType.SumFromParam)
                    return Convert.ToDecimal(value).CurrencyFormat(Common.Constants.Common.LenSumFromParam(_parametersService), Common.Constants.Common.LenSumPrecisionFromParam(_parametersService));
                if (decimalPrecisionType == DecimalPrecisionType.TwoDigits)
                    return Convert.ToDecimal(value).CurrencyFormat(16, 2);
                if (decimalPrecisionType == DecimalPrecisionType.Price)
                    return Convert.ToDecimal(value).CurrencyFormat(Common.Constants.Common.LenPriceFromParam(_parametersService), Common.Constants.Common.LenPricePrecisionFromParam(_parametersService));
                return Convert.ToDecimal(value).CurrencyFormat(16, 2);
            }

            if (valueType == typeof(int))
            {
                // Integers follow the same rule: 0 gives an empty string, other values go through
                // CurrencyFormat with 16 and 0.
                if (Convert.ToDecimal(value) == 0) return "";
                return Convert.ToDecimal(value).CurrencyFormat(16, 0);
            }

            return value.ToString();
        }
    }
}
