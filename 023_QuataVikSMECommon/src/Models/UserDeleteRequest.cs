/*
 * Carries an id token string and the int UserId to delete.
 */
namespace QuataVik.SME.Common.Models;

public class UserDeleteRequest
{
    public string IdToken { get; set; }

    public int UserId { get; set; }
}
