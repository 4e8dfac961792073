/*
 * Names the reference lists that are replicated, with each member's string value identical to its
 * name.
 */
using Ardalis.SmartEnum;

namespace QuataVik.SME.Common.SmartEnums;

/// <summary> Типы реплицируемых справочников</summary>
[SmartEnumProviderSupport(15, "ExchangeTypes")] 
[SmartEnumPartial(SmartEnumType.Base)]
public class ExchangeTypeSE : ASSmartEnum<ExchangeTypeSE, string>
{   
    protected ExchangeTypeSE(string name, string value, Func<string> caption) : base(name, value, caption)
    {}        
    
    /// <summary>
    /// Because value equals name, looking up by value or by name with the same string, for example
    /// "Bank", returns the same member. A new member whose value differs from its name would make
    /// the two lookups give different results.
    /// </summary>
    public static readonly ExchangeTypeSE Bank           = new(nameof(Bank), nameof(Bank), static () => Resources.Bank);            // Банки
    public static readonly ExchangeTypeSE Currency       = new(nameof(Currency), nameof(Currency), static () => Resources.Currency);          // Валюты
    public static readonly ExchangeTypeSE RatesOfExchange = new(nameof(RatesOfExchange), nameof(RatesOfExchange), static () => Resources.ExchangeRate);  // Курсы валют
    public static readonly ExchangeTypeSE CPAClassifier  = new(nameof(CPAClassifier), nameof(CPAClassifier), static () => Resources.CPAClassification); // Классификаторы
    public static readonly ExchangeTypeSE TreeNode       = new(nameof(TreeNode), nameof(TreeNode), static () => Resources.TreeDef);       // Деревья
}
