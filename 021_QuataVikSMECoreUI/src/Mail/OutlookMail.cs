/*
 * Builds an Outlook mail item through COM interop and shows it to the user. StartOutlook creates
 * the Outlook application and logs on to its MAPI namespace. Send uses that application to fill in
 * the recipient, subject, bodies and an optional attachment, then opens the item in an Outlook
 * window when display is true. The mail item and the application are released in a finally block,
 * whether or not filling the item succeeds.
 */
using QuataVik.SME.Common;
using System;
using System.IO;
using System.Runtime.InteropServices;
using ASResources = QuataVik.SME.Common.Resources;

namespace QuataVik.SME.Core.UI.Mail;

public class OutlookMail
{
    private static Microsoft.Office.Interop.Outlook.Application StartOutlook()
    {
        try
        {
            var newOutlook = new Microsoft.Office.Interop.Outlook.ApplicationClass();
            // Get the MAPI namespace
            var namespaceMAPI = newOutlook.GetNamespace("MAPI");
            namespaceMAPI.Logon("", "", Type.Missing, Type.Missing);
            return newOutlook;
        }
        catch
        {
            // Any failure while creating the application or logging on is replaced by an
            // ASException carrying the DifferentPrivilegeOutlook resource text, and the original
            // exception is discarded.
            throw new ASException(ASResources.DifferentPrivilegeOutlook);
        }
    }

    public static void Send(string to, string subject, string body, string htmlBody, string attachmentPath, bool display = true)
    {
        Microsoft.Office.Interop.Outlook.MailItem? oMsg = null;
        Microsoft.Office.Interop.Outlook.Application? NewOutlook = null;
        try
        {
            NewOutlook = StartOutlook();
            oMsg = (Microsoft.Office.Interop.Outlook.MailItem)NewOutlook.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
            oMsg.To = to;
            oMsg.Subject = subject;
            oMsg.Body = body;
            oMsg.HTMLBody = htmlBody;
            // The format is set after both bodies are assigned: HTML when htmlBody has any
            // non-whitespace text, plain otherwise.
            oMsg.BodyFormat = !string.IsNullOrWhiteSpace(htmlBody) ? Microsoft.Office.Interop.Outlook.OlBodyFormat.olFormatHTML : Microsoft.Office.Interop.Outlook.OlBodyFormat.olFormatPlain;
            // A blank path or a missing file is skipped without error. Otherwise the file is
            // attached by value at position 1, with its file name as the display name.
            if (!string.IsNullOrWhiteSpace(attachmentPath) && File.Exists(attachmentPath))
                oMsg.Attachments.Add(attachmentPath, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, 1, Path.GetFileName(attachmentPath));
            if (display) oMsg.Display(Type.Missing);
        }
        finally
        {
            // Releasing here in finally frees the COM references even when a property assignment
            // above throws.
            if (oMsg != null) Marshal.ReleaseComObject(oMsg);
            if (NewOutlook != null) Marshal.ReleaseComObject(NewOutlook);
        }
    }
}
