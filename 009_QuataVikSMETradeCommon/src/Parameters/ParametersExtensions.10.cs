/*
 * Extension methods on IParametersService giving typed access to PrintPrepaymentCheckSeparately,
 * MTMoveWithConfirmation (bool) and NextMTMoveWithConfirmationDoc (string). Readers go through
 * GetCurrentUser*Param with the Definitions key. Writers cast that key to short for the Set*
 * methods. Each async form returns the service's task directly, without awaiting it.
 */
using QuataVik.SME.Common.Parameters;
using QuataVik.SME.Trade.Common.Models.Other;

namespace QuataVik.SME.Trade.Common.Parameters
{
    public static partial class ParametersExtensions
    {
        /// <summary>
        /// When the caller omits them, userId -1 and isDefault false are passed to SetBoolParam.
        /// </summary>
        public static void PrintPrepaymentCheckSeparately_set(this IParametersService ps, bool value, int userId = -1, bool isDefault = false)
        {
            ps.SetBoolParam((short)Definitions.PrintPrepaymentCheckSeparately, value, userId, isDefault);
        }

        #region MTMoveWithConfirmation
        public static Task<bool> MTMoveWithConfirmationAsync(this IParametersService ps)
        {
            return ps.GetCurrentUserBoolParamAsync(Definitions.MTMoveWithConfirmation);
        }

        public static bool MTMoveWithConfirmation(this IParametersService ps)
        {
            return ps.GetCurrentUserBoolParam(Definitions.MTMoveWithConfirmation);
        }

        public static Task MTMoveWithConfirmation_setAsync(this IParametersService ps, bool value)
        {
            return ps.SetBoolParamAsync((short)Definitions.MTMoveWithConfirmation, value);
        }

        public static void MTMoveWithConfirmation_set(this IParametersService ps, bool value)
        {
            ps.SetBoolParam((short)Definitions.MTMoveWithConfirmation, value);
        }

        #endregion

        #region NextMTMoveWithConfirmationDoc
        public static Task<string> NextMTMoveWithConfirmationDocAsync(this IParametersService ps)
        {
            return ps.GetCurrentUserStringParamAsync(Definitions.NextMTMoveWithConfirmationDoc);
        }

        public static string NextMTMoveWithConfirmationDoc(this IParametersService ps)
        {
            return ps.GetCurrentUserStringParam(Definitions.NextMTMoveWithConfirmationDoc);
        }

        public static Task NextMTMoveWithConfirmationDoc_setAsync(this IParametersService ps, string value)
        {
            // Both NextMTMoveWithConfirmationDoc setters pass isDefault: true, while the
            // MTMoveWithConfirmation setters pass no isDefault argument.
            return ps.SetStringParamAsync((short)Definitions.NextMTMoveWithConfirmationDoc, value, isDefault: true);
        }

        public static void NextMTMoveWithConfirmationDoc_set(this IParametersService ps, string value)
        {
            ps.SetStringParam((short)Definitions.NextMTMoveWithConfirmationDoc, value, isDefault: true);
        }
        #endregion
    }
}
