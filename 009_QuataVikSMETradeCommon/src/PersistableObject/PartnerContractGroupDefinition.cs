/*
 * Groups the partner, contract and sum field definitions into one definition. Its own required
 * flag comes from partnerIsRequired, and the three parts are set through object initializers, not
 * the constructor.
 */
using QuataVik.SME.Common.PersistableObject;

namespace QuataVik.SME.Trade.Common.PersistableObject;

// Группа полей Партнер и Договор (и их связь этих полей)
public class PartnerContractGroupDefinition : FieldDefinition {
  public PartnerContractGroupDefinition(string name, Func<string> captionDelegate, bool partnerIsRequired = false) : base(name, captionDelegate, partnerIsRequired) { }

  public PartnerFieldDefinition PartnerFieldDefinition { get; init; }
  public ContractFieldDefinition ContractFieldDefinition { get; init; }
  public SumFieldDefinition SummaPartFieldDefinition { get; init; }
}
