/*
 * An empty control shown while deadlines are being calculated.
 */
using System.Windows.Forms;

namespace Syvetix.TalreVia
{
    public partial class WaitingForDeadlines : UserControl
    {
        public WaitingForDeadlines()
        {
            this.InitializeComponent();
        }
    }
}
