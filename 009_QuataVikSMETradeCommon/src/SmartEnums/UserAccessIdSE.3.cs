/*
 * Extends the short-valued access-id smart enum with an optional navigation target and a subsystem
 * list. One constructor fills these, and the other takes a fixed caption and leaves them at their
 * defaults.
 */
using System.Collections.Generic;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Enums;
using QuataVik.SME.Common.Extensions;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumPartial(SmartEnumType.JSON)]
[SmartEnumPartial(SmartEnumType.UDB)]
public partial class UserAccessIdSE : ASSmartEnum<UserAccessIdSE, short> {
  public NavigationCommandRefObjectType? RefObjectType { get; private set; }
  public short RefObjectId { get; private set; }

  public List<short> SubsystemIds { get; set; }

  protected UserAccessIdSE(string name, short value,
    NavigationCommandRefObjectType? refObjectType = null, short refObjectId = 0, List<short> subsystemIds = null) : base(name, value) {
    RefObjectType = refObjectType;
    RefObjectId = refObjectId;
    SubsystemIds = subsystemIds;
  }

  /// <summary>
  /// Leaves RefObjectType null, RefObjectId zero and SubsystemIds null, and wraps the given caption
  /// in a lambda.
  /// </summary>
  protected UserAccessIdSE(string name, short value, string caption) : base(name, value, () => caption) {
  }
}
