/*
 * Checks ExpandableGroupBox on the example form by reading screen pixels and recording events. It
 * covers header colours, border, rounded corner, title, font, text colour, disabled look and icon,
 * then the animated collapse and expand, the instant Expanded setter, and where SetPanel places
 * the panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Example;
using Xunit;

namespace Pelvafen.Windows.Controls.Tests {
    public class ExpandableGroupBoxTests {
        /// <summary>
        /// The 200 ms pump after Draw lets the painting reach the screen before its pixels are
        /// copied.
        /// </summary>
        static Bitmap Header(ExpandableGroupBox box) {
            box.Draw();
            UI.Pump(() => false, 200);
            return UI.Screen(box);
        }

        /// <summary>
        /// How many rows of the title's place, between the left corner and the glyph, hold a pixel
        /// that passes isText.
        /// </summary>
        static int Rows(Bitmap shot, ExpandableGroupBox box, Func<Color, bool> isText) {
            // Scans the header band between its two border lines, starting right of the left arc;
            // the break counts each row once, so a taller font gives a larger count.
            int rows = 0;
            for (int y = box.Margin + 1; y < box.Margin + box.HeaderHeight; y++)
                for (int x = box.Margin + box.ArcRadius; x < 200; x++)
                    if (isText(shot.GetPixel(x, y))) {
                        rows++;
                        break;
                    }
            return rows;
        }

        [Fact]
        public void HeaderIsDrawnWithItsColoursTitleAndIcon() {
            using (MainForm form = UI.ShowExample()) {
                ExpandableGroupBox box = form.groupBox;
                box.HeaderColor1 = Color.Red;
                box.HeaderColor2 = Color.Blue;
                box.HeaderGradientMode = LinearGradientMode.Vertical;
                box.BorderColor = Color.Lime;
                box.Title = "";
                Func<Color, bool> dark = c => c.R + c.G + c.B < 60;
                Func<Color, bool> green = c => c.G > 200;
                using (Bitmap shot = Header(box)) {
                    // With a vertical gradient the header's top is near HeaderColor1 and its
                    // bottom near HeaderColor2, while the border lines lie exactly at Margin and
                    // Margin + HeaderHeight.
                    Assert.True(shot.GetPixel(box.Width / 2, box.Margin + 2).R > 200);
                    Assert.True(shot.GetPixel(box.Width / 2, box.Margin + box.HeaderHeight - 2).B > 200);
                    Assert.Equal(Color.Lime.ToArgb(), shot.GetPixel(box.Width / 2, box.Margin).ToArgb());
                    Assert.Equal(Color.Lime.ToArgb(), shot.GetPixel(box.Width / 2, box.Margin + box.HeaderHeight).ToArgb());
                    Assert.Equal(0, Rows(shot, box, dark));
                }

                box.ArcRadius = 20;
                box.HeaderHeight = 40;
                box.Margin = 8;
                box.Title = "Pictures";
                int small;
                using (Bitmap shot = Header(box)) {
                    // With ArcRadius 20, the point 3 pixels in from the box's corner, at 8 + 3 =
                    // 11, lies outside the arc, so the form's own back colour shows there.
                    Assert.Equal(form.BackColor.ToArgb(), shot.GetPixel(box.Margin + 3, box.Margin + 3).ToArgb());
                    Assert.Equal(Color.Lime.ToArgb(), shot.GetPixel(box.Width / 2, box.Margin + box.HeaderHeight).ToArgb());
                    small = Rows(shot, box, dark);
                    Assert.True(small > 0);
                }

                // A 16-point font must fill more rows than the default font, whose count was kept
                // in small.
                box.HeaderFont = new Font(box.Font.FontFamily, 16);
                using (Bitmap shot = Header(box))
                    Assert.True(Rows(shot, box, dark) > small);

                box.HeaderTextColor = Color.Lime;
                using (Bitmap shot = Header(box))
                    Assert.True(Rows(shot, box, green) > 0);

                // Disabled, the title loses pure Lime (G above 200) but stays greenish (G above
                // 100), so it is drawn in a dimmer shade.
                box.Enabled = false;
                using (Bitmap shot = Header(box)) {
                    Assert.Equal(0, Rows(shot, box, green));
                    Assert.True(Rows(shot, box, c => c.G > 100) > 0);
                }

                Bitmap icon = new Bitmap(10, 10);
                using (Graphics g = Graphics.FromImage(icon))
                    g.Clear(Color.Yellow);
                box.Icon = icon;
                using (Bitmap shot = Header(box))
                    Assert.Equal(Color.Yellow.ToArgb(), shot.GetPixel(box.Margin + box.HeaderHeight / 2, box.Margin + box.HeaderHeight / 2).ToArgb());
            }
        }

        [Fact]
        public void HeaderClickAnimatesCollapseAndExpand() {
            using (MainForm form = UI.ShowExample()) {
                ExpandableGroupBox box = form.groupBox;
                box.Speed = 100;
                List<string> seen = new List<string>();
                box.SizeChanged += delegate { seen.Add(box.Height.ToString()); };
                box.BeforeCollapse += delegate { seen.Add("BeforeCollapse"); };
                box.AfterCollapse += delegate { seen.Add("AfterCollapse"); };
                box.BeforeExpand += delegate { seen.Add("BeforeExpand"); };
                box.AfterExpand += delegate { seen.Add("AfterExpand"); };

                // The click acts on the last mouse position: y 100 lies below the header, so
                // nothing happens.
                UI.Raise(box, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 50, 100, 0));
                UI.Raise(box, "OnClick", EventArgs.Empty);
                UI.Pump(() => false, 200);
                Assert.Empty(seen);

                UI.Raise(box, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 50, 10, 0));
                UI.Raise(box, "OnClick", EventArgs.Empty);
                Assert.False(box.Panel.Visible);
                Assert.True(UI.Pump(() => !box.Expanded));
                Assert.Equal(30, box.Height);

                UI.Raise(box, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 50, 10, 0));
                UI.Raise(box, "OnClick", EventArgs.Empty);
                Assert.True(UI.Pump(() => box.Expanded));
                Assert.True(box.Panel.Visible);
                // Heights fall by Speed from 520 until the next step would pass the collapsed 30,
                // which is then set directly (120 → 30). They rise from 30 the same way to 520,
                // with the Before and After events bracketing each run.
                Assert.Equal(new[] { "BeforeCollapse", "420", "320", "220", "120", "30", "AfterCollapse",
                    "BeforeExpand", "130", "230", "330", "430", "520", "AfterExpand" }, seen);
            }
        }

        [Fact]
        public void ExpandAndCollapseActOnlyFromTheOtherState() {
            using (MainForm form = UI.ShowExample()) {
                ExpandableGroupBox box = form.groupBox;
                List<string> seen = new List<string>();
                box.BeforeCollapse += delegate { seen.Add("BeforeCollapse"); };
                box.BeforeExpand += delegate { seen.Add("BeforeExpand"); };
                box.AfterExpand += delegate { seen.Add("AfterExpand"); };

                box.Expand();
                UI.Pump(() => false, 200);
                Assert.Equal(520, box.Height);

                // The Expanded setter jumps straight to the final height and panel state without
                // events, as the final seen list shows.
                box.Expanded = false;
                Assert.Equal(30, box.Height);
                Assert.False(box.Panel.Visible);
                box.Collapse();
                UI.Pump(() => false, 200);
                Assert.Equal(30, box.Height);
                box.Expanded = true;
                Assert.Equal(520, box.Height);
                Assert.True(box.Panel.Visible);
                box.Expanded = false;

                // The next Expand animates to the new expanded height and raises the only
                // Before/After pair recorded.
                box.SetExpandedHeight(300);
                box.Expand();
                Assert.True(UI.Pump(() => box.Expanded));
                Assert.Equal(300, box.Height);
                Assert.True(box.Panel.Visible);
                Assert.Equal(new[] { "BeforeExpand", "AfterExpand" }, seen);
            }
        }

        [Fact]
        public void SetPanelMovesThePanelIntoTheBoxInsideItsMargins() {
            using (MainForm form = UI.ShowExample()) {
                ExpandableGroupBox box = form.groupBox;
                Assert.Same(box.Panel, form.browser.Parent);
                Assert.Equal(new Rectangle(10, 30, box.Width - 20, box.Height - 40), box.Panel.Bounds);

                Panel pnl = new Panel();
                form.Controls.Add(pnl);
                box.SetPanel(pnl);
                box.Margin = 8;
                box.HeaderHeight = 40;
                // SetPanel takes the panel out of its former parent.
                Assert.False(form.Controls.Contains(pnl));
                Assert.Same(pnl, box.Panel);
                Assert.Same(box, pnl.Parent);
                // With Margin 8 and HeaderHeight 40, the panel sits at x = 2 × 8 = 16 and y = 8 +
                // 40 + 8 = 56, and is 32 narrower and 72 shorter than the box; setting them after
                // SetPanel still moves it.
                Assert.Equal(new Rectangle(16, 56, box.Width - 32, box.Height - 72), pnl.Bounds);
            }
        }
    }
}
