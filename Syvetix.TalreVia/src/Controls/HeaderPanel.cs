/*
 * The header strip for a main panel, drawn on RoundedFadeControl: a bold white title over a white
 * description line, with a logo docked at the right. TitleText, DescriptionText and Logo pass
 * straight through to those child controls. LookLikeCmic and LookLikeSylaro switch the base
 * control's colour defaults and repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syvetix.TalreVia.Controls
{
    /// <summary>
    /// The header of a main panel: its title, a line that describes it, and a logo on the right, on the
    /// rounded fade background.
    /// </summary>
    public class HeaderPanel : RoundedFadeControl
    {
        private Label lblTitle;
        private Label lblDescription;
        private Panel panLogo;

        public HeaderPanel()
        {
            lblTitle = new Label();
            // The labels and the logo panel are transparent so the base control's painted
            // background shows through them.
            lblTitle.BackColor = Color.Transparent;
            lblTitle.ForeColor = Color.White;
            lblTitle.Font = new Font("Segoe UI", 14F, FontStyle.Bold);
            lblTitle.Location = new Point(10, 6);
            lblTitle.Size = new Size(400, 28);
            // Anchored on both sides, the labels widen and narrow with the header, while the logo
            // keeps its 120-pixel strip on the right.
            lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblTitle.Name = "lblTitle";
            lblDescription = new Label();
            lblDescription.BackColor = Color.Transparent;
            lblDescription.ForeColor = Color.White;
            lblDescription.Location = new Point(12, 36);
            lblDescription.Size = new Size(400, 18);
            lblDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblDescription.Name = "lblDescription";
            panLogo = new Panel();
            panLogo.BackColor = Color.Transparent;
            // Zoom scales the logo to fit the strip while keeping its proportions.
            panLogo.BackgroundImageLayout = ImageLayout.Zoom;
            panLogo.Dock = DockStyle.Right;
            panLogo.Width = 120;
            panLogo.Name = "panLogo";
            Controls.Add(lblTitle);
            Controls.Add(lblDescription);
            Controls.Add(panLogo);
            Size = new Size(540, 60);
            AllowSelection = false;
        }

        public string TitleText
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        public string DescriptionText
        {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value; }
        }

        public Image Logo
        {
            get { return panLogo.BackgroundImage; }
            set { panLogo.BackgroundImage = value; }
        }

        public void LookLikeCmic()
        {
            SetCmicRedDefaults();
            // Refresh repaints at once, so the new colours show without waiting for another paint.
            Refresh();
        }

        public void LookLikeSylaro()
        {
            SetGp2013DarkBlueDefaults();
            Refresh();
        }
    }
}
