namespace QuataVik.SME.Common.Enums;

/// <summary>
/// Bit flags. The composite masks below are precomputed sums, so update them whenever a flag is
/// added.
/// </summary>
[Flags]
public enum MultiFilterTypes : int
{
		IsUndefined = 0,										// пусто
		IsTree = 0x1,												// Дерево
		Equals = 0x2,												// Равно
		DoesNotEqual = 0x4,									// Не равно
		IsGreater = 0x8,										// В2 > X2
		IsGreaterOrEqual = 0x10,						// В2 >= X2 RF >
		IsLess = 0x20,											// В2 < X2
		IsLessOrEqual = 0x40,								// В2 <= X2
		IsAnyOf = 0x80,											// в2 и хх1, хх2..
		IsNoneOf = 0x100,										// не в2 и не хх1, хх2..
		Contains = 0x200,										// содержит
		DoesNotContain = 0x400,							// НЕ содержит
		StartsWith = 0x800,									// начинается с
		EndsWith = 0x1000,									// заканчивается на
		IsLike = 0x2000,										// вцелом (по Шаблону)
		IsNotLike = 0x4000,									// НЕ вцелом
		IsBlank = 0x8000,										// пусто
		IsNotBlank = 0x10000,								// не пусто
		NotStartsWith = 0x20000,							// НЕ начинается с
		NotEndsWith = 0x40000,							// НЕ заканчивается
		/// <summary>
		/// This bit, 0x80000, is excluded from All, which is 0x37FFFF.
		/// </summary>
		IsSingleSelectTree = 0x80000,  // Одиночн. выбор из дерева
		Between = 0x100000,						// Между 2 и Х2 (E2 <= В2 AND E2 <= Х2)
		NotBetween = 0x200000,				// Не между 2 и Х2 (E2 NOT BETWEEN В2 AND Х2)
		// Сумма всех кроме одиночн. выбора из дерева
		All = 0x37FFFF,
		// Сумма обычных для всех типов
		Common = 0x37FFFE,
		// Сумма всех, включая одиночн. выбор из дерева, кроме дерева
		AllWithSingleSelectTree = 0x3FFFFE,
		// Сумма обычных для всех типов кроме Множественн. выбора
		CommonExceptMultiSelect = 0x37FE7E,
		// равно или из..
		EqualsAndIsAnyOf = MultiFilterTypes.Equals | MultiFilterTypes.IsAnyOf,
		// Все кроме пустых
		AllExceptBlanks = 0x367FFF,
		// Обычные кроме Множественн. выбора и пустые
		CommonExceptMultiSelectAndBlanks = 0x366E7E,
		// Обычные кроме  пустых
		CommonExceptBlanks = 0x367FFE,
		// Для типа Дата
		Date = 0x31807E,
		// Для типа Дата кроме пустых
		DateExceptBlanks = 0x30007E,
		// из..или по подобию
		IsAnyOfAndIsLike = MultiFilterTypes.IsAnyOf | MultiFilterTypes.IsLike,
}
