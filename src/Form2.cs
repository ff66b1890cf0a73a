using System.Windows.Forms;

namespace Analog1
{
    // The communication dialog: Start reads or writes the module, as Form1 asked.
    public class Form2 : Form
    {
        public ProgressBar ProgressBar1 = new ProgressBar();
        public Button Button1 = new Button();
        public bool RorW;

        public Form2()
        {
            ProgressBar1.SetBounds(12, 12, 260, 23);
            Button1.SetBounds(100, 45, 90, 23);
            Button1.Text = "Start";
            Button1.Click += Button1_Click;
            Controls.AddRange(new Control[] { ProgressBar1, Button1 });
            ClientSize = new System.Drawing.Size(284, 80);
            Text = "Communication";
        }

        private void Button1_Click(object sender, System.EventArgs e)
        {
            ProgressBar1.Value = 0;
            Button1.Enabled = false;
            Module1_UartAgreememt.Read_Comport(RorW);
        }
    }
}
