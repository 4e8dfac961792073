/*
 * Finds scales on the local network by UDP broadcast and wraps three COM objects created from
 * class IDs: a driver, a device list and a goods record. SearchDevices sends one fixed packet to
 * port 5001 and collects the endpoint of every reply until a receive times out.
 * MassaKDriverDevices creates its device object lazily on first use, and GetDevice walks that
 * object's list with GetFirst/GetNext to find or add a connection, then test-opens it.
 * MassaKDriverGoods forwards each member to one static goods object shared by every instance, so
 * fields set through any instance and a later Add act on the same record.
 */
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using TerminalMassaK;

namespace QuataVik.ElScaleConnector
{
    public class MassaK
    {
        /// <summary>
        /// Send Broadcast and receive connected devices list Data
        /// </summary>
        public static List<IPEndPoint> SearchDevices()
        {
            var listOfIpEndPoints = new List<IPEndPoint>();
            using (UdpClient client = new UdpClient())
            {
                client.EnableBroadcast = true;
                // The send sits outside the try, so a failed send throws to the caller instead of
                // returning an empty list.
                IPEndPoint broadcastEndpoint = new IPEndPoint(IPAddress.Broadcast, 5001);
                byte[] sendBytes = { 0xF8, 0x55, 0xCE, 0x01, 0x00, 0x00, 0x00, 0x00 };
                client.Send(sendBytes, sendBytes.Length, broadcastEndpoint);
                try
                {
                    while (true)
                    {
                        // With a 4000 ms timeout, Receive throws once no reply arrives for 4
                        // seconds, and that exception is the loop's only exit besides other
                        // receive errors.
                        client.Client.ReceiveTimeout = 4000;
                        IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                        // Receive overwrites sender with the reply's source address; the payload
                        // itself is discarded, and a device that answers twice is added twice.
                        client.Receive(ref sender);
                        listOfIpEndPoints.Add(sender);
                    }
                }
                catch
                {
                    // Any exception from the receive loop lands here and returns the endpoints
                    // gathered so far, possibly none.
                    return listOfIpEndPoints;
                }
            }
        }
        public class MassaKDriver
        {
            public MassaKDriver()
            {
                // Each construction replaces the static driver with a new COM instance, so all
                // callers see whichever instance was created last.
                MassaKScaleDriver = (Driver)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("7F3B471B-AF5C-4C2A-92C7-C94F2CE75743")));
            }
            public static IDriver MassaKScaleDriver = (Driver)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("7F3B471B-AF5C-4C2A-92C7-C94F2CE75743")));
        }
        public class MassaKDriverDevices
        {
            private IDevice massakDevice;

            public MassaKDriverDevices()
            {
                // Reading MassaKScaleDevice here forces the lazy getter to create the COM object,
                // and GetFirst positions it on the first entry; its return code is ignored.
                MassaKScaleDevice.GetFirst();
            }

            public IDevice MassaKScaleDevice
            {
                get
                {
                    // The object is created once per MassaKDriverDevices instance and reused by
                    // every property and method below.
                    if (this.massakDevice == null)
                    {
                        this.massakDevice = (Device)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("DBC02D2B-3D6C-4C8A-8FA8-D784A162F25B")));
                    }
                    return this.massakDevice;
                }
            }
            public string Connection { get { return MassaKScaleDevice.Connection; } }
            public string Name { get { return MassaKScaleDevice.Name; } }
            public int WriteType { get { return MassaKScaleDevice.WriteType; } set { MassaKScaleDevice.WriteType = value; } }
            /// <summary>
            /// Matches entries by connection string only; Name is used only when a new entry is
            /// added. Returns 0 on success, otherwise the nonzero code from GetFirst, Add or
            /// OpenConnection.
            /// </summary>
            public int GetDevice(string ConnectionString, string Name)
            {
                var result = 0;
                bool exists = false;
                int i = MassaKScaleDevice.GetFirst();
                // result keeps GetFirst's code. If no entry matches, the loop leaves it at 0,
                // because the loop runs only while the code is 0.
                result = i;
                // Iteration stops on the first nonzero code from GetNext; that code is not stored
                // in result.
                while (i == 0)
                {
                    if (MassaKScaleDevice.Connection == ConnectionString)
                    {
                        // A found entry is only opened and closed as a reachability test, and the
                        // open code becomes the result.
                        int openResult = MassaKScaleDevice.OpenConnection();
                        if (openResult == 0)
                        {
                           result = openResult;
                            MassaKScaleDevice.CloseConnection();
                        }
                        else
                        {
                            result = openResult; 
                        }
                        exists = true;
                        break;
                    }
                    i = MassaKScaleDevice.GetNext();
                }
                // Example: GetFirst returns 0 and no entry matches, so result is 0 and the
                // connection is added; GetFirst returns -1, so nothing is added and -1 is
                // returned.
                if (!exists && result != -1)
                {
                    MassaKScaleDevice.Connection = ConnectionString;
                    MassaKScaleDevice.Name = Name;
                    // Add's code replaces result, and the test open is attempted only when Add
                    // returned 0.
                    result = MassaKScaleDevice.Add();
                    if (result == 0)
                    {                        
                        int openResult = MassaKScaleDevice.OpenConnection();
                        if (openResult == 0)
                        {
                            result = openResult;
                            MassaKScaleDevice.CloseConnection();
                        }
                        else
                        { 
                            result = openResult;
                        }
                    }
                }
                return result;
            }
            public int ReadGoods() { return MassaKScaleDevice.ReadGoods(); }
            public int DeleteGoods() { return MassaKScaleDevice.DeleteGoods(); }
            public int WriteGoods() { return MassaKScaleDevice.WriteGoods(); }
        }
        public class MassaKDriverGoods
        {
            /// <summary>
            /// Created once when the type is first used and shared by all instances, so concurrent
            /// users of MassaKDriverGoods overwrite each other's fields.
            /// </summary>
            public static readonly IGoods MassaKScaleGoods = (Goods)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("2F506638-D7B3-4892-8338-9FD7AF5A048D")));
            public int GetFirst() { return MassaKScaleGoods.GetFirst(); }
            public int GetNext() { return MassaKScaleGoods.GetNext(); }
            public int Clear() { return MassaKScaleGoods.Clear(); }
            public int Add() { return MassaKScaleGoods.Add(); }
            public int ID { get { return MassaKScaleGoods.ID; } set { MassaKScaleGoods.ID = value; } }
            public string Code { get { return MassaKScaleGoods.Code; } set { MassaKScaleGoods.Code = value; } }
            public string Name { get { return MassaKScaleGoods.Name; } set { MassaKScaleGoods.Name = value; } }
            public string Ingredients { get { return MassaKScaleGoods.Ingredients; } set { MassaKScaleGoods.Ingredients = value; } }
            public int PLU { get { return MassaKScaleGoods.PLU; } set { MassaKScaleGoods.PLU = value; } }
            public int GoodsTypeID { get { return MassaKScaleGoods.GoodsTypeID; } set { MassaKScaleGoods.GoodsTypeID = value; } }
            public int BarcodePrefix { get { return MassaKScaleGoods.BarcodePrefix; } set { MassaKScaleGoods.BarcodePrefix = value; } }
            public string BasicUnit { get { return MassaKScaleGoods.BasicUnit; } set { MassaKScaleGoods.BasicUnit = value; } }
            public int Price { get { return MassaKScaleGoods.Price; } set { MassaKScaleGoods.Price = value; } }
        }
    }
}
