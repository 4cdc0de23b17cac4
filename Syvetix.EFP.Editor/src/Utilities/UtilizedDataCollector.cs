namespace Syvetix.EFP.Editor.Utilities {
    /// <summary>
    /// The data fields that a spec uses, each with the looping entity (Companies, StateCompanies, EParameters, ...)
    /// whose rows it is read from.
    /// </summary>
    public class UtilizedDataCollector {

        public class UtilizedDataField {
            public LoopingDataEntity ParentDataEntity { get; set; }
            public string FieldName { get; set; }
            /// <summary>The field's type: "System.String", "System.Decimal", ... or an e-parameter's ("money", "date", ...).</summary>
            public string DataType { get; set; }
            public bool IsRequired { get; set; }
            public bool IsTotal { get; set; }
        }

        public class LoopingDataEntity {
            public string Name { get; set; }
        }
    }
}
