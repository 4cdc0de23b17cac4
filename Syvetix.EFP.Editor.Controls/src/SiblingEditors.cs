/*
 * Each class holds one public static list of the data column names its editor edits, so the lists
 * can be read without an instance: company identity and address columns, contact columns,
 * designated-entity columns, monthly ALE member columns, other-ALE-member columns and vendor
 * columns.
 */
using System.Collections.Generic;

namespace Syvetix.EFP.Editor.Controls {
    // The other company editors of the edit form. CompanyAdditionalInfoEditor leaves the fields they edit to them.

    public class CompanyInfoEditor {
        /// <summary>
        /// The list is a mutable static field shared by every reader, so adding or removing a name
        /// changes the set for every user for the rest of the process.
        /// </summary>
        public static List<string> SupportedData = new List<string>() { "CompanyID", "CompanyName", "EIN", "State", "cAddress1", "cAddress2", "cCity", "cState", "cZip" };
    }

    public class ContactInfoEditor {
        public static List<string> SupportedData = new List<string>() { "ContactName", "ContactFirstName", "ContactLastName", "ContactTitle", "ContactPhone", "ContactEmail" };
    }

    public class DesignatedEntityInfoEditor {
        public static List<string> SupportedData = new List<string>() { "DesignatedEntityName", "DesignatedEntityEIN", "DesignatedEntityAddress1", "DesignatedEntityCity", "DesignatedEntityState", "DesignatedEntityZip" };
    }

    public class CompanyALEMemberInfoEditor {
        public static List<string> SupportedData = new List<string>() { "FullTimeEmployeeCountMonth", "TotalEmployeeCountMonth", "MinimumEssentialCoverageOffer", "AggregatedGroupIndicator" };
    }

    public class CompanyOtherALEMemberInfoEditor {
        public static List<string> SupportedData = new List<string>() { "OtherALEMemberName", "OtherALEMemberEIN" };
    }

    public class VendorInfoEditor {
        public static List<string> SupportedData = new List<string>() { "VendorID", "VendorName", "VendorName2", "TIN", "TINType", "vAddress1", "vCity", "vState", "vZip" };
    }
}
