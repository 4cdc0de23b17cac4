namespace Syvetix.TalreVia.GsWebServiceSpace {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18033")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")]
    public class GarTableDesc : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string tableNameField;

        private string tableDescriptionField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TableName {
            get {
                return this.tableNameField;
            }
            set {
                this.tableNameField = value;
                this.RaisePropertyChanged("TableName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string TableDescription {
            get {
                return this.tableDescriptionField;
            }
            set {
                this.tableDescriptionField = value;
                this.RaisePropertyChanged("TableDescription");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18033")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")]
    public class SDUInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string stateField;

        private string sDUNameField;

        private string eINField;

        private string fIPSCodeField;

        private string transitNumberField;

        private string bankAccountNumberField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
                this.RaisePropertyChanged("State");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string SDUName {
            get {
                return this.sDUNameField;
            }
            set {
                this.sDUNameField = value;
                this.RaisePropertyChanged("SDUName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string EIN {
            get {
                return this.eINField;
            }
            set {
                this.eINField = value;
                this.RaisePropertyChanged("EIN");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string FIPSCode {
            get {
                return this.fIPSCodeField;
            }
            set {
                this.fIPSCodeField = value;
                this.RaisePropertyChanged("FIPSCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string TransitNumber {
            get {
                return this.transitNumberField;
            }
            set {
                this.transitNumberField = value;
                this.RaisePropertyChanged("TransitNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string BankAccountNumber {
            get {
                return this.bankAccountNumberField;
            }
            set {
                this.bankAccountNumberField = value;
                this.RaisePropertyChanged("BankAccountNumber");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18033")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")]
    public class WSGarnishmentsGarnData : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int idField;

        private string stateField;

        private GarnishmentType typeField;

        private string caseNumberField;

        private bool medicalSupportField;

        private bool lesserOfField;

        private decimal maxPercentField;

        private decimal maxPercentAddtlInArrearsField;

        private decimal maxPercentHeadOfHouseholdField;

        private int maxTimesMinimumWageField;

        private decimal maxPerMonthField;

        private Frequency frequencyField;

        private decimal flatExemptionField;

        private decimal singleExemptionField;

        private decimal headOfHouseholdExemptionField;

        private decimal dependentExemptionField;

        private bool retirementExemptField;

        private bool childSupportExemptField;

        private bool unionDuesExemptField;

        private bool isHeadOfHouseholdField;

        private int dependentsField;

        private decimal toArrearsField;

        private decimal inArrearsField;

        private bool chargeMaxFeesField;

        private bool feeLesserOfField;

        private decimal feeAmountField;

        private decimal feePercentField;

        private decimal feeSetupAmountField;

        private decimal maxFeeField;

        private decimal maxFeePercentField;

        private decimal maxFeeSetupField;

        private decimal maxFeePerMonthField;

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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
                this.RaisePropertyChanged("state");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public GarnishmentType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
                this.RaisePropertyChanged("type");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string caseNumber {
            get {
                return this.caseNumberField;
            }
            set {
                this.caseNumberField = value;
                this.RaisePropertyChanged("caseNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool medicalSupport {
            get {
                return this.medicalSupportField;
            }
            set {
                this.medicalSupportField = value;
                this.RaisePropertyChanged("medicalSupport");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool lesserOf {
            get {
                return this.lesserOfField;
            }
            set {
                this.lesserOfField = value;
                this.RaisePropertyChanged("lesserOf");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal maxPercent {
            get {
                return this.maxPercentField;
            }
            set {
                this.maxPercentField = value;
                this.RaisePropertyChanged("maxPercent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public decimal maxPercentAddtlInArrears {
            get {
                return this.maxPercentAddtlInArrearsField;
            }
            set {
                this.maxPercentAddtlInArrearsField = value;
                this.RaisePropertyChanged("maxPercentAddtlInArrears");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public decimal maxPercentHeadOfHousehold {
            get {
                return this.maxPercentHeadOfHouseholdField;
            }
            set {
                this.maxPercentHeadOfHouseholdField = value;
                this.RaisePropertyChanged("maxPercentHeadOfHousehold");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int maxTimesMinimumWage {
            get {
                return this.maxTimesMinimumWageField;
            }
            set {
                this.maxTimesMinimumWageField = value;
                this.RaisePropertyChanged("maxTimesMinimumWage");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public decimal maxPerMonth {
            get {
                return this.maxPerMonthField;
            }
            set {
                this.maxPerMonthField = value;
                this.RaisePropertyChanged("maxPerMonth");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public Frequency frequency {
            get {
                return this.frequencyField;
            }
            set {
                this.frequencyField = value;
                this.RaisePropertyChanged("frequency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public decimal flatExemption {
            get {
                return this.flatExemptionField;
            }
            set {
                this.flatExemptionField = value;
                this.RaisePropertyChanged("flatExemption");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public decimal singleExemption {
            get {
                return this.singleExemptionField;
            }
            set {
                this.singleExemptionField = value;
                this.RaisePropertyChanged("singleExemption");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public decimal headOfHouseholdExemption {
            get {
                return this.headOfHouseholdExemptionField;
            }
            set {
                this.headOfHouseholdExemptionField = value;
                this.RaisePropertyChanged("headOfHouseholdExemption");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public decimal dependentExemption {
            get {
                return this.dependentExemptionField;
            }
            set {
                this.dependentExemptionField = value;
                this.RaisePropertyChanged("dependentExemption");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public bool retirementExempt {
            get {
                return this.retirementExemptField;
            }
            set {
                this.retirementExemptField = value;
                this.RaisePropertyChanged("retirementExempt");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public bool childSupportExempt {
            get {
                return this.childSupportExemptField;
            }
            set {
                this.childSupportExemptField = value;
                this.RaisePropertyChanged("childSupportExempt");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public bool unionDuesExempt {
            get {
                return this.unionDuesExemptField;
            }
            set {
                this.unionDuesExemptField = value;
                this.RaisePropertyChanged("unionDuesExempt");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public bool isHeadOfHousehold {
            get {
                return this.isHeadOfHouseholdField;
            }
            set {
                this.isHeadOfHouseholdField = value;
                this.RaisePropertyChanged("isHeadOfHousehold");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public int dependents {
            get {
                return this.dependentsField;
            }
            set {
                this.dependentsField = value;
                this.RaisePropertyChanged("dependents");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public decimal toArrears {
            get {
                return this.toArrearsField;
            }
            set {
                this.toArrearsField = value;
                this.RaisePropertyChanged("toArrears");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public decimal inArrears {
            get {
                return this.inArrearsField;
            }
            set {
                this.inArrearsField = value;
                this.RaisePropertyChanged("inArrears");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public bool chargeMaxFees {
            get {
                return this.chargeMaxFeesField;
            }
            set {
                this.chargeMaxFeesField = value;
                this.RaisePropertyChanged("chargeMaxFees");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public bool feeLesserOf {
            get {
                return this.feeLesserOfField;
            }
            set {
                this.feeLesserOfField = value;
                this.RaisePropertyChanged("feeLesserOf");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public decimal feeAmount {
            get {
                return this.feeAmountField;
            }
            set {
                this.feeAmountField = value;
                this.RaisePropertyChanged("feeAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public decimal feePercent {
            get {
                return this.feePercentField;
            }
            set {
                this.feePercentField = value;
                this.RaisePropertyChanged("feePercent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public decimal feeSetupAmount {
            get {
                return this.feeSetupAmountField;
            }
            set {
                this.feeSetupAmountField = value;
                this.RaisePropertyChanged("feeSetupAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public decimal maxFee {
            get {
                return this.maxFeeField;
            }
            set {
                this.maxFeeField = value;
                this.RaisePropertyChanged("maxFee");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public decimal maxFeePercent {
            get {
                return this.maxFeePercentField;
            }
            set {
                this.maxFeePercentField = value;
                this.RaisePropertyChanged("maxFeePercent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public decimal maxFeeSetup {
            get {
                return this.maxFeeSetupField;
            }
            set {
                this.maxFeeSetupField = value;
                this.RaisePropertyChanged("maxFeeSetup");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public decimal maxFeePerMonth {
            get {
                return this.maxFeePerMonthField;
            }
            set {
                this.maxFeePerMonthField = value;
                this.RaisePropertyChanged("maxFeePerMonth");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18033")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")]
    public class GarnishmentFeeRules2 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool lesserOfField;

        private decimal maxFeeField;

        private decimal maxPercentField;

        private decimal maxFeeSetupField;

        private decimal maxFeePerMonthField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool LesserOf {
            get {
                return this.lesserOfField;
            }
            set {
                this.lesserOfField = value;
                this.RaisePropertyChanged("LesserOf");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal MaxFee {
            get {
                return this.maxFeeField;
            }
            set {
                this.maxFeeField = value;
                this.RaisePropertyChanged("MaxFee");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal MaxPercent {
            get {
                return this.maxPercentField;
            }
            set {
                this.maxPercentField = value;
                this.RaisePropertyChanged("MaxPercent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal MaxFeeSetup {
            get {
                return this.maxFeeSetupField;
            }
            set {
                this.maxFeeSetupField = value;
                this.RaisePropertyChanged("MaxFeeSetup");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal MaxFeePerMonth {
            get {
                return this.maxFeePerMonthField;
            }
            set {
                this.maxFeePerMonthField = value;
                this.RaisePropertyChanged("MaxFeePerMonth");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18033")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.syvetix.com/webservices/gsservice/")]
    public class GarnishmentFeeRules : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool lesserOfField;

        private decimal maxFeeField;

        private decimal maxPercentField;

        private decimal maxFeeSetupField;

        private int maxFeePerMonthField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool LesserOf {
            get {
                return this.lesserOfField;
            }
            set {
                this.lesserOfField = value;
                this.RaisePropertyChanged("LesserOf");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal MaxFee {
            get {
                return this.maxFeeField;
            }
            set {
                this.maxFeeField = value;
                this.RaisePropertyChanged("MaxFee");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal MaxPercent {
            get {
                return this.maxPercentField;
            }
            set {
                this.maxPercentField = value;
                this.RaisePropertyChanged("MaxPercent");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal MaxFeeSetup {
            get {
                return this.maxFeeSetupField;
            }
            set {
                this.maxFeeSetupField = value;
                this.RaisePropertyChanged("MaxFeeSetup");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int MaxFeePerMonth {
            get {
                return this.maxFeePerMonthField;
            }
            set {
                this.maxFeePerMonthField = value;
                this.RaisePropertyChanged("MaxFeePerMonth");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

}
