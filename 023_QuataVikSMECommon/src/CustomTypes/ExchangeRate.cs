using System;

namespace QuataVik.SME.Common.CustomTypes;

/// <summary>
/// Նոմինալ և փոխարժեքը պահելու համար
/// </summary>
public class ExchangeRate()
{
	#region Properties

	/// <summary>
	/// Նոմինալ
	/// </summary>
	public decimal Base { get; set; } = Decimal.One;

	///<summary>
	/// Փոխարժեք
	/// </summary>
	public decimal Rate { get; set; } = Decimal.One;

	#endregion //Properties

	/// <summary>
	/// Փոխարժեքի և նոմինալի արժեքներն ստանալու համար
	/// </summary>
	/// <param name="exchangeBase">Նոմինալի արժեքը</param>
	/// <param name="exchangeRate">Փոխարժեքի արժեքը</param>
	public ExchangeRate(decimal exchangeBase, decimal exchangeRate) : this()
	{
		// The values are stored exactly as given. Neither is checked for zero or a negative value.
		Base = exchangeBase;
		Rate = exchangeRate;
	}
}
