/*
 * Carries a parameter value to store; UserId starts at -1 unless a caller sets it.
 */
namespace QuataVik.SME.Common.Models.Parameter;

public class ParameterStoreRequestModel
{
    public short Id { get; set; }

    public int UserId { get; set; } = -1;

    public string Value { get; set; }

    public bool IsDefault { get; set; }
}
