using System;
using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OnlineBanking.Common.Utility;

/// <summary>
/// Document-related helper functions.
/// </summary>
public static class DocumentUtil
{
	/// <summary>
	/// Calculates transfer document amount in debit and credit currencies according to rate information.
	/// </summary>
	/// <param name="amountDebit">Debit amount.</param>
	/// <param name="amountCredit">Credit amount.</param>
	/// <param name="recalculatingCurrency">Currency being recalculated.</param>
	/// <param name="currencyDebit">Debit currency.</param>
	/// <param name="currencyCredit">Credit currency.</param>
	/// <param name="rateCurrency1">Rate base currency.</param>
	/// <param name="rateFor">Value equal to the rate base currency nominal.</param>
	/// <param name="rateValue">Amount of rate quote currency equal to nominal amount of rate base currency.</param>
	public static void CalculateDebitCreditAmounts(
		ref decimal amountDebit,
		ref decimal amountCredit,
		RecalculatingCurrency recalculatingCurrency,
		string currencyDebit, string currencyCredit,
		string rateCurrency1, short rateFor, decimal rateValue)
	{
		// Equal or missing currencies mean there is nothing to convert, so both amounts are
		// returned exactly as passed in, unrounded.
		if (string.IsNullOrEmpty(currencyDebit) || string.IsNullOrEmpty(currencyCredit) ||
		    string.Equals(currencyDebit, currencyCredit))
		{
			return;
		}

		// A zero or negative nominal or rate would divide by zero or flip the sign, so in that
		// case both amounts stay unchanged.
		if (rateValue > 0 && rateFor > 0)
		{
			// AMD amounts are rounded to one decimal place and every other currency to two; each
			// side uses the precision of its own currency.
			var amountDebitDecimals = currencyDebit == "AMD" ? 1 : 2;
			var amountCreditDecimals = currencyCredit == "AMD" ? 1 : 2;

			// CurrencyPurchase keeps the debit amount fixed and derives the credit amount from it;
			// any other value does the reverse.
			if (recalculatingCurrency == RecalculatingCurrency.CurrencyPurchase)
			{
				// The fixed side is rounded first, so the derived side is computed from the
				// rounded value that will actually be stored.
				amountDebit = Math.Round(amountDebit, amountDebitDecimals);
				// When the rate is quoted per unit of the debit currency, dividing by the rate
				// converts debit into credit; otherwise multiplying does. For example, rateFor 1,
				// rateValue 400 and a debit of 1000 quoted currency gives a credit of 2.50.
				if (rateCurrency1 == currencyDebit)
				{
					amountCredit = Math.Round(amountDebit * rateFor / rateValue, amountCreditDecimals);
				}
				else
				{
					amountCredit = Math.Round(amountDebit * rateValue / rateFor, amountCreditDecimals);
				}
			}
			else
			{
				amountCredit = Math.Round(amountCredit, amountCreditDecimals);
				// This branch mirrors the purchase case with the direction reversed. For example,
				// rateFor 1, rateValue 400 and a credit of 2.50 gives a debit of 1000.0.
				if (rateCurrency1 == currencyDebit)
				{
					amountDebit = Math.Round(amountCredit * rateValue / rateFor, amountDebitDecimals);
				}
				else
				{
					amountDebit = Math.Round(amountCredit * rateFor / rateValue, amountDebitDecimals);
				}
			}
		}
	}

	/// <summary>
	/// Calculates credit amount according to debit amount.
	/// </summary>
	/// <param name="amountDebit">Debit amount.</param>
	/// <param name="currencyDebit">Debit currency.</param>
	/// <param name="currencyCredit">Credit currency.</param>
	/// <param name="rateCurrency1">Rate base currency.</param>		
	/// <param name="rateFor">Value equal to the rate base currency nominal.</param>
	/// <param name="rateValue">Amount of rate quote currency equal to nominal amount of rate base currency.</param>
	public static decimal CalculateCreditAmount(decimal amountDebit, string currencyDebit, string currencyCredit, string rateCurrency1, short rateFor, decimal rateValue)
	{
		// For the same or a missing currency, the input amount is the answer, so no rate is
		// needed.
		if (string.IsNullOrEmpty(currencyDebit) || string.IsNullOrEmpty(currencyCredit) || currencyDebit == currencyCredit)
		{
			return amountDebit;
		}

		// A rate that is not usable leaves this result at 0, unlike the same-currency case, which
		// returns the input amount.
		var amountCredit = 0.0m;
		if (rateValue > 0 && rateFor > 0)
		{
			CalculateDebitCreditAmounts(ref amountDebit, ref amountCredit, RecalculatingCurrency.CurrencyPurchase,
				currencyDebit, currencyCredit,
				rateCurrency1, rateFor, rateValue);
		}

		return amountCredit;
	}

	/// <summary>
	/// Calculates debet amount according to credit amount.
	/// </summary>
	/// <param name="amountCredit">Credit amount.</param>
	/// <param name="currencyDebit">Debit currency.</param>
	/// <param name="currencyCredit">Credit currency.</param>
	/// <param name="rateCurrency1">Rate base currency.</param>		
	/// <param name="rateFor">Value equal to the rate base currency nominal.</param>
	/// <param name="rateValue">Amount of rate quote currency equal to nominal amount of rate base currency.</param>
	public static decimal CalculateDebitAmount(decimal amountCredit, string currencyDebit, string currencyCredit, string rateCurrency1, short rateFor, decimal rateValue)
	{
		if (string.IsNullOrEmpty(currencyDebit) || string.IsNullOrEmpty(currencyCredit) || currencyDebit == currencyCredit)
		{
			return amountCredit;
		}

		// A rate that is not usable leaves this result at 0, unlike the same-currency case, which
		// returns the input amount.
		var amountDebit = 0.0m;
		if (rateValue > 0 && rateFor > 0)
		{
			CalculateDebitCreditAmounts(ref amountDebit, ref amountCredit, RecalculatingCurrency.CurrencySell,
				currencyDebit, currencyCredit,
				rateCurrency1, rateFor, rateValue);
		}

		return amountDebit;
	}

	/// <summary>
	/// Рассчитывает сумму операции по кросс курсу.
	/// </summary>
	/// <param name="sourceAmount">Сумма с валюты.</param>
	/// <param name="sourceRateValue">Опорная сумма валюты основного курса с которой происходит конвертация.</param>
	/// <param name="sourceRateFor">Количество единиц валюты формирующий опорную сумму основного курса (валюты техрате).</param>
	/// <param name="targetRateValue">Опорная сумма валюты курса которой происходит конвертация.</param>
	/// <param name="targetRateFor">Количество единиц валюты формирующий опорную сумму курса (валюты техрате).</param>	
	public static decimal CalculateAmountByCrossRate(decimal sourceAmount, decimal sourceRateValue, short sourceRateFor, decimal targetRateValue, short targetRateFor)
	{
		// Any zero would divide by zero, so an exception is thrown here instead of returning a
		// silent 0 as the other methods do. Negative values are not checked.
		if ((sourceRateFor == 0) || (targetRateFor == 0) || (sourceRateValue == 0) || (targetRateValue == 0))
		{
			throw new ArgumentException("Invalid exchange rate values");
		}
		// The source amount is converted to the reference currency and then into the target
		// currency. For example, 100 × 400 / 1 / 500 × 1 = 80.00. The result is always rounded to
		// two places, whatever the currency.
		return Math.Round(sourceAmount * sourceRateValue / sourceRateFor / targetRateValue * targetRateFor, 2);
	}
}
