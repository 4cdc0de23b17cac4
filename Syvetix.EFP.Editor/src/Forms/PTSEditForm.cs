using System.Windows.Forms;

namespace Syvetix.EFP.Editor.Forms {
    /// <summary>
    /// The window that holds a filing's edit controls; each control is told its form when it is initialised.
    /// </summary>
    public class PTSEditForm : Form {
    }
}
