namespace Syvetix.EFP.Submissions.C.Twenty16 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:us:gov:treasury:irs:msg:form1094-1095Ctransmitterupstreammessage")]
    [System.Xml.Serialization.XmlRootAttribute("Form109495CTransmittalUpstream", Namespace="urn:us:gov:treasury:irs:msg:form1094-1095Ctransmitterupstreammessage", IsNullable=false)]
    public partial class Form109495CTransmittalUpstreamType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.Generic.List<Form1094CUpstreamDetailType> _form1094CUpstreamDetail;
        
        public Form109495CTransmittalUpstreamType() {
            this._form1094CUpstreamDetail = new System.Collections.Generic.List<Form1094CUpstreamDetailType>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Form1094CUpstreamDetail", Namespace="urn:us:gov:treasury:irs:ext:aca:air:ty16")]
        public System.Collections.Generic.List<Form1094CUpstreamDetailType> Form1094CUpstreamDetail {
            get {
                return this._form1094CUpstreamDetail;
            }
            set {
                if ((object.ReferenceEquals(this._form1094CUpstreamDetail, value) != true)) {
                    this._form1094CUpstreamDetail = value;
                    this.OnPropertyChanged("Form1094CUpstreamDetail");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        public virtual void OnPropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
