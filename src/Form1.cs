using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;

namespace Analog1
{
    // The main window: password boxes, the port in use, the data read, and the Read, Write and COM port buttons.
    public class Form1 : Form
    {
        private IContainer components = new Container();
        public SerialPort SerialPort1;
        public Label COMStatus = new Label();
        public TextBox TextBox1 = new TextBox();
        public TextBox TextBox2 = new TextBox();
        public TextBox TextBox3 = new TextBox();
        public Button Button1 = new Button();
        public Button Button2 = new Button();
        public Button Button3 = new Button();

        public Form1()
        {
            SerialPort1 = new SerialPort(this.components);
            SerialPort1.ReceivedBytesThreshold = 12;
            SerialPort1.DataReceived += SerialPort1_DataReceived;
            Place(new Label(), "Password", 12, 15, 90);
            Place(TextBox1, "", 105, 12, 120);
            Place(new Label(), "New password", 12, 44, 90);
            Place(TextBox2, "", 105, 41, 120);
            Place(Button3, "COM port", 240, 10, 90);
            Place(COMStatus, "", 340, 15, 90);
            Place(Button1, "Read", 240, 39, 90);
            Place(Button2, "Write", 340, 39, 90);
            Place(TextBox3, "", 12, 75, 420);
            TextBox3.Multiline = TextBox3.ReadOnly = true;
            TextBox3.ScrollBars = ScrollBars.Vertical;
            TextBox3.Font = new Font(FontFamily.GenericMonospace, 9);
            TextBox3.Height = 300;
            ClientSize = new Size(444, 390);
            Text = "Analog1";
            Load += (sender, e) => Module1_UartAgreememt.CommandLoad();
            Button1.Click += (sender, e) => Communicate(true);
            Button2.Click += (sender, e) => Communicate(false);
            Button3.Click += (sender, e) => My.MyProject.Forms.Form3.ShowDialog();
        }

        private void Place(Control Item, string Caption, int X, int Y, int Width)
        {
            Item.Text = Caption;
            Item.SetBounds(X, Y, Width, 23);
            Controls.Add(Item);
        }

        // Form2 reads (true) or writes (false) when its Start button is pressed.
        private void Communicate(bool RorW)
        {
            My.MyProject.Forms.Form2.RorW = RorW;
            My.MyProject.Forms.Form2.ShowDialog();
        }

        // A whole read answer has come: ReadFQData waits for MSCOMMFlag.
        private void SerialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            Module1_DataPublic.RRW = new byte[SerialPort1.BytesToRead];
            SerialPort1.Read(Module1_DataPublic.RRW, 0, Module1_DataPublic.RRW.Length);
            Module1_UartAgreememt.MSCOMMFlag = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
