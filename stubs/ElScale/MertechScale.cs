// Stand-in for a Mertech label scale (a device, not rebuilt) as QuataVik.ElScaleConnector.Mertech
// reaches it over TCP: length-prefixed frames carrying the scale password. It takes the JSON
// product file in portions, checks it against the MD5 sent first and its capacity, hands the file
// back on request, and erases the products; a wrong password gets status 0x7A.
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace Stubs.ElScale;

public sealed class MertechScale : ScaleStandIn
{
    private const byte Ok = 0, Failed = 1, WrongPassword = 0x7A;
    private const byte DeleteCommand = 0xB9, FileCommand = 0x13, DownloadStart = 0x14, DownloadPrepare = 0x15, DownloadStep = 0x12;

    private readonly string _password;
    private byte[] _file = Encoding.UTF8.GetBytes("{\"products\":[]}");

    public MertechScale(string password) => _password = password;

    /// <summary>The products of the file the scale holds.</summary>
    public JsonArray Products
    {
        get { lock (this) return JsonNode.Parse(_file)?["products"]?.AsArray() ?? new JsonArray(); }
    }

    protected override void Serve(TcpClient client, NetworkStream stream)
    {
        byte[] hash = null, upload = null;
        while (true)
        {
            var length = new byte[4];
            stream.ReadExactly(length);
            var body = new byte[BitConverter.ToInt32(length)];
            stream.ReadExactly(body);
            bool deleting = body[2] == DeleteCommand;
            byte command = deleting ? DeleteCommand : body[3];
            int rest = deleting ? 3 : 4;
            var password = Encoding.Latin1.GetString(body, rest, Math.Min(_password.Length, body.Length - rest));
            rest += _password.Length;
            if (password != _password || !deleting && command == FileCommand && body[rest] != 2 && body[rest] != 3
                || deleting && rest != body.Length)
            {
                Reply(stream, command, WrongPassword);
                continue;
            }
            switch (command)
            {
                case DeleteCommand:
                    lock (this) _file = Encoding.UTF8.GetBytes(WithProducts(new JsonArray()).ToJsonString());
                    Reply(stream, command, Ok);
                    break;
                case FileCommand when body[rest] == 2:
                    hash = body[(rest + 1)..(rest + 17)];
                    upload = new byte[BitConverter.ToInt64(body, rest + 20)];
                    Reply(stream, command, Ok);
                    break;
                case FileCommand:
                    Reply(stream, command, Portion(body, rest + 1, hash, upload));
                    break;
                case DownloadStart or DownloadPrepare:
                    Reply(stream, command, Ok);
                    break;
                case DownloadStep when body[rest] == 7:
                    Reply(stream, command, Ok, Ok);
                    break;
                case DownloadStep when body[rest] == 3:
                    // The whole file in one portion: a 16-byte header whose byte 8 marks it last.
                    byte[] file;
                    lock (this) file = _file;
                    stream.Write([.. BitConverter.GetBytes(12 + file.Length), 2, 0, 0xFF, command, 1, 0, 0, 0, 0, 0, 0, 0, .. file]);
                    break;
                default:
                    Reply(stream, command, Ok);
                    break;
            }
        }
    }

    private byte Portion(byte[] body, int at, byte[] hash, byte[] upload)
    {
        bool last = body[at] == 1;
        int offset = BitConverter.ToInt32(body, at + 1);
        int size = BitConverter.ToUInt16(body, at + 5);
        if (upload is null || offset + size > upload.Length)
            return Failed;
        Array.Copy(body, at + 7, upload, offset, size);
        if (!last)
            return Ok;
        if (!MD5.HashData(upload).SequenceEqual(hash))
            return Failed;
        var products = JsonNode.Parse(upload)?["products"]?.AsArray();
        if (products is null || products.Count > Capacity)
            return Failed;
        lock (this) _file = upload;
        return Ok;
    }

    private JsonNode WithProducts(JsonArray products)
    {
        var file = JsonNode.Parse(_file)!;
        file["products"] = products;
        return file;
    }

    private static void Reply(NetworkStream stream, byte command, params byte[] status) =>
        stream.Write([.. BitConverter.GetBytes(4 + status.Length), 2, (byte)(2 + status.Length), 0xFF, command, .. status]);
}
