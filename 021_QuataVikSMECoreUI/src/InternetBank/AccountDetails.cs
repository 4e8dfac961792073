/*
 * Extends Account with overdraft details, which stay null until assigned.
 */
namespace QuataVik.SME.Core.UI.InternetBank
{
    public class AccountDetails : Account
    {
        public AccountOverdraftInfo OverdraftInfo { get; set; }
    }
}
