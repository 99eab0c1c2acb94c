/*
 * Draws a collapsible group box: a rounded header with a gradient fill, a title, an optional icon
 * and a state glyph, above a rounded content body whose fill follows the hosted panel's back
 * color. Property setters store a value, rebuild the cached header bitmap with RecreateHeaderBmp
 * and call Refresh. OnPaint then runs Redraw, which paints the body outline through the window
 * Graphics hg and copies headerBmp on top. A header click calls Collapse or Expand, which only
 * start timer1. Each tick moves Height by Speed pixels, and the last tick sets Expanded, which
 * fixes the final height, panel visibility and glyph before the After event is raised.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Imaging;

namespace Pelvafen.Windows.Controls {
    public partial class ExpandableGroupBox : System.Windows.Forms.UserControl {
        /// <summary>
        /// Steps the expand or collapse animation every 10 ms. Collapse also reads its Enabled flag
        /// to tell whether an animation is already running.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Holds the 12x12 state glyphs: index 0 is drawn while expanded and index 1 while
        /// collapsed.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Content panel. ContentBackColor reads its back color for the body fill, the animation
        /// shows and hides it, and SetPanel replaces it.
        /// </summary>
        Panel panel1 = new Panel();

        /// <summary>
        /// Height restored on expand. Collapse stores the height the control had when shrinking
        /// began, and SetExpandedHeight sets it directly.
        /// </summary>
        int originalHeight = 300;
        /// <summary>
        /// Last width seen by OnSizeChanged, used to tell whether the header must be rebuilt and
        /// whether to repaint there.
        /// </summary>
        int originalWidth = 100;

        Color borderColor = Color.Blue;
        /// <summary>
        /// Gap in pixels between the control edge and the drawn outline. The dock padding for
        /// content is twice this value.
        /// </summary>
        int margin = 5;
        int headerHeight = 20;
        /// <summary>
        /// Radius of the rounded corners of header and body. Each arc uses a bounding square twice
        /// this size.
        /// </summary>
        int arcRadius = 10;
        Color headerColor1 = Color.LightBlue;
        Color headerColor2 = Color.White;
        LinearGradientMode headerGradientMode;
        Color headerTextColor = Color.Black;
        string title = "";
        /// <summary>
        /// Changed only through the Expanded setter. It stays true during a collapse animation and
        /// false during an expand animation.
        /// </summary>
        bool expanded = true;
        /// <summary>
        /// Pixels the height changes per timer tick.
        /// </summary>
        int speed = 20;

        /// <summary>
        /// Graphics on the control's window, used by Redraw. It is recreated on each size change
        /// and by Draw, and the old one is disposed first.
        /// </summary>
        Graphics hg;
        /// <summary>
        /// Cached header image that Redraw pastes at the top. It is as wide as the control and
        /// HeaderHeight + Margin + 1 pixels tall.
        /// </summary>
        Bitmap headerBmp;
        /// <summary>
        /// True from Expand until the last expand tick, so Redraw paints the body while Expanded is
        /// still false.
        /// </summary>
        bool expanding = false;
        /// <summary>
        /// Set in OnLoad, which then builds the header. Until then RecreateHeaderBmp and Redraw do
        /// nothing, so setters run during construction draw nothing.
        /// </summary>
        bool loaded;
        Font headerFont;
        Image icon;
        
        public event EventHandler BeforeExpand;
        public event EventHandler AfterExpand;
        public event EventHandler BeforeCollapse;
        public event EventHandler AfterCollapse;

        /// <summary>
        /// Direction of the header gradient. It is stored only, so the header shows the new
        /// direction from its next rebuild.
        /// </summary>
        public LinearGradientMode HeaderGradientMode {
            get { return headerGradientMode; }
            set { headerGradientMode = value; }
        }

        public Panel Panel {
            get { return panel1; }
        }

        private Color ContentBackColor {
            get { return panel1.BackColor; }
            set { panel1.BackColor = value; }
        }

        /// <summary>
        /// Stored only. The header edge picks it up on the next header rebuild and the body edge on
        /// the next Redraw.
        /// </summary>
        public Color BorderColor {
            get { return borderColor; }
            set { borderColor = value; }
        }

        /// <summary>
        /// With the default 5 and header 20, left, right and bottom padding become 10 and top
        /// padding 30, so docked content sits inside the outline and below the header.
        /// </summary>
        public int Margin {
            get { return margin; }
            set {
                margin = value;

                this.DockPadding.Left = Margin * 2;
                this.DockPadding.Top = HeaderHeight + Margin * 2;
                this.DockPadding.Right = Margin * 2;
                this.DockPadding.Bottom = Margin * 2;

                RecreateHeaderBmp();
                this.Refresh();
            }
        }

        /// <summary>
        /// Top padding follows the new height, e.g. 20 + 5 * 2 = 30. The collapsed height uses the
        /// same sum.
        /// </summary>
        public int HeaderHeight {
            get { return headerHeight; }
            set {
                headerHeight = value;

                this.DockPadding.Top = HeaderHeight + Margin * 2;

                RecreateHeaderBmp();
                this.Refresh();
            }
        }

        public int ArcRadius {
            get { return arcRadius; }
            set {
                arcRadius = value;

                RecreateHeaderBmp();
                this.Refresh();
            }
        }

        public Color HeaderColor1 {
            get { return headerColor1; }
            set {
                headerColor1 = value;

                RecreateHeaderBmp();
                this.Refresh();
            }
        }

        public Color HeaderColor2 {
            get { return headerColor2; }
            set {
                headerColor2 = value;

                RecreateHeaderBmp();
                this.Refresh();
            }
        }

        public Color HeaderTextColor {
            get { return headerTextColor; }
            set {
                headerTextColor = value;

                RecreateHeaderBmp();
                this.Refresh();
            }
        }

        public Font HeaderFont {
            get { return headerFont; }
            set {
                headerFont = value;

                RecreateHeaderBmp();
                this.Refresh();
            }
        }

        public string Title {
            get { return title; }
            set {
                title = value;

                RecreateHeaderBmp();
                this.Refresh();
            }
        }

        public Image Icon {
            get { return icon; }
            set {
                icon = value;

                RecreateHeaderBmp();
                this.Refresh();
            }
        }

        /// <summary>
        /// Setting this snaps the size at once without animation. True restores originalHeight and
        /// shows the panel. False shrinks to HeaderHeight + Margin * 2 (30 with defaults) and hides
        /// it. The header rebuild switches the glyph.
        /// </summary>
        public bool Expanded {
            get { return expanded; }
            set {
                expanded = value;

                if (expanded) {
                    this.Height = originalHeight;
                    panel1.Visible = true;
                }
                else {
                    this.Height = HeaderHeight + Margin * 2;
                    panel1.Visible = false;
                }

                RecreateHeaderBmp();
                this.Refresh();
            }
        }

        public int Speed {
            get { return speed; }
            set { speed = value; }
        }

        public ExpandableGroupBox() {
            // Set first: under Mono, InitializeComponent's Size already creates the handle and
            // raises OnLoad, so the header is drawn before the constructor goes on.
            HeaderFont = this.Font;
            InitializeComponent();

            // Runs the Margin setter once with the current value so the dock padding is set from
            // the field defaults.
            Margin = Margin;
            // The resize in InitializeComponent has already taken one.
            if (hg != null)
                hg.Dispose();
            hg = this.CreateGraphics();
            hg.SmoothingMode  = SmoothingMode.AntiAlias;

            // These empty handlers keep the four events non-null, because Expand, Collapse and the
            // timer raise them without a check.
            BeforeExpand += new EventHandler(ExpandableGroupBox_BeforeExpand);
            AfterExpand += new EventHandler(ExpandableGroupBox_AfterExpand);
            BeforeCollapse += new EventHandler(ExpandableGroupBox_BeforeCollapse);
            AfterCollapse += new EventHandler(ExpandableGroupBox_AfterCollapse);
        }
        /// <summary>
        /// Moves pnl out of its current parent, docks it to fill this control's padded area and
        /// makes it the panel used for visibility and the body color.
        /// </summary>
        public void SetPanel(Panel pnl) {
            if (pnl.Parent != null)
                pnl.Parent.Controls.Remove(pnl);

            pnl.Dock = DockStyle.Fill;
            this.Controls.Add(pnl);
            panel1 = pnl;
        }
        /// <summary>
        /// Takes a fresh window Graphics, rebuilds the header and paints immediately rather than
        /// waiting for a paint message.
        /// </summary>
        public void Draw() {
            if (hg != null)
                hg.Dispose();
            hg = this.CreateGraphics();
            hg.SmoothingMode = SmoothingMode.AntiAlias;
            RecreateHeaderBmp();
            Redraw();
        }

        /// <summary>
        /// Sets the height the next Expand grows to. It does not resize the control now.
        /// </summary>
        public void SetExpandedHeight(int h) {
            originalHeight = h;
        }

        /// <summary>
        /// Does nothing when already expanded. Expanded stays false until the last tick, so the
        /// glyph and panel switch only when growth ends.
        /// </summary>
        public void Expand() {
            if (!Expanded) {
                BeforeExpand(this, new EventArgs());
                expanding = true;
                timer1.Enabled = true;
            }
        }

        /// <summary>
        /// The panel is hidden first so content is not shown while shrinking. The current height is
        /// kept for the next expand. A call while the collapse is running does nothing.
        /// </summary>
        public void Collapse() {
            if (Expanded && !timer1.Enabled) {
                BeforeCollapse(this, new EventArgs());
                panel1.Visible = false;
                originalHeight = this.Height;
                timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Renders the header into a new bitmap: gradient-filled rounded shape, border, glyph with
        /// a grey ring, optional icon, and the title, drawn at alpha 128 when disabled.
        /// </summary>
        private void RecreateHeaderBmp() {
            if (loaded) {
                if (headerBmp != null)
                    headerBmp.Dispose();
                // The extra row below HeaderHeight + Margin holds the bottom border line drawn at
                // that y. With the defaults the bitmap is 26 rows tall.
                headerBmp = new Bitmap(this.Width, HeaderHeight + Margin + 1);
                Graphics g = Graphics.FromImage(headerBmp);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(this.BackColor);

                Pen p = new Pen(BorderColor, 1);
                // Header box that also bounds the gradient. For a 200-wide control with defaults
                // it spans x 5 to 195 and y 5 to 25.
                Rectangle rc = new Rectangle(Margin,
                    Margin,
                    this.Width - (Margin * 2),
                    HeaderHeight);

                // Fill outline: right side down, bottom edge, left side up, then the top-left arc
                // from 180 to 270 degrees, the top edge, and the top-right arc from 270 to 360.
                GraphicsPath gp = new GraphicsPath();
                gp.AddLine(this.Width - Margin, Margin + ArcRadius, this.Width - Margin, Margin + HeaderHeight);
                gp.AddLine(this.Width - Margin, HeaderHeight + Margin, Margin, HeaderHeight + Margin);
                gp.AddLine(Margin, Margin + HeaderHeight, Margin, Margin + ArcRadius);
                gp.AddArc(Margin,
                    Margin,
                    ArcRadius * 2,
                    ArcRadius * 2,
                    180,
                    90);
                gp.AddLine(Margin + ArcRadius, Margin, this.Width - Margin - ArcRadius, Margin);
                gp.AddArc(this.Width - Margin - (ArcRadius * 2),
                    Margin,
                    ArcRadius * 2,
                    ArcRadius * 2,
                    270,
                    90);

                LinearGradientBrush hb = new LinearGradientBrush(rc, HeaderColor1, HeaderColor2, headerGradientMode);
                Region rg = new Region(gp);
                g.FillRegion(hb, rg);

                // The border strokes trace the same edges and arcs as the fill path.
                g.DrawLine(p, Margin + ArcRadius, Margin, this.Width - Margin - ArcRadius, Margin);
                g.DrawLine(p, Margin, HeaderHeight + Margin, this.Width - Margin, HeaderHeight + Margin);
                g.DrawLine(p, Margin, Margin + ArcRadius, Margin, Margin + HeaderHeight);
                g.DrawLine(p, this.Width - Margin, Margin + ArcRadius, this.Width - Margin, Margin + HeaderHeight);
                g.DrawArc(p, Margin,
                    Margin,
                    ArcRadius * 2,
                    ArcRadius * 2,
                    180,
                    90);
                g.DrawArc(p, this.Width - Margin - (ArcRadius * 2),
                    Margin,
                    ArcRadius * 2,
                    ArcRadius * 2,
                    270,
                    90);

                // Picks glyph 0 while expanded and glyph 1 while collapsed.
                int i = 0;
                if (!Expanded) {
                    i = 1;
                }
                // The image list hands out a new copy of the glyph on each call.
                Image glyph = imageList1.Images[i];
                // The glyph is right-aligned inside the top-right arc and centred vertically. With
                // width 200, defaults and a 12-pixel glyph it lands at x 173, y 9.
                g.DrawImage(glyph,
                    this.Width - Margin - ArcRadius - glyph.Width,
                    Margin + (HeaderHeight / 2) - (glyph.Height / 2));

                // The grey ring is one pixel smaller than the glyph so it stays inside the glyph
                // box.
                Pen ep = new Pen(Color.FromArgb(150, 150, 150));
                g.DrawEllipse(ep,
                    this.Width - Margin - ArcRadius - glyph.Width,
                    Margin + (HeaderHeight / 2) - (glyph.Height / 2),
                    glyph.Width - 1,
                    glyph.Height - 1);

                // The title box starts after the left arc and stops before the glyph. In the
                // example above it is 190 - 20 - 12 = 158 wide at x 15.
                Rectangle rText = rc;
                rText.Width = rText.Width - (ArcRadius * 2) - glyph.Width;
                rText.X = rText.X + ArcRadius;

                if (Icon != null) {
                    // The icon is centred at Margin + HeaderHeight / 2 on both axes. A 16-pixel
                    // icon with defaults draws at (7, 7).
                    g.DrawImage(Icon, Margin + HeaderHeight / 2 - Icon.Width / 2, Margin + HeaderHeight / 2 - Icon.Height / 2, Icon.Width, Icon.Height);
                    // The text starts 5 pixels right of the icon, and keeps its right end.
                    rText = Rectangle.FromLTRB(Margin + HeaderHeight / 2 - Icon.Width / 2 + Icon.Width + 5, rText.Top, rText.Right, rText.Bottom);
                }
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                Color textcolor = HeaderTextColor;
                // Disabled text keeps its color at alpha 128. EnabledChanged rebuilds the header
                // so the text follows Enabled.
                if (!Enabled)
                    textcolor = Color.FromArgb(128, HeaderTextColor.R, HeaderTextColor.G, HeaderTextColor.B);
                SolidBrush tb = new SolidBrush(textcolor);
                g.DrawString(Title, HeaderFont, tb, rText, sf);

                tb.Dispose();
                sf.Dispose();
                glyph.Dispose();
                ep.Dispose();
                rg.Dispose();
                hb.Dispose();
                gp.Dispose();
                p.Dispose();
                g.Dispose();
            }
        }

        /// <summary>
        /// Paints the whole control through hg rather than a paint event's Graphics. It clears to
        /// BackColor, draws the rounded body when expanded or expanding, then copies the header
        /// bitmap over the top and draws the icon again.
        /// </summary>
        private void Redraw() {
            if (loaded) {
                hg.Clear(this.BackColor);

                Pen p = new Pen(BorderColor, 1);
                Rectangle rc = new Rectangle(Margin,
                    Margin,
                    this.Width - (Margin * 2),
                    HeaderHeight);

                // While collapsing Expanded is still true, and while expanding the expanding flag
                // is set, so the body is drawn at the current height throughout the animation.
                if (Expanded || expanding) {
                    GraphicsPath gp = new GraphicsPath();

                    // Body outline: down the right side from the header bottom, bottom-right arc
                    // from 0 to 90 degrees, bottom edge, bottom-left arc from 90 to 180, up the
                    // left side, then across the header bottom to close.
                    gp.AddLine(this.Width - Margin, HeaderHeight + Margin, this.Width - Margin, this.Height - Margin - ArcRadius);
                    gp.AddArc(this.Width - Margin - (ArcRadius * 2),
                        this.Height - Margin - (ArcRadius * 2),
                        ArcRadius * 2,
                        ArcRadius * 2,
                        0,
                        90);
                    gp.AddLine(this.Width - Margin - ArcRadius, this.Height - Margin, Margin + ArcRadius, this.Height - Margin);
                    gp.AddArc(Margin,
                        this.Height - Margin - (ArcRadius * 2),
                        ArcRadius * 2,
                        ArcRadius * 2,
                        90,
                        90);
                    gp.AddLine(Margin, this.Height - Margin - ArcRadius, Margin, HeaderHeight + Margin);
                    gp.AddLine(Margin, HeaderHeight + Margin, this.Width - Margin, HeaderHeight + Margin);

                    SolidBrush hb = new SolidBrush(ContentBackColor);
                    Region rg = new Region(gp);

                    hg.FillRegion(hb, rg);
                    hg.DrawLine(p, this.Width - Margin, HeaderHeight + Margin, this.Width - Margin, this.Height - Margin - ArcRadius);
                    hg.DrawLine(p, this.Width - Margin - ArcRadius, this.Height - Margin, Margin + ArcRadius, this.Height - Margin);
                    hg.DrawLine(p, Margin, this.Height - Margin - ArcRadius, Margin, HeaderHeight + Margin);
                    hg.DrawArc(p, this.Width - Margin - (ArcRadius * 2),
                        this.Height - Margin - (ArcRadius * 2),
                        ArcRadius * 2,
                        ArcRadius * 2,
                        0,
                        90);
                    hg.DrawArc(p, Margin,
                        this.Height - Margin - (ArcRadius * 2),
                        ArcRadius * 2,
                        ArcRadius * 2,
                        90,
                        90);

                    rg.Dispose();
                    hb.Dispose();
                    gp.Dispose();
                }

                // Drawn after the body so the header's top HeaderHeight + Margin + 1 rows cover
                // the body's upper edge.
                hg.DrawImage(headerBmp, 0, 0);

                if (Icon != null) {
                    hg.DrawImage(Icon, Margin + HeaderHeight / 2 - Icon.Width / 2, Margin + HeaderHeight / 2 - Icon.Height / 2, Icon.Width, Icon.Height);
                }
                p.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the header with the dimmed or full title color and repaints at once.
        /// </summary>
        private void ExpandableGroupBox_EnabledChanged(object sender, EventArgs e) {
            RecreateHeaderBmp();
            Redraw();
        }

        /// <summary>
        /// A new Graphics is taken for the resized window, and the old one released. Header height
        /// does not depend on control height, so only a width change rebuilds it.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);

            if (hg != null)
                hg.Dispose();
            hg = this.CreateGraphics();
            hg.SmoothingMode = SmoothingMode.AntiAlias;
            if (this.Width != originalWidth)
                RecreateHeaderBmp();
            // Redraw runs here only when the height is at most originalHeight and the width did
            // not grow past the previous width. Every animation tick meets both conditions.
            if (this.Height <= originalHeight && this.Width <= originalWidth)
                Redraw();
            // Stored after the checks so the next size change compares against this width.
            originalWidth = this.Width;
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            Redraw();
        }

        /// <summary>
        /// Only after this does the header bitmap exist. Redraw needs it, so loaded gates both
        /// methods.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            loaded = true;
            RecreateHeaderBmp();
        }
        /// <summary>
        /// The hand cursor marks the header strip, where y is below HeaderHeight + Margin (25 with
        /// defaults). OnClick uses the cursor as its hit test.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
            if (e.Y < HeaderHeight + Margin)
                this.Cursor = Cursors.Hand;
            else
                this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Toggles only when the last mouse move set the hand cursor, that is, when the pointer was
        /// over the header.
        /// </summary>
        protected override void OnClick(EventArgs e) {
            base.OnClick(e);
            if (this.Cursor == Cursors.Hand)
                if (Expanded)
                    Collapse();
                else
                    Expand();
        }

        /// <summary>
        /// Collapse branch: shrink by Speed while the result stays above the collapsed height, else
        /// snap to it. With height 230, defaults and speed 20, nine ticks reach 50, and the tenth
        /// snaps to 30, stops the timer, sets Expanded false and raises AfterCollapse.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
            if (Expanded) {
                if (this.Height - Speed > HeaderHeight + Margin * 2) {
                    this.Height -= Speed;
                }
                else {
                    this.Height = HeaderHeight + Margin * 2;
                    timer1.Enabled = false;
                    Expanded = false;

                    AfterCollapse(this, new EventArgs());
                }
            }
            else {
                // Expand branch: grow by Speed while the result stays below originalHeight.
                // Otherwise show the panel, snap to originalHeight, stop the timer, clear
                // expanding, set Expanded true and raise AfterExpand.
                if (this.Height + Speed < originalHeight) {
                    this.Height += Speed;
                }
                else {
                    panel1.Visible = true;
                    this.Height = originalHeight;
                    timer1.Enabled = false;
                    expanding = false;
                    Expanded = true;

                    AfterExpand(this, new EventArgs());
                }
            }
        }

        private void ExpandableGroupBox_BeforeExpand(object sender, EventArgs e) {

        }

        private void ExpandableGroupBox_AfterExpand(object sender, EventArgs e) {

        }

        private void ExpandableGroupBox_BeforeCollapse(object sender, EventArgs e) {

        }

        private void ExpandableGroupBox_AfterCollapse(object sender, EventArgs e) {

        }
    }
}
