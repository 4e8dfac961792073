// Stand-in for the TM-A label scale connector: the scale is a device and its wire format is in no
// file of the project, so this keeps the goods uploaded to each scale address in memory, as the
// scale holds them, hands them back on Download and drops them on EraseData, so that the export,
// import and erase jobs of the scales view run.
using System.Collections.Concurrent;

namespace QuataVik.ElScaleConnector
{
    public class TM_A
    {
        private static readonly ConcurrentDictionary<string, List<TM_AItem>> Scales = new();

        private string IP { get; }
        private int Port { get; }

        /// <summary>
        /// Expects "host:port", as Mertech and Cas read it; any other shape leaves IP null and Port 0.
        /// </summary>
        public TM_A(string ipAndPort)
        {
            var ipp = ipAndPort.Split(':');
            if (ipp.Length == 2)
            {
                IP = ipp[0];
                Port = int.Parse(ipp[1]);
            }
        }

        private List<TM_AItem> Goods => Scales.GetOrAdd($"{IP}:{Port}", _ => []);

        public bool CheckConnection() => !string.IsNullOrWhiteSpace(IP) && Port > 0;

        public bool EraseData()
        {
            if (!CheckConnection())
                return false;
            lock (Goods)
                Goods.Clear();
            return true;
        }

        /// <summary>
        /// An item replaces the one stored under the same code; each sent item is marked exported.
        /// </summary>
        public void Upload(List<TM_AItem> items)
        {
            var goods = Goods;
            lock (goods)
                foreach (var item in items)
                {
                    goods.RemoveAll(g => g.Code == item.Code);
                    goods.Add(item);
                    item.Exported = true;
                    item.ErrorComment = "";
                }
        }

        public List<TM_AItem> Download()
        {
            lock (Goods)
                return [.. Goods];
        }

        public class TM_AItem
        {
            public string Code { get; set; }
            public string PLU { get; set; }
            public string Name { get; set; }
            public string Prefix { get; set; }
            public string Description { get; set; }
            /// <summary>In hundredths of the currency unit.</summary>
            public int Price { get; set; }
            /// <summary>"1" weighed, "2" by piece.</summary>
            public string Type { get; set; }
            public int LabelN { get; set; }
            public int BarCodeN { get; set; }
            public bool Exported { get; set; }
            public string ErrorComment { get; set; }

            public TM_AItem(string code, string plu, string name, string prefix, string description, int price, string type, int labelN, int barCodeN)
            {
                Code = code;
                PLU = plu;
                Name = name;
                Prefix = prefix;
                Description = description;
                Price = price;
                Type = type;
                LabelN = labelN;
                BarCodeN = barCodeN;
            }
        }
    }
}
