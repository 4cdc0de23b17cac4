/*
 * Pairs a key/value edit control with the group its field belongs to, so an owner can later pick
 * out one group's controls and read their current values.
 */
namespace Syvetix.EFP.Editor.Controls {
    public class AdditionalControlInfo2 {

        public BaseKeyValueControl EditControl;

        public AdditionalInfoType InfoType { get; set; }

        public AdditionalControlInfo2(BaseKeyValueControl editControl, AdditionalInfoType infoType) {
            this.EditControl = editControl;
            this.InfoType = infoType;
        }

        public enum AdditionalInfoType {
            EParameter,
            Company,
            StateCompany,
            LocalCompany
        }

    }

}
