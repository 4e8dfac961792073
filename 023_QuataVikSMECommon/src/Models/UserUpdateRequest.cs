/*
 * Carries an id token string and a list of user ids to update.
 */
namespace QuataVik.SME.Common.Models;

public class UserUpdateRequest
{
    public string IdToken { get; set; }

    public List<int> UserIds { get; set; }
}
