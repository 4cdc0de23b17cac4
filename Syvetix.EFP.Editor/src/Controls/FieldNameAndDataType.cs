namespace Syvetix.EFP.Editor.Controls {
    /// <summary>A field an editor shows: its name, its type ("System.String", "System.Decimal", ...) and whether it must be filled.</summary>
    public class FieldNameAndDataType {

        public string FieldName { get; private set; }
        public string DataType { get; private set; }
        public bool Required { get; private set; }

        public FieldNameAndDataType(string fieldName, string dataType, bool required) {
            this.FieldName = fieldName;
            this.DataType = dataType;
            this.Required = required;
        }
    }
}
