namespace Syvetix.EFP.Submissions.B.Twenty16
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:us:gov:treasury:irs:ext:aca:air:ty16")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CorrectedRecordInfoGrpType : object, System.ComponentModel.INotifyPropertyChanged
    {

        private string _correctedUniqueRecordId;
        private OtherCompletePersonNameType _correctedRecordPayeeName;
        private string _correctedRecordPayeeTIN;

        public CorrectedRecordInfoGrpType()
        {
            this._correctedRecordPayeeName = new OtherCompletePersonNameType();
        }

        [System.ComponentModel.DataAnnotations.RegularExpression("[^\\s].[^\\s]{1,80}\\|[1-9]{1}[0-9]{0,15}\\|[1-9]{1}[0-9]{0,15}")]
        public string CorrectedUniqueRecordId
        {
            get
            {
                return this._correctedUniqueRecordId;
            }
            set
            {
				if(_correctedUniqueRecordId == value)
					return;

				if(this._correctedUniqueRecordId != null && this._correctedUniqueRecordId.Equals(value))
					return;
				var context = new System.ComponentModel.DataAnnotations.ValidationContext(this, serviceProvider: null, items: null){ MemberName = nameof(CorrectedUniqueRecordId) };
				System.ComponentModel.DataAnnotations.Validator.ValidateProperty(value, context);
                this._correctedUniqueRecordId = value;
                this.OnPropertyChanged("CorrectedUniqueRecordId");
            }
        }

        public OtherCompletePersonNameType CorrectedRecordPayeeName
        {
            get
            {
                return this._correctedRecordPayeeName;
            }
            set
            {
				if((object)_correctedRecordPayeeName == (object)value)
					return;

				if(this._correctedRecordPayeeName != null && this._correctedRecordPayeeName.Equals(value))
					return;
                this._correctedRecordPayeeName = value;
                this.OnPropertyChanged("CorrectedRecordPayeeName");
            }
        }

        [System.ComponentModel.DataAnnotations.RegularExpression("[0-9]{9}")]
        public string CorrectedRecordPayeeTIN
        {
            get
            {
                return this._correctedRecordPayeeTIN;
            }
            set
            {
				if(_correctedRecordPayeeTIN == value)
					return;

				if(this._correctedRecordPayeeTIN != null && this._correctedRecordPayeeTIN.Equals(value))
					return;
				var context = new System.ComponentModel.DataAnnotations.ValidationContext(this, serviceProvider: null, items: null){ MemberName = nameof(CorrectedRecordPayeeTIN) };
				System.ComponentModel.DataAnnotations.Validator.ValidateProperty(value, context);
                this._correctedRecordPayeeTIN = value;
                this.OnPropertyChanged("CorrectedRecordPayeeTIN");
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
