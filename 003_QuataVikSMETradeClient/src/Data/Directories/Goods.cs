/*
 * Describes the goods directory served through the generic DataProvider base, which is handed the
 * data-set name "Goods", the DataRow shape and the Param type; nothing else is overridden. Each
 * DataRow is one item identified by its integer MTID: GetKey returns it, Matched compares against
 * it, and GetCode/GetName add MTCode and Name. A row may also carry a MaterialCacheRow, and
 * ReferenceValue forwards lookups whose source begins with "MaterialCache" to it.
 */
using QuataVik.SME.Client.Data;
using QuataVik.SME.Common.Models;
using QuataVik.SME.Trade.Common.Models.Caches;

namespace QuataVik.SME.Trade.Client.Data.Directories
{
    /// <summary>
    /// The client from the primary constructor goes straight to the DataProvider base; Name is the
    /// only member this class overrides.
    /// </summary>
    public class Goods(TradeClient client) : DataProvider<Goods.DataRow, Goods.Param>(client)
    {
        public override string Name => "Goods";

        /// <summary>
        /// Identity rests on MTID alone, so two rows with the same MTID but different units or
        /// codes count as the same row for GetKey and Matched.
        /// </summary>
        public class DataRow : ExtendableRow, IRowWithKey, IMatchedUpdateKey
        {
            public string LastModifierName { get; set; } = "";
            public string CreatorName { get; set; } = "";
            
            public int MTID { get; set; }
            public string MTCode { get; set; }
            public string Name { get; set; }
            public string FullName { get; set; }
            public string Type { get; set; }
            public string TypeName { get; set; }
            public string Group { get; set; }
            public string CPACode { get; set; }
            public string GroupCaption { get; set; }
            public string GroupPath { get; set; }
            public string Unit { get; set; }   
            public string UnitBrief { get; set; }    
            public string AltUnit { get; set; }    
            public string AltUnitBrief { get; set; }              
            public string BarCode { get; set; }              
            public string Description { get; set; }              
            public string ExternalCode { get; set; }              
            public string ExpenseMethod { get; set; }              
            public string ExpenseMethodName { get; set; }              
            public bool ShowInPriceList { get; set; }              
            public int MainSupplierId { get; set; }
            public string MainSupplier { get; set; }              
            public string Country { get; set; }            
            public string CountryName { get; set; }            
            public string Producer { get; set; }            
            public string ProducerName { get; set; }            
            public string Property1 { get; set; }            
            public string Property2 { get; set; }            
            public decimal MinQty { get; set; }
            public decimal MaxQty { get; set; }
            public decimal Extra { get; set; }
            public decimal Bonus { get; set; }
            public bool IgnoreBonus { get; set; }
            public decimal Point { get; set; }
            public bool VAT { get; set; }
            public decimal EcoFeeRate { get; set; }
            public bool IsWeight { get; set; }
            public bool CheckMarking { get; set; }
            public string LabelUnit { get; set; }
            public string LabelUnitBrief { get; set; }
            public decimal LabelCoeff { get; set; }
            public decimal Coeff { get; set; }
            public decimal Discount { get; set; }
            public int? PLUCode { get; set; }   
            public string SubstituteItemsGroupCode { get; set; }   
            public string SubstituteItemsGroupCaption { get; set; }   
            public string Body { get; set; }
            /// <summary>
            /// Joins the id and the trimmed unit, e.g. MTID 42 with Unit "PCS " gives "42,PCS", and
            /// a fresh row gives "-1,"; Unit must not be null, since Trim is called on it.
            /// </summary>
            public string ImgStr => MTID.ToString() + "," + Unit.Trim();
            public byte[] Image { get; set; }
            public bool ImageExists { get; set; }
            public DateTime? LastModifyDate { get; set; }
            public DateTime? CreationDate { get; set; }            
            public string CaptionEN { get; set; }
            public string CaptionRU { get; set; }
            public string AdditionalDescr1 { get; set; }
            public string AdditionalDescr2 { get; set; }

            /// <summary>
            /// Optional cached material data; while it is null, ReferenceValue returns null for
            /// every source.
            /// </summary>
            public MaterialCacheRow MaterialRow { get; set; }
            
            /// <summary>
            /// Starts every row from defined values: MTID and MainSupplierId are -1, most strings
            /// are empty rather than null, and Coeff is 1 while the other decimal fields are 0.
            /// Body, LabelUnit and LabelUnitBrief are not set here and stay null, as do Image,
            /// PLUCode, the dates and MaterialRow.
            /// </summary>
            public DataRow()
            {
                MTID = -1;
                MTCode = "";
                Name = "";
                FullName = "";
                Type = "";
                TypeName = "";
                Group = "";
                CPACode = "";
                GroupCaption = "";
                GroupPath = "";
                Unit = "";
                UnitBrief = "";
                AltUnit = "";
                AltUnitBrief = "";
                BarCode = "";
                Description = "";
                ExternalCode= "";
                ExpenseMethod= "";
                ExpenseMethodName = "";
                Country= "";
                CountryName = "";
                Producer = "";
                ProducerName = "";
                Property1 = "";
                Property2= "";
                MinQty = 0;
                MaxQty = 0;
                EcoFeeRate = 0;
                Coeff = 1;
                Discount = 0;
                SubstituteItemsGroupCode = "";
                SubstituteItemsGroupCaption = "";
                LastModifierName = "";
                CreatorName = "";
                CaptionEN = "";
                CaptionRU = "";
                AdditionalDescr1 = "";
                AdditionalDescr2 = "";
                Image = null;
                ImageExists = false;
                MainSupplierId = -1;
                MainSupplier="";
            }
                        
            /// <summary>
            /// Returns MTID boxed as an int, which is the form Matched expects back.
            /// </summary>
            public object GetKey()
            {
                return MTID;
            }

            public string GetCode()
            {
                return MTCode;
            }

            public string GetName()
            {
                return Name;
            }

            /// <summary>
            /// The key must be a boxed int such as GetKey returns; a key of another type makes the
            /// cast throw, and so does a null key.
            /// </summary>
            public bool Matched(object key) => MTID == (int) key;

            /// <summary>
            /// Only a source beginning with "MaterialCache" and a non-null MaterialRow reach the
            /// cache, and the whole source string is passed on unchanged; e.g. "MaterialCacheX"
            /// goes to MaterialRow.GetReferenceValue("MaterialCacheX"), while any other source
            /// yields null.
            /// </summary>
            public override object? ReferenceValue(string name, string source)
            {
                if (source.StartsWith("MaterialCache") && MaterialRow != null)
                {
                    return MaterialRow.GetReferenceValue(source);
                }
                
                return null;
            }
        }

        /// <summary>
        /// Request parameters for this provider; LastModifiedDate is nullable, so it can be left
        /// unset.
        /// </summary>
        public class Param
        {
            public string Group { get; set; }
            public string ItemType { get; set; }
            public string Show { get; set; }
            public string PriceType { get; set; }
            public string MTCode { get; set; }
            public bool ShowExtended { get; set; }
            public bool ShowRems { get; set; }
            
            public DateTime? LastModifiedDate { get; set; }
        }
    }
}
