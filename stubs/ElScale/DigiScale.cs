// Stand-in for a Digi label scale (a device, not rebuilt) as QuataVik.ElScaleConnector.Digi
// reaches it over TCP, one request a connection: it keeps uploaded PLU records up to its capacity
// (ACK 0x06, or NAK 0x15 when full or for PLU 0), hands back the record after a given PLU
// (0xE2 when none follows), and erases all records.
using System.Net.Sockets;

namespace Stubs.ElScale;

public sealed class DigiScale : ScaleStandIn
{
    private const byte Ack = 0x06, Nak = 0x15, NoMoreData = 0xE2;

    // Each record from the status bytes to the end of the names, by PLU number.
    private readonly SortedDictionary<int, byte[]> _goods = new();

    public int Count { get { lock (_goods) return _goods.Count; } }

    protected override void Serve(TcpClient client, NetworkStream stream)
    {
        var type = new byte[2];
        stream.ReadExactly(type);
        if (type[1] != 0x25)
            return;
        switch (type[0])
        {
            case 0xF1:
                stream.Write([Upload(client, stream), 0]);
                break;
            case 0xF7:
                Download(stream);
                break;
            case 0xF2:
                lock (_goods) _goods.Clear();
                stream.WriteByte(Ack);
                break;
        }
    }

    private byte Upload(TcpClient client, NetworkStream stream)
    {
        var head = new byte[6];
        stream.ReadExactly(head);
        int plu = FromBcd(head[..4]);
        // Status, price, label, barcode, EAN and day fields, then name 1's font and length.
        var record = new List<byte>(ReadBytes(stream, 24));
        record.AddRange(ReadBytes(stream, record[^1] + 2));
        // A second name follows only when the connector sent one.
        if (client.Client.Poll(100_000, SelectMode.SelectRead) && client.Available > 0)
        {
            var name2 = ReadBytes(stream, 2);
            record.AddRange(name2);
            record.AddRange(ReadBytes(stream, name2[1] + 2));
        }
        lock (_goods)
        {
            if (plu == 0 || !_goods.ContainsKey(plu) && _goods.Count >= Capacity)
                return Nak;
            _goods[plu] = record.ToArray();
        }
        return Ack;
    }

    private void Download(NetworkStream stream)
    {
        int after = FromBcd(ReadBytes(stream, 4));
        KeyValuePair<int, byte[]> next;
        lock (_goods)
            next = _goods.FirstOrDefault(g => g.Key > after);
        if (next.Value is null)
        {
            stream.WriteByte(NoMoreData);
            return;
        }
        stream.Write([.. ToBcd(next.Key), (byte)(next.Value.Length >> 8), (byte)next.Value.Length, .. next.Value]);
    }

    private static byte[] ReadBytes(NetworkStream stream, int count)
    {
        var bytes = new byte[count];
        stream.ReadExactly(bytes);
        return bytes;
    }

    private static int FromBcd(byte[] bcd) => bcd.Aggregate(0, (n, b) => n * 100 + (b >> 4) * 10 + (b & 0x0F));

    private static byte[] ToBcd(int number)
    {
        var bcd = new byte[4];
        for (int i = 3; i >= 0; i--, number /= 100)
            bcd[i] = (byte)(number % 100 / 10 << 4 | number % 10);
        return bcd;
    }
}
