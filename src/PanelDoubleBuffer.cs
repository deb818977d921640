/*
 * Panel with double buffering on, so frequent repaints don't flicker.
 */
using System.Windows.Forms;

namespace MasterSlave {
    public class PanelDoubleBuffer : Panel {
        public PanelDoubleBuffer() {
            this.DoubleBuffered = true;
        }
    }
}
