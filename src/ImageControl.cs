using System.Windows.Forms;
namespace Pelvafen.Windows.Controls {
    /// <summary>
    /// One thumbnail cell of PictureBrowser: the picture, a tick box and a caption. It is built off
    /// the UI thread, so it creates no window handle of its own until the grid adds it.
    /// </summary>
    public partial class ImageControl : UserControl {

        public PictureBox Picture {
            get { return pictureBox1; }
        }

        public bool IsCheck {
            get { return checkBox1.Checked; }
            set { checkBox1.Checked = value; }
        }

        /// <summary>
        /// The caption shown under the picture.
        /// </summary>
        public override string Text {
            get { return lblInfo.Text; }
            set { lblInfo.Text = value; }
        }

        public ImageControl() {
            InitializeComponent();
        }
    }
}
