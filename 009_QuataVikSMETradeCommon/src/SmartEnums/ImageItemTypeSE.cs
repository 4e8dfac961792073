/*
 * Labels image items with short keys on the Ardalis SmartEnum base directly, without captions.
 */
using Ardalis.SmartEnum;
using QuataVik.SME.Common.SmartEnums;

namespace QuataVik.SME.Trade.Common.SmartEnums;

[SmartEnumPartial(SmartEnumType.Big)]
[SmartEnumPartial(SmartEnumType.Short)]
public class ImageItemTypeSE : SmartEnum<ImageItemTypeSE, short> {
  /// <summary>
  /// The constructor is private, so the two static fields below are the only instances.
  /// </summary>
  private ImageItemTypeSE(string name, short value) : base(name, value) {
  }
  public static readonly ImageItemTypeSE Materials = new ImageItemTypeSE(nameof(Materials), 1);
  public static readonly ImageItemTypeSE FavGroups = new ImageItemTypeSE(nameof(FavGroups), 2);
}
