/*
 * Talks to a scale over TCP with binary frames. Each frame starts with a 4-byte length in machine
 * byte order and carries the password, and the product file moves as JSON. The constructor parses
 * "host:port", CheckConnection only opens a socket, and SearchDevices probes port 1111 on
 * candidate addresses. EraseData sends one delete frame. Download sends an opening request,
 * repeats each of three further requests until its reply signals done, then collects the file in
 * portions and deserializes it. Upload sends a header with an MD5 hash and the size, then the JSON
 * in chunks of at most 50000 bytes. ReadToEnd reads every reply, and the name helpers map chars to
 * bytes one to one.
 */
using System.Net;
using System.Net.Sockets;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using static QuataVik.ElScaleConnector.Helpers.AsyncHelper;

namespace QuataVik.ElScaleConnector
{
    public class Mertech
    {
        public string IP { get; set; }
        public int Port { get; set; }
        public string Password { get; set; }
        public bool DeleteBeforeExporting { get; set; }

        public Mertech(string ipAndPort, string password, bool deleteBeforeExporting)
        {
            // Example: "host:1111" gives IP "host" and Port 1111. A string without exactly one
            // colon leaves IP null and Port 0, and a non-numeric port makes int.Parse throw.
            var ipp = ipAndPort.Split(':');
            if (ipp.Length == 2)
            {
                IP = ipp[0];
                Port = int.Parse(ipp[1]);
            }
            Password = password;
            DeleteBeforeExporting = deleteBeforeExporting;
        }

        /// <summary>
        /// Connection to scale checks
        /// </summary>
        public bool CheckConnection()
        {
            try
            {
                // The connection is closed right after it opens. Any exception, including a null
                // IP, turns into false.
                using (TcpClient client = new TcpClient(IP, Port))
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        
        /// <summary>
        /// Probes each candidate address one after another on the fixed port 1111, ignoring the
        /// Port property, and blocks on each attempt through RunSync.
        /// </summary>
        public static List<IPEndPoint> SearchDevices()
        {
            var ipEndList = new List<IPEndPoint>();
            var ips = Digi.NetworkUtils.GetAllPossibleIPs();

            foreach (var ip in ips)
            {
                int port = 1111;
                if (RunSync(async () => await Digi.NetworkUtils.TryConnectAsync(ip, port)))
                    ipEndList.Add(new IPEndPoint(System.Net.IPAddress.Parse(ip), port));
            }
            return ipEndList;
        }

        /// <summary>
        /// Erase product file
        /// </summary>
        public bool EraseData()
        {
            try
            {
                using (TcpClient client = new TcpClient(IP, Port))
                {
                    client.SendTimeout = 4000;
                    using (NetworkStream stream = client.GetStream())
                    {
                        stream.WriteTimeout = 4000;
                        var allData = GetByteDataArrayForDelete();
                        stream.Write(allData, 0, allData.Length);
                        // Blocks for the first byte, then keeps reading only while more bytes are
                        // already buffered.
                        var response = ReadToEnd(stream);
                        stream.Flush();
                        if (response.Length != 0)
                        {
                            if (response.Length == 8)
                                return response[7] == 0;
                            else if (response.Length == 9)
                                return response[8] == 0;
                            else
                                return false;
                        }
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are rethrown as a plain Exception carrying only the original message,
                // so callers can't catch by the original type.
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// Download product file from device
        /// </summary>
        public ProductFileClass Download()
        {
            ProductFileClass rs = null;
            try
            {
                using (TcpClient client = new TcpClient(IP, Port))
                {
                    // Writes may take up to 600000 ms (10 minutes), while each read waits at most
                    // 10 seconds for its first byte.
                    client.SendTimeout = 600000;//if file is big it needs much time to read
                    using (NetworkStream stream = client.GetStream())
                    {
                        stream.WriteTimeout = 600000;
                        stream.ReadTimeout = 10000;
                        var allData = GetByteDataArrayForUpload14(Password);
                        stream.Write(allData, 0, allData.Length);
                        var response = ReadToEnd(stream);
                        int count = response.Length;
                        // A reply longer than 8 bytes whose byte 8 equals 122 is treated as a
                        // password rejection, as the exception text shows.
                        if (response != null && count > 8 && response[8] == 122)
                        {
                            throw new Exception("Incoorect Password");
                        }
                        else if (count >= response.Length && response[response.Length - 1] == 0)
                        {
                            // Resends the 0x15 request until a reply ends in a zero byte.
                            do
                            {
                                allData = GetByteDataArrayForUpload15(Password);
                                stream.Write(allData, 0, allData.Length);
                                response = ReadToEnd(stream);
                                count = response.Length;
                            }
                            while (count >= response.Length && response[response.Length - 1] != 0);

                            // Resends the 0x12 request with trailing byte 6 until a reply ends in
                            // a zero byte.
                            do
                            {
                                allData = GetByteDataArrayForUpload12(Password, 6);
                                stream.Write(allData, 0, allData.Length);
                                response = ReadToEnd(stream);
                                count = response.Length;
                            }
                            while (count >= response.Length && response[response.Length - 1] != 0);

                            // Resends the 0x12 request with trailing byte 7 until byte 8 or byte 9
                            // of the reply is zero.
                            do
                            {
                                allData = GetByteDataArrayForUpload12(Password, 7);
                                stream.Write(allData, 0, allData.Length);
                                response = ReadToEnd(stream);
                                count = response.Length;
                                stream.Flush();
                            }
                            while (count >= response.Length && (response[8] != 0 && response[9] != 0));

                            // The file-portion request (0x12 with trailing byte 3) is built once
                            // and reused for every later portion.
                            allData = GetByteDataArrayForUpload12GetFilePortions(Password);
                            stream.Write(allData, 0, allData.Length);
                            stream.Flush();

                            List<byte> portions = new List<byte>();

                            byte[] buffer = new byte[1024];
                            DateTime lastReadTime = DateTime.Now;

                            // Polls without sleeping and stops once 2000 ms pass with no new data,
                            // so each reply is taken as complete after a 2-second quiet gap.
                            while ((DateTime.Now - lastReadTime).TotalMilliseconds < 2000)
                            {
                                if (stream.DataAvailable)
                                {
                                    count = stream.Read(buffer, 0, buffer.Length);
                                    if (count > 0)
                                    {
                                        portions.AddRange(buffer.Take(count));
                                        lastReadTime = DateTime.Now;
                                    }
                                }
                            }

                            // Byte 8 of the collected buffer works as a continuation flag. While
                            // it is 0 the same request is resent, the first 16 bytes of each new
                            // reply are dropped and the rest appended, and byte 8 is replaced by
                            // the new reply's byte 8, so the loop ends when a reply carries a
                            // nonzero value there.
                            while (portions[8] == 0)
                            {
                                stream.Write(allData, 0, allData.Length);

                                List<byte> incomingBytes = new List<byte>();

                                lastReadTime = DateTime.Now;

                                while ((DateTime.Now - lastReadTime).TotalMilliseconds < 2000)
                                {
                                    if (stream.DataAvailable)
                                    {
                                        count = stream.Read(buffer, 0, buffer.Length);
                                        if (count > 0)
                                        {
                                            incomingBytes.AddRange(buffer.Take(count));
                                            lastReadTime = DateTime.Now;
                                        }
                                    }
                                }

                                portions.AddRange(incomingBytes.Skip(16).ToArray());
                                portions[8] = incomingBytes[8];
                            }

                            stream.Flush();

                            // Only the first reply's leading 16 bytes are still in the buffer, so
                            // skipping 16 leaves just the file contents. DecodeName turns each
                            // byte into one char and trims trailing NULs.
                            string json = DecodeName(portions.Skip(16).ToArray(), 0, portions.Skip(16).ToArray().Count());
                            JsonSerializerOptions options = new JsonSerializerOptions
                            {
                                Encoder = JavaScriptEncoder.Default,
                                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                                PropertyNameCaseInsensitive = true,
                                AllowTrailingCommas = true,
                                ReadCommentHandling = JsonCommentHandling.Skip
                            };
                            // Registers the code-page provider before Encoding.GetEncoding is
                            // called below.
                            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
                            rs = JsonSerializer.Deserialize<ProductFileClass>(json, options);
                            if (rs != null)
                            {
                                foreach (Product row in rs.Products)
                                {
                                    // Turning the Latin-1 chars back into bytes restores the raw
                                    // bytes from the wire, and decoding those as UTF-8 rebuilds
                                    // names that were sent as multi-byte UTF-8.
                                    var buffer1 = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(row.Name);
                                    row.Name = System.Text.Encoding.UTF8.GetString(buffer1);
                                    // Ingredients is marked JsonIgnore, so this is its only
                                    // source. It takes the first message whose Id equals the
                                    // product's Message value, and the same byte round trip is
                                    // applied.
                                    var msg = rs.Messages.Where(x => x.Id == row.Message);
                                    if (row.Message.HasValue && msg.Any())
                                    {
                                        buffer1 = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(msg.FirstOrDefault().Value);
                                        row.Ingredients = System.Text.Encoding.UTF8.GetString(buffer1);
                                    }
                                }
                            }
                        }
                    }
                }
                return rs;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Reads one byte at a time. The first ReadByte blocks until data arrives, the stream ends
        /// or the read timeout expires. Reading continues only while bytes are already buffered, so
        /// the result is whatever had arrived when the local buffer ran empty.
        /// </summary>
        private byte[] ReadToEnd(NetworkStream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            var receivedData = new List<byte>();
            // Try to read all data
            do
            {
                int instByte = stream.ReadByte();

                // Check for stream end
                if (instByte == -1)
                {
                    // -1 means the remote side closed the stream. If that happens on the first
                    // read, an empty array is returned.
                    break;
                }

                // Add byte to list
                receivedData.Add((byte)instByte);
            }
            while (stream.DataAvailable);
            return receivedData.ToArray();
        }

        /// <summary>
        /// Maps each byte to the char with the same code (0–255). Example: {0x41, 0x42, 0, 0} gives
        /// "AB" after the trailing NULs are trimmed.
        /// </summary>
        private static string DecodeName(byte[] data, int offset, int length)
        {
            var nameCharArray = new char[length];
            for (int i = 0; i < length; i++)
            {
                byte bt = data[offset + i];
                nameCharArray[i] = (char)bt;
            }
            return new string(nameCharArray).TrimEnd('\0');
        }
        /// <summary>
        /// Builds a fixed-length array. Each char keeps only its low 8 bits, extra chars are cut
        /// off, and a shorter string leaves zero padding. Upload passes the string's own length, so
        /// no padding is added there.
        /// </summary>
        private static byte[] EncodeName(string name, int length)
        {
            var res = new byte[length];
            var symbols = name.ToCharArray();
            for (int i = 0; i < Math.Min(length, symbols.Length); i++)
            {
                res[i] = (byte)symbols[i];
            }
            return res;
        }

        #region Erasing data

        private byte[] GetByteDataArrayForDelete()
        {
            var result = new List<byte>();
            // The prefix counts the bytes after it: 0x02, the count byte, 0xB9 and the password,
            // so 3 plus the password length. Example: a 4-char password gives 7, then 5, and an
            // 11-byte frame.
            result.AddRange(BitConverter.GetBytes(Password.Length + 3));
            result.Add(0x02);
            result.Add((byte)(Password.Length + 1));
            result.Add(0xB9);
            result.AddRange(ReCodeName(Password, Password.Length));
            return result.ToArray();
        }

        #endregion

        #region Uploading data

        /// <summary>
        /// Returns true after every chunk has been sent without an error byte. It returns false
        /// when a reply's byte 8 is nonzero and throws when the password is rejected.
        /// </summary>
        public bool Upload(ProductFileClass requestModel)
        {
            // 0xC350 is 50000, the largest payload per chunk.
            var limit = 0xC350;
            JsonSerializerOptions options = new JsonSerializerOptions
            {
                Encoder = JavaScriptEncoder.Default,
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
                PropertyNameCaseInsensitive = true,
                AllowTrailingCommas = true,
                ReadCommentHandling = JsonCommentHandling.Skip,
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                WriteIndented = true
            };
            var jsonStr = JsonSerializer.Serialize(requestModel, options);
           
            // The payload is one byte per char of the JSON, while the hash below is computed over
            // the string's UTF-8 encoding.
            var jsonBytes = EncodeName(jsonStr, jsonStr.Length);
            var hashBytes = GetHashValue(jsonStr);
            
            using (TcpClient client = new TcpClient(IP, Port))
            {
                using (NetworkStream stream = client.GetStream())
                {
                    var allData = GetByteDataarrayFroUploadPhase1(Password, hashBytes, jsonBytes.Length);
                    stream.Write(allData, 0, allData.Length);
                    var response = ReadToEnd(stream);
                    var count = response.Length;
                    // The same byte-8 value 0x7A (122) that Download treats as a password
                    // rejection.
                    if (response != null && count > 8 && response[8] == 0x7A)
                    {
                        throw new Exception("Incorrect Password");
                    }
                    else
                    {
                        int position = 0;
                        while (position < jsonBytes.Length)
                        {
                            var portionLength = Math.Min(limit, jsonBytes.Length - position);
                            var portionBytes = new byte[portionLength];
                            Array.Copy(jsonBytes, position, portionBytes, 0, portionLength);
                            // Example: a 120000-byte payload is sent as 50000 bytes at offset 0,
                            // then 50000 at 50000, then 20000 at 100000, and only the last chunk
                            // carries the flag 1.
                            byte lastPortion = (byte)(position + portionLength >= jsonBytes.Length ? 1 : 0);
                            allData = GetByteDataarrayFroUploadPhase2(Password, lastPortion, portionBytes, position);
                            stream.Write(allData, 0, allData.Length);
                            position += portionLength;
                            response = ReadToEnd(stream);
                            count = response.Length;
                            // Any nonzero status at byte 8 stops the upload at once, even if
                            // chunks remain.
                            if (count >= 8 && response[8] != 0) return false;
                        }
                        return true;
                    }
                }
            }
        }

        #endregion

        #region General

        internal static byte[] GetByteDataArrayForUpload14(string password)
        {
            var result = new List<byte>();
            /*1 Indicates 8 bytes will be sent*/
            result.AddRange(BitConverter.GetBytes(8));
            result.Add(0x02);
            /*4 Indicates instruction code plus the file name length*/
            result.Add(0x06);
            result.Add(0xFF);
            result.Add(0x14);
            result.AddRange(ReCodeName(password, password.Length));
            return result.ToArray();
        }

        internal static byte[] GetByteDataArrayForUpload15(string password)
        {
            var result = new List<byte>();
            /*1 Indicates 8 bytes will be sent*/
            result.AddRange(BitConverter.GetBytes(8));
            result.Add(0x02);
            /*4 Indicates instruction code plus the file name length*/
            result.Add(0x06);
            result.Add(0xFF);
            result.Add(0x15);
            result.AddRange(ReCodeName(password, password.Length));
            return result.ToArray();
        }

        internal static byte[] GetByteDataArrayForUpload12(string password, byte lastBit)
        {
            var result = new List<byte>();
            /*0 Indicates 9 bytes will be sent*/
            result.AddRange(BitConverter.GetBytes(9));
            result.Add(0x02);
            /*3 is instruction code plus the file name length*/
            result.Add(0x06);
            result.Add(0xFF);
            result.Add(0x12);
            result.AddRange(ReCodeName(password, password.Length));
            result.Add(lastBit);
            return result.ToArray();
        }

        /// <summary>
        /// Last bit should be 3(0x03)
        /// </summary>
        internal static byte[] GetByteDataArrayForUpload12GetFilePortions(string password)
        {
            var result = new List<byte>();
            /*0 Indicates 9 bytes will be sent*/
            result.AddRange(BitConverter.GetBytes(9));
            result.Add(0x02);
            /*3 is instruction code plus the file name length*/
            result.Add(0x06);
            result.Add(0xFF);
            result.Add(0x12);
            result.AddRange(ReCodeName(password, password.Length));
            result.Add(0x03);
            return result.ToArray();
        }

        internal static byte[] GetByteDataarrayFroUploadPhase1(string password, byte[] hashValue, int fileSize)
        {
            var result = new List<byte>();
            // 0x20 plus the password length counts the bytes after the prefix: 4 header bytes, the
            // password, 1, a 16-byte hash, 3, and the 8-byte size. The fixed 0x22 byte matches
            // this total only for a four-character password.
            result.AddRange(BitConverter.GetBytes(0x20 + password.Length));
            result.Add(0x02);
            result.Add(0x22);
            result.Add(0xFF);
            result.Add(0x13);
            result.AddRange(ReCodeName(password, password.Length));
            result.Add(0x02);
            result.AddRange(hashValue);
            result.Add(0x01);
            result.Add(0x01);
            result.Add(0x04);
            // The file size is sent as an 8-byte integer.
            result.AddRange(BitConverter.GetBytes((long)fileSize));
            return result.ToArray();
        }
        internal static byte[] GetByteDataarrayFroUploadPhase2(string password, byte lastPortion, byte[] items, int offsetInFile)
        {
            var result = new List<byte>();
            // The prefix counts 4 header bytes, the password, 2 flag bytes, a 4-byte offset, a
            // 2-byte length and the items, which is 12 plus the password and item lengths.
            result.AddRange(BitConverter.GetBytes(items.Count() + password.Length + 0xC));
            result.Add(0x02);
            // The cast keeps only the low 8 bits, so for a 50000-byte chunk only the low byte of
            // the sum is sent; the full sizes are in the prefix and the 2-byte length.
            result.Add((byte)(items.Length + password.Length + 0xA));
            result.Add(0xFF);
            result.Add(0x13);
            result.AddRange(ReCodeName(password, password.Length));
            result.Add(0x03);
            result.Add(lastPortion);
            result.AddRange(BitConverter.GetBytes(offsetInFile));
            // A 50000-byte chunk is negative as a short, but its two bytes are the same as
            // unsigned 50000.
            result.AddRange(BitConverter.GetBytes((short)items.Length));
            result.AddRange(items);
            return result.ToArray();
        }
        /// <summary>
        /// Returns the 16-byte MD5 digest that GetByteDataarrayFroUploadPhase1 places after the
        /// password.
        /// </summary>
        private byte[] GetHashValue(string value)
        {
            byte[] md5HashValue;
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                md5HashValue = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(value));
            }
            return md5HashValue;
        }
        /// <summary>
        /// Returns nameLength zero bytes when the name is null or empty. Otherwise each char is cut
        /// to its low byte, and extra chars beyond nameLength are dropped.
        /// </summary>
        static byte[] ReCodeName(string name, int nameLength)
        {
            var r = new byte[nameLength];
            if (!string.IsNullOrEmpty(name))
            {
                for (int i = 0; i < name.Length && i < nameLength; i++)
                {
                    r[i] = (byte)name[i];
                }
            }
            return r;
        }

        #endregion General
        /// <summary>
        /// Root of the JSON product file. Property names are matched without regard to case on
        /// download and written in camelCase on upload.
        /// </summary>
        public class ProductFileClass
        {
            public List<Category> Categories { get; set; }

            public List<LabelTemplate> LabelTemplates { get; set; }

            public List<Message> Messages { get; set; }

            public List<ProductRate> ProductRates { get; set; }

            public List<Product> Products { get; set; }
        }
        public class Category
        {
            public int IdCategory { get; set; }
            public string Name { get; set; }
        }
        public class LabelTemplate
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public int Height { get; set; }
            public bool Deleted { get; set; }
        }
        public class Message
        {
            public int Id { get; set; }
            public string Value { get; set; }
            public bool Deleted { get; set; }
        }
        public class ProductRate
        {
            public int ProductCode { get; set; }

            public string StartDate { get; set; }

            public string UpdateDate { get; set; }

            public float Rate { get; set; }
        }
        public class LotOfProduct
        {
            public int Id { get; set; }

            public int ProductCode { get; set; }

            public string ManufactureDate { get; set; }

            public string ShelfLifeDateTime { get; set; }
        }
        public class BarcodeJsonClasses
        {
            public string Number { get; set; }

            public string structure { get; set; }

            public int? Type { get; set; }
        }

        /// <summary>
        /// The defaults give an empty string or 0 when the incoming JSON omits those fields.
        /// Ingredients never goes through JSON and is filled only by Download.
        /// </summary>
        public class Product
        {
            public int Id { get; set; }

            public int Code { get; set; }

            public string Name { get; set; } = string.Empty;

            public double Price { get; set; }

            public int? PluNumber { get; set; } = 0;

            [JsonIgnore]
            public string Ingredients { get; set; }

            public string Gtin { get; set; } = string.Empty;

            public int? ShelfLife { get; set; } = 0;

            public string ShelfLifeType { get; set; } = string.Empty;

            public string ProductType { get; set; } = string.Empty;

            public double? PieceWeight { get; set; } = 0;

            public string BarcodePrefixType { get; set; } = string.Empty;

            public string BarcodeStructure { get; set; } = string.Empty;

            public double? Tare { get; set; } = 0;

            public int? Category { get; set; }

            public int? Message { get; set; }

            public bool Deleted { get; set; }
        }
    }
}
