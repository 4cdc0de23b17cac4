namespace Syvetix.EFP.Submissions.B.Twenty16
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:us:gov:treasury:irs:ext:aca:air:ty16")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Form1095BUpstreamDetailType : object, System.ComponentModel.INotifyPropertyChanged
    {

        private string _recordId;
        private string _testScenarioId;
        private DigitBooleanType _correctedInd;
        private CorrectedRecordInfoGrpType _correctedRecordInfoGrp;
        private string _taxYr;
        private ResponsibleIndividualGrpType _responsibleIndividualGrp;
        private SponsoringEmployerInfoGrpType _sponsoringEmployerInfoGrp;
        private IssuerInfoGrpType _issuerInfoGrp;
        private System.Collections.Generic.List<EmployerCoveredIndividualType> _coveredIndividualGrp;
        private string _recordType;
        private string _lineNum;
        public Form1095BUpstreamDetailType()
        {
            this._coveredIndividualGrp = new System.Collections.Generic.List<EmployerCoveredIndividualType>();
            this._issuerInfoGrp = new IssuerInfoGrpType();
            this._sponsoringEmployerInfoGrp = new SponsoringEmployerInfoGrpType();
            this._responsibleIndividualGrp = new ResponsibleIndividualGrpType();
            this._correctedRecordInfoGrp = new CorrectedRecordInfoGrpType();
        }

        [System.ComponentModel.DataAnnotations.StringLength(10)]
        [System.ComponentModel.DataAnnotations.RegularExpression("[1-9][0-9]*")]
        public string RecordId
        {
            get
            {
                return this._recordId;
            }
            set
            {
				if(_recordId == value)
					return;

				if(this._recordId != null && this._recordId.Equals(value))
					return;
				var context = new System.ComponentModel.DataAnnotations.ValidationContext(this, serviceProvider: null, items: null){ MemberName = nameof(RecordId) };
				System.ComponentModel.DataAnnotations.Validator.ValidateProperty(value, context);
                this._recordId = value;
                this.OnPropertyChanged("RecordId");
            }
        }

        [System.ComponentModel.DataAnnotations.RegularExpression("([1-9]|[1-9][0-9])C{0,1}-([0-9]|[1-9][0-9])")]
        public string TestScenarioId
        {
            get
            {
                return this._testScenarioId;
            }
            set
            {
				if(_testScenarioId == value)
					return;

				if(this._testScenarioId != null && this._testScenarioId.Equals(value))
					return;
				var context = new System.ComponentModel.DataAnnotations.ValidationContext(this, serviceProvider: null, items: null){ MemberName = nameof(TestScenarioId) };
				System.ComponentModel.DataAnnotations.Validator.ValidateProperty(value, context);
                this._testScenarioId = value;
                this.OnPropertyChanged("TestScenarioId");
            }
        }

        public DigitBooleanType CorrectedInd
        {
            get
            {
                return this._correctedInd;
            }
            set
            {
				if(_correctedInd.Equals(value))
					return;

                this._correctedInd = value;
                this.OnPropertyChanged("CorrectedInd");
            }
        }

        public CorrectedRecordInfoGrpType CorrectedRecordInfoGrp
        {
            get
            {
                return this._correctedRecordInfoGrp;
            }
            set
            {
				if((object)_correctedRecordInfoGrp == (object)value)
					return;

				if(this._correctedRecordInfoGrp != null && this._correctedRecordInfoGrp.Equals(value))
					return;
                this._correctedRecordInfoGrp = value;
                this.OnPropertyChanged("CorrectedRecordInfoGrp");
            }
        }

        [System.ComponentModel.DataAnnotations.RegularExpression("[1-9][0-9]{3}")]
        public string TaxYr
        {
            get
            {
                return this._taxYr;
            }
            set
            {
				if(_taxYr == value)
					return;

				if(this._taxYr != null && this._taxYr.Equals(value))
					return;
				var context = new System.ComponentModel.DataAnnotations.ValidationContext(this, serviceProvider: null, items: null){ MemberName = nameof(TaxYr) };
				System.ComponentModel.DataAnnotations.Validator.ValidateProperty(value, context);
                this._taxYr = value;
                this.OnPropertyChanged("TaxYr");
            }
        }

        public ResponsibleIndividualGrpType ResponsibleIndividualGrp
        {
            get
            {
                return this._responsibleIndividualGrp;
            }
            set
            {
				if((object)_responsibleIndividualGrp == (object)value)
					return;

				if(this._responsibleIndividualGrp != null && this._responsibleIndividualGrp.Equals(value))
					return;
                this._responsibleIndividualGrp = value;
                this.OnPropertyChanged("ResponsibleIndividualGrp");
            }
        }

        public SponsoringEmployerInfoGrpType SponsoringEmployerInfoGrp
        {
            get
            {
                return this._sponsoringEmployerInfoGrp;
            }
            set
            {
				if((object)_sponsoringEmployerInfoGrp == (object)value)
					return;

				if(this._sponsoringEmployerInfoGrp != null && this._sponsoringEmployerInfoGrp.Equals(value))
					return;
                this._sponsoringEmployerInfoGrp = value;
                this.OnPropertyChanged("SponsoringEmployerInfoGrp");
            }
        }

        public IssuerInfoGrpType IssuerInfoGrp
        {
            get
            {
                return this._issuerInfoGrp;
            }
            set
            {
				if((object)_issuerInfoGrp == (object)value)
					return;

				if(this._issuerInfoGrp != null && this._issuerInfoGrp.Equals(value))
					return;
                this._issuerInfoGrp = value;
                this.OnPropertyChanged("IssuerInfoGrp");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CoveredIndividualGrp")]
        public System.Collections.Generic.List<EmployerCoveredIndividualType> CoveredIndividualGrp
        {
            get
            {
                return this._coveredIndividualGrp;
            }
            set
            {
				if((object)_coveredIndividualGrp == (object)value)
					return;

				if(this._coveredIndividualGrp != null && this._coveredIndividualGrp.Equals(value))
					return;
                this._coveredIndividualGrp = value;
                this.OnPropertyChanged("CoveredIndividualGrp");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string recordType
        {
            get
            {
                return this._recordType;
            }
            set
            {
				if(_recordType == value)
					return;

				if(this._recordType != null && this._recordType.Equals(value))
					return;
                this._recordType = value;
                this.OnPropertyChanged("recordType");
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string lineNum
        {
            get
            {
                return this._lineNum;
            }
            set
            {
				if(_lineNum == value)
					return;

				if(this._lineNum != null && this._lineNum.Equals(value))
					return;
                this._lineNum = value;
                this.OnPropertyChanged("lineNum");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public virtual void OnPropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null))
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
