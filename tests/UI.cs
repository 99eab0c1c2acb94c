using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pelvafen.Windows.Controls.Tests {
    /// <summary>
    /// Drives the example's form as a user would: the message loop is pumped so that the
    /// controls' timers and background loads run.
    /// </summary>
    static class UI {
        public static MainForm ShowExample() {
            MainForm form = new MainForm();
            form.Show();
            Pump(() => false, 300);
            return form;
        }

        public static bool Pump(Func<bool> until, int ms = 8000) {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!until() && DateTime.Now < end) {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return until();
        }

        /// <summary>
        /// The test folders of the last run are removed as this run starts.
        /// </summary>
        static readonly string root = Path.Combine(Path.GetTempPath(), "pelvafen-tests");

        static UI() {
            if (Directory.Exists(root))
                Directory.Delete(root, true);
        }

        /// <summary>
        /// A new folder with one jpg of each given size, named 1.jpg, 2.jpg, ...
        /// </summary>
        public static string Folder(params Size[] sizes) {
            string dir = Path.Combine(root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            for (int i = 0; i < sizes.Length; i++)
                using (Bitmap b = new Bitmap(sizes[i].Width, sizes[i].Height))
                    b.Save(Path.Combine(dir, (i + 1) + ".jpg"), ImageFormat.Jpeg);
            return dir;
        }

        public static TreeView Tree(PictureBrowser pb) {
            return (TreeView)((SplitContainer)pb.Controls[0]).Panel1.Controls[0];
        }

        /// <summary>
        /// Selects each folder from the root down to dir, as clicks in the tree would.
        /// </summary>
        public static void SelectFolder(PictureBrowser pb, string dir) {
            TreeNodeCollection nodes = Tree(pb).Nodes;
            string[] parts = dir.Split(Path.DirectorySeparatorChar);
            string path = "";
            for (int i = 0; i < parts.Length; i++) {
                if (i > 0 && parts[i] == "") continue;
                path = i == 0 ? parts[0] + Path.DirectorySeparatorChar : Path.Combine(path, parts[i]);
                TreeNode node = null;
                foreach (TreeNode n in nodes)
                    if ((string)n.Tag == path) node = n;
                Assert.NotNull(node);
                Tree(pb).SelectedNode = node;
                Application.DoEvents();
                nodes = node.Nodes;
            }
        }

        public static TableLayoutPanel Grid(PictureBrowser pb) {
            SplitContainer right = (SplitContainer)((SplitContainer)pb.Controls[0]).Panel2.Controls[0];
            return (TableLayoutPanel)right.Panel1.Controls[0].Controls[0];
        }

        public static string Status(PictureBrowser pb) {
            SplitContainer right = (SplitContainer)((SplitContainer)pb.Controls[0]).Panel2.Controls[0];
            return right.Panel2.Controls[0].Text;
        }

        public static void Menu(PictureBrowser pb, string text) {
            foreach (ToolStripItem item in ((SplitContainer)pb.Controls[0]).Panel2.ContextMenuStrip.Items)
                if (item.Text == text) item.PerformClick();
        }

        /// <summary>
        /// Raises a protected On... handler, as the window system does for a mouse event.
        /// </summary>
        public static void Raise(Control c, string handler, EventArgs e) {
            c.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
        }

        public static Bitmap Screen(Control c) {
            Rectangle r = c.RectangleToScreen(c.ClientRectangle);
            Bitmap b = new Bitmap(r.Width, r.Height);
            using (Graphics g = Graphics.FromImage(b))
                g.CopyFromScreen(r.Location, Point.Empty, r.Size);
            return b;
        }
    }
}
