// Stand-in for a label scale (a device, not rebuilt): the TCP listener on 127.0.0.1 that the
// Cas, Digi and Mertech stand-ins share; each connection is served by the scale's own protocol.
using System.Net;
using System.Net.Sockets;

namespace Stubs.ElScale;

public abstract class ScaleStandIn : IDisposable
{
    private readonly TcpListener _listener = new(IPAddress.Loopback, 0);

    protected ScaleStandIn()
    {
        _listener.Start();
        _ = Task.Run(AcceptLoop);
    }

    /// <summary>The "ip:port" the connector is given from the scale's settings.</summary>
    public string Address => "127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port;

    /// <summary>How many goods the scale's memory holds.</summary>
    public int Capacity { get; set; } = 100;

    public void Dispose() => _listener.Stop();

    protected abstract void Serve(TcpClient client, NetworkStream stream);

    private async Task AcceptLoop()
    {
        while (true)
        {
            TcpClient client;
            try { client = await _listener.AcceptTcpClientAsync(); }
            catch (Exception) { return; }
            _ = Task.Run(() =>
            {
                using (client)
                {
                    try { Serve(client, client.GetStream()); }
                    catch (Exception) { /* The connector closed the connection. */ }
                }
            });
        }
    }
}
