/*
 * Talks to a label scale over TCP. Digi holds a device address and opens a new connection for each
 * call, sending binary command packets that download, upload or erase item records, while
 * SearchDevices scans local IPv4 subnets for devices listening on a port derived from each
 * address. DigiItem keeps one item record as fixed-size byte fields and exposes them as numbers
 * and strings through packed-decimal and character-mapping conversions. It also builds or parses
 * the packets that Digi sends and receives. Download keeps the last received item number between
 * calls, so each call's request carries the number of the item the previous call received.
 */
using QuataVik.ElScaleConnector.Helpers;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;

namespace QuataVik.ElScaleConnector;

/// <summary>
/// Connection target for one device; IP and Port may be set directly or parsed by the constructor,
/// and every operation opens and closes its own TcpClient.
/// </summary>
public class Digi
{
    /// <summary>
    /// Item number sent in the next download request; 0 until a download succeeds, then the number
    /// of the last item received.
    /// </summary>
    private int _currentDownloadingPLU;

    public string IP { get; set; }
    public int Port { get; set; }

    public Digi(string ipAndPort)
    {
        var parts = ipAndPort.Split(':');
        if (parts.Length == 2)
        {
            IP = parts[0];
            Port = int.Parse(parts[1]);
        }
    }

    /// <summary>
    /// The TcpClient(host, port) constructor connects synchronously, so reaching the return means
    /// the connection was accepted; any failure, including a null IP, yields false and the client
    /// is disposed at once.
    /// </summary>
    public bool CheckConnection()
    {
        try
        {
            using var tcpClient = new TcpClient(IP, Port);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Requests the item record selected by the cursor and returns it parsed, or null when nothing
    /// was read or the reply head starts with 0xe2; if the body read returns nothing, only the item
    /// number is set. The reply is a 6-byte head (4-byte packed-decimal item number, 2-byte
    /// big-endian body size) followed by the body. Socket and timeout exceptions are not caught
    /// here.
    /// </summary>
    public DigiItem Download()
    {
        DigiItem digiItem = null;

        // The request is 6 bytes (2 header bytes plus the 4-byte number), so the same buffer is
        // reused to receive the 6-byte reply head.
        byte[] packet = DigiItem.GetByteDataArrayForDownload(_currentDownloadingPLU);

        using var tcpClient = new TcpClient(IP, Port);
        tcpClient.SendTimeout = 100000;
        using NetworkStream stream = tcpClient.GetStream();
        stream.WriteTimeout = 100000;

        stream.Write(packet, 0, packet.Length);
        // With a 7-second read timeout, Read throws an IOException instead of blocking when the
        // device sends nothing.
        stream.ReadTimeout = 7000;
        bool isData = stream.Read(packet, 0, 6) > 0;
        if (isData && packet[0] != 0xe2)
        {
            digiItem = new DigiItem();
            digiItem.PluNumber = DigiItem.ConvertFrom4Bytes(packet.Skip(0).Take(4).ToArray());
            // The size arrives most significant byte first; reversing it lets BitConverter read it
            // on a little-endian host, e.g. bytes 00 23 become 0x0023 = 35.
            var plusize = BitConverter.ToInt16(packet.Skip(4).Take(2).Reverse().ToArray(), 0);
            byte[] itemData = new byte[plusize];
            int isItem = stream.Read(itemData, 0, plusize);
            if (isItem != 0)
            {
                if (packet[0] != 0xe2)
                {
                    digiItem = DigiItem.FromByteDataArray(itemData, digiItem);
                    // Advancing the cursor makes the next Download request send this item's
                    // number.
                    _currentDownloadingPLU = digiItem.PluNumber;
                }
                else
                {
                    _currentDownloadingPLU = -1;
                }
            }
        }

        stream.Close();
        tcpClient.Close();

        return digiItem;
    }

    /// <summary>
    /// Sends the item's full packet and records the outcome on the same object, which is also
    /// returned. Exported becomes true only when the first reply byte is 0x06; otherwise
    /// ErrorComment is set. Connecting and reading are outside the try, so connection failures and
    /// read timeouts throw.
    /// </summary>
    public DigiItem Upload(DigiItem digiItems)
    {
        bool isCorrect = false;

        byte[] packet = digiItems.GetByteDataArray();

        using var tcpClient = new TcpClient(IP, Port);
        tcpClient.SendTimeout = 100000;
        using NetworkStream stream = tcpClient.GetStream();
        stream.WriteTimeout = 100000;

        try
        {
            stream.Write(packet, 0, packet.Length);
         }
        catch (Exception ex)
        {
            // A failed write is noted on the item; the read below still runs and decides the final
            // Exported value.
            digiItems.Exported = false;
            digiItems.ErrorComment = ex.Message;
        }
        stream.ReadTimeout = 7000;
        // The reply is read into the start of the packet buffer, which always holds at least the 2
        // header bytes, overwriting them.
        bool isData = stream.Read(packet, 0, 2) != 0;
        if (isData)
        {
            isCorrect = packet[0] == 0x06;
        }

        if (isCorrect)
        {
            digiItems.Exported = true;
        }
        else
        {
            digiItems.Exported = false;
            digiItems.ErrorComment = "Error during sending an Item";
        }

        stream.Close();
        tcpClient.Close();

        return digiItems;
    }

    /// <summary>
    /// Sends the 2-byte delete command and waits for one reply byte. It returns true only when a
    /// byte arrives and equals 0x06, and false when the connection closes without data. No read
    /// timeout is set here, so Read waits with the stream's default.
    /// </summary>
    public bool EraseData()
    {
        try
        {
            using var tcpClient = new TcpClient(IP, Port);
            tcpClient.SendTimeout = 4000;
            using NetworkStream stream = tcpClient.GetStream();
            stream.WriteTimeout = 4000;

            byte[] packet = DigiItem.GetByteDataArrayForDelete();

            stream.Write(packet, 0, packet.Length);

            byte[] response = new byte[1];
            bool isCorrect = stream.Read(response, 0, response.Length) > 0;

            return isCorrect && response[0] == 0x06;
        }
        catch (Exception ex)
        {
            // Any failure is rethrown as a plain Exception carrying only the original message, so
            // callers can't tell socket errors apart by exception type.
            throw new Exception(ex.Message);
        }

    }

    /// <summary>
    /// Probes every candidate address one after another, blocking on each async connect attempt.
    /// With the 100 ms probe timeout, a single /24 subnet (254 hosts) can take around 25 seconds.
    /// </summary>
    public static List<IPEndPoint> SearchDevices()
    {
        var results = new List<IPEndPoint>();
        var ips = NetworkUtils.GetAllPossibleIPs();

        foreach (var ip in ips)
        {
            var port = int.Parse(ip.Split('.').LastOrDefault()) + 2000;
            if (AsyncHelper.RunSync(async () => await NetworkUtils.TryConnectAsync(ip, port)))
            {
                // Only addresses that accepted a connection within the timeout are returned,
                // paired with their derived port.
                results.Add(new IPEndPoint(IPAddress.Parse(ip), port));
            }
        }

        return results;
    }


    /// <summary>
    /// Stateless helpers for subnet enumeration, address-to-integer conversion and timed connection
    /// probes.
    /// </summary>
    public class NetworkUtils
    {
        public static List<string> GetAllPossibleIPs()
        {
            var results = new List<string>();
            foreach (var netinterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (netinterface.OperationalStatus == OperationalStatus.Up)
                {
                    foreach (var address in netinterface.GetIPProperties().UnicastAddresses)
                    {
                        if (!address.Address.Equals(IPAddress.Parse("127.0.0.1")) && !address.IPv4Mask.Equals(IPAddress.Parse("255.0.0.0")))
                        {
                            if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                IPAddress ipAddress = address.Address;
                                IPAddress subnetMask = address.IPv4Mask;

                                // An address with no IPv4 mask cannot define a subnet, so it is
                                // skipped.
                                if (subnetMask == null)
                                {
                                    continue;
                                }

                                uint ip = IPToUInt32(ipAddress);
                                uint mask = IPToUInt32(subnetMask);
                                uint network = ip & mask;
                                int numberOfHostBits = 32 - CountSetBits(mask);

                                uint rangeSize = (uint)(1 << numberOfHostBits) - 1; // 2^n - 1

                                for (uint i = 1; i < rangeSize; i++)
                                {
                                    // OR-ing the host number into the network address works
                                    // because the masked network value has all host bits zero.
                                    uint address2 = network | i;
                                    results.Add(UInt32ToIP(address2).ToString());
                                }
                            }
                        }
                    }
                }
            }

            return results;
        }

        static uint IPToUInt32(IPAddress ipAddress)
        {
            byte[] bytes = ipAddress.GetAddressBytes();
            Array.Reverse(bytes); // Convert to little-endian
            return BitConverter.ToUInt32(bytes, 0);
        }

        /// <summary>
        /// Inverse of IPToUInt32: the most significant byte becomes the first octet.
        /// </summary>
        static IPAddress UInt32ToIP(uint ipAddress)
        {
            byte[] bytes = BitConverter.GetBytes(ipAddress);
            Array.Reverse(bytes); // Convert back to big-endian
            return new IPAddress(bytes);
        }

        /// <summary>
        /// Counts 1 bits by testing and shifting off the lowest bit; for a contiguous mask this is
        /// the prefix length, e.g. 24 for 255.255.255.0.
        /// </summary>
        static int CountSetBits(uint mask)
        {
            int count = 0;
            while (mask != 0)
            {
                count += (int)(mask & 1);
                mask >>= 1;
            }
            return count;
        }

        /// <summary>
        /// Races the connect against a 100 ms delay and returns true only if the connect finished
        /// first and succeeded. On timeout the pending attempt is abandoned, and disposing the
        /// client closes its socket.
        /// </summary>
        public static async Task<bool> TryConnectAsync(string ip, int port)
        {
            int timeoutMilliseconds = 100; // Adjust timeout as needed

            using (TcpClient client = new TcpClient())
            {
                try
                {
                    using (var cts = new CancellationTokenSource(timeoutMilliseconds))
                    {
                        var connectTask = client.ConnectAsync(ip, port);
                        var completedTask = await Task.WhenAny(connectTask, Task.Delay(timeoutMilliseconds, cts.Token));

                        // A connect that completed first but failed, e.g. a refused connection,
                        // also yields false.
                        if (completedTask == connectTask && connectTask.IsCompletedSuccessfully)
                        {
                            // Successfully connected
                            return true;
                        }
                        else
                        {
                            // Connection attempt failed or timed out
                            return false;
                        }
                    }
                }
                catch
                {
                    // Exception handling for connection failure
                    return false;
                }
            }
        }
    }

    /// <summary>
    /// One item record held as raw byte fields in the order and widths of the upload packet; the
    /// public properties convert between these bytes and numbers or strings.
    /// </summary>
    public class DigiItem
    {
        private byte _label1Format = 0x00;
        private byte _label2Format = 0x00;

        /// <summary>
        /// Item number and unit price are 4-byte packed decimal (8 digits, two per byte); _eanData
        /// is 7 bytes whose first byte is the prefix and whose next nibbles hold the item code.
        /// </summary>
        private byte[] _pluNumber = new byte[] { 0x00, 0x00, 0x00, 0x00 };
        private byte[] _pluSize = new byte[] { 0x00, 0x00 };
        private byte[] _pluStatus = new byte[] { 0x00, 0x00 };
        private byte[] _pluStatus2 = new byte[] { 0x00, 0x00, 0x00 };
        private byte[] _unitPrice = new byte[] { 0x00, 0x00, 0x00, 0x00 };
        private byte[] _eanData = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        private short _sellByDays = 0x00;
        private short _useByDays = 0x00;

        private byte _name1FontSize;
        /// <summary>
        /// Name lengths must be set before assigning Name1 or Name2, because the setters size and
        /// truncate the encoded bytes by them.
        /// </summary>
        private byte _name1Len = 0x00;
        /// <summary>
        /// Encoded name: Name1Len character bytes followed by 0x0C and 0x00; null until Name1 is
        /// set or parsed.
        /// </summary>
        private byte[]? _name1;

        private byte _name2FontSize;
        private byte _name2Len;
        private byte[]? _name2;

        public int PluNumber
        {
            get
            {
                return ConvertFrom4Bytes(_pluNumber);
            }
            set
            {
                _pluNumber = ConvertTo4Bytes(value);
            }
        }
        /// <summary>
        /// The setter stores the size most significant byte first, the order in which it is sent in
        /// the packet.
        /// </summary>
        public short PluSize { get
            {
                return BitConverter.ToInt16(_pluSize, 0);
            }
            set
            {
                _pluSize = BitConverter.GetBytes(value).AsEnumerable().Reverse().ToArray();
            } 
        }
        public byte[] PluStatus {
            get 
            {
                return _pluStatus;
            }
            set
            {
                // A null value becomes two zero bytes; any other array is stored by reference, so
                // later bit changes also alter the caller's array.
                if (value == null)
                {
                    _pluStatus = new byte[2];
                }
                else
                {
                    _pluStatus = value;
                }
            }
        }
        /// <summary>
        /// Weighed items are marked by bit 0 of the first status byte being clear: true stores 0,
        /// false stores 1, and the getter checks for 0.
        /// </summary>
        public bool IsWeight
        {
            get
            {
                return IsSpecificBitSet(_pluStatus, 0,0);
            }
            set
            {
                SetSpecificBit(_pluStatus, 0, value ? 0 : 1);
            }
        }
        public byte[] PluStatus2 
        { 
            get
            {
                return _pluStatus2;
            }
            set
            {
                if (value == null)
                {
                    _pluStatus2 = new byte[3];
                }
                else
                {
                    _pluStatus2 = value;
                }
            }
        }
        /// <summary>
        /// Packed decimal of up to 8 digits; values outside 0..99,999,999 make the setter throw.
        /// </summary>
        public int UnitPrice {
            get
            {
                return ConvertFrom4Bytes(_unitPrice);
            }
            set
            {
                _unitPrice = ConvertTo4Bytes(value);
            }
        }
        /// <summary>
        /// Stored in the label-format byte written right after the price in the packet.
        /// </summary>
        public byte LabelN { 
            get
            {
                return _label1Format;
            }
            set
            {
                _label1Format = value;
            }
        }
        public byte BarCodeN
        {
            get
            {
                return _label2Format;
            }
            set
            {
                _label2Format = value;
            }
        }
        public byte[] EanData { 
            get
            {
                return _eanData;
            }
            set
            {
                // Null becomes seven zero bytes; Prefix and ItemCode index bytes 0 to 3, so a
                // shorter array makes them throw.
                if (value == null)
                {
                    _eanData = new byte[7];
                }
                else
                {
                    _eanData = value;
                }
            }
        }
        /// <summary>
        /// Two decimal digits in the first EAN byte, e.g. 27 is stored as 0x27.
        /// </summary>
        public int Prefix
        {
            get
            {
                return ConvertFrom1Byte(_eanData[0]);
            }
            set
            {
                _eanData[0] = ConvertTo1Byte(value);
            }
        }
        /// <summary>
        /// Five digits stored as packed decimal starting at the high nibble of _eanData[1].
        /// Example: 12345 becomes 01 23 45, then is shifted left a nibble to 12 34 50; the getter
        /// shifts back and reads 012345. The setter overwrites the low nibble of _eanData[3] with
        /// zero.
        /// </summary>
        public int ItemCode
        {
            get
            {
                return ConvertFrom3Bytes(ShiftRightBy4Bits(_eanData.Skip(1).Take(3).ToArray()));
            }
            set
            {
                var arr = ConvertTo3Bytes(value);
                arr = ShiftLeftBy4Bits(arr);

                _eanData[1] = arr[0];
                _eanData[2] = arr[1];
                _eanData[3] = arr[2]; 
            }
        }
        public short SellByDays
        {
            get
            {
                return _sellByDays;
            }
            set
            {
                _sellByDays = value;
            }
        }
        public short UseByDays
        {
            get
            {
                return _useByDays;
            }
            set
            {
                _useByDays = value;
            }
        }
        public byte Name1FontSize { 
            get
            {
                return _name1FontSize;
            }
            set
            {
                _name1FontSize = value;
            }
        }
        public byte Name1Len { 
            get
            {
                return _name1Len;
            }
            set
            {
                _name1Len = value;
            }
        }
        /// <summary>
        /// The getter decodes Name1Len bytes of the stored buffer, so an empty or unset buffer
        /// returns an empty string.
        /// </summary>
        public string Name1
        {
            get
            {
                return DecodeName(_name1, 0, Name1Len);
            }
            set
            {
                // The string is first encoded to Name1Len bytes, then copied into a buffer two
                // bytes longer whose tail is 0x0C 0x00. Setting the name also forces the font size
                // to 5; e.g. "ABC" with Name1Len 3 gives 41 42 43 0C 00.
                byte[] tempdata = ReCodeName(value, (int)Name1Len);
                byte[] encData = new byte[Name1Len + 2];
                encData[Name1Len] = 0x0C;
                encData[Name1Len + 1] = 0x00;
                int minLen = Math.Min((int)Name1Len, tempdata.Length);
                Array.Copy(tempdata, encData, minLen);
                Name1FontSize = 0x5;
                _name1 = encData;
            }
        }
        public byte Name2FontSize
        {
            get
            {
                return _name2FontSize;
            }
            set
            {
                _name2FontSize = value;
            }
        }
        public byte Name2Len
        {
            get
            {
                return _name2Len;
            }
            set
            {
                _name2Len = value;
            }
        }
        public string Name2
        {
            get
            {
                return DecodeName(_name2, 0, Name2Len);
            }
            set
            {
                // Same layout as Name1, but the font size is forced to 4.
                byte[] tempdata = ReCodeName(value, (int)Name2Len);
                byte[] encData = new byte[Name2Len + 2];
                encData[Name2Len] = 0x0C;
                encData[Name2Len + 1] = 0x00;
                int minLen = Math.Min((int)Name2Len, tempdata.Length);
                Array.Copy(tempdata, encData, minLen);
                Name2FontSize = 0x4;
                _name2 = encData;
            }
        }

        /// <summary>
        /// Upload outcome, set by Digi.Upload; ErrorComment holds the reason when it is false.
        /// </summary>
        public bool Exported { get; set; } = false;
        public string ErrorComment { get; set; }

        public DigiItem()
        {

        }

        /// <summary>
        /// Builds an item for upload. Name1Len is assigned before Name1 so the setter can size the
        /// buffer. name2 is encoded only when it has visible text, leaving Name2Len 0 and _name2
        /// null otherwise. type 1 marks the item as weighed, and labelN and barCodeN are truncated
        /// to a byte.
        /// </summary>
        public DigiItem(int plu, int code, int prefix, string name1, string name2, int price, int type, int labelN, int barCodeN)
        {
            PluNumber = plu;
            var size = 32;

            ItemCode = code;
            Prefix = prefix;
            Name1Len = (byte)name1.Length;
            Name1 = name1;
            if (!string.IsNullOrWhiteSpace(name2))
            {
                Name2Len = (byte)name2.Length;
                Name2 = name2;
            }

            PluStatus = [0, 0];
            PluStatus2 = [0x0D, 0x20, 0x05];

            UnitPrice = price;
            // Must follow the PluStatus assignment above, which replaces the array whose bit 0
            // this sets.
            IsWeight = type == 1;

            // Sets bits 1, 3, 4, 5 and 6 of the first status byte, and bit 48, the lowest bit of
            // the last EAN byte; bit indexes count from the least significant bit of byte 0.
            SetSpecificBit(_pluStatus, 6, 1);
            SetSpecificBit(_pluStatus, 5, 1);
            SetSpecificBit(_pluStatus, 4, 1);
            SetSpecificBit(_pluStatus, 3, 1);
            SetSpecificBit(_pluStatus, 1, 1);
            SetSpecificBit(_eanData, 48, 1);

            LabelN = (byte)labelN;
            BarCodeN = (byte)barCodeN;

            // Without a second name, 32 covers every byte after the 2-byte header except the name
            // characters: 30 bytes of fixed fields plus the 0x0C 0x00 name tail. E.g. name1 "ABC"
            // alone gives 35.
            PluSize = (short)(size + (Name1Len + Name2Len));
        }

        /// <summary>
        /// Maps specific non-ASCII character codes to single bytes; ReCodeName uses it forwards and
        /// DecodeName in reverse. Two keys share the value 0xBB.
        /// </summary>
        static readonly Dictionary<uint, byte> _armUTF = new Dictionary<uint, byte>()
        {
            {1329,0xB2 },
            {1330,0xB4 },
            {1331,0XB6 },
            {1332,0xB8 },
            {1333,0xBA },
            {1334,0xBC },
            {1335,0xBE },
            {1336,0xC0 },
            {1337,0xC2 },
            {1338,0xC4 },
            {1339,0xC6 },
            {1340,0xC8 },
            {1341,0xCA },
            {1342,0xCC },
            {1343,0xCE },
            {1344,0xD0 },
            {1345,0xD2 },
            {1346,0xD4 },
            {1347,0xD6 },
            {1348,0xD8 },
            {1349,0xDA },
            {1350,0xDC },
            {1351,0xDE },
            {1352,0xE0 },
            {1353,0xE2 },
            {1354,0xE4 },
            {1355,0xE6 },
            {1356,0xE8 },
            {1357,0xEA },
            {1358,0xEC },
            {1359,0xEE },
            {1360,0xF0 },
            {1361,0xF2 },
            {1362,0xF4 },
            {1363,0xF6 },
            {1364,0xF8 },
            {1365,0xFA},
            {1366,0xFC },

            {1377,0xB3 },
            {1378,0xB5 },
            {1379,0xB7},
            {1380,0xB9 },
            {1381,0xBB },
            {1382,0xBD },
            {1383,0xBF },
            {1384,0xC1 },
            {1385,0xC3},
            {1386,0xC5},
            {1387,0xC7},
            {1388,0xC9 },
            {1389,0xCB },
            {1390,0xCD},
            {1391,0xCF },
            {1392,0xD1 },
            {1393,0xD3 },
            {1394,0xD5 },
            {1395,0xD7 },
            {1396,0xD9 },
            {1397,0xDB },
            {1398,0xDD },
            {1399,0xDF },
            {1400,0xE1 },
            {1401,0xE3 },
            {1402,0xE5 },
            {1403,0xE7 },
            {1404,0xE9  },
            {1405,0xEB  },
            {1406,0xED  },
            {1407,0xEF  },
            {1408,0xF1 },
            {1409,0xF3  },
            {1410,0xF5  },
            {1411,0xF7  },
            {1412,0xF9 },
            {1413,0xFB  },
            {1414,0xFD  },

            {1415,0xBB }
        };

        /// <summary>
        /// Encodes a string to exactly nameLength bytes, one per character. Codes below 0x80 are
        /// copied and codes in the table are mapped. The 1040–1103 range is shifted down by 0x350
        /// (1040 becomes 0xC0), and any other code keeps only its low byte. Extra characters are
        /// dropped, and unused bytes stay zero.
        /// </summary>
        private static byte[] ReCodeName(string name, int nameLength)
        {
            var encData = new byte[nameLength];
            if (!string.IsNullOrEmpty(name))
            {
                for (int i = 0; i < name.Length && i < nameLength; i++)
                {
                    var code = (uint)(name[i]);
                    if (code < 0x80)
                    {
                        encData[i] = (byte)name[i];
                    }
                    else
                    {
                        if (_armUTF.ContainsKey(code))
                        {
                            encData[i] = _armUTF[name[i]];
                            // For code 1415 a second character is inserted after it in the local
                            // copy of name. Because the loop re-reads name.Length, that character
                            // is encoded at the next index, so the original takes two output bytes
                            // and later characters move one place on.
                            if (code.Equals(1415))
                            {
                                //Field length +1 because of extra two byte encoding from W
                                name = name.Insert(i + 1, Convert.ToString((char)'ւ'));
                            }
                        }
                        else
                        {
                            if (code >= 1040 && code <= 1103) // Check If russian unicode , then encode to Windows-1251
                                encData[i] = (byte)(name[i] - 0x350);

                            else
                                encData[i] = (byte)name[i];

                        };
                    }
                }
            }
            return encData;
        }

        /// <summary>
        /// Decodes length bytes starting at offset. A byte that appears as a table value becomes
        /// the first matching key's character; any other byte becomes the character with that code.
        /// If data is null or shorter than offset + length, the result is empty, and trailing zero
        /// bytes are trimmed.
        /// </summary>
        private static string DecodeName(byte[]? data, int offset, int length)
        {
            char[] charData = new char[length];
            if (data is not null && data.Length > offset + length -1)
            {
                for (int i = 0; i < length; i++)
                {
                    byte code = data[offset + i];
                    // FirstOrDefault returns key 0 when no entry matches, which is taken to mean
                    // the byte is not in the table.
                    uint key = _armUTF.FirstOrDefault(x => x.Value == code).Key;

                    charData[i] = (char)((key != 0) ? (ushort)key : code);
                }
            }
            return new string(charData).TrimEnd('\0');
        }

        /// <summary>
        /// Bit indexes run from the least significant bit of bytes[0] upward, so index 9 is bit 1
        /// of bytes[1].
        /// </summary>
        static bool IsSpecificBitSet(byte[] bytes, int bitIndex, int expectedValue)
        {
            if (bitIndex < 0 || bitIndex > bytes.Length * 8 - 1)
                throw new ArgumentOutOfRangeException("Bit index must be between 0 and bytes length.");

            if (expectedValue != 0 && expectedValue != 1)
                throw new ArgumentException("Expected value must be 0 or 1.");

            int byteIndex = bitIndex / 8;
            int bitPosition = bitIndex % 8;

            return ((bytes[byteIndex] >> bitPosition) & 0x01) == expectedValue;
        }

        /// <summary>
        /// Uses the same bit numbering as IsSpecificBitSet and changes the array in place.
        /// </summary>
        static void SetSpecificBit(byte[] bytes, int bitIndex, int value)
        {
            if (bitIndex < 0 || bitIndex > bytes.Length * 8 - 1)
                throw new ArgumentOutOfRangeException("Bit index must be between 0 and bytes length.");

            if (value != 0 && value != 1)
                throw new ArgumentException("Value must be 0 or 1.");

            int byteIndex = bitIndex / 8;
            int bitPosition = bitIndex % 8;

            if (value == 1)
                bytes[byteIndex] |= (byte)(1 << bitPosition);
            else
                bytes[byteIndex] &= (byte)~(1 << bitPosition);
        }

        /// <summary>
        /// Fixed 2-byte delete command sent by EraseData.
        /// </summary>
        public static byte[] GetByteDataArrayForDelete()
        {
            byte[] packet = new byte[] { 0xf2, 0x25 };

            return packet;
        }
        /// <summary>
        /// Builds the 6-byte download request: 2 header bytes followed by the item number in packed
        /// decimal, e.g. 1234 gives F7 25 00 00 12 34.
        /// </summary>
        public static byte[] GetByteDataArrayForDownload(int currentPLU)
        {
            List<byte> byteData = new List<byte>();
            byte[] packetType = new byte[] { 0xf7, 0x25 };
            byteData.AddRange(packetType);
            byteData.AddRange(ConvertTo4Bytes(currentPLU));
            return byteData.ToArray();
        }

        /// <summary>
        /// Serializes the upload packet in fixed field order after the 2 header bytes. Name2's font
        /// size, length and bytes follow only when Name2 was set. Name1 must have been set or
        /// parsed first, because _name1 is appended without a null check and List.AddRange throws
        /// on null.
        /// </summary>
        public byte[] GetByteDataArray()
        {
            List<byte> byteData = new List<byte>();
            byte[] packetType = new byte[] { 0xf1, 0x25 };
            byteData.AddRange(packetType);
            byteData.AddRange(_pluNumber);
            byteData.AddRange(_pluSize);
            byteData.AddRange(PluStatus);
            byteData.AddRange(PluStatus2);
            byteData.AddRange(_unitPrice);
            byteData.Add(LabelN);
            byteData.Add(BarCodeN);
            byteData.AddRange(EanData);
            // BitConverter gives host order; reversing makes these most significant byte first on
            // a little-endian host.
            byteData.AddRange(BitConverter.GetBytes(SellByDays).AsEnumerable().Reverse());
            byteData.AddRange(BitConverter.GetBytes(UseByDays).AsEnumerable().Reverse());
            byteData.Add(Name1FontSize);
            byteData.Add(Name1Len);
            byteData.AddRange(_name1);


            if (_name2 != null)
            {
                byteData.Add(Name2FontSize);
                byteData.Add(Name2Len);
                byteData.AddRange(_name2);
            }

            return byteData.ToArray();
        }

        /// <summary>
        /// Writes 8 decimal digits into 4 bytes from the last digit backwards, putting even digit
        /// positions in the high nibble; e.g. 1234 becomes 00 00 12 34. Values outside
        /// 0..99,999,999 throw.
        /// </summary>
        public static byte[] ConvertTo4Bytes(int value)
        {
            if (value < 0 || value > 99999999)
                throw new ArgumentException("Value must be between 0 and 99,999,999.");

            byte[] result = new byte[4];
            for (int i = 7; i >= 0; i--)
            {
                int digit = value % 10;
                value /= 10;
                int byteIndex = i / 2;
                int shift = (i % 2 == 0) ? 4 : 0;
                result[byteIndex] |= (byte)(digit << shift);
            }

            return result;
        }

        /// <summary>
        /// Reads the 8 nibbles high nibble first, accumulating result * 10 + digit; e.g. 00 00 12
        /// 34 gives 1234.
        /// </summary>
        public static int ConvertFrom4Bytes(byte[] bytes)
        {
            if (bytes.Length != 4)
                throw new ArgumentException("Input must be a 4-byte array.");

            int result = 0;
            for (int i = 0; i < 8; i++)
            {
                int byteIndex = i / 2;
                int shift = (i % 2 == 0) ? 4 : 0;
                int digit = (bytes[byteIndex] >> shift) & 0x0F;
                result = result * 10 + digit;
            }

            return result;
        }

        /// <summary>
        /// Same as ConvertFrom4Bytes for 6 nibbles, e.g. 01 23 45 gives 12345.
        /// </summary>
        public static int ConvertFrom3Bytes(byte[] bytes)
        {
            if (bytes.Length != 3)
                throw new ArgumentException("Input must be a 3-byte array.");

            int result = 0;
            for (int i = 0; i < 6; i++)
            {
                int byteIndex = i / 2;
                int shift = (i % 2 == 0) ? 4 : 0;
                int digit = (bytes[byteIndex] >> shift) & 0x0F;
                result = result * 10 + digit;
            }

            return result;
        }

        /// <summary>
        /// Treats the two nibbles as decimal digits, e.g. 0x27 gives 27.
        /// </summary>
        public static int ConvertFrom1Byte(byte b)
        {
            int high = (b >> 4) & 0x0F; // Extract the first digit
            int low = b & 0x0F;        // Extract the second digit
            return high * 10 + low;   // Combine into a 2-digit integer
        }

        public static byte ConvertTo1Byte(int number)
        {
            if (number < 0 || number > 99)
                throw new ArgumentException("Input must be a 2-digit integer (0 to 99).");

            int high = number / 10; // First digit
            int low = number % 10;  // Second digit

            return (byte)((high << 4) | low); // Combine into 1 byte
        }

        /// <summary>
        /// Pads to 6 digits with a leading zero, so 12345 becomes 01 23 45; that leading zero
        /// nibble is what ShiftLeftBy4Bits later drops.
        /// </summary>
        public static byte[] ConvertTo3Bytes(int number)
        {
            if (number < 0 || number > 99999)
                throw new ArgumentException("Input must be a 5-digit integer (0 to 99999).");

            byte[] byteArray = new byte[3]; // Final 3-byte array

            // Convert the 5-digit integer into 6 nibbles (6 * 4 bits = 24 bits = 3 bytes)
            for (int i = 5; i >= 0; i--)
            {
                int digit = number % 10; // Get the last digit
                number /= 10;           // Remove the last digit

                int byteIndex = i / 2;         // Determine the byte index
                int shift = (i % 2 == 0) ? 4 : 0; // High nibble or low nibble

                byteArray[byteIndex] |= (byte)(digit << shift);
            }

            return byteArray;
        }

        /// <summary>
        /// Moves all 24 bits one nibble toward byte 0: the first byte's high nibble is lost and the
        /// last byte's low nibble becomes 0, e.g. 01 23 45 becomes 12 34 50.
        /// </summary>
        public static byte[] ShiftLeftBy4Bits(byte[] bytes)
        {
            if (bytes.Length != 3)
                throw new ArgumentException("Input must be a 3-byte array.");

            byte[] result = new byte[3];
            for (int i = 0; i < 3; i++)
            {
                result[i] = (byte)(bytes[i] << 4); // Shift current byte left by 4 bits
                if (i < 2)
                {
                    result[i] |= (byte)(bytes[i + 1] >> 4); // Combine with high nibble of the next byte
                }
            }

            return result;
        }

        /// <summary>
        /// Shifts the other way: a zero nibble enters at the top of byte 0 and the last byte's low
        /// nibble is dropped, e.g. 12 34 50 becomes 01 23 45.
        /// </summary>
        public static byte[] ShiftRightBy4Bits(byte[] bytes)
        {
            if (bytes.Length != 3)
                throw new ArgumentException("Input must be a 3-byte array.");

            byte[] result = new byte[3];
            for (int i = 2; i >= 0; i--)
            {
                result[i] = (byte)(bytes[i] >> 4); // Shift current byte right by 4 bits
                if (i > 0)
                {
                    result[i] |= (byte)((bytes[i - 1] & 0x0F) << 4); // Combine with low nibble of the previous byte
                }
            }

            return result;
        }

        /// <summary>
        /// Fills obj from a record body that starts at the status field; Download reads the number
        /// and size separately. Fixed offsets are status 0, status2 2, price 5, label 9, barcode
        /// 10, EAN 11, sell-by 18, use-by 20, font 22, name length 23, and the name from 24. Each
        /// field is assigned only when data extends beyond its end, and the offset advances either
        /// way so later fields keep their positions.
        /// </summary>
        public static DigiItem FromByteDataArray(byte[] data, DigiItem obj)
        {
            int offset = 0;
            obj.PluStatus = data.Skip(offset).Take(2).ToArray();
            offset += 2;
            if (data.Length > offset + 3) obj.PluStatus2 = data.Skip(offset).Take(3).ToArray();
            offset += 3;
            if (data.Length > offset + 4) obj._unitPrice = data.Skip(offset).Take(4).ToArray();
            offset += 4;
            if (data.Length > offset + 1) obj.LabelN = data[offset];
            offset += 1;
            if (data.Length > offset + 1) obj.BarCodeN = data[offset];
            offset += 1;
            if (data.Length > offset + 7) obj.EanData = data.Skip(offset).Take(7).ToArray();
            offset += 7;
            // These two values are read with BitConverter in host byte order.
            if (data.Length > offset + 2) obj.SellByDays = BitConverter.ToInt16(data.Skip(offset).Take(2).ToArray(), 0);
            offset += 2;
            if (data.Length > offset + 2) obj.UseByDays = BitConverter.ToInt16(data.Skip(offset).Take(2).ToArray(), 0);
            offset += 2;
            if (data.Length > offset + 1) obj.Name1FontSize = data[offset];
            offset += 1;
            byte nameLen = 0;
            if (data.Length > offset + 1)
            { 
                nameLen = data[offset];
                obj.Name1Len = nameLen;
            }
            offset += 1;

            if (data.Length > offset + nameLen)
            {
                obj._name1 = data.Skip(offset).Take(nameLen).ToArray();
                // Assigning Name1 re-encodes the decoded text into a buffer with the 0x0C 0x00
                // tail and sets Name1FontSize to 5. This replaces the raw bytes and the font size
                // read just above.
                obj.Name1 = DecodeName(data, offset, nameLen);
            }

            // The offset moves by the name length only, so the next byte read is taken as the
            // second name's font size.
            offset += nameLen;

            if (data.Length > offset + 1) obj.Name2FontSize = data[offset];
            offset += 1;
            byte name2Len = 0;
            if (data.Length > offset + 1)
            {
                name2Len = data[offset];
                obj.Name2Len = name2Len;
            }
            offset += 1;

            if (data.Length > offset + name2Len)
            {
                obj._name2 = data.Skip(offset).Take(name2Len).ToArray();
                // Like Name1, this re-encodes the text and sets Name2FontSize to 4.
                obj.Name2 = DecodeName(data, offset, name2Len);
            }

            return obj;
        }
    }
}
