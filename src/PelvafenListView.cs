/*
 * A ListView that double-buffers its painting and drops notify messages with code 0x14 instead of
 * passing them to the base handler.
 */
using System.Windows.Forms;
namespace Pelvafen.Windows.Controls {
    public class PelvafenListView : ListView {

        public PelvafenListView() {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.EnableNotifyMessage, true);
        }

        protected override void OnNotifyMessage(Message m) {
            if(m.Msg != 0x14)
                base.OnNotifyMessage(m);
        }
    }
}
