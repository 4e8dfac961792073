/*
 * Pairs a short parameter Id with its value as a string.
 */
namespace QuataVik.SME.Common.Models.Parameter;

public class ParameterResponseModel
{
    public short Id { get; set; }

    public string Value { get; set; }
}
