/*
 * Checks PictureBrowser on the example form with jpg folders made by UI.Folder. It covers the tree
 * being built one level at a time, thumbnails and captions appearing when a folder is selected,
 * and a new selection dropping the old load. It also checks that only jpg files are counted and
 * broken ones get no cell, that ticks feed SelectedValue and the status line, and that
 * StopAllThread ends a load.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Example;
using Xunit;

namespace Pelvafen.Windows.Controls.Tests {
    public class PictureBrowserTests {
        [Fact]
        public void TreeShowsOneLevelAndBuildsTheNextOnSelection() {
            string dir = UI.Folder();
            Directory.CreateDirectory(Path.Combine(dir, "inner"));
            using (MainForm form = UI.ShowExample()) {
                TreeNode root = UI.Tree(form.browser).Nodes[0];
                Assert.Equal(Path.GetPathRoot(dir), root.Tag);
                // The root's child on the way to dir has no children yet, because only one level
                // below the root is built at start.
                TreeNode parent = root.Nodes.Cast<TreeNode>().First(n => dir.StartsWith((string)n.Tag + "/"));
                Assert.Empty(parent.Nodes);

                UI.SelectFolder(form.browser, dir);
                TreeNode node = UI.Tree(form.browser).SelectedNode;
                Assert.Equal(dir, node.Tag);
                // Selecting the folder builds its child nodes, and their text is the full path.
                Assert.Equal(Path.Combine(dir, "inner"), node.Nodes[0].Text);
            }
        }

        [Fact]
        public void SelectingAFolderLoadsItsThumbnails() {
            // Twenty 1600 × 1200 pictures keep the first load busy, so the switch to dir happens
            // in the middle of that load.
            string loading = UI.Folder(Enumerable.Repeat(new Size(1600, 1200), 20).ToArray());
            string dir = UI.Folder(new Size(400, 300), new Size(300, 600));
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "not a picture");
            using (MainForm form = UI.ShowExample()) {
                form.browser.ColumnCount = 2;
                UI.SelectFolder(form.browser, loading);
                TableLayoutPanel grid = UI.Grid(form.browser);
                Assert.True(UI.Pump(() => grid.Controls.Count > 0));
                ImageControl old = (ImageControl)grid.Controls[0];
                Image thumb = old.Picture.Image;

                UI.SelectFolder(form.browser, dir);
                Assert.True(UI.Pump(() => grid.Controls.Count == 2 && UI.Status(form.browser).StartsWith("Total")));
                // The extra 1.5 s shows that no late cell from the dropped load gets added.
                UI.Pump(() => false, 1500);
                Assert.Equal(2, grid.Controls.Count);
                Assert.True(old.IsDisposed);
                // The old cell's thumbnail was disposed with it, and a disposed GDI+ Image throws
                // ArgumentException on Width.
                Assert.Throws<ArgumentException>(() => thumb.Width);

                Assert.Equal(2, grid.ColumnCount);
                // Only the two jpg files are counted; notes.txt is not.
                Assert.Equal("Total 2 image objects found. ( 0 images selected. )", UI.Status(form.browser));
                ImageControl wide = grid.Controls.Cast<ImageControl>().Single(ic => ((FileInfo)ic.Tag).Name == "1.jpg");
                ImageControl tall = grid.Controls.Cast<ImageControl>().Single(ic => ((FileInfo)ic.Tag).Name == "2.jpg");
                // Thumbnails are scaled to width 120: 400 × 300 at 0.3 gives 120 × 90, and 300 ×
                // 600 at 0.4 gives 120 × 240.
                Assert.Equal(new Size(120, 90), wide.Picture.Image.Size);
                Assert.Equal(new Size(120, 240), tall.Picture.Image.Size);
                // The caption is the name, then the size in whole thousands of bytes and the pixel
                // size, split by eight spaces.
                Assert.Equal("1.jpg" + Environment.NewLine + ((FileInfo)wide.Tag).Length / 1000 + " KB        400 X 300", wide.Text);
            }
        }

        [Fact]
        public void CaptionsAreLeftOutWithoutShowPictureInfo() {
            string dir = UI.Folder(new Size(40, 30));
            using (MainForm form = UI.ShowExample()) {
                form.browser.ShowPictureInfo = false;
                UI.SelectFolder(form.browser, dir);
                TableLayoutPanel grid = UI.Grid(form.browser);
                Assert.True(UI.Pump(() => grid.Controls.Count == 1));
                // With ShowPictureInfo off, the caption stays empty.
                Assert.Equal("", grid.Controls[0].Text);
            }
        }

        [Fact]
        public void EmptyFolderShowsNoThumbnailsAndABrokenJpgIsSkipped() {
            string empty = UI.Folder();
            string broken = UI.Folder(new Size(40, 30), new Size(40, 30));
            File.WriteAllText(Path.Combine(broken, "bad.jpg"), "not a picture");
            using (MainForm form = UI.ShowExample()) {
                UI.SelectFolder(form.browser, empty);
                Assert.True(UI.Pump(() => UI.Status(form.browser) == "Total 0 image objects found. ( 0 images selected. )"));
                Assert.Empty(UI.Grid(form.browser).Controls);

                UI.SelectFolder(form.browser, broken);
                // bad.jpg counts toward the total of 3 but gets no cell; the 700 ms wait gives any
                // late cell time to appear.
                Assert.True(UI.Pump(() => UI.Status(form.browser) == "Total 3 image objects found. ( 0 images selected. )"));
                UI.Pump(() => false, 700);
                Assert.Equal(new[] { "1.jpg", "2.jpg" }, UI.Grid(form.browser).Controls.Cast<ImageControl>().Select(ic => ((FileInfo)ic.Tag).Name).OrderBy(s => s));
            }
        }

        [Fact]
        public void TickedThumbnailsAreCountedAndListed() {
            string dir = UI.Folder(new Size(40, 30), new Size(40, 30), new Size(40, 30));
            using (MainForm form = UI.ShowExample()) {
                UI.SelectFolder(form.browser, dir);
                TableLayoutPanel grid = UI.Grid(form.browser);
                Assert.True(UI.Pump(() => grid.Controls.Count == 3));

                ((ImageControl)grid.Controls[2]).IsCheck = true;
                ((ImageControl)grid.Controls[0]).IsCheck = true;
                // SelectedValue follows grid order, not the order of ticking.
                Assert.Equal(new[] { grid.Controls[0].Tag, grid.Controls[2].Tag }, form.browser.SelectedValue);
                // The status line may lag the ticks, so it is polled for up to a second.
                Assert.True(UI.Pump(() => UI.Status(form.browser).EndsWith("( 2 images selected. )"), 1000));

                // Select All and Deselect All are items of the context menu on the grid's side of
                // the outer split.
                UI.Menu(form.browser, "Select All");
                Assert.Equal(3, form.browser.SelectedValue.Count);
                Assert.True(UI.Pump(() => UI.Status(form.browser).EndsWith("( 3 images selected. )"), 1000));
                // The button copies every ticked file into the list view.
                form.btnList.PerformClick();
                Assert.Equal(new[] { "1.jpg", "2.jpg", "3.jpg" }, form.listView.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(s => s));

                UI.Menu(form.browser, "Deselect All");
                Assert.Empty(form.browser.SelectedValue);
                Assert.True(UI.Pump(() => UI.Status(form.browser).EndsWith("( 0 images selected. )"), 1000));
            }
        }

        [Fact]
        public void StopAllThreadStopsTheLoadAndEmptiesTheGrid() {
            Size[] sizes = Enumerable.Repeat(new Size(1600, 1200), 30).ToArray();
            string dir = UI.Folder(sizes);
            using (MainForm form = UI.ShowExample()) {
                UI.SelectFolder(form.browser, dir);
                TableLayoutPanel grid = UI.Grid(form.browser);
                Assert.True(UI.Pump(() => grid.Controls.Count > 0));

                // StopAllThread empties the grid at once, and the 1.5 s wait shows the load adds
                // nothing afterwards.
                form.browser.StopAllThread();
                Assert.Empty(grid.Controls);
                UI.Pump(() => false, 1500);
                Assert.Empty(grid.Controls);
            }
        }
    }
}
