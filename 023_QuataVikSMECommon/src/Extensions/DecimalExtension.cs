using System.Globalization;
using System.Text;

namespace QuataVik.SME.Common.Extensions;

public static class DecimalExtension
{
    private const double EarthRadius = 6370693.48565264;

    /// <summary>
    /// Negative precision rounds to the left of the decimal point, e.g. RoundAs(1250m, -2) scales
    /// by 0.01 to 12.5, rounds away from zero to 13, then divides back to 1300.
    /// </summary>
    /// <summary>
    /// A missing value stays missing.
    /// </summary>
    public static decimal? RoundAs(this decimal? number, int precision = 2) => number?.RoundAs(precision);

    public static decimal RoundAs(this decimal number, int precision = 2) {
        if (precision < 0) {
            // Math.Pow works in double; for negative powers of ten the converted multiplier must
            // be exact enough that dividing back gives the intended multiple.
            var multiplier = Convert.ToDecimal(Math.Pow(10, precision));
            var rounded = decimal.Round(number * multiplier, 0, MidpointRounding.AwayFromZero);
            return rounded / multiplier;
        }

        return decimal.Round(number, precision, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// When truncate is true the precision argument is ignored and the fractional part is always
    /// dropped.
    /// </summary>
    public static decimal RoundAs(this decimal number, int precision, bool truncate) {
        return truncate ? decimal.Truncate(number) : number.RoundAs(precision);
    }

    /// <summary>
    /// The pattern comes from GetNumberFormat and is applied with the current culture's separators.
    /// </summary>
    public static string NumberFormat(this decimal value, short length, short precision) {
        var nf = GetNumberFormat(length, precision);
        return value.ToString(nf);
    }

    /// <summary>
    /// An amount in the format of a sum field: 16 digits, 2 of them after the point.
    /// </summary>
    public static string CurrencyFormat(this decimal value) => value.CurrencyFormat(16, 2);

    public static string CurrencyFormat(this decimal value, short length, short precision) {
        var fmt = GetCurrencyFormat(length, precision);
        return value.ToString(fmt);
    }

    /// <summary>
    ///  Generates a short-formatted string from the specified number.
    /// </summary>
    /// <param name="value">Number to format.</param>
    /// <returns>Formatted string.</returns>
    /// <remarks>
    /// se coloca el formato G4 que da en todos los casos 4 digitos significativos, ej:
    /// 1234  -> 1234
    /// 123.4 -> 123.4
    /// 12.34 -> 12.34
    /// 1.234 -> 1.234
    /// 0.1234 -> 0.1234
    /// 0.01234 -> 0.01234
    /// 0.001234 -> 0.001234
    /// 0.00001234922 -> 0.00001235
    /// </remarks>
    public static string CompactFormat(this decimal value) {
        // G4 keeps four significant digits, so larger integers switch to exponent notation rather
        // than being padded.
        return value.ToString("G4");
    }

    /// <summary>
    /// Formatea un numero de acuerdo con el ancho y presicion que se le indican.
    /// </summary>
    /// <param name="length">Numero integer que especifica la cantidad de posiciones
    /// que ocupara para visualizar el numero sin contar el punto decimal
    /// </param>
    /// <param name="precision">Numero integer que especifica la cantidad de posiciones
    /// que se destinara a los decimales.
    /// </param>
    public static string GetNumberFormat(this short length, short precision) {
        string nf;

        if (precision == 0) {
            nf = "0";

            if (length > 1) {
                nf = nf.PadLeft(length, '#');
            }
        }
        else {
            nf = "0." + new string('0', precision);

            // Length counts the decimal point as well, so (4, 2) gives "0.00" with no '#' padding.
            if (length > nf.Length) {
                nf = nf.PadLeft(length, '#');
            }
        }

        return nf;
    }

    /// <summary>
    /// Inserts a group comma every three characters of the integer pattern, e.g. (9, 2) gives
    /// "####0.00" from GetNumberFormat, then "#,###0.00"... grouping runs from the right, giving
    /// "##,##0.00".
    /// </summary>
    /// <summary>
    /// Without a length, the sum field's 16 digits.
    /// </summary>
    public static string GetCurrencyFormat(short? minMagnitude = null, short precision = 2) =>
        GetCurrencyFormat(minMagnitude ?? 16, precision);

    public static string GetCurrencyFormat(this short length, short precision) {
        var fmt = GetNumberFormat(length, precision);
        int index = fmt.IndexOf('.');
        string int_part;
        string final;

        if (index == -1) {
            int_part = fmt;
            final = "";
        }
        else {
            int_part = fmt[..index];
            final = fmt[index..];
        }

        // Groups run from right to left so the leftover, possibly shorter, group stays at the
        // front.
        while (int_part.Length > 3) {
            final = string.Concat(",", int_part.AsSpan(int_part.Length - 3, 3), final);
            int_part = int_part[..^3];
        }

        final = int_part + final;
        return final;
    }

    /// <summary>
    /// Returns -1 when any coordinate is missing, otherwise the great-circle distance in metres on
    /// a sphere of EarthRadius using the spherical law of cosines.
    /// </summary>
    public static double GetGeographicDistance(double? lat1, double? lon1, double? lat2, double? lon2) {
        if (lat1 is null || lon1 is null || lat2 is null || lon2 is null) return -1;
        // Identical points return 0 directly, so rounding in the cosine sum cannot yield NaN from
        // Acos of a value slightly above 1.
        if (lat1 == lat2 && lon1 == lon2) return 0;
        double d, d1;
        double? dlon;

        lat1 = lat1 * Math.PI / 180;
        lon1 = lon1 * Math.PI / 180;
        lat2 = lat2 * Math.PI / 180;
        lon2 = lon2 * Math.PI / 180;

        d = Math.Sin(lat1.Value) * Math.Sin(lat2.Value);
        d1 = Math.Cos(lat1.Value) * Math.Cos(lat2.Value);
        dlon = lon1 - lon2;

        // Rounding can still push d just outside [-1, 1] for very close or antipodal points, where
        // Acos returns NaN.
        d += d1 * Math.Cos(dlon.Value);
        return EarthRadius * Math.Acos(d);
    }

    /// <summary>
    ///  Formatea un número en letras
    /// </summary>
    /// <param name="value">Numero a formatear</param>
    /// <param name="nameInteger">Nombre de la parte entera</param>
    /// <param name="nameDecimal">Su la parte decimal es mayor que 0 es el nombre de esta</param>
    /// <param name="toUpperFirstChar">Si es verdadero, el primer caracter es convertido a may&uacute;scula</param>
    /// <param name="isPrintMode">
    /// Indica si la conversión del número en letras se realiza para imprimir (se muestra la expresión
    /// "CIEN" en vez de "CIENTO" cuando el número es 100, 200, etc) o a uso interno
    /// </param>
    /// <returns>value formateado en letras</returns>
    public static string STOC(this decimal value, string nameInteger, string nameDecimal,
        bool toUpperFirstChar = true, bool isPrintMode = true) {

        //Convertir la el valor aun string formateado con dos decimales
        var s = value.ToString("000000000000000.00", CultureInfo.InvariantCulture);

        //Formatear un array de 5 grupos (unidades, decenas, dos digitos, centenas, denominacion)
        var vlon = new string[5, 5];
        for (int i = 0; i < 5; i++) {
            // Each group of three digits is stored as units, tens, the two-digit string, and
            // hundreds, read from the fixed 15-digit integer field.
            vlon[i, 0] = s[i * 3 + 2].ToString();
            vlon[i, 1] = s[i * 3 + 1].ToString();
            vlon[i, 2] = vlon[i, 1] + vlon[i, 0];
            vlon[i, 3] = s[i * 3].ToString();
        }

        // Group order is trillions, milliards, millions, thousands, units, matching the
        // left-to-right digit order of s.
        vlon[0, 4] = Resources.StocStringTrillion;
        vlon[1, 4] = Resources.StocStringMilliard;
        vlon[2, 4] = Resources.StocStringMillion;
        vlon[3, 4] = Resources.StocStringThousand;
        vlon[4, 4] = string.Empty;

        string sCentena = Resources.StocStringHundred;

        //Initialize the vector that contains numbers under 100
        Dictionary<string, string> vunid = new() {
                { "0", Resources.StocString00 },
                { "1", Resources.StocString01 },
                { "2", Resources.StocString02 },
                { "3", Resources.StocString03 },
                { "4", Resources.StocString04 },
                { "5", Resources.StocString05 },
                { "6", Resources.StocString06 },
                { "7", Resources.StocString07 },
                { "8", Resources.StocString08 },
                { "9", Resources.StocString09 },
                { "10", Resources.StocString10 },
                { "11", Resources.StocString11 },
                { "12", Resources.StocString12 },
                { "13", Resources.StocString13 },
                { "14", Resources.StocString14 },
                { "15", Resources.StocString15 },
                { "16", Resources.StocString16 },
                { "17", Resources.StocString17 },
                { "18", Resources.StocString18 },
                { "19", Resources.StocString19 },
                { "20", Resources.StocString20 },
                { "30", Resources.StocString30 },
                { "40", Resources.StocString40 },
                { "50", Resources.StocString50 },
                { "60", Resources.StocString60 },
                { "70", Resources.StocString70 },
                { "80", Resources.StocString80 },
                { "90", Resources.StocString90 },
                { "00", string.Empty }
        };

        string and1 = Resources.StocSeparatorTwoDigits;
        string and2 = Resources.StocSeparatorHundreds;
        string blank = Resources.StocSeparatorWords;

        // A missing or unparsable resource value falls back to false.
        if (!bool.TryParse(Resources.StocShowOneHundredInTheMiddle, out var showUnHundred)) {
            showUnHundred = false;
        }

        string currency;

        //Si no es seleccionado ningun nombre de la parte entera, se toma del recurso StocSeparatorDecimals
        if (nameInteger is null || nameInteger == string.Empty) {
            currency = Resources.StocSeparatorDecimals;
        }
        else {
            currency = nameInteger;
        }

        var sb = new StringBuilder();
        for (int i = 0; i <= vlon.GetUpperBound(0); i++) {
            bool more_there = false;
            if (Convert.ToInt32(vlon[i, 3]) > 0) {
                // A lone hundreds digit of 1 omits the "one" word unless it is the very first word
                // or the resource asks to show it, so "one hundred" only leads the number.
                if (Convert.ToInt32(vlon[i, 3]) != 1 || sb.Length == 0 || showUnHundred) {
                    sb.Append(vunid[vlon[i, 3]]);
                    sb.Append(blank);
                }

                sb.Append(sCentena);
                sb.Append(blank);
                more_there = true;
            }

            if (Convert.ToInt32(vlon[i, 2]) > 0) {
                if (more_there)
                    sb.Append(and2);

                // Values 10 to 19 have their own word, so they are looked up whole instead of as
                // tens plus units.
                if (Convert.ToInt32(vlon[i, 2]) is >= 10 and <= 19) {
                    sb.Append(vunid[vlon[i, 2]]);
                    sb.Append(blank);
                }
                else {
                    if (Convert.ToInt32(vlon[i, 1]) > 0 && Convert.ToInt32(vlon[i, 0]) > 0) {
                        sb.Append(vunid[vlon[i, 1] + "0"]);
                        sb.Append(and1);
                        sb.Append(vunid[vlon[i, 0]]);
                        sb.Append(blank);
                    }
                    else if (Convert.ToInt32(vlon[i, 1]) > 0) {
                        sb.Append(vunid[vlon[i, 1] + "0"]);
                        sb.Append(blank);
                    }
                    else if (Convert.ToInt32(vlon[i, 0]) > 0) {
                        sb.Append(vunid[vlon[i, 0]]);
                        sb.Append(blank);
                    }
                }
                more_there = true;
            }

            // A scale name is only written when its group produced some digits, so zero groups
            // like 1,000,000's thousands stay silent.
            if (more_there && vlon[i, 4].Length > 0) {
                sb.Append(vlon[i, 4]);
                sb.Append(blank);
            }
        }

        // A value below 1 leaves no integer words, so the word for zero is written before the
        // currency name.
        if (sb.Length == 0) {
            sb.Append(vunid["0"]);
            sb.Append(blank);
        }

        sb.Append(currency);
        // s has 15 integer digits, the point at index 15, then the two decimals at 16 and 17.
        string sd1 = s[16].ToString();
        string sd2 = s[17].ToString();
        string decs = sd1 + sd2;

        //Here we'll continue with the decimal part
        if (int.TryParse(decs, out _) && Convert.ToInt32(decs) > 0) {
            sb.Append(blank);
            // Uses non-short-circuit & deliberately; both operands are side-effect free so the
            // result is the same as &&.
            if (Convert.ToInt32(decs) >= 10 & Convert.ToInt32(decs) <= 19) {
                sb.Append(vunid[decs]);
                sb.Append(blank);
            }
            else {
                if (Convert.ToInt32(sd1) > 0 & Convert.ToInt32(sd2) > 0) {
                    sb.Append(vunid[sd1 + "0"]);
                    sb.Append(and1);
                    sb.Append(vunid[sd2]);
                    sb.Append(blank);
                }
                else if (Convert.ToInt32(sd1) > 0) {
                    sb.Append(vunid[sd1 + "0"]);
                    sb.Append(blank);
                }
                else if (Convert.ToInt32(sd2) > 0) {
                    sb.Append(vunid[sd2]);
                    sb.Append(blank);
                }
            }

            //Si el nombre de la parte decimal no es vacío, se toma del parámetro
            if (nameDecimal is not null && nameDecimal != string.Empty) {
                sb.Append(nameDecimal);
                sb.Append(blank);
            }
        }
        else {
            sb.Append(blank);
        }

        // sb always holds at least the zero word and currency here, so index 0 exists unless those
        // resources are empty.
        if (toUpperFirstChar)
            sb[0] = char.ToUpper(sb[0]);

        return sb.ToString().TrimEnd();
    }
}
