using System.Collections.Generic;
using System.Windows.Forms;
using Syvetix.EFP.Editor.Forms;

namespace Syvetix.EFP.Editor.Controls {
    /// <summary>
    /// A part of a filing's edit form: it says whether it edits any of the fields a spec uses, lays out their
    /// controls for one company (and state and local code) and counts the entries that are not valid.
    /// </summary>
    public class BasePTSEditControl : UserControl {

        public string CompanyID { get; private set; }
        public string State { get; private set; }
        public string LocalCode { get; private set; }

        /// <summary>Where the control goes among the form's edit controls, the lowest first.</summary>
        public virtual decimal AddOrder {
            get { return 0; }
        }

        public virtual void Init(List<Utilities.UtilizedDataCollector.UtilizedDataField> utilizedData, IDataProvider dataProvider, string companyID, string state, string localCode, string atlasType, PTSEditForm parentEditForm) {
            this.CompanyID = companyID;
            this.State = state;
            this.LocalCode = localCode;
        }

        public virtual bool SupportsData(List<Utilities.UtilizedDataCollector.UtilizedDataField> utilizedData) {
            return false;
        }

        public virtual int GetCurrentErrors() {
            return 0;
        }
    }
}
