/*
 * Probes every address from NetworkUtils.GetAllPossibleIPs for an open TCP port and collects the
 * hosts that answer, with MAC addresses taken from the system ARP table, into ResultIPList. The
 * constructor builds a progress window, hooks its background-work event and shows it. The work
 * handler runs the probes in parallel and advances a shared counter for the progress row. Once all
 * probes end, it fills in MACs. A cancel in the progress window stops further probes and is copied
 * to Canceled.
 */
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows;
using static QuataVik.ElScaleConnector.Digi;
using QuataVik.SME.Client;
using QuataVik.SME.Common;
using QuataVik.SME.Common.Models.Job;
using QuataVik.SME.Core.UI.ExceptionDispatch;
using QuataVik.SME.Core.UI.Progress;
using QuataVik.SME.Trade.UI.Devices.ElScale;

namespace QuataVik.SME.Trade.UI.CustomUIElements;

public partial class SearchIPAddresses
{
    /// <summary>
    /// Holds only hosts that accepted a connection; it is assigned once, at the end of the work
    /// handler.
    /// </summary>
    public List<IPAndMacAddress> ResultIPList { get; set; }

    private readonly MultilineProgressWindow _progress;
    private readonly List<string> _phases = [];

    public bool Canceled { get; set; }

    /// <summary>
    /// Port to probe; -1 means each host's port is derived from its last address octet.
    /// </summary>
    private readonly int _port;

    public SearchIPAddresses(int port, Window owner)
    {
        _port = port;
        _progress = new MultilineProgressWindow
        {
            Title = Resources.FindingDevices,
            Owner = owner
        };
        _phases.Add(Resources.FindingDevices);
        _progress.PreparePrimaryPhases(_phases);
        _progress.BackgroundWorkerDoWork += BackgroundWorkerDoWorkEventHandler;

        _progress.ShowDialogWithExceptionHandling();
    }

    void BackgroundWorkerDoWorkEventHandler(object sender, DoWorkEventArgs e)
    {
        var iplist = NetworkUtils.GetAllPossibleIPs();
        var res = new ConcurrentBag<IPAndMacAddress>();

        var scaleItemsUploadPhase = new ScalePhase
        {
            Name = Resources.FindingDevices,
            DisableCancel = false,
            Row = 0,
            Total = iplist.Count,
        };
        _progress.ProcessPhase(scaleItemsUploadPhase);
        int row = 0;
        // Probes mostly wait on the network, so concurrency is several times the core count: 8
        // cores allow 40 connects at once.
        int maxDOP = Environment.ProcessorCount * 5;

        async ValueTask CheckIPValue(string ip, CancellationToken cancellationToken)
        {
            // Checked per address, so after a cancel the remaining addresses return at once
            // without probing or advancing the progress row.
            if (_progress.Canceled)
            {
                Canceled = true;
                return;
            }
            // The local copy shadows the field, so a per-host port never overwrites the shared
            // setting.
            int _port = this._port;
            if (this._port == -1)
            {
                _port = int.Parse(ip.Split('.').LastOrDefault()) + 2000;
            }
            var value = await TryConnectAsync(ip, _port);
            if (value)
            {
                res.Add(new IPAndMacAddress(ip, _port.ToString(), ""));
            }

            // Interlocked keeps the counter exact while many probes finish at the same time.
            int newValue = Interlocked.Increment(ref row);
            scaleItemsUploadPhase.Row = newValue;
            _progress.ProcessPhase(scaleItemsUploadPhase);
        }

        // Blocks the worker thread until every address has been handled.
        AsyncHelper.RunSync(async () => await Parallel.ForEachAsync(iplist, new ParallelOptions { MaxDegreeOfParallelism = maxDOP }, CheckIPValue));
        // The ARP table is read once after all probing; hosts missing from it keep the empty MAC
        // they were created with.
        var ArpTable = GetArpTable();
        foreach (var item in res)
        {
            if (ArpTable.TryGetValue(item.IP, out var mac))
            {
                item.MacAddress = mac;
            }
        }

        ResultIPList = res.ToList();
        scaleItemsUploadPhase.EndDate = DateTime.Now;
        _progress.ProcessPhase(scaleItemsUploadPhase);
    }
    /// <summary>
    /// Returns true only when a TCP connection completes within 500 ms; a refusal, timeout
    /// cancellation or any other exception yields false.
    /// </summary>
    public static async Task<bool> TryConnectAsync(string ip, int port)
    {
        var timeout = TimeSpan.FromMilliseconds(500);
        using var client = new System.Net.Sockets.TcpClient();
        try
        {
            using var cts = new CancellationTokenSource(timeout);
            await client.ConnectAsync(ip, port, cts.Token);
            return true;
        }
        catch
        {
            return false;
        }
    }
    /// <summary>
    /// Runs 'arp -a' and takes the hardware address printed after the given IP; null when the
    /// process can't start or no line matches.
    /// </summary>
    public static string? GetMacAddress(string ipAddress)
    {
        try
        {
            var pinfo = new ProcessStartInfo
            {
                FileName = "arp",
                Arguments = $"-a",
                RedirectStandardOutput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            using var proc = Process.Start(pinfo);
            if (proc == null) return null;

            string output = proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();

            // Вырезаем строку с IP
            string pattern = $@"\b{Regex.Escape(ipAddress)}\s+([0-9A-Fa-f-:]+)";
            var match = Regex.Match(output, pattern);

            return match.Success ? match.Groups[1].Value : null;
        }
        catch
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Parses 'arp -a' output into an IP-to-MAC map; a failure, including a missing arp command,
    /// gives an empty map instead of an exception.
    /// </summary>
    static ReadOnlyDictionary<string, string> GetArpTable()
    {
        try
        {
            var psi = new ProcessStartInfo
            {
                FileName = "arp",
                Arguments = "-a",
                RedirectStandardOutput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            using var proc = Process.Start(psi);
            if (proc == null) return ReadOnlyDictionary<string, string>.Empty;
            var arpOutput = proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();

            var ipToMac = new Dictionary<string, string>();

            foreach (Match match in IpAndMacRegex().Matches(arpOutput))
            {
                if (match.Groups.Count < 3)
                    continue;

                string ip = match.Groups[1].Value;
                string mac = match.Groups[2].Value;

                // The first entry wins when an IP is listed under several interfaces.
                if (!ipToMac.ContainsKey(ip))
                    ipToMac[ip] = mac;
            }

            return ipToMac.AsReadOnly();
        }
        catch
        {
            return ReadOnlyDictionary<string, string>.Empty;
        }
    }

    /// <summary>
    /// Per line: optional leading spaces, a dotted four-part IPv4 address, whitespace, then at
    /// least seven hex digits, colons or dashes as the MAC.
    /// </summary>
    [GeneratedRegex(@"(?m)^\s*(\d{1,3}(?:\.\d{1,3}){3})\s+([0-9A-Fa-f:-]{7,})")]
    private static partial Regex IpAndMacRegex();
}
