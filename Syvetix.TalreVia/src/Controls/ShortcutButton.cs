/*
 * A RoundedFadeControl showing an icon panel and a text label, with its own enter, leave and click
 * events for the whole button. Its handlers go on the control itself and on each direct child.
 * Enter and leave compare the cursor position with the client rectangle, so moving between a child
 * and the button's surface raises nothing. AllowSelection is turned off, so the base class never
 * selects the button or raises its Click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Syvetix.TalreVia.Controls
{
    public partial class ShortcutButton : RoundedFadeControl
    {
        public ShortcutButton()
        {
            InitializeComponent();
            // Only the children created by InitializeComponent get these handlers; controls added
            // later do not.
            foreach (Control t in this.Controls)
            {
                t.MouseEnter += ChildControl_MouseEnter;
                t.MouseUp += ChildControl_MouseUp;
                t.MouseLeave += ChildControl_MouseLeave;
                t.MouseMove += ChildControl_MouseMove;
            }

            MouseLeave += ChildControl_MouseLeave;
            MouseEnter += ChildControl_MouseEnter;
            MouseUp += ChildControl_MouseUp;

            // Runs after the base constructor's light preset turned selection on.
            AllowSelection = false;
        }

        public Image Icon
        {
            get
            {
                return panIcon.BackgroundImage;
            }
            set
            {
                panIcon.BackgroundImage = value;
            }
        }

        public string ButtonText
        {
            get
            {
                return lblText.Text;
            }
            set
            {
                lblText.Text = value;
            }
        }

        public string Description { get; set; }

        public event EventHandler ShortcutMouseEnter;
        public event EventHandler ShortcutMouseLeave;
        public event EventHandler ShortcutClick;

        private void ChildControl_MouseEnter(object sender, EventArgs e)
        {
            // Enter is reported only when the cursor is inside the button. Entering a child is
            // still inside, so it may raise the event again.
            Point loc = PointToClient(Cursor.Position);

            if (ClientRectangle.Contains(loc) && ShortcutMouseEnter != null)
            {
                ShortcutMouseEnter(this, e);
            }
        }

        private void ChildControl_MouseLeave(object sender, EventArgs e)
        {
            Point loc = PointToClient(Cursor.Position);

            // A child's leave while the cursor is still over the button does not count as leaving.
            if (!ClientRectangle.Contains(loc) && ShortcutMouseLeave != null)
            {
                ShortcutMouseLeave(this, e);
            }
        }

        private void ChildControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Left button only, and not gated by AllowSelection, unlike the base class's Click.
            if (e.Button == MouseButtons.Left && ShortcutClick != null)
            {
                ShortcutClick(this, e);
            }
        }

        private void ChildControl_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void panIcon_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
