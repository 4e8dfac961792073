/*
 * Talks to networked label scales over TCP and UDP: CasItem packs a product record into a fixed
 * binary frame and parses reply frames back into records, while Cas opens a short-lived TcpClient
 * per operation to erase, download or upload records. Outgoing frames are a 10-byte header,
 * fixed-width fields in host byte order, an optional free-text message, the Last byte, a checksum
 * and CR. ReCodeName squeezes names into single bytes and DecodeName expands them again, both
 * through the shared _armUTF table. A reply is judged by its first byte and, on failure, by the
 * code at index 14, which DecodeCasErrorNumber turns into text. SearchDevices finds scales by UDP
 * broadcast and needs no instance; the other operations need IP and Port, normally set by the
 * "ip:port" constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace QuataVik.ElScaleConnector
{
    /// <summary>
    /// Holds one scale's address; each network method connects anew and disposes the connection
    /// before returning, so no socket is kept between calls.
    /// </summary>
    public class Cas
    {
        /// <summary>
        /// Null when the constructor string did not split into exactly two parts, in which case the
        /// TcpClient calls fail.
        /// </summary>
        public string? IP { get; set; }


        public int Port { get; set; }

        /// <summary>
        /// Record mirroring one frame's fields; the empty primary constructor is what
        /// FromByteDataArray and the failure paths of Upload use, leaving defaults in every field.
        /// </summary>
        public class CasItem()
        {
            /// <summary>
            /// Default request header. Index 7 holds 147, which equals the byte count of the fixed
            /// fields GetByteDataArray writes after the header; GetByteDataArray adds the direct
            /// message length to it.
            /// </summary>
            public byte[] Head = [87, 76, 0, 0, 0, 0, 44, 147, 0, 58];
            public ushort Departament { get; set; }
            public uint PLU { get; set; }
            public byte PLUType { get; set; }
            public string? Name1 { get; set; }
            public string? Name2 { get; set; }
            public string? Name3 { get; set; }
            public ushort Group { get; set; }
            public ushort Label { get; set; }
            public ushort AuxLabel { get; set; }
            public ushort Origin { get; set; }
            public byte UnitWeight { get; set; }
            public uint FixedWeight { get; set; }
            public uint ItemCode { get; set; }
            public ushort PCS { get; set; }
            public byte PCSSymbol { get; set; }
            public byte UseFixedPriceType { get; set; }
            public uint UnitPrice { get; set; }
            public uint SpecialPrice { get; set; }
            public uint TareWeight { get; set; }
            public byte TareNumber { get; set; }
            public ushort Barcode { get; set; }
            public ushort AuxBarcode { get; set; }
            public ushort ProducedDate { get; set; }
            public ushort PackedDate { get; set; }
            public byte PackedTime { get; set; }
            public uint SellByDate { get; set; }
            public byte SellByTime { get; set; }
            public ushort MessageNumber { get; set; }
            public ushort TraceNumber { get; set; }
            public ushort NutritionNumber { get; set; }
            public byte SaleMessageNumber { get; set; }
            public string? DirectMessage { get; set; }
            /// <summary>
            /// Marker written after the fields; FromByteDataArray also searches for this value to
            /// find where the direct message ends.
            /// </summary>
            public byte Last = 0x3A;
            public byte CheckSum { get; set; }
            public byte CR = 0x0D;
            /// <summary>
            /// Set by Upload: true only when the scale's reply began with 0x47.
            /// </summary>
            public bool Exported { get; set; } = false;
            public string? ErrorComment { get; set; }

            /// <summary>
            /// Narrows each int by plain cast, keeping low bits: dep passes through byte, so 300
            /// becomes 44, and group, label and barCode keep only 16 bits. An empty message leaves
            /// DirectMessage null, so no message bytes are sent.
            /// </summary>
            public CasItem(int plu, int code, string? name1, string? name2, string? name3, string? message, int price, int type, int dep, int group, int label, int barCode) : this()
            {
                PLU = (uint)plu;
                ItemCode = (uint)code;
                Name1 = name1;
                Name2 = name2;
                Name3 = name3;
                if (!String.IsNullOrEmpty(message)) DirectMessage = message;
                UnitPrice = (uint)price;
                PLUType = (byte)type;
                Departament = (byte)dep;
                Group = (ushort)group;
                Label = (ushort)label;
                Barcode = (ushort)barCode;
            }

            /// <summary>
            /// Builds the full upload frame: 10 header bytes, 147 bytes of fixed fields, the
            /// message, Last, checksum and CR, so a record without a message is 160 bytes.
            /// Multi-byte numbers come from BitConverter in host byte order, little-endian on
            /// common hardware.
            /// </summary>
            public byte[] GetByteDataArray()
            {
                List<byte> list = [];

                // With a 12-character message, header byte 7 becomes 159; the byte cast keeps only
                // the low 8 bits of the sum.
                if (!string.IsNullOrWhiteSpace(DirectMessage))
                    Head[7] = (byte)(DirectMessage.Length + 147);

                list.AddRange(Head);
                list.AddRange(BitConverter.GetBytes(Departament));
                list.AddRange(BitConverter.GetBytes(PLU));
                list.Add(PLUType);
                // Names are fixed width, zero-padded and cut at 40, 40 and 5 bytes; a null name
                // yields all zeros.
                list.AddRange(ReCodeName(Name1!, 40));
                list.AddRange(ReCodeName(Name2!, 40));
                list.AddRange(ReCodeName(Name3!, 5));
                list.AddRange(BitConverter.GetBytes(Group));
                list.AddRange(BitConverter.GetBytes(Label));
                list.AddRange(BitConverter.GetBytes(AuxLabel));
                list.AddRange(BitConverter.GetBytes(Origin));
                list.Add(UnitWeight);
                list.AddRange(BitConverter.GetBytes(FixedWeight));
                list.AddRange(BitConverter.GetBytes(ItemCode));
                list.AddRange(BitConverter.GetBytes(PCS));
                list.Add(PCSSymbol);
                list.Add(UseFixedPriceType);
                list.AddRange(BitConverter.GetBytes(UnitPrice));
                list.AddRange(BitConverter.GetBytes(SpecialPrice));
                list.AddRange(BitConverter.GetBytes(TareWeight));
                list.Add(TareNumber);
                list.AddRange(BitConverter.GetBytes(Barcode));
                list.AddRange(BitConverter.GetBytes(AuxBarcode));
                list.AddRange(BitConverter.GetBytes(ProducedDate));
                list.AddRange(BitConverter.GetBytes(PackedDate));
                list.Add(PackedTime);
                list.AddRange(BitConverter.GetBytes(SellByDate));
                list.Add(SellByTime);
                list.AddRange(BitConverter.GetBytes(MessageNumber));
                list.AddRange(BitConverter.GetBytes(TraceNumber));
                list.AddRange(BitConverter.GetBytes(NutritionNumber));
                list.Add(SaleMessageNumber);
                // The message takes exactly one byte per character, with no padding.
                if (DirectMessage != null)
                    list.AddRange(ReCodeName(DirectMessage, DirectMessage.Length));
                list.Add(Last);
                // The checksum is taken after Last is appended and before CR, so it covers header
                // bytes from index 2 through Last.
                list.Add(GetSumCheck(list));
                list.Add(CR);

                return list.ToArray();
            }

            /// <summary>
            /// Builds a 17-byte request for one record number: header, 4-byte room, Last, checksum
            /// and CR. Download sends one per number.
            /// </summary>
            public static byte[] GetByteDataArrayForUpload(uint room)
            {
                List<byte> list = [];
                byte[] head = [0x52, 0x4C, 0, 0, 0, 0, 0x2C, 0x04, 0, 0x3A];
                byte last = 0x3A;
                byte CR = 0x0D;
                list.AddRange(head);
                list.AddRange(BitConverter.GetBytes(room));
                list.Add(last);
                list.Add(GetSumCheck(list));
                list.Add(CR);

                return [.. list];
            }

            /// <summary>
            /// Fixed 7-byte erase command with no checksum or CR; EraseData sends it as is.
            /// </summary>
            public static byte[] GetByteDataArrayForDelete()
            {
                return [0x43, 0x34, 0x33, 0x41, 0x30, 0x32, 0x0A];
            }


            /// <summary>
            /// Lookup from Unicode code points 0x531–0x556 and 0x561–0x587 to single bytes, shared
            /// by ReCodeName (forward) and DecodeName (reverse). Both 0x565 and 0x587 map to 0xBB,
            /// so the reverse lookup cannot tell them apart.
            /// </summary>
            private static readonly Dictionary<uint, byte> _armUTF = new()
            {
                { 0x531, 0xB2 },

                { 0x532, 0xB4 },
                { 0x533, 0xB6 },
   
                { 0x534, 0xB8 },
                { 0x535, 0xBA },
   
                { 0x536, 0xBC },
                { 0x537, 0xBE },
   
                { 0x538, 0xC0 },
                { 0x539, 0xC2 },
   
                { 0x53A, 0xC4 },
                { 0x53B, 0xC6 },
   
                { 0x53C, 0xC8 },
                { 0x53D, 0xCA },
   
                { 0x53E, 0xCC },
                { 0x53F, 0xCE },
   
                { 0x540, 0xD0 },
                { 0x541, 0xD2 },
   
                { 0x542, 0xD4 },
                { 0x543, 0xD6 },
   
                { 0x544, 0xD8 },
                { 0x545, 0xDA },
   
                { 0x546, 0xDC },
                { 0x547, 0xDE },
   
                { 0x548, 0xE0 },
                { 0x549, 0xE2 },
   
                { 0x54A, 0xE4 },
                { 0x54B, 0xE6 },
   
                { 0x54C, 0xE8 },
                { 0x54D, 0xEA },
   
                { 0x54E, 0xEC },
                { 0x54F, 0xEE },
   
                { 0x550, 0xF0 },
                { 0x551, 0xF2 },
   
                { 0x552, 0xF4 },
                { 0x553, 0xF6 },
   
                { 0x554, 0xF8 },
                { 0x555, 0xFA },
   
                { 0x556, 0xFC },
   
                { 0x561, 0xB3 },

                { 0x562, 0xB5 },
                { 0x563, 0xB7 },
   
                { 0x564, 0xB9 },
                { 0x565, 0xBB },
   
                { 0x566, 0xBD },
                { 0x567, 0xBF },
   
                { 0x568, 0xC1 },
                { 0x569, 0xC3 },
   
                { 0x56A, 0xC5 },
                { 0x56B, 0xC7 },
   
                { 0x56C, 0xC9 },
                { 0x56D, 0xCB },
   
                { 0x56E, 0xCD },
                { 0x56F, 0xCF },
   
                { 0x570, 0xD1 },
                { 0x571, 0xD3 },
   
                { 0x572, 0xD5 },
                { 0x573, 0xD7 },
   
                { 0x574, 0xD9 },
                { 0x575, 0xDB },
   
                { 0x576, 0xDD },
                { 0x577, 0xDF },
   
                { 0x578, 0xE1 },
                { 0x579, 0xE3 },
   
                { 0x57A, 0xE5 },
                { 0x57B, 0xE7 },
   
                { 0x57C, 0xE9 },
                { 0x57D, 0xEB },
   
                { 0x57E, 0xED },
                { 0x57F, 0xEF },
   
                { 0x580, 0xF1 },
                { 0x581, 0xF3 },
   
                { 0x582, 0xF5 },
                { 0x583, 0xF7 },
   
                { 0x584, 0xF9 },
                { 0x585, 0xFB },
   
                { 0x586, 0xFD },
   
                { 0x587, 0xBB },

            };

            /// <summary>
            /// Encodes a string into exactly nameLength bytes, one per character: below 0x80
            /// copied, table characters mapped, code points 0x0410–0x044F shifted down by 848
            /// (0x0410 gives 0xC0, 0x044F gives 0xFF), anything else cast to byte, keeping its low
            /// 8 bits. Characters past nameLength are dropped and unused bytes stay zero.
            /// </summary>
            private static byte[] ReCodeName(string name, int nameLength)
            {
                byte[] array = new byte[nameLength];
                if (!string.IsNullOrEmpty(name))
                {
                    for (int i = 0; i < name.Length && i < nameLength; i++)
                    {
                        uint Ch = name[i];
                        if (Ch < 0x80)
                            array[i] = (byte)name[i];
                        else if (_armUTF.ContainsKey(Ch))
                        {
                            array[i] = _armUTF[name[i]];
                            // For 0x587 the loop writes 0xBB and then inserts U+0582 after it, so
                            // the next slot gets that character's byte 0xF5; the name grows by
                            // one, which can push its last character past nameLength.
                            if (Ch.Equals(0x587))
                                name = name.Insert(i + 1, Convert.ToString('ւ'));
                        }
                        else
                            array[i] = Ch < 0x0410 || Ch > 0x044F ? (byte)name[i] : (byte)(Ch - 848);
                    }
                }

                return array;
            }

            /// <summary>
            /// Sums every byte from index 2 to the end, modulo 256, leaving out the first two
            /// header bytes. Bytes summing to 300 give 44.
            /// </summary>
            private static byte GetSumCheck(List<byte> list)
            {
                int num = 0;
                for (int i = 2; i < list.Count; i++)
                {
                    num += list[i];
                }
                return (byte)(num % 256);
            }
            /// <summary>
            /// Turns the error code that Upload reads from reply index 14 into text; any code not
            /// listed gives Unknown error.
            /// </summary>
            public static string DecodeCasErrorNumber(int num)
            {
                return num switch
                {
                    0x63 => "Data end",
                    0x62 => "Data isn’t exist",
                    0x61 => "Data struct fail",
                    0x5F => "Unknown data type",
                    0x59 => "Memory full",
                    0x58 => "Direct message full",
                    0x54 => "Header, tail or CK fail",
                    0x52 => "Number is over",
                    _ => "Unknown error",
                };
            }

            /// <summary>
            /// Parses a frame by fixed offsets. In upload replies the 4 bytes after the header hold
            /// department and PLU combined; in download replies those bytes are skipped and a
            /// 2-byte department and 4-byte PLU follow, so later fields start 4 bytes further on.
            /// The checksum is stored, not compared. An array too short for the offsets throws from
            /// BitConverter or indexing.
            /// </summary>
            public static CasItem FromByteDataArray(byte[] data, bool download = false)
            {
                int offset = 0;
                CasItem result = new();

                result.Head = data.Skip(offset).Take(10).ToArray();
                offset += 10;

                if (!download)
                {
                    uint plu = BitConverter.ToUInt32(data, offset);
                    // The combined value splits by decimal places: 12000345 gives department 12
                    // and PLU 345. Offset then moves 6, over the 4 read bytes and 2 more.
                    result.Departament = (ushort)(plu / 1000000);
                    result.PLU = plu % 1000000;
                    offset += 6;
                }
                else
                {
                    offset += 4;
                    result.Departament = BitConverter.ToUInt16(data, offset);
                    offset += 2;
                    result.PLU = BitConverter.ToUInt32(data, offset);
                    offset += 4;
                }
                result.PLUType = data[offset];
                offset += 1;
                result.Name1 = DecodeName(data, offset, 40);
                offset += 40;
                result.Name2 = DecodeName(data, offset, 40);
                offset += 40;
                result.Name3 = DecodeName(data, offset, 5);
                offset += 5;
                result.Group = BitConverter.ToUInt16(data, offset);
                offset += 2;
                result.Label = BitConverter.ToUInt16(data, offset);
                offset += 2;
                result.AuxLabel = BitConverter.ToUInt16(data, offset);
                offset += 2;
                result.Origin = BitConverter.ToUInt16(data, offset);
                offset += 2;
                result.UnitWeight = data[offset];
                offset += 1;
                result.FixedWeight = BitConverter.ToUInt32(data, offset);
                offset += 4;
                result.ItemCode = BitConverter.ToUInt32(data, offset);
                offset += 4;
                result.PCS = BitConverter.ToUInt16(data, offset);
                offset += 2;
                result.PCSSymbol = data[offset];
                offset += 1;
                result.UseFixedPriceType = data[offset];
                offset += 1;
                result.UnitPrice = BitConverter.ToUInt32(data, offset);
                offset += 4;
                result.SpecialPrice = BitConverter.ToUInt32(data, offset);
                offset += 4;
                result.TareWeight = BitConverter.ToUInt32(data, offset);
                offset += 4;
                result.TareNumber = data[offset];
                offset += 1;
                result.Barcode = BitConverter.ToUInt16(data, offset);
                offset += 2;
                result.AuxBarcode = BitConverter.ToUInt16(data, offset);
                offset += 2;
                result.ProducedDate = BitConverter.ToUInt16(data, offset);
                offset += 2;
                result.PackedDate = BitConverter.ToUInt16(data, offset);
                offset += 2;
                result.PackedTime = data[offset];
                offset += 1;
                result.SellByDate = BitConverter.ToUInt32(data, offset);
                offset += 4;
                result.SellByTime = data[offset];
                offset += 1;
                result.MessageNumber = BitConverter.ToUInt16(data, offset);
                offset += 2;
                result.TraceNumber = BitConverter.ToUInt16(data, offset);
                offset += 2;
                result.NutritionNumber = BitConverter.ToUInt16(data, offset);
                offset += 2;
                result.SaleMessageNumber = data[offset];
                offset += 1;

                // The message runs to the next Last byte. When none is found, IndexOf returns -1,
                // the length is negative and no message is set; a message holding that byte value
                // is cut short there.
                int lastDataIndex = Array.IndexOf(data, result.Last, offset) - offset;

                if (lastDataIndex > 0)
                {
                    result.DirectMessage = DecodeName(data, offset, lastDataIndex);
                    offset += lastDataIndex;
                }

                // When no message was found, Last is read at the current offset whatever its
                // value.
                result.Last = data[offset];
                offset += 1;
                result.CheckSum = data[offset];
                offset += 1;
                result.CR = data[offset];

                return result;
            }
            /// <summary>
            /// Reverses ReCodeName for length bytes: each byte is searched for linearly among the
            /// table's values, and a match yields its code point, else the byte itself becomes the
            /// character. The 848 shift is not undone, so 0xC0 comes back as the table character
            /// 0x538. Trailing zero padding is trimmed.
            /// </summary>
            private static string DecodeName(byte[] data, int offset, int length)
            {
                char[] chars = new char[length];
                for (int i = 0; i < length; i++)
                {
                    byte b = data[offset + i];
                    // FirstOrDefault returns a default pair with key 0 when no entry has this
                    // value, which the next line takes as no match; byte 0 thus stays character 0.
                    uint code = _armUTF.FirstOrDefault(x => x.Value == b).Key;
                    chars[i] = code != 0 ? (char)code : (char)b;
                }

                return new string(chars).TrimEnd('\0');
            }
        }

        /// <summary>
        /// Expects "host:port"; any other number of colons leaves IP null and Port 0, and a
        /// non-numeric port makes int.Parse throw.
        /// </summary>
        public Cas(string ipAndPort)
        {
            string[] connectData = ipAndPort.Split(':');
            if (connectData.Length == 2)
            {
                IP = connectData[0];
                Port = int.Parse(connectData[1]);
            }
        }

        /// <summary>
        /// Reports only whether a TCP connection could be opened; any exception, including one from
        /// a null IP, gives false.
        /// </summary>
        public bool CheckConnection()
        {
            try
            {
                using (new TcpClient(IP, Port))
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
        /// Sends the erase command and reads until the scale closes the connection, then judges the
        /// first byte of the last chunk received: 0x47 or 0x43 gives true, anything else false.
        /// Errors are rethrown as a plain Exception carrying only the message.
        /// </summary>
        public bool EraseData()
        {
            try
            {
                using (TcpClient client = new(IP, Port))
                {
                    client.SendTimeout = 4000;
                    using (NetworkStream stream = client.GetStream())
                    {
                        stream.WriteTimeout = 4000;
                        byte[] responce = CasItem.GetByteDataArrayForDelete();
                        stream.Write(responce, 0, responce.Length);

                        byte[] buffer = new byte[256];
                        DateTime start = DateTime.Now;
                        TimeSpan duration;
                        // The 120-second limit is checked only between reads; no ReadTimeout is
                        // set, so one blocking Read can wait past it.
                        do
                        {
                            duration = DateTime.Now - start;
                            if (duration.TotalSeconds > 120) throw new Exception("Erase timeout");
                        }
                        while (stream.Read(buffer, 0, buffer.Length) != 0);

                        // Each Read writes from index 0 and the final zero-length Read writes
                        // nothing, so this is the first byte of the last non-empty chunk.
                        byte valid = buffer[0];
                        if ((valid == 0x47 || valid == 0x43) && valid != 0x57)
                            return true;

                        return false;

                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Asks for records 1 through 7928 one at a time over a single connection and parses each
        /// non-empty reply in download layout, stopping early on the end-of-data reply.
        /// </summary>
        public List<CasItem> Download()
        {
            List<CasItem> data = [];
            try
            {
                using (TcpClient client = new(IP, Port))
                {
                    client.SendTimeout = 120000; // 2 minutes timeout
                    using (NetworkStream stream = client.GetStream())
                    {
                        stream.WriteTimeout = 120000;
                        for (uint i = 1; i < 7929; i++)
                        {
                            byte[] responce = CasItem.GetByteDataArrayForUpload(i);
                            stream.Write(responce, 0, responce.Length);

                            // 616 bytes: the 17-byte request size plus 148 plus 451 for the
                            // longest message. One Read may return fewer bytes than a whole frame,
                            // and unread positions stay zero.
                            byte[] recieved_data = new byte[responce.Length + 148 + 451]; //451 symbols is max direct message length

                            if (stream.Read(recieved_data, 0, recieved_data.Length) > 0)
                            {
                                // 0x63 at index 14 is the code DecodeCasErrorNumber names Data
                                // end; a reply starting with 0x57 is never taken as the end.
                                if (recieved_data[0] != 0x57 && recieved_data[14] == 0x63)
                                    break;

                                CasItem item = CasItem.FromByteDataArray(recieved_data, true);
                                data.Add(item);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return data;
        }

        /// <summary>
        /// Sends one record and reads the reply into the same array, so positions past the bytes
        /// received still hold the sent frame. A reply starting with 0x47 is returned, parsed, with
        /// Exported true; otherwise a blank item carries the text for the code at index 14.
        /// </summary>
        public CasItem Upload(CasItem casItems)
        {
            CasItem result = new();
            bool valid_response = false;

            using (TcpClient client = new(IP, Port))
            {
                client.SendTimeout = 120000; // 2 minutes timeout
                using (NetworkStream stream = client.GetStream())
                {
                    stream.WriteTimeout = 120000;
                    byte[] responce = casItems.GetByteDataArray();
                    stream.Write(responce, 0, responce.Length);
                    int lenght = stream.Read(responce, 0, responce.Length);
                    CasItem? resetted_item = null;

                    if (lenght != 0)
                    {
                        resetted_item = CasItem.FromByteDataArray(responce);
                        if (resetted_item.Head.Any())
                            valid_response = (resetted_item.Head.FirstOrDefault() == 0x47);
                    }

                    if (valid_response && resetted_item != null)
                    {
                        resetted_item.Exported = true;
                        result = resetted_item;
                    }

                    else
                    {
                        result.Exported = false;
                        result.ErrorComment = CasItem.DecodeCasErrorNumber(responce[14]);
                    }
                    stream.Close();
                    client.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Uploads every item over one connection, one request and one reply at a time, returning
        /// one result per input in the same order. Failed items get a generic comment instead of a
        /// decoded error code and are blank if no reply came.
        /// </summary>
        public List<CasItem> Upload(List<CasItem> casItems)
        {
            List<CasItem> result = [];
            bool valid_response = false;

            using (TcpClient client = new(IP, Port))
            {
                client.SendTimeout = 120000; // 2 minutes timeout
                using (NetworkStream stream = client.GetStream())
                {
                    stream.WriteTimeout = 120000;

                    foreach (var casItem in casItems)
                    {

                        byte[] responce = casItem.GetByteDataArray();
                        stream.Write(responce, 0, responce.Length);
                        int lenght = stream.Read(responce, 0, responce.Length);
                        CasItem? resetted_item = null;

                        if (lenght != 0)
                        {
                            resetted_item = CasItem.FromByteDataArray(responce);
                            // valid_response is reassigned for every non-empty reply; an empty
                            // reply leaves resetted_item null, which sends the item to the failure
                            // branch whatever the flag holds.
                            if (resetted_item.Head.Any()) valid_response = (resetted_item.Head.FirstOrDefault() == 0x47);
                        }

                        if (valid_response && resetted_item != null)
                        {
                            resetted_item.Exported = true;
                            result.Add(resetted_item);
                        }
                        else
                        {
                            resetted_item ??= new();
                            resetted_item.Exported = false;
                            resetted_item.ErrorComment = "Error inside Scale";
                            result.Add(resetted_item);
                        }
                    }
                    stream.Close();
                    client.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Binds UDP port 20304 on all interfaces, broadcasts a 3-byte probe to port 65535, and
        /// collects each sender until no datagram arrives for 2 seconds. Binding throws if the port
        /// is already in use, and a device that answers twice is listed twice.
        /// </summary>
        public static List<IPEndPoint> SearchDevices()
        {
            List<IPEndPoint> casDevices = [];
            IPEndPoint _ipEndPoint = new(IPAddress.Any, 20304);
            using (UdpClient _udpClient = new(_ipEndPoint))
            {
                _udpClient.EnableBroadcast = true;

                IPEndPoint remoteEndPoint = new(IPAddress.Broadcast, 65535);
                byte[] message = [0x53, 0x02, 0x02];
                _udpClient.Send(message, message.Length, remoteEndPoint);

                try
                {
                    while (true)
                    {
                        _udpClient.Client.ReceiveTimeout = 2000;
                        IPEndPoint remote = new(IPAddress.Any, 0);
                        _ = _udpClient.Receive(ref remote);
                        // The reply's source port is replaced with 20304 for every device found.
                        remote.Port = 20304;
                        casDevices.Add(remote);}
                }
                catch
                {
                    // Timeout ends the loop
                }
            }

            return casDevices;
        }

    }
}
