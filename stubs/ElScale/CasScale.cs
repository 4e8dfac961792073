// Stand-in for a Cas label scale (a device, not rebuilt) as QuataVik.ElScaleConnector.Cas reaches
// it over TCP: it checks each "W"/"R" frame's header, trailer and checksum, keeps the uploaded
// goods by department and PLU up to its capacity, hands them back by record number, and erases
// them on the delete command. Refusals carry the scale's error number at byte 14.
using System.Net.Sockets;
using System.Text;

namespace Stubs.ElScale;

public sealed class CasScale : ScaleStandIn
{
    private const byte DataEnd = 0x63, UnknownDataType = 0x5F, MemoryFull = 0x59, FrameFail = 0x54, NumberOver = 0x52;

    // Each record as uploaded, from the department field to the end of the direct message.
    private readonly SortedDictionary<(ushort Department, uint Plu), byte[]> _goods = new();

    public int Count { get { lock (_goods) return _goods.Count; } }

    protected override void Serve(TcpClient client, NetworkStream stream)
    {
        while (true)
        {
            int first = stream.ReadByte();
            if (first < 0)
                return;
            if (first == 'C')
            {
                var command = new StringBuilder("C");
                for (int b = stream.ReadByte(); b >= 0 && b != '\n'; b = stream.ReadByte())
                    command.Append((char)b);
                if (command.ToString() == "C43A02")
                    lock (_goods) _goods.Clear();
                // The scale answers the delete command and closes the connection.
                stream.WriteByte(command.ToString() == "C43A02" ? (byte)'G' : (byte)'N');
                return;
            }
            var head = new byte[10];
            head[0] = (byte)first;
            stream.ReadExactly(head, 1, 9);
            int length = head[7] | head[8] << 8;
            var frame = new byte[10 + length + 3];
            head.CopyTo(frame, 0);
            stream.ReadExactly(frame, 10, length + 3);
            if (head[6] != ',' || head[9] != ':' || frame[10 + length] != ':' || frame[12 + length] != '\r'
                || frame[11 + length] != Sum(frame, 10 + length))
                Refuse(stream, FrameFail, 0);
            else if (head[0] == 'W' && head[1] == 'L' && length >= 147)
                Upload(stream, frame, length);
            else if (head[0] == 'R' && head[1] == 'L' && length == 4)
                Download(stream, BitConverter.ToUInt32(frame, 10));
            else
                Refuse(stream, UnknownDataType, 0);
        }
    }

    private void Upload(NetworkStream stream, byte[] frame, int length)
    {
        ushort department = BitConverter.ToUInt16(frame, 10);
        uint plu = BitConverter.ToUInt32(frame, 12);
        uint combined = department * 1000000u + plu;
        if (plu == 0 || plu > 999999)
        {
            Refuse(stream, NumberOver, combined);
            return;
        }
        lock (_goods)
        {
            if (!_goods.ContainsKey((department, plu)) && _goods.Count >= Capacity)
            {
                Refuse(stream, MemoryFull, combined);
                return;
            }
            _goods[(department, plu)] = frame[10..(10 + length)];
        }
        // The accepted record comes back under "G", its department and PLU given as one number.
        var reply = (byte[])frame.Clone();
        reply[0] = (byte)'G';
        BitConverter.GetBytes(combined).CopyTo(reply, 10);
        reply[14] = reply[15] = 0;
        reply[11 + length] = Sum(reply, 10 + length);
        stream.Write(reply);
    }

    private void Download(NetworkStream stream, uint number)
    {
        byte[] record;
        lock (_goods)
            record = number >= 1 && number <= _goods.Count ? _goods.Values.ElementAt((int)number - 1) : null;
        if (record is null)
        {
            Refuse(stream, DataEnd, 0);
            return;
        }
        stream.Write(Frame('W', [.. BitConverter.GetBytes(number), .. record]));
    }

    private static void Refuse(NetworkStream stream, byte error, uint combined) =>
        stream.Write(Frame('N', [.. BitConverter.GetBytes(combined), error]));

    private static byte[] Frame(char kind, byte[] data)
    {
        byte[] frame = [(byte)kind, (byte)'L', 0, 0, 0, 0, (byte)',', (byte)data.Length, (byte)(data.Length >> 8), (byte)':',
            .. data, (byte)':', 0, (byte)'\r'];
        frame[^2] = Sum(frame, frame.Length - 3);
        return frame;
    }

    // The low byte of the sum from byte 2 through the ':' trailer at index last.
    private static byte Sum(byte[] frame, int last)
    {
        int sum = 0;
        for (int i = 2; i <= last; i++)
            sum += frame[i];
        return (byte)sum;
    }
}
