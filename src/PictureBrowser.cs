/*
 * Browses folders for JPEG files and shows them as checkable thumbnails. A tree lists drives and
 * their folders, and it is filled lazily. Selecting a folder starts a thread that turns each .jpg
 * into an ImageControl and queues it. timer1 drains the queue into a TableLayoutPanel grid on the
 * UI thread every 500 ms and updates the status line. The images queue is locked by the thread and
 * the timer around their accesses, and totalObjects is written by the thread and read by the
 * timer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
namespace Pelvafen.Windows.Controls {
    public partial class PictureBrowser : UserControl {
        /// <summary>
        /// Node whose folder is listed. It starts as an empty node with no Tag, so RefreshListing
        /// returns early and any first selection differs from it.
        /// </summary>
        TreeNode preSelectedNode = new TreeNode();
        /// <summary>
        /// Thumbnails made by the loading thread wait here until timer1 moves them into the grid.
        /// </summary>
        Queue<ImageControl> images = new Queue<ImageControl>();
        /// <summary>
        /// Loading thread for the current folder. It is replaced on each new selection.
        /// </summary>
        System.Threading.Thread t;
        /// <summary>
        /// Count text written by the loading thread and shown in the status line by the timer.
        /// </summary>
        string totalObjects = "";

        /// <summary>
        /// Files of the checked thumbnails in grid order. Each thumbnail's Tag holds its FileInfo.
        /// </summary>
        public List<FileInfo> SelectedValue {
            get {
                List<FileInfo> fi = new List<FileInfo>();
                foreach (ImageControl ic in tlp2.Controls) {
                    if (ic.IsCheck)
                        fi.Add((FileInfo)ic.Tag);
                }
                return fi;

            }
        }

        string debugLines = "";
        /// <summary>
        /// Thumbnail grid inside pnlListing. It adds rows as thumbnails arrive.
        /// </summary>
        TableLayoutPanel tlp2 = new TableLayoutPanel();
        bool showPictureInfo = true;
        /// <summary>
        /// Column count for the grid, read at construction and again on each folder selection.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        public int ColumnCount { get { return columnCount; } set { columnCount = value; } }
        int columnCount = 4;
        [System.ComponentModel.Bindable(true)]
        public bool ShowPictureInfo { get { return showPictureInfo; } set { showPictureInfo = value; } }

        public PictureBrowser() {
            InitializeComponent();
            pnlListing.Dock = DockStyle.Fill;
            LoadTree();


            this.tlp2.ColumnCount = ColumnCount;
            this.tlp2.Padding = new Padding(1);
            this.tlp2.GrowStyle = TableLayoutPanelGrowStyle.AddRows;            
            this.tlp2.Dock = DockStyle.Fill;
            
            this.tlp2.AutoScroll = true;
            this.pnlListing.Controls.Add(this.tlp2);

            
        }
        /// <summary>
        /// Stops the loading thread and waits for it, then empties the queue and disposes every
        /// thumbnail. Disposing removes each control from the grid, so the loop ends when the grid
        /// is empty.
        /// </summary>
        public void StopAllThread() {
            if (t != null) {
                t.Abort();
                t.Join();
            }
            images.Clear();
            while (tlp2.Controls.Count > 0)
                tlp2.Controls[0].Dispose();
        }
        /// <summary>
        /// Adds one root node per logical drive with its path as Tag and its first level of
        /// folders. Deeper levels are added on selection.
        /// </summary>
        void LoadTree() {

            foreach (string drive in Directory.GetLogicalDrives()) {
                TreeNode node = new TreeNode(drive);
                node.Tag = drive;
                BuildSubNodes(drive, node);
                treeView1.Nodes.Add(node);

            }
        }

        /// <summary>
        /// Adds a child for each subfolder, named by the text after the last backslash, so
        /// C:\Photos\Trips gives Trips. A folder that cannot be listed leaves the node without
        /// children.
        /// </summary>
        void BuildSubNodes(string path, TreeNode parentNode) {
            try {
                foreach (string dir in Directory.GetDirectories(path)) {
                    TreeNode node = new TreeNode(dir.Substring(dir.LastIndexOf("\\") + 1, dir.Length - dir.LastIndexOf("\\") - 1));
                    node.Tag = dir;
                    parentNode.Nodes.Add(node);
                }

            }
            catch (Exception) {
            }
        }
        /// <summary>
        /// Runs on the loading thread. It reads every .jpg of the selected folder, builds a
        /// thumbnail control with info text for each file, and enqueues it for timer1.
        /// </summary>
        void RefreshListing() {
            TreeNode node = preSelectedNode;
            if (node.Tag == null) return;

            try {
                string[] jpgs = Directory.GetFiles((string)node.Tag, "*.jpg");
                totalObjects = "Total " + jpgs.Length + " image objects found. ";
                foreach (string jpg in jpgs) {
                    
                    // Empties the queue and stops once the hosting form is disposed.
                    if (this.FindForm().IsDisposed) {
                        lock (images)
                            images.Clear();
                        break;
                    }
                    // A file that cannot be read as an image is skipped, and the rest still load.
                    try {
                        ImageControl ic = new ImageControl();
                        // Image.FromFile keeps the file locked until disposed, which using does even
                        // when the thumbnail fails. The thumbnail is a separate image and stays usable.
                        using (Image img = Image.FromFile(jpg)) {
                            // The thumbnail is 120 pixels wide and keeps the aspect ratio, so 1600
                            // x 1200 gives 120 x 90.
                            Image resizedImage = img.GetThumbnailImage(120, img.Height * 120 / img.Width, null, IntPtr.Zero);
                            FileInfo fi = new FileInfo(jpg);
                            ic.Tag = fi;
                            ic.Picture.Image = resizedImage;
                            if (showPictureInfo) {
                                // Size is shown in units of 1000 bytes, so 254321 bytes shows as
                                // 254 KB.
                                ic.Text = fi.Name + Environment.NewLine + fi.Length / 1000 + " KB        " + img.Width + " X " + img.Height;
                            }
                            lock (images)
                                images.Enqueue(ic);
                            Debug("insert record " + fi.Name);
                        }
                    }
                    catch (Exception ex) {
                        Debug("oops, error at " + jpg + " : " + ex.Message);
                    }
                }

            }
            catch (Exception ex) {
                // Reached when the folder cannot be listed; the queue is emptied.
                Debug("oops, error at refresh listing : " + ex.Message);
                lock (images)
                    images.Clear();
                
            }
        }
        /// <summary>
        /// Moves all queued thumbnails into the grid and marks the selected node grey, then
        /// rewrites the status line, for example "Total 12 image objects found. ( 3 images
        /// selected. )".
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
            try {
                // The loading thread fills the queue meanwhile.
                lock (images) {
                    while (images.Count > 0) {
                        ImageControl ic = images.Dequeue();
                        if (ic != null) {
                            tlp2.Controls.Add(ic);
                            tlp2.Select();
                            treeView1.SelectedNode.BackColor = Color.Gray;
                            FileInfo fi = (FileInfo)ic.Tag;
                            Debug("Added images of " + fi.Name + " into listing");
                        }
                    }
                }
                
            }
            catch (Exception ex) {
                Debug("oops, error at timer tick : " + ex.Message);
            }
            // The checked count is recomputed on each tick, so Select All and Deselect All show up
            // within one interval.
            int checkedCount = 0;
            foreach (ImageControl x in tlp2.Controls) {
                if(x.IsCheck)
                    checkedCount ++;
            }
            lblStatus.Text = totalObjects + "( " + checkedCount + " images selected. )";

        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e) {
            foreach (ImageControl x in tlp2.Controls) {
                x.IsCheck = true;
            }
        }

        private void unSelectAllToolStripMenuItem_Click(object sender, EventArgs e) {
            foreach (ImageControl x in tlp2.Controls) {
                x.IsCheck = false;
            }
        }

        /// <summary>
        /// Reselecting the current node does nothing. The old load is stopped and waited for, and the
        /// queue and grid are cleared before the new thread starts, so thumbnails of two folders never
        /// mix. The removed thumbnails are disposed.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e) {
            if (e.Node != preSelectedNode) {
                totalObjects = "";
                if(t!=null) {
                    t.Abort();
                    t.Join();
                }
                images.Clear();
                while (tlp2.Controls.Count > 0)
                    tlp2.Controls[0].Dispose();

                //preselect node
                TreeNode node = e.Node;
                // Subfolders are listed on the first selection only. A node that already has
                // children keeps them.
                if(node.Nodes.Count==0) BuildSubNodes((string)node.Tag, node);
                // Applied here so a ColumnCount change takes effect on the next folder.
                tlp2.ColumnCount = ColumnCount;
                // Clears the grey mark from the previous node. timer1 sets it on the new node once
                // thumbnails arrive.
                preSelectedNode.BackColor = Color.Empty;
                preSelectedNode = e.Node;

                t = new System.Threading.Thread(RefreshListing);
                t.Start();
            }

        }

        void Debug(string str) {
        }
        void Write2DebugFile() {
            StreamWriter sw = File.AppendText("C:\\Documents and Settings\\SampleUser\\Desktop\\qresizedesbug.txt");
            sw.Write(debugLines);
            sw.Close();
            debugLines = "";
        }
    }
}
