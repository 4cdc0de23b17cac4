/*
 * Builds a panel of editors for extra company-level fields and hands the edited values back
 * grouped by where each field came from. Init sorts the utilized data fields into four groups
 * (company, state company, local company and e-parameter) and sizes the column layout. It then
 * calls the four Add methods, which read current values from the data provider and create one
 * typed control per field through AddControl. Each tracked control sits in EditControls under its
 * field name with its group, and the public getters read the current values back out per group.
 * Init must run before any getter, because it creates the dictionaries they read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Syvetix.EFP.Editor.Forms;
using TenNinetyFiveCAcknowledgementData.DatasetOrganization;
using System.Windows.Forms;

namespace Syvetix.EFP.Editor.Controls {
    public partial class CompanyAdditionalInfoEditor : BasePTSEditControl {

        /// <summary>
        /// Field names that belong to state-company rows. SupportsStateCompanyInfo accepts only
        /// these, and SupportsCompanyInfo rejects them, so such a field never lands in both groups.
        /// </summary>
        private static List<String> StateCompanyData = new List<string>() { "StateW2ID", "DisabilityPlanTypeCode", "PrivateDisabilityPlanNumber", "FamilyLeaveInsurancePlanNumber", "StateSutaID", 
                                                                            "SutaWageBase", "SutaTaxRate", "EmploymentTrainingRate", "SeasonalCode", "DefaultSeasonalIndicator", 
                                                                            "AreaCode", "RemitterNumber", "ProviderID", "DocControlNumber", "IndustryCode", "DisabilityTaxRate", "MultiUnitNumber" };

        /// <summary>
        /// Local-company counterpart of StateCompanyData, used the same way by
        /// SupportsLocalCompanyInfo and SupportsCompanyInfo.
        /// </summary>
        private static List<String> LocalCompanyData = new List<String>() { "LocalW2ID", "CombinedReportingJurisdiction" };

        /// <summary>
        /// Fields named here still get a control, stay in EditControls, are returned by the getters
        /// and are counted by GetCurrentErrors. AddControl keeps them off the panel, and Init
        /// leaves them out of the row count.
        /// </summary>
        private List<string> NonEditableColumns = new List<string>() { "CreationDate", "ReportingDate","CorrectedSubmissionID" };

        /// <summary>
        /// Maps each e-parameter name to the DataType string found for it in the provider's
        /// EParameters, so the EParameters getter can write the same type back.
        /// </summary>
        private Dictionary<string, string> EParameterDataTypeMapping;
        /// <summary>
        /// Tracks created controls by field name together with their group; only the first control
        /// for a given name is kept.
        /// </summary>
        private Dictionary<string, AdditionalControlInfo2> EditControls;

        /// <summary>
        /// Number of controls per column. Init sets it and flowLayoutPanel1_ControlAdded reads it
        /// to decide where a column ends.
        /// </summary>
        private int totalRows;

        public CompanyAdditionalInfoEditor() {
            InitializeComponent();
        }
        public override decimal AddOrder {
            get { return 4; }
        }

        public override void Init(List<Utilities.UtilizedDataCollector.UtilizedDataField> utilizedData, IDataProvider dataProvider, string companyID, string state, string localCode, string atlasType, PTSEditForm parentEditForm) {
            base.Init(utilizedData, dataProvider, companyID, state, localCode, atlasType, parentEditForm);

            // Both dictionaries and the panel are reset so a repeated Init starts from scratch;
            // the clear also removes the designer's placeholder text control.
            EParameterDataTypeMapping = new Dictionary<string, string>();
            EditControls = new Dictionary<string, AdditionalControlInfo2>();

            flowLayoutPanel1.Controls.Clear();

            // When a state is given and the data uses any StateCompanies field, a StateW2ID field
            // is appended to the caller's list if it is missing, so the state ID gets a control.
            // The new entry has only its name and parent set.
            if (!string.IsNullOrEmpty(state))
            {
                if (utilizedData.Any(c => c.ParentDataEntity.Name == "StateCompanies"))
                {
                    if (utilizedData.FirstOrDefault(s => s.FieldName == "StateW2ID" && s.ParentDataEntity.Name =="StateCompanies") == null)
                    {
                        Utilities.UtilizedDataCollector.UtilizedDataField stateW2IDNew = new Utilities.UtilizedDataCollector.UtilizedDataField();
                        stateW2IDNew.ParentDataEntity = new Utilities.UtilizedDataCollector.LoopingDataEntity
                        {
                            Name = "StateCompanies"
                        };
                        stateW2IDNew.FieldName = "StateW2ID";
                        utilizedData.Add(stateW2IDNew);
                    }                   
                }
            }
            // Same for LocalW2ID when a local code is given, except that it is added even when no
            // LocalCompanies field is in use.
            if (!string.IsNullOrEmpty(localCode))
            {
                if (utilizedData.FirstOrDefault(s => s.FieldName == "LocalW2ID" && s.ParentDataEntity.Name == "LocalCompanies") == null)
                {
                    Utilities.UtilizedDataCollector.UtilizedDataField localW2IDNew = new Utilities.UtilizedDataCollector.UtilizedDataField();
                    localW2IDNew.ParentDataEntity = new Utilities.UtilizedDataCollector.LoopingDataEntity
                    {
                        Name = "LocalCompanies"
                    };
                    localW2IDNew.FieldName = "LocalW2ID";
                    utilizedData.Add(localW2IDNew);
                }                
            }

            // The four Supports filters are disjoint, so each field lands in at most one list.
            // E-parameter types are translated here to the System type names that AddControl
            // understands.
            List<FieldNameAndDataType> companyInfo = utilizedData.Where(d => SupportsCompanyInfo(d)).Select(u => new FieldNameAndDataType(u.FieldName, u.DataType, u.IsRequired)).ToList();
            List<FieldNameAndDataType> stateCompanyInfo = utilizedData.Where(d => SupportsStateCompanyInfo(d)).Select(u => new FieldNameAndDataType(u.FieldName, u.DataType, u.IsRequired)).ToList();
            List<FieldNameAndDataType> localCompanyInfo = utilizedData.Where(d => SupportsLocalCompanyInfo(d)).Select(u => new FieldNameAndDataType(u.FieldName, u.DataType, u.IsRequired)).ToList();
            List<FieldNameAndDataType> eparameterInfo = utilizedData.Where(d => SupportsEParameterInfo(d)).Select(u => new FieldNameAndDataType(u.FieldName, GetSystemDataTypeFromEParameterDataType(u.DataType), u.IsRequired)).ToList();

            // Counts the visible fields across all groups. The count comes from the field lists,
            // not from the controls later added, so it differs when no matching company row
            // exists, when StateSutaID is skipped or when an extra State control is added.
            int cnt = 0;
            cnt += companyInfo.Count(c => !NonEditableColumns.Contains(c.FieldName));
            cnt += stateCompanyInfo.Count(c => !NonEditableColumns.Contains(c.FieldName));
            cnt += localCompanyInfo.Count(c => !NonEditableColumns.Contains(c.FieldName));
            cnt += eparameterInfo.Count(c => !NonEditableColumns.Contains(c.FieldName));


            int maxColumns = 2;

            // Rows per column for two columns, which is cnt/2 rounded up: 5 fields give (5-1)/2+1
            // = 3. With no fields, -1/2 truncates to 0 and the result is 1, so the modulo in
            // flowLayoutPanel1_ControlAdded never divides by zero. This must be set before the Add
            // calls, because each control added to the panel raises ControlAdded, which reads it.
            this.totalRows = (cnt - 1) / maxColumns + 1;

            // Groups are added in this order, which is also the order in which their controls fill
            // the columns.
            AddCompanyControls(utilizedData, dataProvider, companyInfo);
            AddStateCompanyControls(utilizedData, dataProvider, stateCompanyInfo);
            AddLocalCompanyControls(utilizedData, dataProvider, localCompanyInfo);
            AddEParameterControls(utilizedData, dataProvider, eparameterInfo);
        }

        /// <summary>
        /// Creates one control per e-parameter field, starting from the type's default and taking
        /// the Value of the provider entry whose Name matches. If several entries share a name, the
        /// last one wins for both value and recorded DataType. With no match, the field keeps its
        /// default and gets no mapping entry.
        /// </summary>
        private void AddEParameterControls(List<Utilities.UtilizedDataCollector.UtilizedDataField> utilizedData, IDataProvider dataProvider, List<FieldNameAndDataType> eparameterInfo) {
            foreach (FieldNameAndDataType fieldNameAndDataType in eparameterInfo) {
                object value = GetDefaultValue(fieldNameAndDataType.DataType);
                foreach (Dictionary<string, object> eparam in dataProvider.EParameters) {
                    if (!eparam.ContainsKey("Name") || ((string)eparam["Name"] != fieldNameAndDataType.FieldName)) {
                        continue;
                    }
                    if (eparam.ContainsKey("Value")) {
                        value = eparam["Value"];
                    }
                    // Recorded as "string" first, then overwritten when the entry carries its own
                    // DataType.
                    this.EParameterDataTypeMapping[fieldNameAndDataType.FieldName] = "string";
                    if (eparam.ContainsKey("DataType")) {
                        this.EParameterDataTypeMapping[fieldNameAndDataType.FieldName] = (string)eparam["DataType"];
                    }
                }
                // The control type comes from the field's translated DataType, not from the
                // provider entry's DataType.
                AddControl(fieldNameAndDataType.FieldName, value, fieldNameAndDataType.DataType, AdditionalControlInfo2.AdditionalInfoType.EParameter, fieldNameAndDataType.Required);
            }
        }

        /// <summary>
        /// Walks the provider's companies once, gathering override values while looking for the
        /// company with this editor's CompanyID. Overrides come only from companies reached so far
        /// in the loop, so a submitter or designated-entity company listed after the matching one
        /// does not affect it.
        /// </summary>
        private void AddCompanyControls(List<Utilities.UtilizedDataCollector.UtilizedDataField> utilizedData, IDataProvider dataProvider, List<FieldNameAndDataType> companyInfo) {
            // some fields can only get values from the header company so we need to handle them differently
            Dictionary<string, object> overrideValues = new Dictionary<string,object>();

            foreach (Dictionary<string, object> company in dataProvider.Companies)
            {
                // From the submitter company, ReportingDate and CreationDate are taken as
                // overrides, and only if those fields are in companyInfo. They replace the
                // matching company's own values.
                if (DictionaryExtensions.GetBoolean(company, "IsSubmitter"))
                {                    
                    foreach (FieldNameAndDataType fieldNameAndDataType in companyInfo)
                    {
                        if (fieldNameAndDataType.FieldName == "ReportingDate")
                        {
                            overrideValues.Add(fieldNameAndDataType.FieldName, company[fieldNameAndDataType.FieldName]);
                        }
                        if (fieldNameAndDataType.FieldName == "CreationDate")
                        {
                            overrideValues.Add(fieldNameAndDataType.FieldName, company[fieldNameAndDataType.FieldName]);
                        }
                    }
                }
                // The first company with a non-empty DesignatedEntityEIN sets
                // DesignatedEntityIndicator to true; the ContainsKey check keeps later companies
                // from adding the key a second time.
                if (company.ContainsKey("DesignatedEntityEIN") && company["DesignatedEntityEIN"].ToString().Length > 0 && !overrideValues.ContainsKey("DesignatedEntityIndicator"))
                {
                    overrideValues.Add("DesignatedEntityIndicator", true);                    
                }

                // Other companies only contribute overrides. Controls are built just for the
                // matching company, and once per matching row if the ID repeats.
                if (DictionaryExtensions.GetString(company, "CompanyID") != CompanyID) {
                    continue;
                }
                foreach (FieldNameAndDataType fieldNameAndDataType in companyInfo) {
                    object value = GetDefaultValue(fieldNameAndDataType.DataType);

                    // Priority is override first, then the company's own value, else the type
                    // default from GetDefaultValue.
                    if (overrideValues.ContainsKey(fieldNameAndDataType.FieldName))
                    {
                        value = overrideValues[fieldNameAndDataType.FieldName];
                    }
                    else if (company.ContainsKey(fieldNameAndDataType.FieldName))
                    {                        
                        value = company[fieldNameAndDataType.FieldName];
                    }
                    AddControl(fieldNameAndDataType.FieldName, value, fieldNameAndDataType.DataType, AdditionalControlInfo2.AdditionalInfoType.Company, fieldNameAndDataType.Required);
                }
            }
        }

        private void AddStateCompanyControls(List<Utilities.UtilizedDataCollector.UtilizedDataField> utilizedData, IDataProvider dataProvider, List<FieldNameAndDataType> stateCompanyInfo) {
            // Builds state-company controls from the provider's rows for this editor's state, only
            // for the row whose CompanyID matches.
            foreach (Dictionary<string, object> company in dataProvider.CompaniesForState(this.State)) {
                if (DictionaryExtensions.GetString(company, "CompanyID") != CompanyID) {
                    continue;
                }
                foreach (FieldNameAndDataType fieldNameAndDataType in stateCompanyInfo) {
                    object value = GetDefaultValue(fieldNameAndDataType.DataType);
                    if (company.ContainsKey(fieldNameAndDataType.FieldName)) {
                        value = company[fieldNameAndDataType.FieldName];
                    }
                    // When the data involves Vendor1099MISC, StateSutaID is shown only for a WI
                    // row, and other states skip it. For WI an extra State control holding "WI" is
                    // added, using StateSutaID's data type and required flag. Because that control
                    // is in the StateCompany group, its current value replaces the State entry
                    // that CompanyStateInfo writes first.
                    if (utilizedData.Any(c => c.ParentDataEntity.Name == "Vendor1099MISC") && fieldNameAndDataType.FieldName == "StateSutaID" && company.ContainsKey("State") && company["State"].ToString() != "WI")
                    {
                        continue;
                    }
                    else if(utilizedData.Any(c => c.ParentDataEntity.Name == "Vendor1099MISC") && fieldNameAndDataType.FieldName == "StateSutaID" && company.ContainsKey("State") && company["State"].ToString() == "WI")
                    {
                        AddControl(fieldNameAndDataType.FieldName, value, fieldNameAndDataType.DataType, AdditionalControlInfo2.AdditionalInfoType.StateCompany, fieldNameAndDataType.Required);
                        AddControl("State", "WI", fieldNameAndDataType.DataType, AdditionalControlInfo2.AdditionalInfoType.StateCompany, fieldNameAndDataType.Required);
                    }
                    else
                    {
                        AddControl(fieldNameAndDataType.FieldName, value, fieldNameAndDataType.DataType, AdditionalControlInfo2.AdditionalInfoType.StateCompany, fieldNameAndDataType.Required);
                    }
                }
            }
        }

        private void AddLocalCompanyControls(List<Utilities.UtilizedDataCollector.UtilizedDataField> utilizedData, IDataProvider dataProvider, List<FieldNameAndDataType> localCompanyInfo) {
            // Same pattern for the local-company rows of this state and local code.
            foreach (Dictionary<string, object> company in dataProvider.CompaniesForLocal(this.State, this.LocalCode)) {
                if (DictionaryExtensions.GetString(company, "CompanyID") != CompanyID) {
                    continue;
                }
                foreach (FieldNameAndDataType fieldNameAndDataType in localCompanyInfo) {
                    object value = GetDefaultValue(fieldNameAndDataType.FieldName);
                    if (company.ContainsKey(fieldNameAndDataType.FieldName)) {
                        value = company[fieldNameAndDataType.FieldName];
                    }
                    AddControl(fieldNameAndDataType.FieldName, value, fieldNameAndDataType.DataType, AdditionalControlInfo2.AdditionalInfoType.LocalCompany, fieldNameAndDataType.Required);
                }
            }
        }

        /// <summary>
        /// Picks the control class from the System type name, and converts the value only if its
        /// runtime type matches exactly; anything else falls back to the type's empty value.
        /// Example: a Decimal field whose stored value is a boxed double 12.5 shows 0, and an Int32
        /// field given the default "" shows 0. Other type names, System.String included, get a text
        /// control showing value.ToString().
        /// </summary>
        private void AddControl(string name, object value, string dataType, AdditionalControlInfo2.AdditionalInfoType infoType, bool required) {
            BaseKeyValueControl editControl = null;
            if (dataType == "System.Boolean") {
                bool boolValue = false;
                if (value is bool) {
                    boolValue = (bool)value;
                }
                editControl = new KeyValueBooleanControl(name, boolValue, dataType, false);
            }
            else if (dataType == "System.DateTime") {
                DateTime dateTimeValue = DateTime.MinValue;
                if (value is DateTime)
                {
                    dateTimeValue = (DateTime)value;
                }
                editControl = new KeyValueDateTimeControl(name, dateTimeValue, dataType, false);
            }
            else if (dataType == "System.Decimal") {
                decimal decimalValue = 0;
                if (value is decimal) {
                    decimalValue = (decimal)value;
                }
                editControl = new KeyValueTextControl(name, decimalValue, dataType, false, required, "{0}");
            }
            else if (dataType == "System.Int32") {
                int intValue = 0;
                if (value is int) {
                    intValue = (int)value;
                }
                editControl = new KeyValueTextControl(name, intValue, dataType, false, required, "{0}");
            }
            else {
                string stringValue = "";
                if (value != null) {
                    stringValue = value.ToString();
                }
                editControl = new KeyValueTextControl(name, stringValue, dataType, false, required, "{0}");
            }
            // Every control is wired to FieldChanged, including hidden non-editable ones and
            // untracked duplicates.
            editControl.ValueChanged += this.editControl_ValueChanged;
            if (!NonEditableColumns.Contains(name))
            {
                this.flowLayoutPanel1.Controls.Add(editControl);
            }

            // A duplicate name is still added to the panel but not tracked, so its edits never
            // reach the getters or the error count.
            if (!EditControls.ContainsKey(name)) {
                this.EditControls.Add(name, new AdditionalControlInfo2(editControl, infoType));
            }
        }

        /// <summary>
        /// Raised with the field name and the old and new values whenever a created control reports
        /// a change.
        /// </summary>
        public delegate void FieldChangedEventHandler(string fieldName, object oldValue, object newValue);

        public event FieldChangedEventHandler FieldChanged;
        private void editControl_ValueChanged(string fieldName, object oldValue, object newValue) {
            // With no subscribers the change is simply dropped.
            if (this.FieldChanged != null) {
                this.FieldChanged(fieldName, oldValue, newValue);
            }
        }

        /// <summary>
        /// Booleans default to false and dates to DateTime.MinValue. Every other type gets an empty
        /// string, which AddControl turns into 0 for Decimal and Int32.
        /// </summary>
        private object GetDefaultValue(string dataType) {
            object value = "";
            if (dataType == "System.Boolean") {
                value = false;
            }
            else if (dataType == "System.DateTime")
            {
                value = DateTime.MinValue;
            }

            return value;
        }

        private FlowLayoutPanel GetPanelToAddTo() {
            return flowLayoutPanel1;
        }

        /// <summary>
        /// Maps e-parameter type names to System names. money and numeric become Decimal, boolean
        /// becomes Boolean and date becomes DateTime; enum, password, string, null and any other
        /// name become String.
        /// </summary>
        private string GetSystemDataTypeFromEParameterDataType(string eparameterDataType) {
            if (eparameterDataType != null) {
                switch (eparameterDataType) {
                    case "enum":
                    case "password":
                    case "string":
                        break;
                    case "money":
                    case "numeric":
                        return "System.Decimal";
                    case "boolean":
                        return "System.Boolean";
                    case "date":
                        return "System.DateTime";
                }
            }
            return "System.String";
        }

        /// <summary>
        /// Builds a fresh dictionary on each read: CompanyID first, then each Company-group
        /// control's current key and value. Values are set through the indexer, so a control keyed
        /// CompanyID would replace the editor's ID.
        /// </summary>
        public Dictionary<string, object> CompanyAdditionalInfo {
            get {
                Dictionary<string, object> info = new Dictionary<string, object>();
                info.Add("CompanyID", this.CompanyID);
                foreach (BaseKeyValueControl editControl in this.EditControls.Values.Where(v => v.InfoType == AdditionalControlInfo2.AdditionalInfoType.Company).Select(v => v.EditControl)) {
                    KeyValuePair<string, object> data = editControl.GetCurrentValue();
                    info[data.Key] = data.Value;
                }
                return info;
            }
        }

        /// <summary>
        /// Searches every tracked control, whatever its group, by the key its current value
        /// reports. It returns the first match's value, or null when nothing matches.
        /// </summary>
        public object GetValue(string fieldName)
        {
            return EditControls.Values.Where(v => v.EditControl.GetCurrentValue().Key == fieldName).Select(c => c.EditControl.GetCurrentValue().Value).FirstOrDefault();
        }

        /// <summary>
        /// Null or empty arguments match anything; a non-empty companyID or state that differs from
        /// this editor's gives null. Example: CompanyStateInfo(null, "WI") on an editor whose State
        /// is not "WI" returns null.
        /// </summary>
        public Dictionary<string, object> CompanyStateInfo(string companyID, string state) {
            if (!string.IsNullOrEmpty(companyID) && this.CompanyID != companyID) {
                return null;
            }
            if (!string.IsNullOrEmpty(state) && this.State != state) {
                return null;
            }

            Dictionary<string, object> info = new Dictionary<string, object>();
            info.Add("CompanyID", this.CompanyID);
            info.Add("State", this.State);
            foreach (BaseKeyValueControl editControl in this.EditControls.Values.Where(v => v.InfoType == AdditionalControlInfo2.AdditionalInfoType.StateCompany).Select(v => v.EditControl)) {
                KeyValuePair<string, object> data = editControl.GetCurrentValue();
                info[data.Key] = data.Value;
            }
            return info;
        }

        /// <summary>
        /// Same matching rules as CompanyStateInfo, with localCode as a third filter. The result
        /// starts with CompanyID, State and LocalCode, followed by the LocalCompany controls'
        /// values.
        /// </summary>
        public Dictionary<string, object> CompanyLocalInfo(string companyID, string state, string localCode) {
            if (!string.IsNullOrEmpty(companyID) && this.CompanyID != companyID) {
                return null;
            }
            if (!string.IsNullOrEmpty(state) && this.State != state) {
                return null;
            }
            if (!string.IsNullOrEmpty(localCode) && this.LocalCode != localCode) {
                return null;
            }

            Dictionary<string, object> info = new Dictionary<string, object>();
            info.Add("CompanyID", this.CompanyID);
            info.Add("State", this.State);
            info.Add("LocalCode", this.LocalCode);
            foreach (BaseKeyValueControl editControl in this.EditControls.Values.Where(v => v.InfoType == AdditionalControlInfo2.AdditionalInfoType.LocalCompany).Select(v => v.EditControl)) {
                KeyValuePair<string, object> data = editControl.GetCurrentValue();
                info[data.Key] = data.Value;
            }
            return info;
        }

        /// <summary>
        /// Lazily yields one Name/Value/DataType dictionary per EParameter control, reading values
        /// when the result is enumerated rather than when the property is read. A null value is
        /// sent as an empty string, and DataType is the one recorded from the provider, or
        /// "string".
        /// </summary>
        public IEnumerable<Dictionary<string, object>> EParameters {
            get {
                foreach (BaseKeyValueControl editControl in this.EditControls.Values.Where(v => v.InfoType == AdditionalControlInfo2.AdditionalInfoType.EParameter).Select(v => v.EditControl)) {
                    KeyValuePair<string, object> data = editControl.GetCurrentValue();
                    yield return new Dictionary<string, object>() { { "Name", data.Key }, { "Value", data.Value != null ? data.Value : "" }, { "DataType", EParameterDataTypeMapping.ContainsKey(data.Key) ? EParameterDataTypeMapping[data.Key] : "string" } };
                }
            }
        }

        /// <summary>
        /// ParentDataEntity.Name only needs to contain Companies, so StateCompanies and
        /// LocalCompanies fields also pass unless they are in the state or local lists. Totals and
        /// fields claimed by the other listed editors are excluded. Example: a StateCompanies field
        /// missing from StateCompanyData and from the other editors' lists ends up in the company
        /// group.
        /// </summary>
        private bool SupportsCompanyInfo(Utilities.UtilizedDataCollector.UtilizedDataField dataField) {
            if (dataField.ParentDataEntity.Name.Contains("Companies") 
                && !dataField.IsTotal 
                && !CompanyInfoEditor.SupportedData.Contains(dataField.FieldName) 
                && !ContactInfoEditor.SupportedData.Contains(dataField.FieldName) 
                && !DesignatedEntityInfoEditor.SupportedData.Contains(dataField.FieldName)
                && !CompanyALEMemberInfoEditor.SupportedData.Contains(dataField.FieldName)
                && !CompanyOtherALEMemberInfoEditor.SupportedData.Contains(dataField.FieldName)
                && !VendorInfoEditor.SupportedData.Contains(dataField.FieldName) 
                && !StateCompanyData.Contains(dataField.FieldName) 
                && !LocalCompanyData.Contains(dataField.FieldName)) {
                return true;
            }
            return false;
        }

        private bool SupportsStateCompanyInfo(Utilities.UtilizedDataCollector.UtilizedDataField dataField) {
            if (dataField.ParentDataEntity.Name == "StateCompanies" && StateCompanyData.Contains(dataField.FieldName)) {
                return true;
            }
            return false;
        }

        private bool SupportsLocalCompanyInfo(Utilities.UtilizedDataCollector.UtilizedDataField dataField) {
            if (dataField.ParentDataEntity.Name == "LocalCompanies" && LocalCompanyData.Contains(dataField.FieldName)) {
                return true;
            }
            return false;
        }

        private bool SupportsEParameterInfo(Utilities.UtilizedDataCollector.UtilizedDataField dataField) {
            if (dataField.ParentDataEntity.Name == "EParameters") {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true as soon as any field falls into any of the four groups; an empty list gives
        /// false.
        /// </summary>
        public override bool SupportsData(List<Utilities.UtilizedDataCollector.UtilizedDataField> utilizedData) {
            foreach (Utilities.UtilizedDataCollector.UtilizedDataField dataField in utilizedData) {
                if (SupportsCompanyInfo(dataField) || SupportsStateCompanyInfo(dataField) || SupportsLocalCompanyInfo(dataField) || SupportsEParameterInfo(dataField)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts tracked controls whose IsValid is false, hidden non-editable ones included.
        /// </summary>
        public override int GetCurrentErrors() {
            int errors = 0;
            foreach (BaseKeyValueControl editControl in this.EditControls.Values.Select(s => s.EditControl)) {
                if (!editControl.IsValid) {
                    errors++;
                }
            }
            return errors;
        }

        /// <summary>
        /// The panel flows top-down, so a flow break after every totalRows-th control starts the
        /// next column; Count already includes the new control. Example with totalRows 3: controls
        /// 3 and 6 get breaks, and controls 4 onward are widened by 6 pixels.
        /// </summary>
        private void flowLayoutPanel1_ControlAdded(object sender, ControlEventArgs e)
        {
            if (this.flowLayoutPanel1.Controls.Count > this.totalRows)
            {
                e.Control.Size = new System.Drawing.Size(e.Control.Size.Width + 6, e.Control.Size.Height);
            }
            if ((this.flowLayoutPanel1.Controls.Count % this.totalRows) == 0)
            {
                this.flowLayoutPanel1.SetFlowBreak(e.Control, true);
            }
            else
            {
                this.flowLayoutPanel1.SetFlowBreak(e.Control, false);
            }
        }        
    }
}
