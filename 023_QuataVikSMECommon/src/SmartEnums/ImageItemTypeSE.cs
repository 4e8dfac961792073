/*
 * A short-valued smart enum with no members here; its private constructor allows instances only
 * inside this class.
 */
using Ardalis.SmartEnum;

namespace QuataVik.SME.Common.SmartEnums;

/// <summary>
/// Նկարի տեսակը
/// </summary>
[SmartEnumPartial(SmartEnumType.Base)]
public class ImageItemTypeSE : SmartEnum<ImageItemTypeSE, short>
{
    private ImageItemTypeSE(string name, short value) : base(name, value)
    {
    }
}
