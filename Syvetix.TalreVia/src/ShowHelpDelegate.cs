/*
 * Callback signature taking a form and a help page name.
 */
using System.Windows.Forms;

namespace Syvetix.TalreVia
{
    public delegate void ShowHelpDelegate(Form dockForm, string page);
}
