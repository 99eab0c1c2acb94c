/*
 * Checks that PelvafenListView turns on double-buffered painting styles and that items given to it
 * appear on screen.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Example;
using Xunit;

namespace Pelvafen.Windows.Controls.Tests {
    public class PelvafenListViewTests {
        /// <summary>
        /// Counts near-black pixels (R + G + B below 100) in the leftmost 300 columns, the width of
        /// the Name column.
        /// </summary>
        static int DarkPixels(Control c) {
            int dark = 0;
            using (Bitmap shot = UI.Screen(c))
                for (int y = 0; y < shot.Height; y++)
                    for (int x = 0; x < 300; x++)
                        if (shot.GetPixel(x, y).R + shot.GetPixel(x, y).G + shot.GetPixel(x, y).B < 100)
                            dark++;
            return dark;
        }

        [Fact]
        public void ListViewIsDoubleBufferedAndShowsItems() {
            using (MainForm form = UI.ShowExample()) {
                PelvafenListView list = form.listView;
                // GetStyle is protected on Control, so reflection is used to reach it.
                MethodInfo getStyle = typeof(Control).GetMethod("GetStyle", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (ControlStyles style in new[] { ControlStyles.OptimizedDoubleBuffer, ControlStyles.AllPaintingInWmPaint, ControlStyles.EnableNotifyMessage })
                    Assert.True((bool)getStyle.Invoke(list, new object[] { style }));

                int empty = DarkPixels(list);
                list.Items.Add(new ListViewItem(new string[] { "1.jpg", "12 KB" }));
                list.Items.Add(new ListViewItem(new string[] { "2.jpg", "34 KB" }));
                UI.Pump(() => false, 300);
                // Two text rows must add more than 20 dark pixels to the count for the empty list.
                Assert.True(DarkPixels(list) > empty + 20);
            }
        }
    }
}
