/*
 * Groups a Guid, a UI request's data and its result in one settable object.
 */
using System;

using QuataVik.SME.Common.Models.UIRequests;

namespace QuataVik.SME.Client.UIRequest;

public class UIRequestEventArgs
{
    public Guid Guid { get; set; }
    public UIRequestData UIRequestData { get; set; }
    public UIRequestResult UIRequestResult { get; set; }
}
