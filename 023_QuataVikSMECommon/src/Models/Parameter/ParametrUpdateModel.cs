/*
 * Records one parameter change as its Id with old and new string values.
 */
namespace QuataVik.SME.Common.Models.Parameter;

public class ParametrUpdateModel
{
    public short Id { get; set; }

    public string OldValue { get; set; }

    public string NewValue { get; set; }
}
