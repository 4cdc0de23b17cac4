/*
 * Paints its own background as two stacked vertical gradients between a top and a bottom border
 * line. It picks one of four color sets from the selected and mouse-over state. The Set...Defaults
 * presets fill all sixteen gradient colors, both border colors, the split ratio and
 * AllowSelection, and the constructor applies the light preset. On Load it walks its child tree so
 * that hovering over or releasing the mouse on a child counts for the whole control. Selection is
 * exclusive among RoundedFadeControl siblings in the same parent: selecting one unselects the
 * others, and each change raises SelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Syvetix.TalreVia.Controls
{
    public partial class RoundedFadeControl : UserControl
    {
        /// <summary>
        /// Backing field for IsSelected; the setter only writes it inside an Invoke call on the UI
        /// thread.
        /// </summary>
        bool isSelected = false;

        /// <summary>
        /// Light preset and the only one whose hover, selected and hover-selected gradients differ
        /// from the regular ones; it also turns selection on.
        /// </summary>
        protected void SetGp2013ButtonDefaults()
        {
            TopBorderColor = Color.FromArgb(255, 255, 255);
            BottomBorderColor = Color.FromArgb(154, 154, 154);

            RegularTopPartTopColor = Color.FromArgb(235, 235, 235);
            RegularTopPartBottomColor = Color.FromArgb(230, 230, 230);

            RegularBottomPartTopColor = Color.FromArgb(220, 220, 220);
            RegularBottomPartBottomColor = Color.FromArgb(253, 253, 253);

            SelectedTopPartTopColor = Color.FromArgb(251, 217, 174);
            SelectedTopPartBottomColor = Color.FromArgb(250, 199, 120);

            SelectedBottomPartTopColor = Color.FromArgb(247, 173, 56);
            SelectedBottomPartBottomColor = Color.FromArgb(254, 223, 119);

            HoverTopPartTopColor = Color.FromArgb(255, 245, 214);
            HoverTopPartBottomColor = Color.FromArgb(255, 233, 169);

            HoverBottomPartTopColor = Color.FromArgb(255, 216, 98);
            HoverBottomPartBottomColor = Color.FromArgb(255, 230, 155);

            HoverSelectedTopPartTopColor = Color.FromArgb(255, 184, 94);
            HoverSelectedTopPartBottomColor = Color.FromArgb(255, 173, 68);

            HoverSelectedBottomPartTopColor = Color.FromArgb(242, 169, 41);
            HoverSelectedBottomPartBottomColor = Color.FromArgb(254, 185, 99);

            TopPartPrecentage = 0.35M;

            AllowSelection = true;
        }

        /// <summary>
        /// Every state color copies the regular color, so hover and selection do not change the
        /// look, and selection is turned off. The regular colors must be assigned first because the
        /// others copy their values.
        /// </summary>
        protected void SetGp2013DarkBlueDefaults()
        {
            TopBorderColor = Color.FromArgb(113, 129, 170);
            BottomBorderColor = Color.FromArgb(143, 163, 213);

            RegularTopPartTopColor = Color.FromArgb(74, 94, 147);
            RegularTopPartBottomColor = Color.FromArgb(72, 94, 153);

            RegularBottomPartTopColor = Color.FromArgb(57, 81, 145);
            RegularBottomPartBottomColor = Color.FromArgb(110, 135, 199);

            SelectedTopPartTopColor = RegularTopPartTopColor;
            SelectedTopPartBottomColor = RegularTopPartBottomColor;

            SelectedBottomPartTopColor = RegularBottomPartTopColor;
            SelectedBottomPartBottomColor = RegularBottomPartBottomColor;

            HoverTopPartTopColor = RegularTopPartTopColor;
            HoverTopPartBottomColor = RegularTopPartBottomColor;

            HoverBottomPartTopColor = RegularBottomPartTopColor;
            HoverBottomPartBottomColor = RegularBottomPartBottomColor;

            HoverSelectedTopPartTopColor = RegularTopPartTopColor;
            HoverSelectedTopPartBottomColor = RegularTopPartBottomColor;

            HoverSelectedBottomPartTopColor = RegularBottomPartTopColor;
            HoverSelectedBottomPartBottomColor = RegularBottomPartBottomColor;

            TopPartPrecentage = 0.35M;

            AllowSelection = false;
        }

        /// <summary>
        /// Same pattern as the dark blue preset, with red gradients and the same border colors as
        /// dark blue.
        /// </summary>
        protected void SetCmicRedDefaults()
        {
            TopBorderColor = Color.FromArgb(113, 129, 170);
            BottomBorderColor = Color.FromArgb(143, 163, 213);

            RegularTopPartTopColor = Color.FromArgb(183, 53, 53);
            RegularTopPartBottomColor = Color.FromArgb(181, 47, 47);

            RegularBottomPartTopColor = Color.FromArgb(197, 9, 9);
            RegularBottomPartBottomColor = Color.FromArgb(247, 79, 79);

            SelectedTopPartTopColor = RegularTopPartTopColor;
            SelectedTopPartBottomColor = RegularTopPartBottomColor;

            SelectedBottomPartTopColor = RegularBottomPartTopColor;
            SelectedBottomPartBottomColor = RegularBottomPartBottomColor;

            HoverTopPartTopColor = RegularTopPartTopColor;
            HoverTopPartBottomColor = RegularTopPartBottomColor;

            HoverBottomPartTopColor = RegularBottomPartTopColor;
            HoverBottomPartBottomColor = RegularBottomPartBottomColor;

            HoverSelectedTopPartTopColor = RegularTopPartTopColor;
            HoverSelectedTopPartBottomColor = RegularTopPartBottomColor;

            HoverSelectedBottomPartTopColor = RegularBottomPartTopColor;
            HoverSelectedBottomPartBottomColor = RegularBottomPartBottomColor;

            TopPartPrecentage = 0.35M;

            AllowSelection = false;
        }


        /// <summary>
        /// Same pattern as the dark blue preset, with lighter blue gradients and borders.
        /// </summary>
        protected void SetGp2013LightBlueDefaults()
        {
            TopBorderColor = Color.FromArgb(176, 188, 221);
            BottomBorderColor = Color.FromArgb(195, 242, 255);

            RegularTopPartTopColor = Color.FromArgb(121, 143, 198);
            RegularTopPartBottomColor = Color.FromArgb(106, 130, 192);

            RegularBottomPartTopColor = Color.FromArgb(92, 118, 186);
            RegularBottomPartBottomColor = Color.FromArgb(127, 160, 219);

            SelectedTopPartTopColor = RegularTopPartTopColor;
            SelectedTopPartBottomColor = RegularTopPartBottomColor;

            SelectedBottomPartTopColor = RegularBottomPartTopColor;
            SelectedBottomPartBottomColor = RegularBottomPartBottomColor;

            HoverTopPartTopColor = RegularTopPartTopColor;
            HoverTopPartBottomColor = RegularTopPartBottomColor;

            HoverBottomPartTopColor = RegularBottomPartTopColor;
            HoverBottomPartBottomColor = RegularBottomPartBottomColor;

            HoverSelectedTopPartTopColor = RegularTopPartTopColor;
            HoverSelectedTopPartBottomColor = RegularTopPartBottomColor;

            HoverSelectedBottomPartTopColor = RegularBottomPartTopColor;
            HoverSelectedBottomPartBottomColor = RegularBottomPartBottomColor;

            TopPartPrecentage = 0.35M;

            AllowSelection = false;
        }

        /// <summary>
        /// Subclasses run after this constructor, so they can switch presets or override
        /// AllowSelection, as ShortcutButton does.
        /// </summary>
        public RoundedFadeControl()
        {
            InitializeComponent();

            SetGp2013ButtonDefaults();
        }

        public Color RegularTopPartTopColor { get; set; }
        public Color RegularTopPartBottomColor { get; set; }

        public Color RegularBottomPartTopColor { get; set; }
        public Color RegularBottomPartBottomColor { get; set; }

        public Color SelectedTopPartTopColor { get; set; }
        public Color SelectedTopPartBottomColor { get; set; }

        public Color SelectedBottomPartTopColor { get; set; }
        public Color SelectedBottomPartBottomColor { get; set; }

        public Color HoverTopPartTopColor { get; set; }
        public Color HoverTopPartBottomColor { get; set; }

        public Color HoverBottomPartTopColor { get; set; }
        public Color HoverBottomPartBottomColor { get; set; }

        public Color HoverSelectedTopPartTopColor { get; set; }
        public Color HoverSelectedTopPartBottomColor { get; set; }

        public Color HoverSelectedBottomPartTopColor { get; set; }
        public Color HoverSelectedBottomPartBottomColor { get; set; }

        /// <summary>
        /// Fraction of the inner height (Height - 2) given to the top gradient, truncated to whole
        /// pixels; 0.35 at Height 34 gives (int)(32 * 0.35) = 11 px.
        /// </summary>
        public decimal TopPartPrecentage { get; set; }

        public Color TopBorderColor { get; set; }
        public Color BottomBorderColor { get; set; }

        /// <summary>
        /// When false, mouse-up neither selects the control nor raises Click.
        /// </summary>
        public bool AllowSelection { get; set; }

        public bool IsSelected 
        {
            get
            {
                return isSelected;
            }
            set
            {
                // Both blocks run through Invoke, so the setter can be called from any thread but
                // needs the control's window handle. Setting the current value skips the repaint
                // and SelectionChanged.
                if(isSelected != value)
                {
                    Invoke(new MethodInvoker(() => 
                    {
                        isSelected = value;
                       
                        Refresh();

                        if(SelectionChanged != null)
                        {
                            SelectionChanged(this, new EventArgs());
                        }
                    }));
                }

                // Runs even when the value did not change, so re-selecting a selected control
                // still clears its siblings. Only direct children of Parent are checked, not
                // nested ones.
                if(value)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        if(Parent != null)
                        {
                            foreach (Control c in Parent.Controls)
                            {
                                if (c is RoundedFadeControl)
                                {
                                    RoundedFadeControl other = (RoundedFadeControl)c;

                                    if(other != this && other.IsSelected)
                                    {
                                        // Unselect goes through the setter, so each sibling
                                        // repaints and raises its own SelectionChanged.
                                        other.Unselect();
                                    }
                                }
                            }
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// Set by the mouse enter and leave handlers, which Load also attaches to every child.
        /// </summary>
        private bool IsMouseOver { get; set; }

        /// <summary>
        /// The setter already repaints on a real change; this extra Refresh also repaints when the
        /// control was already unselected.
        /// </summary>
        public void Unselect()
        {
            IsSelected = false;
            Refresh();
        }

        /// <summary>
        /// Replaces background painting completely: the base class is not called, so BackColor is
        /// never painted.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            PaintBackgroud(pevent.Graphics);
        }

        private void PaintBackgroud(Graphics g)
        {
            // With no area there is nothing to fill, so painting returns before any brush is
            // built.
            if(Width == 0 || Height == 0)
            {
                return;
            }

            Color topTop, topBottom, bottomTop, bottomBottom;

            // Precedence is hover-and-selected, then selected, then hover, then regular.
            if(IsSelected && IsMouseOver)
            {
                topTop = HoverSelectedTopPartTopColor;
                topBottom = HoverSelectedTopPartBottomColor;

                bottomTop = HoverSelectedBottomPartTopColor;
                bottomBottom = HoverSelectedBottomPartBottomColor;
            }
            else if (IsSelected)
            {
                topTop = SelectedTopPartTopColor;
                topBottom = SelectedTopPartBottomColor;

                bottomTop = SelectedBottomPartTopColor;
                bottomBottom = SelectedBottomPartBottomColor;
            }
            else if (IsMouseOver)
            {
                topTop = HoverTopPartTopColor;
                topBottom = HoverTopPartBottomColor;

                bottomTop = HoverBottomPartTopColor;
                bottomBottom = HoverBottomPartBottomColor;
            }
            else
            {
                topTop = RegularTopPartTopColor;
                topBottom = RegularTopPartBottomColor;

                bottomTop = RegularBottomPartTopColor;
                bottomBottom = RegularBottomPartBottomColor;
            }


            RectangleF topPixelRectangle = new RectangleF(0, 0, Width, 1);
            RectangleF bottomPixelRectangle = new RectangleF(0, Height - 1, Width, 0);

            // draw top and bottom lines
            g.DrawRectangle(new Pen(TopBorderColor), 0, 0, Width, 2);

            if (Height > 1)
            {
                // Bottom border on the last pixel row, drawn only when there is a second row to
                // hold it.
                g.DrawRectangle(new Pen(BottomBorderColor), 0, Height - 1, Width, 1);
            }

            // Gradients need at least one row between the two border rows.
            if (Height > 2)
            {
                RectangleF topWedge = new RectangleF(0, 0, 0, 0);

                {
                    RectangleF bottomWedge = new RectangleF(0, 0, 0, 0);

                    // Example at Height 34: effectiveHeight 32, topPartHeight (int)11.2 = 11. The
                    // top wedge covers y 1 to 11, and the bottom wedge starts at 11 with height 34
                    // - 1 - 11 = 22, ending above the bottom border row 33.
                    int effectiveHeight = Height - 2;
                    float topPartHeight = (int)((decimal)effectiveHeight * TopPartPrecentage);


                    topWedge = new RectangleF(0, 1, Width, topPartHeight);
                    bottomWedge = new RectangleF(0, topPartHeight, Width, Height - 1 - topPartHeight);

                    // At small heights the top part truncates to 0 (Height 3 gives (int)0.35 = 0),
                    // so only the bottom gradient is drawn, from y 0 with height 2.
                    if (topWedge.Height != 0)
                    {
                        LinearGradientBrush lgb;
                        lgb = new LinearGradientBrush(topWedge, topTop, topBottom, LinearGradientMode.Vertical);

                        g.FillRectangle(lgb, topWedge);

                        // Each brush is disposed right after use because PaintBackgroud runs on
                        // every background paint.
                        lgb.Dispose();
                    }


                    if (bottomWedge.Height != 0)
                    {
                        LinearGradientBrush lgb;

                        lgb = new LinearGradientBrush(bottomWedge, bottomTop, bottomBottom, LinearGradientMode.Vertical);

                        g.FillRectangle(lgb, bottomWedge);

                        lgb.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Declared on this class, hiding the inherited Control.Click. It is raised only from the
        /// mouse-up handler, for the left button, when AllowSelection is true.
        /// </summary>
        public event EventHandler Click;

        /// <summary>
        /// Raised on the UI thread after the repaint, and only when IsSelected actually changes
        /// value.
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Moving from the control onto a child raises leave on one and enter on the other, both
        /// wired to these handlers, so IsMouseOver ends true.
        /// </summary>
        private void RoundedFadeControl_MouseEnter(object sender, EventArgs e)
        {
            IsMouseOver = true;

            Invalidate();
        }

        private void RoundedFadeControl_MouseLeave(object sender, EventArgs e)
        {
            IsMouseOver = false;

            Invalidate();
        }

        /// <summary>
        /// Any mouse button selects the control; only the left button also raises Click.
        /// </summary>
        private void RoundedFadeControl_MouseUp(object sender, MouseEventArgs e)
        {
            if(!AllowSelection)
            {
                return;
            }

            IsSelected = true;

            if(e.Button == MouseButtons.Left && Click != null)
            {
                EventArgs temp = new EventArgs();
                Click(this, temp);
            }

            Invalidate();
        }

        /// <summary>
        /// Walks the control tree with an explicit stack, starting with the control itself, and
        /// attaches the hover and mouse-up handlers to each node. Only controls present at Load are
        /// covered. Check boxes, radio buttons and text boxes get no mouse-up handler, so using
        /// them does not select the control.
        /// </summary>
        private void RoundedFadeControl_Load(object sender, EventArgs e)
        {
            Stack<Control> conStack = new Stack<Control>();

            conStack.Push(this);

            while (conStack.Count > 0)
            {
                Control con = conStack.Pop();

                foreach (Control child in con.Controls)
                {
                    conStack.Push(child);
                }



                
                con.MouseEnter += RoundedFadeControl_MouseEnter;
                con.MouseLeave += RoundedFadeControl_MouseLeave;
                if (!(con is CheckBox || con is RadioButton || con is TextBox))
                    con.MouseUp += RoundedFadeControl_MouseUp;

            }
        }

        private void ShortcutButton_Click(object sender, EventArgs e)
        {

        }
    }
}
