/*
 * Read-only help window showing fixed text about the animation's displays, controls and menu keys,
 * with a Close button underneath.
 */
using System.Windows.Forms;

namespace MasterSlave {
    public class FormHelp : Form {
        /// <summary>
        /// Lines are joined with CR LF because a multiline TextBox breaks lines on those pairs. As
        /// a constant, this key list does not follow menu changes by itself.
        /// </summary>
        const string HELP_TEXT =
            "Master-Slave Flip-Flop Animation\r\n\r\n" +
            "The window shows the CLOCK, Data, Master-Qm and Slave-Qs waveforms, both latches and, at the bottom, " +
            "the NAND/NOT gate circuit coloured by level (pink = 1, light blue = 0). The present point is the middle " +
            "of the waveforms, marked by triangles.\r\n\r\n" +
            "Master Latch, Slave Latch: connect each latch to clock or clockN (not CLOCK). " +
            "Master on clockN and slave on clock make a rising-edge flip-flop, master on clock and slave on clockN " +
            "a falling-edge one.\r\n" +
            "Delay of gates: the delay of every gate in time units; a bar in the gate shows the delay running.\r\n" +
            "Clock: Manual by clicks (the check box sets the level) or Generated; x sets the clock rate.\r\n" +
            "Data: Manual by clicks (the check box sets the level) or Random generator, whose data change after " +
            "the rising, falling or both clock edges; % glitches is the share of the clock period in which the data glitch.\r\n" +
            "Animation: Run speed x sets the speed, Time shows the simulation time; the buttons are Run/Stop, " +
            "1 single step, 4 single steps and run until change of data or clock.\r\n\r\n" +
            "Animation menu keys:\r\n" +
            "F5  Run/Stop\r\n" +
            "F6  1 single step\r\n" +
            "F7  4 single steps\r\n" +
            "F8  Run to data/clock change\r\n" +
            "F9  Manual clock toggle\r\n" +
            "F10 Manual data toggle\r\n";

        private TextBox txbHelp;
        private Button btnClose;

        public FormHelp() {
            InitializeComponent();
        }

        /// <summary>
        /// The Fill text box is added before the Bottom button; docking starts from the last-added
        /// control, so the button takes the bottom strip and the text fills the rest. Tab index 0
        /// focuses the button, so Enter or Esc closes with OK.
        /// </summary>
        private void InitializeComponent() {
            this.txbHelp = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txbHelp
            // 
            this.txbHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txbHelp.Multiline = true;
            this.txbHelp.Name = "txbHelp";
            this.txbHelp.ReadOnly = true;
            this.txbHelp.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txbHelp.TabIndex = 1;
            this.txbHelp.Text = HELP_TEXT;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(560, 30);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            // 
            // FormHelp
            // 
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(560, 420);
            this.Controls.Add(this.txbHelp);
            this.Controls.Add(this.btnClose);
            this.Name = "FormHelp";
            this.Text = "Help";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
