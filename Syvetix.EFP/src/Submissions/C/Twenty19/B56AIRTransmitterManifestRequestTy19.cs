using Syvetix.EFP.Submissions.C.Twenty19;
using System;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Syvetix.EFP.Submissions.C.Twenty19 {
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:us:gov:treasury:irs:ext:aca:air:ty19")]
    public class BusinessNameType {
        
        private string _businessNameLine1Txt;
        
        private string _businessNameLine2Txt;
        
        private static System.Xml.Serialization.XmlSerializer serializer;
        
        public string BusinessNameLine1Txt {
            get {
                return _businessNameLine1Txt;
            }
            set {
                _businessNameLine1Txt = value;
            }
        }
        
        public string BusinessNameLine2Txt {
            get {
                return _businessNameLine2Txt;
            }
            set {
                _businessNameLine2Txt = value;
            }
        }
        
        private static global::System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(BusinessNameType));
                }
                return serializer;
            }
        }
        
        public virtual string Serialize() {
            System.IO.StreamReader _sr = null;
            System.IO.MemoryStream _stream = null;
            try {
                _stream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "	";
                System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(_stream, settings);
                Serializer.Serialize(writer, this);
                _stream.Seek(0, System.IO.SeekOrigin.Begin);
                _sr = new System.IO.StreamReader(_stream);
                return _sr.ReadToEnd();
            }
            finally {
                if ((_sr != null)) {
                    _sr.Dispose();
                }
                if ((_stream != null)) {
                    _stream.Dispose();
                }
            }
        }
        
        public static bool Deserialize(string input, out BusinessNameType obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool Deserialize(string input, out BusinessNameType obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static BusinessNameType Deserialize(string input) {
            System.IO.StringReader _tr = null;
            try {
                _tr = new System.IO.StringReader(input);
                return ((BusinessNameType)(Serializer.Deserialize(System.Xml.XmlReader.Create(_tr))));
            }
            finally {
                if ((_tr != null)) {
                    _tr.Dispose();
                }
            }
        }
        
        public static BusinessNameType Deserialize(System.IO.Stream s) {
            return ((BusinessNameType)(Serializer.Deserialize(s)));
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
            System.IO.StreamWriter sw = null;
            try {
                string _text = Serialize();
                System.IO.FileInfo info = new System.IO.FileInfo(fileName);
                sw = info.CreateText();
                sw.WriteLine(_text);
                sw.Close();
            }
            finally {
                if ((sw != null)) {
                    sw.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out BusinessNameType obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out BusinessNameType obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static BusinessNameType LoadFromFile(string fileName) {
            System.IO.FileStream _fileStream = null;
            System.IO.StreamReader _sr = null;
            try {
                _fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                _sr = new System.IO.StreamReader(_fileStream);
                string _text = _sr.ReadToEnd();
                _sr.Close();
                _fileStream.Close();
                return Deserialize(_text);
            }
            finally {
                if ((_fileStream != null)) {
                    _fileStream.Dispose();
                }
                if ((_sr != null)) {
                    _sr.Dispose();
                }
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:us:gov:treasury:irs:ext:aca:air:ty19")]
    public class MonthIndGrpType {
        
        private DigitBooleanType _januaryInd;
        
        private DigitBooleanType _februaryInd;
        
        private DigitBooleanType _marchInd;
        
        private DigitBooleanType _aprilInd;
        
        private DigitBooleanType _mayInd;
        
        private DigitBooleanType _juneInd;
        
        private DigitBooleanType _julyInd;
        
        private DigitBooleanType _augustInd;
        
        private DigitBooleanType _septemberInd;
        
        private DigitBooleanType _octoberInd;
        
        private DigitBooleanType _novemberInd;
        
        private DigitBooleanType _decemberInd;
        
        private static System.Xml.Serialization.XmlSerializer serializer;
        
        public DigitBooleanType JanuaryInd {
            get {
                return _januaryInd;
            }
            set {
                _januaryInd = value;
            }
        }
        
        public DigitBooleanType FebruaryInd {
            get {
                return _februaryInd;
            }
            set {
                _februaryInd = value;
            }
        }
        
        public DigitBooleanType MarchInd {
            get {
                return _marchInd;
            }
            set {
                _marchInd = value;
            }
        }
        
        public DigitBooleanType AprilInd {
            get {
                return _aprilInd;
            }
            set {
                _aprilInd = value;
            }
        }
        
        public DigitBooleanType MayInd {
            get {
                return _mayInd;
            }
            set {
                _mayInd = value;
            }
        }
        
        public DigitBooleanType JuneInd {
            get {
                return _juneInd;
            }
            set {
                _juneInd = value;
            }
        }
        
        public DigitBooleanType JulyInd {
            get {
                return _julyInd;
            }
            set {
                _julyInd = value;
            }
        }
        
        public DigitBooleanType AugustInd {
            get {
                return _augustInd;
            }
            set {
                _augustInd = value;
            }
        }
        
        public DigitBooleanType SeptemberInd {
            get {
                return _septemberInd;
            }
            set {
                _septemberInd = value;
            }
        }
        
        public DigitBooleanType OctoberInd {
            get {
                return _octoberInd;
            }
            set {
                _octoberInd = value;
            }
        }
        
        public DigitBooleanType NovemberInd {
            get {
                return _novemberInd;
            }
            set {
                _novemberInd = value;
            }
        }
        
        public DigitBooleanType DecemberInd {
            get {
                return _decemberInd;
            }
            set {
                _decemberInd = value;
            }
        }
        
        private static global::System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(MonthIndGrpType));
                }
                return serializer;
            }
        }
        
        public virtual string Serialize() {
            System.IO.StreamReader _sr = null;
            System.IO.MemoryStream _stream = null;
            try {
                _stream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "	";
                System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(_stream, settings);
                Serializer.Serialize(writer, this);
                _stream.Seek(0, System.IO.SeekOrigin.Begin);
                _sr = new System.IO.StreamReader(_stream);
                return _sr.ReadToEnd();
            }
            finally {
                if ((_sr != null)) {
                    _sr.Dispose();
                }
                if ((_stream != null)) {
                    _stream.Dispose();
                }
            }
        }
        
        public static bool Deserialize(string input, out MonthIndGrpType obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool Deserialize(string input, out MonthIndGrpType obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static MonthIndGrpType Deserialize(string input) {
            System.IO.StringReader _tr = null;
            try {
                _tr = new System.IO.StringReader(input);
                return ((MonthIndGrpType)(Serializer.Deserialize(System.Xml.XmlReader.Create(_tr))));
            }
            finally {
                if ((_tr != null)) {
                    _tr.Dispose();
                }
            }
        }
        
        public static MonthIndGrpType Deserialize(System.IO.Stream s) {
            return ((MonthIndGrpType)(Serializer.Deserialize(s)));
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
            System.IO.StreamWriter sw = null;
            try {
                string _text = Serialize();
                System.IO.FileInfo info = new System.IO.FileInfo(fileName);
                sw = info.CreateText();
                sw.WriteLine(_text);
                sw.Close();
            }
            finally {
                if ((sw != null)) {
                    sw.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out MonthIndGrpType obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out MonthIndGrpType obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static MonthIndGrpType LoadFromFile(string fileName) {
            System.IO.FileStream _fileStream = null;
            System.IO.StreamReader _sr = null;
            try {
                _fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                _sr = new System.IO.StreamReader(_fileStream);
                string _text = _sr.ReadToEnd();
                _sr.Close();
                _fileStream.Close();
                return Deserialize(_text);
            }
            finally {
                if ((_fileStream != null)) {
                    _fileStream.Dispose();
                }
                if ((_sr != null)) {
                    _sr.Dispose();
                }
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:us:gov:treasury:irs:ext:aca:air:ty19")]
    public class EmployerCoveredIndividualType {
        
        private OtherCompletePersonNameType _coveredIndividualName;
        
        private string _personNameControlTxt;
        
        private TINRequestTypeCodeType _tINRequestTypeCd;
        
        private object _item;
        
        private object _item1;
        
        private static System.Xml.Serialization.XmlSerializer serializer;
        
        public EmployerCoveredIndividualType() {
            this._coveredIndividualName = new OtherCompletePersonNameType();
        }
        
        public OtherCompletePersonNameType CoveredIndividualName {
            get {
                return this._coveredIndividualName;
            }
            set {
                this._coveredIndividualName = value;
            }
        }
        
        public string PersonNameControlTxt {
            get {
                return this._personNameControlTxt;
            }
            set {
                this._personNameControlTxt = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="urn:us:gov:treasury:irs:common")]
        public TINRequestTypeCodeType TINRequestTypeCd {
            get {
                return this._tINRequestTypeCd;
            }
            set {
                this._tINRequestTypeCd = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BirthDt", typeof(System.DateTime), DataType="date")]
        [System.Xml.Serialization.XmlElementAttribute("SSN", typeof(string), Namespace="urn:us:gov:treasury:irs:common")]
        public object Item {
            get {
                return this._item;
            }
            set {
                this._item = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CoveredIndividualAnnualInd", typeof(DigitBooleanType))]
        [System.Xml.Serialization.XmlElementAttribute("CoveredIndividualMonthlyIndGrp", typeof(MonthIndGrpType))]
        public object Item1 {
            get {
                return this._item1;
            }
            set {
                this._item1 = value;
            }
        }
        
        private static global::System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(EmployerCoveredIndividualType));
                }
                return serializer;
            }
        }
        
        public virtual string Serialize() {
            System.IO.StreamReader _sr = null;
            System.IO.MemoryStream _stream = null;
            try {
                _stream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "	";
                System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(_stream, settings);
                Serializer.Serialize(writer, this);
                _stream.Seek(0, System.IO.SeekOrigin.Begin);
                _sr = new System.IO.StreamReader(_stream);
                return _sr.ReadToEnd();
            }
            finally {
                if ((_sr != null)) {
                    _sr.Dispose();
                }
                if ((_stream != null)) {
                    _stream.Dispose();
                }
            }
        }
        
        public static bool Deserialize(string input, out EmployerCoveredIndividualType obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool Deserialize(string input, out EmployerCoveredIndividualType obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static EmployerCoveredIndividualType Deserialize(string input) {
            System.IO.StringReader _tr = null;
            try {
                _tr = new System.IO.StringReader(input);
                return ((EmployerCoveredIndividualType)(Serializer.Deserialize(System.Xml.XmlReader.Create(_tr))));
            }
            finally {
                if ((_tr != null)) {
                    _tr.Dispose();
                }
            }
        }
        
        public static EmployerCoveredIndividualType Deserialize(System.IO.Stream s) {
            return ((EmployerCoveredIndividualType)(Serializer.Deserialize(s)));
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
            System.IO.StreamWriter sw = null;
            try {
                string _text = Serialize();
                System.IO.FileInfo info = new System.IO.FileInfo(fileName);
                sw = info.CreateText();
                sw.WriteLine(_text);
                sw.Close();
            }
            finally {
                if ((sw != null)) {
                    sw.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out EmployerCoveredIndividualType obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out EmployerCoveredIndividualType obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static EmployerCoveredIndividualType LoadFromFile(string fileName) {
            System.IO.FileStream _fileStream = null;
            System.IO.StreamReader _sr = null;
            try {
                _fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                _sr = new System.IO.StreamReader(_fileStream);
                string _text = _sr.ReadToEnd();
                _sr.Close();
                _fileStream.Close();
                return Deserialize(_text);
            }
            finally {
                if ((_fileStream != null)) {
                    _fileStream.Dispose();
                }
                if ((_sr != null)) {
                    _sr.Dispose();
                }
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:us:gov:treasury:irs:ext:aca:air:ty19")]
    public class OtherCompletePersonNameType {
        
        private string _personFirstNm;
        
        private string _personMiddleNm;
        
        private string _personLastNm;
        
        private string _suffixNm;
        
        private static System.Xml.Serialization.XmlSerializer serializer;
        
        public string PersonFirstNm {
            get {
                return _personFirstNm;
            }
            set {
                _personFirstNm = value;
            }
        }
        
        public string PersonMiddleNm {
            get {
                return _personMiddleNm;
            }
            set {
                _personMiddleNm = value;
            }
        }
        
        public string PersonLastNm {
            get {
                return _personLastNm;
            }
            set {
                _personLastNm = value;
            }
        }
        
        public string SuffixNm {
            get {
                return _suffixNm;
            }
            set {
                _suffixNm = value;
            }
        }
        
        private static global::System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(OtherCompletePersonNameType));
                }
                return serializer;
            }
        }
        
        public virtual string Serialize() {
            System.IO.StreamReader _sr = null;
            System.IO.MemoryStream _stream = null;
            try {
                _stream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "	";
                System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(_stream, settings);
                Serializer.Serialize(writer, this);
                _stream.Seek(0, System.IO.SeekOrigin.Begin);
                _sr = new System.IO.StreamReader(_stream);
                return _sr.ReadToEnd();
            }
            finally {
                if ((_sr != null)) {
                    _sr.Dispose();
                }
                if ((_stream != null)) {
                    _stream.Dispose();
                }
            }
        }
        
        public static bool Deserialize(string input, out OtherCompletePersonNameType obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool Deserialize(string input, out OtherCompletePersonNameType obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static OtherCompletePersonNameType Deserialize(string input) {
            System.IO.StringReader _tr = null;
            try {
                _tr = new System.IO.StringReader(input);
                return ((OtherCompletePersonNameType)(Serializer.Deserialize(System.Xml.XmlReader.Create(_tr))));
            }
            finally {
                if ((_tr != null)) {
                    _tr.Dispose();
                }
            }
        }
        
        public static OtherCompletePersonNameType Deserialize(System.IO.Stream s) {
            return ((OtherCompletePersonNameType)(Serializer.Deserialize(s)));
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
            System.IO.StreamWriter sw = null;
            try {
                string _text = Serialize();
                System.IO.FileInfo info = new System.IO.FileInfo(fileName);
                sw = info.CreateText();
                sw.WriteLine(_text);
                sw.Close();
            }
            finally {
                if ((sw != null)) {
                    sw.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out OtherCompletePersonNameType obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out OtherCompletePersonNameType obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static OtherCompletePersonNameType LoadFromFile(string fileName) {
            System.IO.FileStream _fileStream = null;
            System.IO.StreamReader _sr = null;
            try {
                _fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                _sr = new System.IO.StreamReader(_fileStream);
                string _text = _sr.ReadToEnd();
                _sr.Close();
                _fileStream.Close();
                return Deserialize(_text);
            }
            finally {
                if ((_fileStream != null)) {
                    _fileStream.Dispose();
                }
                if ((_sr != null)) {
                    _sr.Dispose();
                }
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:us:gov:treasury:irs:ext:aca:air:ty19")]
    public class MonthlySafeHarborCdType {
        
        private SafeHarborCdType _janSafeHarborCd;
        
        private SafeHarborCdType _febSafeHarborCd;
        
        private SafeHarborCdType _marSafeHarborCd;
        
        private SafeHarborCdType _aprSafeHarborCd;
        
        private SafeHarborCdType _maySafeHarborCd;
        
        private SafeHarborCdType _junSafeHarborCd;
        
        private SafeHarborCdType _julSafeHarborCd;
        
        private SafeHarborCdType _augSafeHarborCd;
        
        private SafeHarborCdType _sepSafeHarborCd;
        
        private SafeHarborCdType _octSafeHarborCd;
        
        private SafeHarborCdType _novSafeHarborCd;
        
        private SafeHarborCdType _decSafeHarborCd;
        
        private static System.Xml.Serialization.XmlSerializer serializer;
        
        public SafeHarborCdType JanSafeHarborCd {
            get {
                return _janSafeHarborCd;
            }
            set {
                _janSafeHarborCd = value;
            }
        }
        
        public SafeHarborCdType FebSafeHarborCd {
            get {
                return _febSafeHarborCd;
            }
            set {
                _febSafeHarborCd = value;
            }
        }
        
        public SafeHarborCdType MarSafeHarborCd {
            get {
                return _marSafeHarborCd;
            }
            set {
                _marSafeHarborCd = value;
            }
        }
        
        public SafeHarborCdType AprSafeHarborCd {
            get {
                return _aprSafeHarborCd;
            }
            set {
                _aprSafeHarborCd = value;
            }
        }
        
        public SafeHarborCdType MaySafeHarborCd {
            get {
                return _maySafeHarborCd;
            }
            set {
                _maySafeHarborCd = value;
            }
        }
        
        public SafeHarborCdType JunSafeHarborCd {
            get {
                return _junSafeHarborCd;
            }
            set {
                _junSafeHarborCd = value;
            }
        }
        
        public SafeHarborCdType JulSafeHarborCd {
            get {
                return _julSafeHarborCd;
            }
            set {
                _julSafeHarborCd = value;
            }
        }
        
        public SafeHarborCdType AugSafeHarborCd {
            get {
                return _augSafeHarborCd;
            }
            set {
                _augSafeHarborCd = value;
            }
        }
        
        public SafeHarborCdType SepSafeHarborCd {
            get {
                return _sepSafeHarborCd;
            }
            set {
                _sepSafeHarborCd = value;
            }
        }
        
        public SafeHarborCdType OctSafeHarborCd {
            get {
                return _octSafeHarborCd;
            }
            set {
                _octSafeHarborCd = value;
            }
        }
        
        public SafeHarborCdType NovSafeHarborCd {
            get {
                return _novSafeHarborCd;
            }
            set {
                _novSafeHarborCd = value;
            }
        }
        
        public SafeHarborCdType DecSafeHarborCd {
            get {
                return _decSafeHarborCd;
            }
            set {
                _decSafeHarborCd = value;
            }
        }
        
        private static global::System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((serializer == null)) {
                    serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(MonthlySafeHarborCdType));
                }
                return serializer;
            }
        }
        
        public virtual string Serialize() {
            System.IO.StreamReader _sr = null;
            System.IO.MemoryStream _stream = null;
            try {
                _stream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
                settings.Indent = true;
                settings.IndentChars = "	";
                System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(_stream, settings);
                Serializer.Serialize(writer, this);
                _stream.Seek(0, System.IO.SeekOrigin.Begin);
                _sr = new System.IO.StreamReader(_stream);
                return _sr.ReadToEnd();
            }
            finally {
                if ((_sr != null)) {
                    _sr.Dispose();
                }
                if ((_stream != null)) {
                    _stream.Dispose();
                }
            }
        }
        
        public static bool Deserialize(string input, out MonthlySafeHarborCdType obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool Deserialize(string input, out MonthlySafeHarborCdType obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static MonthlySafeHarborCdType Deserialize(string input) {
            System.IO.StringReader _tr = null;
            try {
                _tr = new System.IO.StringReader(input);
                return ((MonthlySafeHarborCdType)(Serializer.Deserialize(System.Xml.XmlReader.Create(_tr))));
            }
            finally {
                if ((_tr != null)) {
                    _tr.Dispose();
                }
            }
        }
        
        public static MonthlySafeHarborCdType Deserialize(System.IO.Stream s) {
            return ((MonthlySafeHarborCdType)(Serializer.Deserialize(s)));
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
            System.IO.StreamWriter sw = null;
            try {
                string _text = Serialize();
                System.IO.FileInfo info = new System.IO.FileInfo(fileName);
                sw = info.CreateText();
                sw.WriteLine(_text);
                sw.Close();
            }
            finally {
                if ((sw != null)) {
                    sw.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out MonthlySafeHarborCdType obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out MonthlySafeHarborCdType obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static MonthlySafeHarborCdType LoadFromFile(string fileName) {
            System.IO.FileStream _fileStream = null;
            System.IO.StreamReader _sr = null;
            try {
                _fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                _sr = new System.IO.StreamReader(_fileStream);
                string _text = _sr.ReadToEnd();
                _sr.Close();
                _fileStream.Close();
                return Deserialize(_text);
            }
            finally {
                if ((_fileStream != null)) {
                    _fileStream.Dispose();
                }
                if ((_sr != null)) {
                    _sr.Dispose();
                }
            }
        }
    }
}
