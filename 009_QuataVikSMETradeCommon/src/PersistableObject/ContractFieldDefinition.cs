/*
 * Describes a contract string field with a bonus-card flag that the constructor sets once and
 * nothing changes later.
 */
using System;
using QuataVik.SME.Common.PersistableObject;

namespace QuataVik.SME.Trade.Common.PersistableObject;

public class ContractFieldDefinition : StringFieldDefinition {
  public bool IsBonusCard { get; }

  public ContractFieldDefinition(string name, Func<string> captionDelegate, bool isBonusCard = false, bool isRequired = false) : base(name, captionDelegate,
    3, isRequired) {
    IsBonusCard = isBonusCard;
  }
}
