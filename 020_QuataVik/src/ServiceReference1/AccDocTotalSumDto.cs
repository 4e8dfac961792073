namespace ServiceReference1
{
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class AccDocTotalSumDto {
        
        private double totalPriceField;
        
        private double totalExciseField;
        
        private double totalEnvFeeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double TotalPrice {
            get {
                return this.totalPriceField;
            }
            set {
                this.totalPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double TotalExcise {
            get {
                return this.totalExciseField;
            }
            set {
                this.totalExciseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double TotalEnvFee {
            get {
                return this.totalEnvFeeField;
            }
            set {
                this.totalEnvFeeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.taxservice.am/tp3/invoice/definitions")]
    public class InvoiceTotalSumDto {
        
        private long countField;
        
        private double totalPriceWithoutVatField;
        
        private double totalExciseField;
        
        private double totalVatField;
        
        private double totalEnvFeeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double TotalPriceWithoutVat {
            get {
                return this.totalPriceWithoutVatField;
            }
            set {
                this.totalPriceWithoutVatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double TotalExcise {
            get {
                return this.totalExciseField;
            }
            set {
                this.totalExciseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public double TotalVat {
            get {
                return this.totalVatField;
            }
            set {
                this.totalVatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public double TotalEnvFee {
            get {
                return this.totalEnvFeeField;
            }
            set {
                this.totalEnvFeeField = value;
            }
        }
    }
}
