/*
 * Describes one verification option: a UserVerificationType, text to display for it and an extra
 * info string, with no checks tying the three together.
 */
using QuataVik.OnlineBanking.Common.Enums;
using System;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class UserVerificationMethod
    {
        private UserVerificationType _Type;
        private string _DisplayText;
        private string _Info;

        public UserVerificationMethod()
        {
        }
        public UserVerificationType Type { get => _Type; set => _Type = value; }
        public string DisplayText { get => _DisplayText; set => _DisplayText = value; }
        public string Info { get => _Info; set => _Info = value; }
    }
}
