namespace Syvetix.EFP.Submissions.B.Twenty16
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:us:gov:treasury:irs:ext:aca:air:ty16")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ResponsibleIndividualGrpType : object, System.ComponentModel.INotifyPropertyChanged
    {

        private OtherCompletePersonNameType _responsibleIndividualName;
        private string _personNameControlTxt;
        private TINRequestTypeCodeType _tINRequestTypeCd;
        private string _sSN;
        private string _birthDt;
        private BusinessAddressGrpType _mailingAddressGrp;
        private string _policyOriginCd;

        public ResponsibleIndividualGrpType()
        {
            this._mailingAddressGrp = new BusinessAddressGrpType();
            this._responsibleIndividualName = new OtherCompletePersonNameType();
        }

        public OtherCompletePersonNameType ResponsibleIndividualName
        {
            get
            {
                return this._responsibleIndividualName;
            }
            set
            {
				if((object)_responsibleIndividualName == (object)value)
					return;

				if(this._responsibleIndividualName != null && this._responsibleIndividualName.Equals(value))
					return;
                this._responsibleIndividualName = value;
                this.OnPropertyChanged("ResponsibleIndividualName");
            }
        }

        [System.ComponentModel.DataAnnotations.StringLength(4)]
        [System.ComponentModel.DataAnnotations.RegularExpression("[A-Z][A-Z\\- ]{0,3}")]
        public string PersonNameControlTxt
        {
            get
            {
                return this._personNameControlTxt;
            }
            set
            {
				if(_personNameControlTxt == value)
					return;

				if(this._personNameControlTxt != null && this._personNameControlTxt.Equals(value))
					return;
				var context = new System.ComponentModel.DataAnnotations.ValidationContext(this, serviceProvider: null, items: null){ MemberName = nameof(PersonNameControlTxt) };
				System.ComponentModel.DataAnnotations.Validator.ValidateProperty(value, context);
                this._personNameControlTxt = value;
                this.OnPropertyChanged("PersonNameControlTxt");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:us:gov:treasury:irs:common")]
        public TINRequestTypeCodeType TINRequestTypeCd
        {
            get
            {
                return this._tINRequestTypeCd;
            }
            set
            {
				if(_tINRequestTypeCd.Equals(value))
					return;

                this._tINRequestTypeCd = value;
                this.OnPropertyChanged("TINRequestTypeCd");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:us:gov:treasury:irs:common")]
        [System.ComponentModel.DataAnnotations.RegularExpression("[0-9]{9}")]
        public string SSN
        {
            get
            {
                return this._sSN;
            }
            set
            {
				if(_sSN == value)
					return;

				if(this._sSN != null && this._sSN.Equals(value))
					return;
				var context = new System.ComponentModel.DataAnnotations.ValidationContext(this, serviceProvider: null, items: null){ MemberName = nameof(SSN) };
				System.ComponentModel.DataAnnotations.Validator.ValidateProperty(value, context);
                this._sSN = value;
                this.OnPropertyChanged("SSN");
            }
        }

        [System.ComponentModel.DataAnnotations.RegularExpression("[1-9][0-9]{3}\\-(0[1-9]|1[012])\\-(0[1-9]|[12][0-9]|3[01])")]
        public string BirthDt
        {
            get
            {
                return this._birthDt;
            }
            set
            {
				if(_birthDt == value)
					return;

				if(this._birthDt != null && this._birthDt.Equals(value))
					return;
				var context = new System.ComponentModel.DataAnnotations.ValidationContext(this, serviceProvider: null, items: null){ MemberName = nameof(BirthDt) };
				System.ComponentModel.DataAnnotations.Validator.ValidateProperty(value, context);
                this._birthDt = value;
                this.OnPropertyChanged("BirthDt");
            }
        }

        public BusinessAddressGrpType MailingAddressGrp
        {
            get
            {
                return this._mailingAddressGrp;
            }
            set
            {
				if((object)_mailingAddressGrp == (object)value)
					return;

				if(this._mailingAddressGrp != null && this._mailingAddressGrp.Equals(value))
					return;
                this._mailingAddressGrp = value;
                this.OnPropertyChanged("MailingAddressGrp");
            }
        }

        [System.ComponentModel.DataAnnotations.StringLength(1)]
        [System.ComponentModel.DataAnnotations.RegularExpression("[A-Fa-f]")]
        public string PolicyOriginCd
        {
            get
            {
                return this._policyOriginCd;
            }
            set
            {
				if(_policyOriginCd == value)
					return;

				if(this._policyOriginCd != null && this._policyOriginCd.Equals(value))
					return;
				var context = new System.ComponentModel.DataAnnotations.ValidationContext(this, serviceProvider: null, items: null){ MemberName = nameof(PolicyOriginCd) };
				System.ComponentModel.DataAnnotations.Validator.ValidateProperty(value, context);
                this._policyOriginCd = value;
                this.OnPropertyChanged("PolicyOriginCd");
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
