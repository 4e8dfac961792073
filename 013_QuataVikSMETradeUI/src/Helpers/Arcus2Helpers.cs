/*
 * Wraps the Arcus2 card terminal client for purchase, refund and cancel. Each operation opens a
 * new client for the given terminal id and disposes it when the call ends. The terminal's purchase
 * and refund responses are reduced to a PosTerminalResponse holding only the RRN and terminal id.
 * A BadImageFormatException from loading the client becomes an ASException that names the process
 * bitness the client needs. Arcus2Exception passes to callers unchanged.
 */
using QuataVik.SME.Core.UI;
using QuataVik.SME.Trade.UI.Models;
using System;

using CommonResources = QuataVik.SME.Common.Resources;
using Resources = QuataVik.SME.Trade.Common.Resources;
namespace QuataVik.SME.Trade.UI.Helpers
{
    internal static class Arcus2Helpers
    {
        /// <summary>
        /// Calls Purchase and copies RRN and TerminalId from its response; any other response
        /// fields are dropped.
        /// </summary>
        internal static PosTerminalResponse CheckAndPurchase(string arcusId, decimal amount)
        {
            Arcus2Client.TerminalResponse response;
            try
            {
                response = Purchase(arcusId, amount);
            }
            catch (Arcus2Client.Arcus2Exception)
            {
                // A bare throw rethrows with the original stack trace intact.
                throw;
            }            
            return new PosTerminalResponse(response.RRN, response.TerminalId);
        }

        /// <summary>
        /// amount, originalAmount and rrn go to the client's Refund unchanged; the result is mapped
        /// as in CheckAndPurchase.
        /// </summary>
        internal static PosTerminalResponse CheckAndRefund(string arcusId, decimal amount, decimal originalAmount, string rrn)
        {
            Arcus2Client.TerminalResponse response;
            try
            {
                response = Refund(arcusId, amount, originalAmount, rrn);
            }
            catch (Arcus2Client.Arcus2Exception)
            {
                throw;
            }            
            return new PosTerminalResponse(response.RRN, response.TerminalId);
        }

        internal static void Cancel(string arcusId, decimal amount, string rrn)
        {
            try
            {
                // The using declaration disposes the client when the try block ends, whether
                // Cancel returns or throws.
                using var client = new Arcus2Client.Arcus2Client(arcusId);
                client.Cancel(amount, rrn);
            }
            catch (Arcus2Client.Arcus2Exception)
            {
                throw;
            }  
        }

        private static Arcus2Client.TerminalResponse Refund(string arcusId, decimal amount, decimal originalAmount, string rrn)
        {
            try
            {
                using var client = new Arcus2Client.Arcus2Client(arcusId);
                return client.Refund(amount, originalAmount, rrn);
            }
            catch (BadImageFormatException)
            {
                // In a 64-bit process the message asks for the 32-bit client, and in a 32-bit
                // process for the 64-bit one.
                throw new ASException(Environment.Is64BitProcess ? Resources.Requiredx32ClientForArcus2 : Resources.Requiredx64ClientForArcus2);
            }
        }

        private static Arcus2Client.TerminalResponse Purchase(string arcusId, decimal amount)
        {
            try
            {
                using var client = new Arcus2Client.Arcus2Client(arcusId);
                return client.Purchase(amount);
            }
            catch (BadImageFormatException)
            {
                throw new ASException(Environment.Is64BitProcess ? Resources.Requiredx32ClientForArcus2 : Resources.Requiredx64ClientForArcus2);
            }
        }
    }
}
