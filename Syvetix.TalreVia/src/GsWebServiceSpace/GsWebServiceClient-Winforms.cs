namespace Syvetix.TalreVia.GsWebServiceSpace {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18033")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public class ServiceFormRegistrationInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string formtaxtypeField;
        
        private int maxempsField;
        
        private int parentcompidField;
        
        private string theiridField;
        
        private string bDSCodeField;
        
        private int formregistrationidField;

        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string formtaxtype {
            get {
                return this.formtaxtypeField;
            }
            set {
                this.formtaxtypeField = value;
                this.RaisePropertyChanged("formtaxtype");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int maxemps {
            get {
                return this.maxempsField;
            }
            set {
                this.maxempsField = value;
                this.RaisePropertyChanged("maxemps");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int parentcompid {
            get {
                return this.parentcompidField;
            }
            set {
                this.parentcompidField = value;
                this.RaisePropertyChanged("parentcompid");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string theirid {
            get {
                return this.theiridField;
            }
            set {
                this.theiridField = value;
                this.RaisePropertyChanged("theirid");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string BDSCode {
            get {
                return this.bDSCodeField;
            }
            set {
                this.bDSCodeField = value;
                this.RaisePropertyChanged("BDSCode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int formregistrationid {
            get {
                return this.formregistrationidField;
            }
            set {
                this.formregistrationidField = value;
                this.RaisePropertyChanged("formregistrationid");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler ancestor;
                do {
                    ancestor = handler;
                    System.ComponentModel.PropertyChangedEventHandler combine = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(ancestor, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, combine, ancestor);
                }
                while ((handler != ancestor));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler ancestor;
                do {
                    ancestor = handler;
                    System.ComponentModel.PropertyChangedEventHandler removed = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(ancestor, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, removed, ancestor);
                }
                while ((handler != ancestor));
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18033")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public class ServiceAccountingPackageInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int idField;
        
        private string vendorField;
        
        private string nameField;
        
        private string versionField;

        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Vendor {
            get {
                return this.vendorField;
            }
            set {
                this.vendorField = value;
                this.RaisePropertyChanged("Vendor");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
                this.RaisePropertyChanged("Version");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler ancestor;
                do {
                    ancestor = handler;
                    System.ComponentModel.PropertyChangedEventHandler combine = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(ancestor, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, combine, ancestor);
                }
                while ((handler != ancestor));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler ancestor;
                do {
                    ancestor = handler;
                    System.ComponentModel.PropertyChangedEventHandler removed = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(ancestor, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, removed, ancestor);
                }
                while ((handler != ancestor));
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18033")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public class ServiceRegistrationInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ServiceAccountingPackageInfo accountingPackageField;
        
        private System.DateTime purchaseDateField;
        
        private System.DateTime lastRenewalDateField;
        
        private string gSPackageField;
        
        private string companyNameField;
        
        private string dealerNameField;
        
        private System.DateTime serverdateField;
        
        private string registrationKeyField;
        
        private string theirIDField;
        
        private int parentCompanyIDField;
        
        private bool allowEPayField;

        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ServiceAccountingPackageInfo AccountingPackage {
            get {
                return this.accountingPackageField;
            }
            set {
                this.accountingPackageField = value;
                this.RaisePropertyChanged("AccountingPackage");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime PurchaseDate {
            get {
                return this.purchaseDateField;
            }
            set {
                this.purchaseDateField = value;
                this.RaisePropertyChanged("PurchaseDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime LastRenewalDate {
            get {
                return this.lastRenewalDateField;
            }
            set {
                this.lastRenewalDateField = value;
                this.RaisePropertyChanged("LastRenewalDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string GSPackage {
            get {
                return this.gSPackageField;
            }
            set {
                this.gSPackageField = value;
                this.RaisePropertyChanged("GSPackage");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
                this.RaisePropertyChanged("CompanyName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string DealerName {
            get {
                return this.dealerNameField;
            }
            set {
                this.dealerNameField = value;
                this.RaisePropertyChanged("DealerName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime serverdate {
            get {
                return this.serverdateField;
            }
            set {
                this.serverdateField = value;
                this.RaisePropertyChanged("serverdate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string RegistrationKey {
            get {
                return this.registrationKeyField;
            }
            set {
                this.registrationKeyField = value;
                this.RaisePropertyChanged("RegistrationKey");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string theirID {
            get {
                return this.theirIDField;
            }
            set {
                this.theirIDField = value;
                this.RaisePropertyChanged("theirID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int ParentCompanyID {
            get {
                return this.parentCompanyIDField;
            }
            set {
                this.parentCompanyIDField = value;
                this.RaisePropertyChanged("ParentCompanyID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public bool AllowEPay {
            get {
                return this.allowEPayField;
            }
            set {
                this.allowEPayField = value;
                this.RaisePropertyChanged("AllowEPay");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler ancestor;
                do {
                    ancestor = handler;
                    System.ComponentModel.PropertyChangedEventHandler combine = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(ancestor, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, combine, ancestor);
                }
                while ((handler != ancestor));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler ancestor;
                do {
                    ancestor = handler;
                    System.ComponentModel.PropertyChangedEventHandler removed = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(ancestor, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, removed, ancestor);
                }
                while ((handler != ancestor));
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18033")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public class VendorBox : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string nameField;
        
        private bool requiredField;
        
        private string[] altNamesField;
        
        private string defaultValueField;
        
        private string defaultColumnField;
        
        private string missingMsgField;
        
        private string typeField;
        
        private int lengthField;
        
        private bool markField;
        
        private object valField;

        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool Required {
            get {
                return this.requiredField;
            }
            set {
                this.requiredField = value;
                this.RaisePropertyChanged("Required");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public string[] AltNames {
            get {
                return this.altNamesField;
            }
            set {
                this.altNamesField = value;
                this.RaisePropertyChanged("AltNames");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string DefaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
                this.RaisePropertyChanged("DefaultValue");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string DefaultColumn {
            get {
                return this.defaultColumnField;
            }
            set {
                this.defaultColumnField = value;
                this.RaisePropertyChanged("DefaultColumn");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string MissingMsg {
            get {
                return this.missingMsgField;
            }
            set {
                this.missingMsgField = value;
                this.RaisePropertyChanged("MissingMsg");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
                this.RaisePropertyChanged("Type");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
                this.RaisePropertyChanged("Length");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool Mark {
            get {
                return this.markField;
            }
            set {
                this.markField = value;
                this.RaisePropertyChanged("Mark");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public object Val {
            get {
                return this.valField;
            }
            set {
                this.valField = value;
                this.RaisePropertyChanged("Val");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler ancestor;
                do {
                    ancestor = handler;
                    System.ComponentModel.PropertyChangedEventHandler combine = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(ancestor, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, combine, ancestor);
                }
                while ((handler != ancestor));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler ancestor;
                do {
                    ancestor = handler;
                    System.ComponentModel.PropertyChangedEventHandler removed = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(ancestor, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, removed, ancestor);
                }
                while ((handler != ancestor));
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18033")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public class VendorBoxMin : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string typeField;
        
        private string boxField;
        
        private decimal amountField;
        
        private int yearField;

        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
                this.RaisePropertyChanged("Type");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Box {
            get {
                return this.boxField;
            }
            set {
                this.boxField = value;
                this.RaisePropertyChanged("Box");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
                this.RaisePropertyChanged("Amount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int Year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
                this.RaisePropertyChanged("Year");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler ancestor;
                do {
                    ancestor = handler;
                    System.ComponentModel.PropertyChangedEventHandler combine = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(ancestor, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, combine, ancestor);
                }
                while ((handler != ancestor));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler ancestor;
                do {
                    ancestor = handler;
                    System.ComponentModel.PropertyChangedEventHandler removed = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(ancestor, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, removed, ancestor);
                }
                while ((handler != ancestor));
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18033")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public class Ten99Box : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string typeField;
        
        private string codeField;
        
        private string boxField;

        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
                this.RaisePropertyChanged("Type");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged("Code");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Box {
            get {
                return this.boxField;
            }
            set {
                this.boxField = value;
                this.RaisePropertyChanged("Box");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler ancestor;
                do {
                    ancestor = handler;
                    System.ComponentModel.PropertyChangedEventHandler combine = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(ancestor, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, combine, ancestor);
                }
                while ((handler != ancestor));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler ancestor;
                do {
                    ancestor = handler;
                    System.ComponentModel.PropertyChangedEventHandler removed = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(ancestor, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, removed, ancestor);
                }
                while ((handler != ancestor));
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18033")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public class SqlUpdate : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int updateIDField;
        
        private System.DateTime updateDateField;
        
        private string updateNameField;
        
        private string updateDescField;
        
        private string productField;
        
        private string checkSqlField;
        
        private int checkValueField;
        
        private string updateSqlField;

        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int UpdateID {
            get {
                return this.updateIDField;
            }
            set {
                this.updateIDField = value;
                this.RaisePropertyChanged("UpdateID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime UpdateDate {
            get {
                return this.updateDateField;
            }
            set {
                this.updateDateField = value;
                this.RaisePropertyChanged("UpdateDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UpdateName {
            get {
                return this.updateNameField;
            }
            set {
                this.updateNameField = value;
                this.RaisePropertyChanged("UpdateName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string UpdateDesc {
            get {
                return this.updateDescField;
            }
            set {
                this.updateDescField = value;
                this.RaisePropertyChanged("UpdateDesc");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
                this.RaisePropertyChanged("Product");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string CheckSql {
            get {
                return this.checkSqlField;
            }
            set {
                this.checkSqlField = value;
                this.RaisePropertyChanged("CheckSql");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int CheckValue {
            get {
                return this.checkValueField;
            }
            set {
                this.checkValueField = value;
                this.RaisePropertyChanged("CheckValue");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string UpdateSql {
            get {
                return this.updateSqlField;
            }
            set {
                this.updateSqlField = value;
                this.RaisePropertyChanged("UpdateSql");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler ancestor;
                do {
                    ancestor = handler;
                    System.ComponentModel.PropertyChangedEventHandler combine = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(ancestor, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, combine, ancestor);
                }
                while ((handler != ancestor));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler ancestor;
                do {
                    ancestor = handler;
                    System.ComponentModel.PropertyChangedEventHandler removed = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(ancestor, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, removed, ancestor);
                }
                while ((handler != ancestor));
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18033")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public class SpecField : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string jurisdictionField;
        
        private string magMediaTypeField;
        
        private int lengthField;
        
        private string fieldNameField;
        
        private string descriptionField;

        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Jurisdiction {
            get {
                return this.jurisdictionField;
            }
            set {
                this.jurisdictionField = value;
                this.RaisePropertyChanged("Jurisdiction");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string MagMediaType {
            get {
                return this.magMediaTypeField;
            }
            set {
                this.magMediaTypeField = value;
                this.RaisePropertyChanged("MagMediaType");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
                this.RaisePropertyChanged("Length");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string FieldName {
            get {
                return this.fieldNameField;
            }
            set {
                this.fieldNameField = value;
                this.RaisePropertyChanged("FieldName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler ancestor;
                do {
                    ancestor = handler;
                    System.ComponentModel.PropertyChangedEventHandler combine = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(ancestor, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, combine, ancestor);
                }
                while ((handler != ancestor));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler ancestor;
                do {
                    ancestor = handler;
                    System.ComponentModel.PropertyChangedEventHandler removed = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(ancestor, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, removed, ancestor);
                }
                while ((handler != ancestor));
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18033")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.services.example/webservices/gsservice/")]
    public class TransFormInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string transnameField;
        
        private byte[] specbytesField;

        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedEvent;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string transname {
            get {
                return this.transnameField;
            }
            set {
                this.transnameField = value;
                this.RaisePropertyChanged("transname");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=1)]
        public byte[] specbytes {
            get {
                return this.specbytesField;
            }
            set {
                this.specbytesField = value;
                this.RaisePropertyChanged("specbytes");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler ancestor;
                do {
                    ancestor = handler;
                    System.ComponentModel.PropertyChangedEventHandler combine = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(ancestor, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, combine, ancestor);
                }
                while ((handler != ancestor));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChangedEvent;
                System.ComponentModel.PropertyChangedEventHandler ancestor;
                do {
                    ancestor = handler;
                    System.ComponentModel.PropertyChangedEventHandler removed = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(ancestor, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.PropertyChangedEvent, removed, ancestor);
                }
                while ((handler != ancestor));
            }
        }

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedEvent;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
