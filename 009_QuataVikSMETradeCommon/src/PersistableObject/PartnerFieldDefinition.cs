/*
 * Describes a partner string field flagged as supplier, customer, both or neither. Both flags
 * default to false and are fixed at construction.
 */
using System;
using QuataVik.SME.Common.PersistableObject;

namespace QuataVik.SME.Trade.Common.PersistableObject;

public class PartnerFieldDefinition : StringFieldDefinition {
  public bool IsSupplier { get; }
  public bool IsCustomer { get; }

  public PartnerFieldDefinition(
      string name,
      Func<string> captionDelegate,
      bool isSupplier = false,
      bool isCustomer = false,
      bool isRequired = false
  ) : base(name, captionDelegate, 20, isRequired) {
    IsSupplier = isSupplier;
    IsCustomer = isCustomer;
  }
}
