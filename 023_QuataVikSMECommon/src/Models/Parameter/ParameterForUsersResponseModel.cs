/*
 * Gives a parameter's string value for one user id, with an IsDefault flag.
 */
namespace QuataVik.SME.Common.Models.Parameter;

public class ParameterForUsersResponseModel
{
    public int UserId { get; set; }

    public string Value { get; set; }

    public bool IsDefault { get; set; }
}
