using System.IO;
using System.Linq;
using Analog1.My;
using Xunit;

namespace Analog1.Tests
{
    // One class: the forms behind My.MyProject.Forms are shared. No test may open a message box.
    public class ModuleTests
    {
        // The module's memory: known bytes at 0x000 to 0x3EF and at 0xDD00, password 123456 at 0x3E8.
        private static void WriteModule()
        {
            var Bytes = Enumerable.Repeat((byte)0xFF, 0x10000).ToArray();
            for (var i = 0; i < 0x3F0; i++)
                Bytes[i] = (byte)(i * 7);
            for (var i = 0; i < 8; i++)
                Bytes[0xDD00 + i] = (byte)(0xA0 + i);
            "123456".Select(c => (byte)c).ToArray().CopyTo(Bytes, 0x3E8);
            File.WriteAllBytes("COM1.bin", Bytes);
        }

        private static void ReadModule()
        {
            WriteModule();
            MyProject.Forms.Form1.TextBox1.Text = "123456";
            MyProject.Forms.Form1.TextBox2.Text = "";
            Module1_UartAgreememt.CommandLoad();
            Module1_UartAgreememt.Read_Comport(true);
        }

        [Fact]
        public void CommandLoadBuildsTheCommandTable()
        {
            Module1_UartAgreememt.CommandLoad();
            Assert.Equal(0x02, Module1_DataPublic.WriteBuf[1, 0]);
            Assert.Equal(7, Module1_DataPublic.ComD[1]);
            Assert.Equal(new byte[] { 0x02, 0x06, 0x05 }, new[] { 2, 3, 4 }.Select(p => Module1_DataPublic.WriteBuf[p, 0]));
            Assert.Equal(new byte[] { 0x52, 0x00, 0x08, 0x08 }, Enumerable.Range(0, 4).Select(n => Module1_DataPublic.WriteBuf[6, n]));
            Assert.Equal(new byte[] { 0x52, 0x03, 0xE8, 0x08 }, Enumerable.Range(0, 4).Select(n => Module1_DataPublic.WriteBuf[130, n]));
            Assert.Equal(3, Module1_DataPublic.ComD[130]);

            Module1_UartAgreememt.StrData(0, "11 22 333");
            Assert.Equal(0x22, Module1_DataPublic.WriteBuf[0, 1]);
            Assert.Equal(0, Module1_DataPublic.ComD[0]);
        }

        [Fact]
        public void ReadJobLoadsTheModule()
        {
            ReadModule();
            var Memory = File.ReadAllBytes("COM1.bin");
            Assert.Equal(new byte[] { 0x52, 0x00, 0x08 }.Concat(Memory.Skip(8).Take(8)), Enumerable.Range(0, 11).Select(n => Module1_DataPublic.ReadData[6, n]));
            Assert.Equal(new byte[] { 0x52, 0xDD, 0x00 }.Concat(Memory.Skip(0xDD00).Take(8)), Enumerable.Range(0, 11).Select(n => Module1_DataPublic.ReadData[0x83, n]));
            Assert.Contains("0008: 38 3F 46 4D 54 5B 62 69", MyProject.Forms.Form1.TextBox3.Text);
            Assert.Equal("COM1", MyProject.Forms.Form1.COMStatus.Text);
        }

        [Fact]
        public void WriteJobStoresDataAndNewPassword()
        {
            ReadModule();
            Module1_DataPublic.ReadData[6, 3] = 0x5A;
            MyProject.Forms.Form1.TextBox2.Text = "654321";
            Module1_UartAgreememt.Read_Comport(false);
            var Memory = File.ReadAllBytes("COM1.bin");
            Assert.Equal(0x5A, Memory[8]);
            Assert.Equal("654321", new string(Memory.Skip(0x3E8).Take(6).Select(b => (char)b).ToArray()));
            Assert.Equal(0x10, Memory[0x3C1] & 0x30);
            Assert.Equal("", MyProject.Forms.Form1.TextBox1.Text + MyProject.Forms.Form1.TextBox2.Text);
        }

        [Fact]
        public void PasswordMustMatchTheModule()
        {
            var Port = MyProject.Forms.Form1.SerialPort1;
            Module1_UartAgreememt.CommandLoad();
            WriteModule();
            MyProject.Forms.Form1.TextBox1.Text = "123457";
            Port.PortName = "COM1";
            Module1_UartAgreememt.UART_Init();
            Port.Open();
            Assert.True(Module1_UartAgreememt.Connect());
            Module1_UartAgreememt.SendStart();
            Assert.False(Module1_DataPublic.PassWordFlag);
            Port.Close();

            File.Delete("COM1.bin");
            MyProject.Forms.Form1.TextBox1.Text = "";
            Port.Open();
            Module1_UartAgreememt.Connect();
            Module1_UartAgreememt.SendStart();
            Assert.True(Module1_DataPublic.PassWordFlag);
            Port.Close();
        }

        [Fact]
        public void PortChoiceTakesTheCheckedPort()
        {
            Module1_UartAgreememt.Get_PortName();
            var Buttons = MyProject.Forms.Form3.GroupBox1.Controls.Cast<System.Windows.Forms.RadioButton>().ToArray();
            Assert.Equal(new[] { true, false, false, false }, Buttons.Select(b => b.Enabled));
            Buttons[0].Checked = true;
            Module1_UartAgreememt.Set_comport();
            Assert.Equal("COM1", MyProject.Forms.Form1.COMStatus.Text);
        }
    }
}
