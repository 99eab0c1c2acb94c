/*
 * Builds a demo window from the library's controls and runs it. A PictureBrowser sits in a plain
 * panel that the ExpandableGroupBox takes over, and a button under the box copies the browser's
 * ticked files into the PelvafenListView below.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Pelvafen.Windows.Controls;

namespace Example {
    /// <summary>
    /// The three controls on one form: a PictureBrowser inside an ExpandableGroupBox, and a
    /// PelvafenListView that the button fills with the ticked pictures.
    /// </summary>
    public class MainForm : Form {
        public ExpandableGroupBox groupBox = new ExpandableGroupBox();
        public PictureBrowser browser = new PictureBrowser();
        public PelvafenListView listView = new PelvafenListView();
        public Button btnList = new Button();

        public MainForm() {
            Text = "Pelvafen.Windows.Controls";
            ClientSize = new Size(960, 720);

            Panel pnl = new Panel();
            browser.Dock = DockStyle.Fill;
            pnl.Controls.Add(browser);
            groupBox.Title = "Pictures";
            groupBox.Dock = DockStyle.Top;
            groupBox.Height = 520;
            // Height is the size the box has now, and SetExpandedHeight is the height a later
            // Expand animates to, so both get 520 for the box to start fully open.
            groupBox.SetExpandedHeight(520);
            groupBox.SetPanel(pnl);

            btnList.Text = "List selected";
            btnList.Dock = DockStyle.Bottom;
            btnList.Click += new EventHandler(btnList_Click);

            listView.View = View.Details;
            listView.Columns.Add("Name", 300);
            listView.Columns.Add("Size", 100);
            listView.Dock = DockStyle.Fill;

            // Docking lays out the last-added control first, so groupBox and btnList claim their
            // edges before listView's Fill takes the rest.
            Controls.Add(listView);
            Controls.Add(btnList);
            Controls.Add(groupBox);
            FormClosing += delegate { browser.StopAllThread(); };
        }

        void btnList_Click(object sender, EventArgs e) {
            listView.Items.Clear();
            // Length / 1000 is integer division, so a 12,345-byte file shows as "12 KB".
            foreach (FileInfo fi in browser.SelectedValue)
                listView.Items.Add(new ListViewItem(new string[] { fi.Name, fi.Length / 1000 + " KB" }));
        }

        [STAThread]
        static void Main() {
            Application.Run(new MainForm());
        }
    }
}
