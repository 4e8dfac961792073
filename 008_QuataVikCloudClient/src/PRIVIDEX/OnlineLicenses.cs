/*
 * Request and answer shapes for online licences. A request names the server, workstation, process
 * and terminal, and the V2 form inherits these and adds key, database, version and fingerprint.
 * The answer returns a LicenseId with Message and Status. The info types describe a held licence
 * by station, address, terminal, process count and last renewal, and can add one
 * OnlineLicenseInstance per process.
 */
using System;
using System.Collections.Generic;

namespace QuataVik.Cloud.Client.PRIVIDEX
{
    public class OnlineLicenseRequest
    {
        public string Server { get; set; }
        public string WorkStaition { get; set; }
        public int ProcessId { get; set; }
        public int TerminalId { get; set; }
    }

    /// <summary>
    /// Because it derives from OnlineLicenseRequest, a V2 object can be passed wherever the base
    /// request is taken, with its four extra values carried along.
    /// </summary>
    public class OnlineLicenseRequestV2 : OnlineLicenseRequest
    {
        public string Key { get; set; }
        public string Database { get; set; }
        public string Version { get; set; }
        public string Fingerprint { get; set; }
    }

    /// <summary>
    /// An empty LicenseId means no licence was granted; Message and Status then tell why.
    /// </summary>
    public class OnlineLicenseResponse
    {
        public Guid LicenseId { get; set; }
        public string Message { get; set; }
        public int Status { get; set; }
    }

    public class OnlineLicenseInfo
    {
        public Guid LicenseId { get; set; }
        public string Station { get; set; }
        public string IPAddress { get; set; }
        public int TerminalId { get; set; }
        public int ProcessCount { get; set; }
        public DateTime LastRenewed { get; set; }
        public string Info { get; set; }
    }

    public class OnlineLicenseInfoWithInstances : OnlineLicenseInfo
    {
        public List<OnlineLicenseInstance> Instances { get; set; }
    }

    public class OnlineLicenseInstance
    {
        public int ProcessId { get; set; }
        public string ServerName { get; set; }
        public string DBName { get; set; }
        public string User { get; set; }
        public string Version { get; set; }
        public DateTime Renewed { get; set; }
    }
}
