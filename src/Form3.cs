using System.Windows.Forms;

namespace Analog1
{
    // The COM port dialog: the ports that answer are enabled, OK takes the checked one.
    public class Form3 : Form
    {
        public GroupBox GroupBox1 = new GroupBox();
        public Button Button1 = new Button();

        public Form3()
        {
            GroupBox1.Text = "COM port";
            GroupBox1.SetBounds(12, 12, 150, 130);
            for (var i = 1; i <= 4; i++)
            {
                var Port = new RadioButton();
                Port.Text = "COM" + i;
                Port.SetBounds(15, 25 * i - 5, 100, 23);
                GroupBox1.Controls.Add(Port);
            }
            Button1.Text = "OK";
            Button1.SetBounds(40, 150, 90, 23);
            Button1.Click += (sender, e) => { Module1_UartAgreememt.Set_comport(); Close(); };
            Controls.AddRange(new Control[] { GroupBox1, Button1 });
            ClientSize = new System.Drawing.Size(174, 185);
            Text = "COM port";
            Load += (sender, e) => Module1_UartAgreememt.Get_PortName();
        }
    }
}
