/*
 * Lists the user actions that can be recorded, each with an explicit byte value and a UserAction
 * attribute that pairs it with one UserActionCategory and one UserActionReason. The number
 * identifies the action, while the attribute gives its broader grouping, so several actions share
 * one category and reason pair and only their values tell them apart. Values run from 0 to 59 with
 * no member at 6. Four members, 8, 16, 19 and 22, carry Obsolete next to their attribute.
 */
using QuataVik.OnlineBanking.Common.Attributes;
using System;

namespace QuataVik.OnlineBanking.Common.Enums
{
    public enum UserActionType : byte
    {
        /// <summary>
        /// NotSet pairs both NotSet values, so the default 0 of an unset field maps to the NotSet
        /// category and the NotSet reason.
        /// </summary>
        [UserAction(UserActionCategory.NotSet, UserActionReason.NotSet)]
        NotSet = 0,

        [UserAction(UserActionCategory.LoginSucceeded, UserActionReason.Successfull)]
        LoginSucceeded = 1,

        /// <summary>
        /// Login failures share the LoginFailed category and differ by reason: InvalidTokenResponse
        /// here, InvalidPassword at 7, UnallowedIP at 14 and ExpiredPassword at 15.
        /// </summary>
        [UserAction(UserActionCategory.LoginFailed, UserActionReason.InvalidTokenResponse)]
        LoginFailedInvalidTokenResponse = 2,

        [UserAction(UserActionCategory.LogOut, UserActionReason.Successfull)]
        LogOut = 3,

        [UserAction(UserActionCategory.PasswordChangeSucceeded, UserActionReason.Successfull)]
        PasswordChangeSucceeded = 4,

        [UserAction(UserActionCategory.PasswordChangeFailed, UserActionReason.InvalidOldPassword)]
        PasswordChangeFailedInvalidOldPassword = 5,


        /// <summary>
        /// No member has value 6, so the numbering jumps from 5 to 7 and a stored 6 converts to an
        /// unnamed UserActionType.
        /// </summary>
        [UserAction(UserActionCategory.LoginFailed, UserActionReason.InvalidPassword)]
        LoginFailedInvalidPassword = 7,

        /// <summary>
        /// Kept with value 8 and its attribute pair while marked Obsolete, so a stored 8 still
        /// resolves to a name and a category.
        /// </summary>
        [UserAction(UserActionCategory.PasswordResetSucceeded, UserActionReason.Successfull)]
        [Obsolete("This action is not supported")]
        PasswordResetSucceeded_Old = 8,

        [UserAction(UserActionCategory.UserLocked, UserActionReason.NotSet)]
        UserWasLocked = 9,

        /// <summary>
        /// LoginFailed with a NotSet reason, so the must-change-password case is told apart only by
        /// its value 10 and not by its attribute pair.
        /// </summary>
        [UserAction(UserActionCategory.LoginFailed, UserActionReason.NotSet)]
        LoginFailedMustChangePassword = 10,

        /// <summary>
        /// Three unlock actions, 11, 12 and 18, share UserUnlocked with a NotSet reason, so only
        /// their values tell them apart.
        /// </summary>
        [UserAction(UserActionCategory.UserUnlocked, UserActionReason.NotSet)]
        UserWasAutoUnlocked = 11,

        [UserAction(UserActionCategory.UserUnlocked, UserActionReason.NotSet)]
        UserWasUnlocked = 12,

        [UserAction(UserActionCategory.UsernameChanged, UserActionReason.NotSet)]
        UsernameWasChanged = 13,

        [UserAction(UserActionCategory.LoginFailed, UserActionReason.UnallowedIP)]
        LoginFailedUnallowableIPAddress = 14,

        [UserAction(UserActionCategory.LoginFailed, UserActionReason.ExpiredPassword)]
        LoginFailedPasswordExpired = 15,

        [Obsolete("This action is not supported")]
        [UserAction(UserActionCategory.PasswordResetSucceeded, UserActionReason.Successfull)]
        PasswordResetByUserSucceeded_Old = 16,

        [UserAction(UserActionCategory.PasswordResetFailed, UserActionReason.InvalidInformation)]
        PasswordResetByUserFailedInvalidInfo = 17,

        [UserAction(UserActionCategory.UserUnlocked, UserActionReason.NotSet)]
        UserWasUnlockedByUser = 18,

        [Obsolete("This action is not supported")]
        [UserAction(UserActionCategory.ResetEmailSent, UserActionReason.NotSet)]
        ResetEmailWasSentToUser_Old = 19,

        [UserAction(UserActionCategory.SigningFailed, UserActionReason.InvalidTokenResponse)]
        SigningFailedInvalidTokenResponse = 20,

        /// <summary>
        /// Password resets 21, 23, 24 and 25 all map to PasswordResetSucceeded with Successfull,
        /// and the obsolete 8, 16 and 22 share the same pair.
        /// </summary>
        [UserAction(UserActionCategory.PasswordResetSucceeded, UserActionReason.Successfull)]
        PasswordResetByAdminWithUsernameSucceeded = 21,

        [Obsolete("This action is not supported")]
        [UserAction(UserActionCategory.PasswordResetSucceeded, UserActionReason.Successfull)]
        PasswordResetByAdminWithPasswordPackageSucceeded_Old = 22,

        [UserAction(UserActionCategory.PasswordResetSucceeded, UserActionReason.Successfull)]
        PasswordResetByAdminWithNewPasswordSucceeded = 23,

        [UserAction(UserActionCategory.PasswordResetSucceeded, UserActionReason.Successfull)]
        PasswordResetByUserUsingEmailSucceeded = 24,

        [UserAction(UserActionCategory.PasswordResetSucceeded, UserActionReason.Successfull)]
        PasswordResetByUserUsingSMSSucceeded = 25,

        [UserAction(UserActionCategory.VerificationSucceeded, UserActionReason.Successfull)]
        UserVerificationUsingEmailSucceeded = 26,

        [UserAction(UserActionCategory.VerificationSucceeded, UserActionReason.Successfull)]
        UserVerificationUsingSMSSucceeded = 27,

        /// <summary>
        /// A failed reset from a wrong code (28) goes to PasswordResetFailed, while the
        /// verification failure at 29 uses VerificationFailed; both carry InvalidVerificationCode.
        /// </summary>
        [UserAction(UserActionCategory.PasswordResetFailed, UserActionReason.InvalidVerificationCode)]
        PasswordResetByUserFailedInvalidVerificationCode = 28,

        [UserAction(UserActionCategory.VerificationFailed, UserActionReason.InvalidVerificationCode)]
        UserVerificationFailedInvalidVerificationCode = 29,

        [UserAction(UserActionCategory.VerificationSent, UserActionReason.NotSet)]
        VerificationEmailWasSentToUser = 30,

        [UserAction(UserActionCategory.VerificationSent, UserActionReason.NotSet)]
        VerificationSMSWasSentToUser = 31,

        /// <summary>
        /// Logins by QR code (32), fingerprint (36), pin (37), associated user (40), autologin (41)
        /// and access key (46) all share LoginSucceeded with Successfull, the same pair as login at
        /// 1.
        /// </summary>
        [UserAction(UserActionCategory.LoginSucceeded, UserActionReason.Successfull)]
        LoginWithQrCodeSucceeded = 32,
        
        [UserAction(UserActionCategory.SecurityProviderActivationSucceeded, UserActionReason.Successfull)]
        SecurityProviderActivationSucceeded = 33,
        
        [UserAction(UserActionCategory.SecurityProviderDeactivationSucceeded, UserActionReason.Successfull)]
        SecurityProviderDeactivationSucceeded = 34,

        [UserAction(UserActionCategory.ClientNotActive, UserActionReason.NotSet)]
        ClientIsNotActive = 35,

        [UserAction(UserActionCategory.LoginSucceeded, UserActionReason.Successfull)]
        LoginWithFingerprintSucceeded = 36,

        [UserAction(UserActionCategory.LoginSucceeded, UserActionReason.Successfull)]
        LoginWithPinSucceeded = 37,

        [UserAction(UserActionCategory.SecurityProviderActivationFailed, UserActionReason.InvalidVerificationCode)]
        SecurityProviderActivationFailedInvalidVerificationCode = 38,

        [UserAction(UserActionCategory.SecurityProviderChanged, UserActionReason.NotSet)]
        SecurityProviderChangedByUser = 39,

        [UserAction(UserActionCategory.LoginSucceeded, UserActionReason.Successfull)]
        LoginFromAssociatedUserSucceeded = 40,

        [UserAction(UserActionCategory.LoginSucceeded, UserActionReason.Successfull)]
        AutologinSucceeded = 41,

        /// <summary>
        /// Expired codes for the email check (42), password reset (43) and SMS check (45) all fall
        /// under VerificationFailed with ExpiredVerificationCode, while activation (44) and refresh
        /// (50) have their own categories.
        /// </summary>
        [UserAction(UserActionCategory.VerificationFailed, UserActionReason.ExpiredVerificationCode)]
        EmailVerificationFailedSystemVerificationCodeExpired = 42,

        [UserAction(UserActionCategory.VerificationFailed, UserActionReason.ExpiredVerificationCode)]
        PasswordResetFailedSystemVerificationCodeExpired = 43,

        [UserAction(UserActionCategory.SecurityProviderActivationFailed, UserActionReason.ExpiredVerificationCode)]
        SecurityProviderActivationFailedSystemVerificationCodeExpired = 44,

        [UserAction(UserActionCategory.VerificationFailed, UserActionReason.ExpiredVerificationCode)]
        SmsVerificationFailedSystemVerificationCodeExpired = 45,

        [UserAction(UserActionCategory.LoginSucceeded, UserActionReason.Successfull)]
        LoginWithAppAuthAccessKeySucceeded = 46,

        [UserAction(UserActionCategory.LoginFailed, UserActionReason.InvalidAccessKey)]
        LoginWithAppAuthAccessKeyFailedInvalidAccessKey = 47,

        /// <summary>
        /// Locks 48, 49 and 58 share UserLocked and are told apart by reason: WrongPasswordsExcess,
        /// InvalidVerificationCode and InvalidTokenResponse; the lock at 9 has NotSet.
        /// </summary>
        [UserAction(UserActionCategory.UserLocked, UserActionReason.WrongPasswordsExcess)]
        UserWasLockedPasswordAttemptsCountExceeded = 48,

        [UserAction(UserActionCategory.UserLocked, UserActionReason.InvalidVerificationCode)]
        UserWasLockedInvalidVerificationCode = 49,

        [UserAction(UserActionCategory.RefreshSecurityProviderDataFailed, UserActionReason.ExpiredVerificationCode)]
        RefreshSecurityProviderDataFailedSystemVerificationCodeExpired = 50,

        [UserAction(UserActionCategory.RefreshSecurityProviderDataSucceeded, UserActionReason.Successfull)]
        RefreshSecurityProviderDataAndAutoLogin = 51,
        
        /// <summary>
        /// Values 52 to 55 are LoginFailed with the reasons NotAllowed, SystemCodeExpired,
        /// RepeatedSecurityProviderResponse and ExpiredSecurityProviderResponse, in that order.
        /// </summary>
        [UserAction(UserActionCategory.LoginFailed, UserActionReason.NotAllowed)]
        LoginFailedNotAllowed = 52,
        
        [UserAction(UserActionCategory.LoginFailed, UserActionReason.SystemCodeExpired)]
        LoginFailedSystemCodeExpired = 53,
        
        [UserAction(UserActionCategory.LoginFailed, UserActionReason.RepeatedSecurityProviderResponse)]
        LoginFailedSecurityProviderResponseRepeated = 54,
        
        [UserAction(UserActionCategory.LoginFailed, UserActionReason.ExpiredSecurityProviderResponse)]
        LoginFailedSecurityProviderResponseExpired = 55,
        
        /// <summary>
        /// Paired with RetrievingUserDataFailed and SystemCodeExpired; its success counterpart is
        /// 57 with RetrievingUserDataSucceeded.
        /// </summary>
        [UserAction(UserActionCategory.RetrievingUserDataFailed, UserActionReason.SystemCodeExpired)]
        RetrievingUserInformationFailedSystemCodeInvalid = 56,

        [UserAction(UserActionCategory.RetrievingUserDataSucceeded, UserActionReason.Successfull)]
        RetrievingUserInformation = 57,

        [UserAction(UserActionCategory.UserLocked, UserActionReason.InvalidTokenResponse)]
        UserWasLockedOtpAttemptsCountExceeded = 58,

        /// <summary>
        /// Highest value is 59; changing an existing number changes what that byte value means, so
        /// a new action needs an unused number.
        /// </summary>
        [UserAction(UserActionCategory.SecurityProviderChangeFailed, UserActionReason.ExpiredVerificationCode)]
        SecurityProviderChangeFailedSystemVerificationCodeExpired = 59,
    }
}
