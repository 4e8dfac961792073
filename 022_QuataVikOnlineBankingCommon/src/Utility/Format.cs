using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuataVik.OnlineBanking.Common.Constants;
using QuataVik.OnlineBanking.Common.Enums;
using QuataVik.OnlineBanking.Common.Resources;

namespace QuataVik.OnlineBanking.Common.Utility;

/// <summary>
/// Class aggregates formatting and serializing utilites.
/// </summary>
public static class Format
{
	/// <summary>
	/// Converts decimal value into string according to format in invariant culture.
	/// </summary>
	/// <param name="amount">Decimal value.</param>
	/// <param name="currency">Currency name.</param>
	/// <param name="defaultText">Default text when value is null.</param>
	/// <param name="format">String format.</param>
	public static string Amount(decimal? amount, string currency = "", string defaultText = "", string format = "#,###,###,##0.00")
	{
		// A null amount yields defaultText, even when a currency is given.
		if (amount == null)
		{
			return defaultText;
		}

		// The invariant culture keeps the separators as "," for groups and "." for decimals,
		// whatever the thread culture is.
		var amountStr = amount.Value.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
		if (!string.IsNullOrEmpty(currency))
		{
			amountStr += " " + currency;
		}

		return amountStr;
	}

    /// <summary>
    /// Converts decimal value into words.
    /// </summary>
    /// <param name="amount">Decimal value.</param>
    /// <param name="currencyCode">Currency code.</param>
    /// <param name="currencyUnitName">Currency unit name.</param>
    /// <param name="currencyFractionName">Currency fraction name.</param>
    public static string AmountToWords(decimal amount, string currencyCode, string currencyUnitName, string currencyFractionName)
    {
		var res = new StringBuilder();
        // This produces an invariant string with exactly two decimals and no group separators, so
        // the split on "." below always finds two fractional digits.
        var amountStr = amount.ToString("##############0.00", System.Globalization.CultureInfo.InvariantCulture);
        var amountintPart = string.Empty;
		var amountfractPart = string.Empty;
		var i = 0;
		var n = 0;
		var dInd = amountStr.IndexOf(".");
		if (dInd > 0)
		{
			amountintPart = amountStr[..dInd].Trim();
			// The "00" padding guarantees that the slice is two characters long. A fraction of
			// zero becomes empty, so no fraction words are written.
			var fractPart = (amountStr[(dInd + 1)..] + "00")[..2];
			amountfractPart = fractPart.Equals("00") ? string.Empty : fractPart;
		}
		// Amounts below 1 are spoken as zero in the integer part, but their fraction is still
		// appended below.
		if (amount < 1)
		{
			res.Append(Resources.Resources.Zero);     
		}
		else
		{
			var triples = string.Empty;
			// n is the number of three-digit groups. For example, "1234567" has 3 groups and is
			// padded to "001234567", which gives 001, 234 and 567.
			n = (int)Math.Ceiling(amountintPart.Length / 3D);
			amountintPart = amountintPart.PadLeft(n * 3, '0');
			for (i = 0; i < amountintPart.Length; i += 3)
			{
				triples = amountintPart.Substring(i, 3);
				if (triples != "000")
				{
					// Only the thousands and units groups (n of 2 or 1) pass changeSuffix as true.
					// In ru-RU this affects the words used for the digits 1 and 2.
					AppendHundreds(res, triples, n == 2 || n == 1);
					var tens = triples.Substring(triples.Length - 2);
					res.Append(" ");
					// The scale word is chosen from the group's last two digits so that the ru-RU
					// plural form agrees. The units group (n = 1) gets an empty word.
					res.Append(DecodeNumberTripletName(n, Convert.ToInt32(tens)));
					res.Append(" ");
				}
				// n counts down for every group, including "000" groups, so each later group still
				// gets its correct scale.
				n--;					
			}
		}

        var fractRes = new StringBuilder();
        if (amountfractPart != string.Empty)
        {
            // A fraction such as "05" is spoken as a single digit; "10" through "99" go through
            // the tens logic.
            if (amountfractPart.StartsWith("0"))
            {
                AppendDigit(fractRes, amountfractPart, true);
            }
            else
            {
                AppendTens(fractRes, amountfractPart, true);
            }
        }

		if (!string.IsNullOrEmpty(currencyCode))
		{
			// In ru-RU the fraction is expressed as whole parts and hundredths, followed by the
			// currency code, rather than unit and fraction names.
			if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Equals("ru-RU"))
			{
				if (fractRes.Length > 0)
				{
					// The ending "1" but not "11" follows ru-RU agreement: 21 takes the singular
					// form, while 11 takes the plural.
					if (amountintPart.EndsWith("1") && !amountintPart.EndsWith("11"))
					{
						fractRes.Insert(0, " целая ");
					}
					else
					{
						fractRes.Insert(0, " целых ");
					}

					if (amountfractPart.EndsWith("1") && !amountfractPart.EndsWith("11"))
					{
						fractRes.Append(" сотая");
					}
					else
					{
						fractRes.Append(" сотых");
					}
				}
				fractRes.Append(" " + currencyCode);
			}
			else
			{
				res.Append($" {currencyUnitName}");
				if (fractRes.Length > 0)
				{
					fractRes.Insert(0, " ");
					fractRes.Append($" {currencyFractionName}");
				}
			}
		}

		res.Append(fractRes);

		var result = res.ToString();
		// Only the first letter is capitalised. An empty result would throw here, but the zero
		// word is always present for amounts below 1.
		result = result[..1].ToUpper() + result.Substring(1, res.Length - 1);
		return result;
	}

	/// <summary>
	/// Produces string concatenating commission amount and currency.
	/// </summary>
	/// <param name="commissionAmount">Commission amount.</param>
	/// <param name="commissionAmount2">Additional commission amount.</param>
	/// <param name="commissionCurrency">Commission currency.</param>
	/// <param name="commissionCurrency2">Additional commission currency.</param>
	public static string Commission(decimal commissionAmount, decimal commissionAmount2, string commissionCurrency, string commissionCurrency2)
	{
		var sb = new StringBuilder();
		// When both amounts are zero, a single formatted zero is written with no currency.
		if (commissionAmount == 0 && commissionAmount2 == 0)
		{
			sb.Append(Amount(0, "", "", "#,###,###,##0.00"));
		}
		else
		{
			var commAmount = commissionAmount;
			var commAmount2 = commissionAmount2;
			// If both commissions are in the same currency they are merged into one figure, so
			// "5.00 X + 3.00 X" becomes "8.00 X".
			if (commissionCurrency2 == commissionCurrency)
			{
				commAmount = commAmount + commAmount2;
				commAmount2 = 0;
			}
			// Only positive parts are printed. If both amounts are negative, or one is zero and
			// the other negative, the result is an empty string.
			if (commAmount > 0)
			{
				sb.Append(Amount(commAmount, "", "", "#,###,###,##0.00")).Append(" ").Append(commissionCurrency);
			}
			if (commAmount2 > 0)
			{
				if (commAmount > 0)
				{
					sb.Append(" + ");
				}				
				sb.Append(Amount(commAmount2, "", "", "#,###,###,##0.00")).Append(" ").Append(commissionCurrency2);
			}
		}
		return sb.ToString();
	}

    /// <summary>
    /// Converts commission amount into words.
    /// </summary>
    /// <param name="commissionAmount">Commission amount.</param>
    /// <param name="commissionAmount2">Additional commission amount.</param>
    /// <param name="commissionCurrency">Commission currency.</param>
    /// <param name="commissionCurrency2">Additional commission currency.</param>
    /// <param name="currencyCode">Currency code. </param>
    /// <param name="currencyUnitName">Currency unit name.</param>
    /// <param name="currencyFractionName">Currency fraction name.</param>
    /// <param name="currency2Code">Currency code.</param>
    /// <param name="currency2UnitName">Currency unit name.</param>
    /// <param name="currency2FractionName">Currency fraction name.</param>
    public static string CommissionToWords(
        decimal commissionAmount, decimal commissionAmount2,
        string commissionCurrency, string commissionCurrency2,
        string currencyCode, string currencyUnitName, string currencyFractionName,
        string currency2Code, string currency2UnitName, string currency2FractionName)
    {
        var sb = new StringBuilder();
        if (commissionAmount == 0 && commissionAmount2 == 0)
        {
			// When both amounts are zero, passing a null currency code drops all currency words,
			// leaving just the zero word.
			sb.Append(AmountToWords(0, null, null, null));
        }
        else
        {
            var commAmount = commissionAmount;
            var commAmount2 = commissionAmount2;
            if (commissionCurrency2 == commissionCurrency)
            {
                commAmount = commAmount + commAmount2;
                commAmount2 = 0;
            }
            if (commAmount > 0)
            {
				sb.Append(AmountToWords(commAmount, currencyCode, currencyUnitName, currencyFractionName));
            }
            if (commAmount2 > 0)
            {
                if (commAmount > 0)
                {
                    sb.Append(" + ");
                }
				sb.Append(AmountToWords(commAmount2, currency2Code, currency2UnitName, currency2FractionName));
            }
        }
        return sb.ToString();
    }

	/// <summary>
	/// Converts <see cref="DateTime"/> object into string in Armenian format.
	/// </summary>
	/// <param name="date"><see cref="DateTime"/> object.</param>
	/// <param name="format">Date format.</param>
	public static string Date(DateTime? date, string format = "dd/MM/yyyy")
	{
		return date?.ToString(format, System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty;
	}

	/// <summary>
	/// Converts decimal value into string according to format in invariant culture.
	/// </summary>
	/// <param name="value">Decimal value.</param>
	/// <param name="format">String format.</param>
	public static string Decimal(decimal value, string format = "#0.00")
	{
		return value.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Formats plain card number.
	/// </summary>
	/// <param name="cardNumber">Card number.</param>
	/// <param name="mask">Mask. Mask should contain digits, asterisks and symbol = will be treated as sequence of 4 asterisks</param>
	public static string CardNumber(string cardNumber, string mask)
	{
		if (string.IsNullOrEmpty(cardNumber) || string.IsNullOrEmpty(mask))
		{
			return string.Empty;
		}

		var result = new StringBuilder();

		mask = mask.Trim();
		// A mask that starts with '#' is applied left to right from the start of the card number.
		// Any other mask is aligned from the right end. '*' hides a digit and other characters are
		// inserted literally.
		if (mask.First() == '#')
		{
			var i = 0;
			for (var j = 0; j < mask.Length; j++)
			{
				// Once the card digits run out, the rest of the mask is dropped, including literal
				// characters.
				if (i < cardNumber.Length)
				{
					switch (mask[j])
					{
						case '#':
							result.Append(cardNumber[i++]);
							break;
						case '*':
							result.Append('*');
							i++;
							break;
						default:
							result.Append(mask[j]);
							break;
					}
				}
			}
		}
		else
		{
			var j = cardNumber.Length - 1;
			for (var i = mask.Length - 1; i >= 0; i--)
			{
				if (j >= 0)
				{
					switch (mask[i])
					{
						case '#':
							result.Append(cardNumber[j--]);
							break;
						case '*':
							result.Append('*');
							j--;
							break;
						default:
							result.Append(mask[i]);
							break;
					}
				}
			}
			// The right-to-left pass builds the string backwards, so it is reversed here to
			// restore reading order.
			return new string(result.ToString().Reverse().ToArray());
		}

		return result.ToString();
	}

	/// <summary>
	/// Gets card number visible digits with applied mask.
	/// </summary>
	/// <param name="cardNumber">Card number.</param>
	/// <param name="mask">Mask.</param>
	public static string GetCardNumberVisibleDigits(string cardNumber, string mask)
	{
		var resCardNumber = CardNumber(cardNumber, mask);
		// Only digits survive, so masked positions and separators are removed from the result.
		return new string(resCardNumber.Where(char.IsDigit).ToArray());
	}

	/// <summary>
	/// Masks receiver name by changing some symbols.
	/// </summary>
	/// <param name="name">Receiver name.</param>
	/// <returns>Masked receiver name.</returns>
	public static string MaskReceiverName(string name)
	{
		if (string.IsNullOrWhiteSpace(name) || Util.IsCardTransferReceiverNameDefault(name))
		{
			return string.Empty;
		}
		var result = new List<string>();
		var arr = name.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);

		if (arr.Length > 0)
		{
			// The first word keeps one letter and every later word keeps two.
			result.Add(MaskLeavingFirstLetters(arr[0], 1));
			for (var i = 1; i < arr.Length; i++)
			{
				result.Add(MaskLeavingFirstLetters(arr[i], 2));
			}
		}

		return string.Join(" ", result);
	}

	/// <summary>
	/// Masks receiver Id by changing some symbols.
	/// </summary>
	/// <param name="receiverId">Receiver Id.</param>
	/// <param name="maskSymbols">Masking symbols.</param>
	/// <returns>Masked receiver Id.</returns>
	public static string MaskReceiverId(string receiverId, string maskSymbols = "***")
	{
		var result = string.Empty;

		// The ID needs at least 8 characters, or the substrings throw. A null ID passes this check
		// and then throws.
		if (receiverId != string.Empty)
		{
			result = receiverId[..5] + maskSymbols + receiverId.Substring(receiverId.Length - 3, 3);
		}

		return result;
	}
    
    /// <summary>
    /// Gets receiver name by document state.
    /// </summary>
    /// <param name="name">Receiver name.</param>
    /// <param name="docType">Document type.</param>
    /// <param name="state">Document state.</param>
	public static string ReceiverName(string name, string docType, DocumentState state)
	{
		// An empty pattern hides the name, "***" masks it, and null shows it unless it is the
		// default card-transfer name. Any other value shows the name unchanged.
		return DocumentTypes.MaskReceiverName(docType, state, name) switch
		{
			"" => string.Empty,
			"***" => MaskReceiverName(name),
			null => Util.IsCardTransferReceiverNameDefault(name) ? string.Empty : name,
			_ => name,
		};
	}

    /// <summary>
    /// Gets receiver ID by document state.
    /// </summary>
    /// <param name="receiverId">Receiver ID.</param>
    /// <param name="docType">Document type.</param>
    /// <param name="state">Document state.</param>
	public static string ReceiverId(string receiverId, string docType, DocumentState state)
	{
		return DocumentTypes.MaskReceiverId(docType, state) switch
		{
			"" => string.Empty,
			"***" => MaskReceiverId(receiverId, "***"),
			_ => receiverId,
		};
	}

	/// <summary>
	/// Formats file name and communicator message file size.
	/// </summary>
	/// <param name="fileName">File name.</param>
	/// <param name="fileSize">File size.</param>
	public static string AttachmentFileName(string fileName, long fileSize)
	{
		var result = string.Empty;
		if (!string.IsNullOrEmpty(fileName))
		{
			result = fileName + " (" + AttachmentFileSize(fileSize) + ")";
		}

		return result;
	}

	/// <summary>
	/// Formats attached bank card number.
	/// </summary>
	/// <param name="cardNumber">Card number.</param>
	public static string AttachedCardNumber(string cardNumber)
	{
		string result;
		const int maxLength = 16;
		// A card number shorter than 16 is padded with asterisks at its first '*'. If it has no
		// '*', IndexOf returns -1 and Substring throws.
		var missingLength = maxLength - cardNumber.Length;
		if (missingLength > 0)
		{
			var inserteAt = cardNumber.IndexOf('*');
			result = cardNumber.Substring(0, inserteAt);
			result += new string('*', missingLength);
			result += cardNumber.Substring(inserteAt);
		}
		else
		{
			result = cardNumber;
		}

		return result;
	}

	private static string AttachmentFileSize(long fileSize)
	{
		string[] sizes = { "bytes", "Kb", "Mb", "Gb" };
		double len = fileSize;
		var order = 0;
		// Division stops at Gb, so larger sizes are shown as a number of Gb. For example, 1536
		// becomes "1.5 Kb".
		while (len >= 1024 && order + 1 < sizes.Length)
		{
			order++;
			len /= 1024;
		}

		return $"{len:0.##} {sizes[order]}";
	}
    
    /// <summary>
    /// Appends digit to result string.
    /// </summary>
    /// <param name="result">Result string.</param>
    /// <param name="digit">Digit.</param>
    /// <param name="changeSuffix">Changes suffix.</param>
    private static void AppendDigit(StringBuilder result, string digit, bool changeSuffix)
	{
		switch (Convert.ToInt32(digit))
		{
			case 1:
				// In ru-RU the masculine forms for 1 and 2 are used only where changeSuffix is
				// false, that is, in hundreds and in groups above thousands. Elsewhere the
				// resource forms are used.
				if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Equals("ru-RU") && !changeSuffix)
				{
					result.Append("один");
				}
				else
				{
					result.Append(Resources.Resources.One);
				}

				break;
			case 2:
				if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Equals("ru-RU") && !changeSuffix)
				{
					result.Append("два");
				}
				else
				{
					result.Append(Resources.Resources.Two);
				}

				break;
			case 3:
				result.Append(Resources.Resources.Three);
				break;
			case 4:
				result.Append(Resources.Resources.Four);
				break;
			case 5:
				result.Append(Resources.Resources.Five);
				break;
			case 6:
				result.Append(Resources.Resources.Six);
				break;
			case 7:
				result.Append(Resources.Resources.Seven);
				break;
			case 8:
				result.Append(Resources.Resources.Eight);
				break;
			case 9:
				result.Append(Resources.Resources.Nine);
				break;
		}
	}

	/// <summary>
	/// Appends two-digit number to result string.
	/// </summary>
	/// <param name="result">Result string.</param>
	/// <param name="tens">Two-digit number.</param>
	/// <param name="changeSuffix">Changes suffix.</param>
	private static void AppendTens(StringBuilder result, string tens, bool changeSuffix)
	{
		var inttens = Convert.ToInt32(tens);
		// For 20 and above, the ones digit is removed before the switch and spoken separately
		// below. For example, 47 becomes 40 and then 7.
		if (inttens >= 20)
		{
			inttens -= inttens % 10;
		}

		switch (inttens)
		{
			case 10:
				result.Append(Resources.Resources.Ten);
				break;
			case 11:
				result.Append(Resources.Resources.Eleven);
				break;
			case 12:
				result.Append(Resources.Resources.Twelve);
				break;
			case 13:
				result.Append(Resources.Resources.Thirteen);
				break;
			case 14:
				result.Append(Resources.Resources.Fourteen);
				break;
			case 15:
				result.Append(Resources.Resources.Fifteen);
				break;
			case 16:
				result.Append(Resources.Resources.Sixteen);
				break;
			case 17:
				result.Append(Resources.Resources.Seventeen);
				break;
			case 18:
				result.Append(Resources.Resources.Eighteen);
				break;
			case 19:
				result.Append(Resources.Resources.Nineteen);
				break;
			case 20:
				result.Append(Resources.Resources.Twenty);
				break;
			case 30:
				result.Append(Resources.Resources.Thirty);
				break;
			case 40:
				result.Append(Resources.Resources.Forty);
				break;
			case 50:
				result.Append(Resources.Resources.Fifty);
				break;
			case 60:
				result.Append(Resources.Resources.Sixty);
				break;
			case 70:
				result.Append(Resources.Resources.Seventy);
				break;
			case 80:
				result.Append(Resources.Resources.Eighty);
				break;
			case 90:
				result.Append(Resources.Resources.Ninety);
				break;
		}

		// Teens are complete words, so only 20–99 append a ones digit. A 0 ones digit appends
		// nothing but the separator.
		if (!tens.StartsWith("1"))
		{
			// No space is placed between tens and ones in hy-AM.
			if (!System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Equals("hy-AM"))
			{
				result.Append(" ");
			}
			AppendDigit(result, tens.Substring(1, 1), changeSuffix);
		}
	}

	/// <summary>
	/// Appends three-digit number to result string.
	/// </summary>
	/// <param name="result">Result string.</param>
	/// <param name="number">Three-digit number.</param>
	/// <param name="changeSuffix">Changes suffix.</param>
	private static void AppendHundreds(StringBuilder result, string number, bool changeSuffix)
	{
		var intnumber = Convert.ToInt32(number);
		// A leading 0 means there is no hundreds word; the remaining two digits are handled below.
		if (!number.StartsWith("0"))
		{
			if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Equals("ru-RU"))
			{

                switch (intnumber / 100)
				{
					case 1:
						result.Append("сто ");
						break;
					case 2:
						result.Append("двести ");
						break;
					case 3:
						result.Append("триста ");
						break;
					case 4:
						result.Append("четыреста ");
						break;
					case 5:
						result.Append("пятьсот ");
						break;
					case 6:
						result.Append("шестьсот ");
						break;
					case 7:
						result.Append("семьсот ");
						break;
					case 8:
						result.Append("восемьсот ");
						break;
					case 9:
						result.Append("девятьсот ");
						break;
				}
			}
			else
			{
				AppendDigit(result, number.Substring(0, 1), false);
				result.Append(" ");
				result.Append(Resources.Resources.Hundred);
				result.Append(" ");
			}
		}
		// A middle digit of 0 means only the ones digit is spoken. For example, "305" becomes
		// three hundred plus five.
		if (number.Substring(1, 1) != "0")
		{
			AppendTens(result, number.Substring(1, 2), changeSuffix);
		}
		else
		{
			AppendDigit(result, number.Substring(2, 1), changeSuffix);
		}
	}

	/// <summary>
	/// Decodes number triplet name.
	/// </summary>
	/// <param name="tripletsCount">Triplets count.</param>
	/// <param name="tens">Two-digit number.</param>
	private static string DecodeNumberTripletName(int tripletsCount, int tens)
	{
		var s = string.Empty;
		var onesDigit = tens % 10;
		var tensDigit = tens / 10;

		switch (tripletsCount)
		{
			case 2:
				if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Equals("ru-RU"))
				{
					// In ru-RU, 10–19 always take the genitive plural, x1 takes the singular,
					// x2–x4 take the paucal form, and everything else takes the plural.
					if (tensDigit == 1)
					{
						s = "тысяч";
					}
					else if (onesDigit == 1)
					{
						s = Resources.Resources.Thousand;
					}
					else if (onesDigit > 1 && onesDigit < 5)
					{
						s = "тысячи";
					}
					else
					{
						s = "тысяч";
					}
				}
				else
				{
					s = Resources.Resources.Thousand;
				}
				break;
			case 3:
				if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Equals("ru-RU"))
				{
					if (tensDigit == 1)
					{
						s = "миллионов";
					}
					else if (onesDigit == 1)
					{
						s = Resources.Resources.Million;
					}
					else if (onesDigit > 1 && onesDigit < 5)
					{
						s = "миллиона";
					}
					else
					{
						s = "миллионов";
					}
				}
				else
				{
					s = Resources.Resources.Million;
				}
				break;
			case 4:
				if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Equals("ru-RU"))
				{
					if (tensDigit == 1)
					{
						s = "миллиардов";
					}
					else if (onesDigit == 1)
					{
						s = Resources.Resources.Milliard;
					}
					else if (onesDigit > 1 && onesDigit < 5)
					{
						s = "миллиарда";
					}
					else
					{
						s = "миллиардов";
					}
				}
				else
				{
					s = Resources.Resources.Milliard;
				}
				break;
			case 5:
				if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Equals("ru-RU"))
				{
					if (tensDigit == 1)
					{
						s = "триллионов";
					}
					else if (onesDigit == 1)
					{
						s = Resources.Resources.Trillion;
					}
					else if (onesDigit > 1 && onesDigit < 5)
					{
						s = "триллиона";
					}
					else
					{
						s = "триллионов";
					}
				}
				else
				{
					s = Resources.Resources.Trillion;
				}
				break;
		}

		return s;
	}

	/// <summary>
	/// Masks <paramref name="value"/> leaving <paramref name="letterCountToLeave"/> first letters at their place and converting the rest to asterisks.
	/// </summary>
	/// <param name="value">String to mask.</param>
	/// <param name="letterCountToLeave">Number of letters to leave at the beginning unmasked.</param>
	private static string MaskLeavingFirstLetters(string value, int letterCountToLeave)
	{
		if (string.IsNullOrEmpty(value))
		{
			return string.Empty;
		}

		// At least one character is always masked: a word no longer than the kept count keeps all
		// but its last character. For example, "Al" with 2 kept becomes "A*".
		if (value.Length <= letterCountToLeave)
		{
			letterCountToLeave = value.Length - 1;
		}

		return value[..letterCountToLeave] + new string('*', value.Length - letterCountToLeave);
	}
}
