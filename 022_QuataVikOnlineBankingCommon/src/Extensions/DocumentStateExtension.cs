using QuataVik.OnlineBanking.Common.Enums;

namespace QuataVik.OnlineBanking.Common.Extensions;

public static class DocumentStateExtension
{
    /// <summary>
    /// Checks if the document has been refused.
    /// </summary>
    /// <param name="state">The document state to check.</param>
    /// <returns>
    /// True if the state is 'Refused'; otherwise, false.
    /// </returns>
    public static bool IsRefused(this DocumentState state)
    {
        return state == DocumentState.Refused;
    }

    /// <summary>
    /// Checks if the document is in the process of approval or confirmation.
    /// </summary>
    /// <param name="state">The document state to check.</param>
    /// <returns>
    /// True if the state is set and is not 'Editable', 'Confirmed', or 'Refused'; otherwise, false.
    /// </returns>
    public static bool IsInProcess(this DocumentState state)
    {
        // The default (unset) value is left out explicitly, so an uninitialized state is not
        // reported as in process.
        return state != DocumentState.Editable &&
               state != DocumentState.Confirmed &&
               state != default &&
               !state.IsRefused();
    }
}
