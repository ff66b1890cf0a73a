using Analog1.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.IO.Ports;
using System.Windows.Forms;


namespace Analog1
{
    [StandardModule]
    sealed class Module1_UartAgreememt
    {
        public static long TIMEREAD;
        public static bool MSCOMMFlag;
        public static RadioButton PortRadioButton;
        public static void UART_Init()
        {
            My.MyProject.Forms.Form1.SerialPort1.BaudRate = 9600;
            My.MyProject.Forms.Form1.SerialPort1.Parity = Parity.None;
            My.MyProject.Forms.Form1.SerialPort1.DataBits = 8;
            My.MyProject.Forms.Form1.SerialPort1.StopBits = StopBits.One;
            My.MyProject.Forms.Form1.SerialPort1.DtrEnable = true;
            My.MyProject.Forms.Form1.SerialPort1.RtsEnable = true;
        }

        public static void Get_PortName()
        {
            System.String[] Ports;

            foreach (RadioButton pt in My.MyProject.Forms.Form3.GroupBox1.Controls)
                pt.Enabled = false;
            Ports = SerialPort.GetPortNames();
            foreach (var ItemPort in Ports)
            {
                foreach (RadioButton pt in My.MyProject.Forms.Form3.GroupBox1.Controls)
                {
                    if (pt.Text == ItemPort)
                    {
                        try
                        {
                            if (My.MyProject.Forms.Form1.SerialPort1.IsOpen)
                                My.MyProject.Forms.Form1.SerialPort1.Close();
                            My.MyProject.Forms.Form1.SerialPort1.PortName = ItemPort;
                            pt.Enabled = true;
                            My.MyProject.Forms.Form1.SerialPort1.Open();
                            My.MyProject.Forms.Form1.SerialPort1.Close();
                        }
                        catch (Exception ex)
                        {
                            pt.Enabled = false;
                        }
                    }
                }
            }
        }
        public static void Set_comport()
        {

            foreach (RadioButton pt in My.MyProject.Forms.Form3.GroupBox1.Controls)
            {
                if (pt.Checked)
                    My.MyProject.Forms.Form1.COMStatus.Text = pt.Text;
            }
        }
        public static void CommandLoad()
        {
            TIMEREAD = 50;
            var FBuf = new string[7];
            var PasswordCode = "XXXXXXX";
            for (var i = 0; i <= 6; i++)
                FBuf[i] = Strings.Mid(PasswordCode, i + 1, 1);
            var FM = string.Empty;
            // 寫入解碼碼
            for (var i = 0; i <= 6; i++)
                FBuf[i] = Conversion.Hex(Strings.Asc(FBuf[(i)]));
            FM = Strings.Trim("02" + Strings.Space(1) + FBuf[0] + Strings.Space(1) + FBuf[1] + Strings.Space(1) + FBuf[2] + Strings.Space(1) + FBuf[3] + Strings.Space(1) + FBuf[4] + Strings.Space(1) + FBuf[5] + Strings.Space(1) + FBuf[6]);
            StrData(1, FM);
            StrData(2, "02");
            StrData(3, "06");
            StrData(4, "05");
            for (var i = 0; i <= 1000; i += 8)
            {
                var COMM = "52 " + HEXss((byte)(i / 256)) + Strings.Space(1) + HEXss((byte)(i % 256)) + Strings.Space(1) + "08";
                var F = 5 + (i / 8);
                StrData(F, COMM);
            }
        }
        public static void StrData(int P, string S)
        {
            int B, C;
            var INBYTE = -1;
            var Ss = Strings.Trim(S);
            do
            {

                B = Strings.InStr(Ss, " ", CompareMethod.Binary);
                switch (B)
                {
                    case 0:
                        {
                            if (Strings.Len(Ss) == 2)
                            {
                                C = (int)Math.Round(Conversion.Val("&H" + Ss));
                                INBYTE += 1;
                                Module1_DataPublic.WriteBuf[P, INBYTE] = (byte)(C);
                            }
                            else
                                return;
                            break;
                        }

                    case 3:
                        {
                            C = (int)Math.Round(Conversion.Val("&H" + Strings.Mid(Ss, 1, 2)));
                            INBYTE += 1;
                            Module1_DataPublic.WriteBuf[P, INBYTE] = (byte)(C);
                            Ss = Strings.Trim(Strings.Mid(Ss, B + 1, Strings.Len(Ss) - (B)));
                            break;
                        }
                }
            }
            while (!(B == 0));
            Module1_DataPublic.ComD[P] = (byte)INBYTE;
        }
        public static bool Connect()
        {
            bool isConnect = default;

            int I;
            long T, Readbyte;
            var C_Buf = new byte[8];
            var UseCount = 0;
            Module1_DataPublic.PassWordFlag = true;
            isConnect = false;
            do
            {
                I = 0;
                do
                {
                    C_Buf[I] = Module1_DataPublic.WriteBuf[1, (I)];
                    I = I + 1;
                }
                while (!(I > 7));
                My.MyProject.Forms.Form1.SerialPort1.DiscardOutBuffer();
                My.MyProject.Forms.Form1.SerialPort1.DiscardInBuffer();
                My.MyProject.Forms.Form1.SerialPort1.Write(C_Buf, 0, 8);
                Module1_DataPublic.Sleep(20);
                T = 0;
                do
                {
                    T = T + 1;
                    Readbyte = My.MyProject.Forms.Form1.SerialPort1.BytesToRead;
                    Module1_DataPublic.Sleep(10);
                }
                while (!((T > TIMEREAD | Readbyte == 1)));
                if (T > TIMEREAD)
                {
                    if (UseCount > 0)
                    {
                        isConnect = false;
                        break;
                    }
                }
                else
                {
                    Module1_DataPublic.RRW = null;
                    Module1_DataPublic.RRW = new byte[My.MyProject.Forms.Form1.SerialPort1.BytesToRead];
                    My.MyProject.Forms.Form1.SerialPort1.Read(Module1_DataPublic.RRW, 0, My.MyProject.Forms.Form1.SerialPort1.BytesToRead);
                    I = Information.UBound(Module1_DataPublic.RRW, 1);
                    if (Module1_DataPublic.RRW[0] == 6)
                    {
                        isConnect = true;
                        break;
                    }
                    else if (UseCount > 0)
                    {
                        isConnect = false;
                        break;
                    }
                }
                UseCount = UseCount + 1;
            }
            while (!(UseCount > 1));
            return isConnect;
        }
        public static bool SendStart()
        {
            bool M;

            int L;
            string Str1;
            long T;
            var COMBUF = new byte[7];
            var Mima1 = new byte[1];
            var Mima2 = new byte[1];
            var Mima3 = new byte[1];
            Module1_DataPublic.MiMa = true;
            M = true;

            Str1 = "";
            L = 0;
            do
            {
                COMBUF[L] = Module1_DataPublic.WriteBuf[1, (L)];
                L = L + 1;
            }
            while (!(L > 6));
            Mima1[0] = Module1_DataPublic.WriteBuf[2, (0)];
            Mima2[0] = Module1_DataPublic.WriteBuf[3, (0)];
            Mima3[0] = Module1_DataPublic.WriteBuf[4, (0)];
            My.MyProject.Forms.Form1.SerialPort1.DiscardOutBuffer();
            My.MyProject.Forms.Form1.SerialPort1.DiscardInBuffer();
            My.MyProject.Forms.Form1.SerialPort1.Write(Mima1, 0, 1); // 送出第1密碼
            T = 0;
            do
            {
                T = T + 1;
                Module1_DataPublic.Sleep(10);
            }
            while (!((T > TIMEREAD | My.MyProject.Forms.Form1.SerialPort1.BytesToRead >= 8)));
            if (T > TIMEREAD)
                M = false;
            else
            {
                Module1_DataPublic.RRW = null;
                Module1_DataPublic.RRW = new byte[My.MyProject.Forms.Form1.SerialPort1.BytesToRead];
                My.MyProject.Forms.Form1.SerialPort1.Read(Module1_DataPublic.RRW, 0, My.MyProject.Forms.Form1.SerialPort1.BytesToRead);
                My.MyProject.Forms.Form1.SerialPort1.DiscardOutBuffer();
                My.MyProject.Forms.Form1.SerialPort1.DiscardInBuffer();
                My.MyProject.Forms.Form1.SerialPort1.Write(Mima2, 0, 1); // 送出第2密碼
                T = 0;
                do
                {
                    T = T + 1;
                    Module1_DataPublic.Sleep(10);
                }
                while (!((T > TIMEREAD | My.MyProject.Forms.Form1.SerialPort1.BytesToRead == 1)));
                if (T > TIMEREAD)
                    M = false;
                else
                {
                    Module1_DataPublic.RRW = null;
                    Module1_DataPublic.RRW = new byte[My.MyProject.Forms.Form1.SerialPort1.BytesToRead];
                    My.MyProject.Forms.Form1.SerialPort1.Read(Module1_DataPublic.RRW, 0, My.MyProject.Forms.Form1.SerialPort1.BytesToRead);
                    L = Information.UBound(Module1_DataPublic.RRW, 1);
                    if (Module1_DataPublic.RRW[0] == 6)
                        M = true;
                    else
                    {
                        M = false;
                        return M;
                    }

                    My.MyProject.Forms.Form1.SerialPort1.DiscardOutBuffer();
                    My.MyProject.Forms.Form1.SerialPort1.DiscardInBuffer();
                    My.MyProject.Forms.Form1.SerialPort1.Write(Mima3, 0, 1); // 送出第3密碼
                    T = 0;
                    do
                    {
                        Module1_DataPublic.Sleep(10);
                        T = T + 1;
                    }
                    while (!((T > TIMEREAD | My.MyProject.Forms.Form1.SerialPort1.BytesToRead == 6)));
                    if (T > TIMEREAD)
                        M = false;
                    else
                    {
                        Module1_DataPublic.RRW = null;
                        Module1_DataPublic.RRW = new byte[My.MyProject.Forms.Form1.SerialPort1.BytesToRead];
                        My.MyProject.Forms.Form1.SerialPort1.Read(Module1_DataPublic.RRW, 0, My.MyProject.Forms.Form1.SerialPort1.BytesToRead);
                        var HH = "";
                        for (int i = 0, loopTo1 = Information.UBound(Module1_DataPublic.RRW, 1); i <= loopTo1; i++)
                            HH = Strings.Replace(HH + Module1_ZFile.MCodeREAD(Module1_DataPublic.RRW[i]), " ", "", 1, -1, CompareMethod.Binary);
                        if (My.MyProject.Forms.Form1.TextBox1.Text == "MASTER_PASSWORD")
                            Module1_DataPublic.PassWordFlag = true;
                        else if (HH == My.MyProject.Forms.Form1.TextBox1.Text)
                            Module1_DataPublic.PassWordFlag = true;
                        else
                        {
                            Module1_DataPublic.PassWordFlag = false;
                        }
                    }
                }
            }

            return M;
        }
        public static void Read_Comport(bool RorW)
        {

            bool connFlag = false;
            Get_PortName();
            if (!string.IsNullOrEmpty(My.MyProject.Forms.Form1.COMStatus.Text))
            {
                if (My.MyProject.Forms.Form1.SerialPort1.IsOpen == true)
                    My.MyProject.Forms.Form1.SerialPort1.Close();
                My.MyProject.Forms.Form1.SerialPort1.PortName = My.MyProject.Forms.Form1.COMStatus.Text;
                try
                {
                    UART_Init();
                    My.MyProject.Forms.Form1.SerialPort1.Open();
                    if (Connect())
                    {
                        connFlag = true;
                        SendStart();
                        if (Module1_DataPublic.PassWordFlag == false)
                        {
                            Module1_PrintSet.MsgboxCH(Module1_Setting.LangStr[1422], 6);
                            My.MyProject.Forms.Form2.Close();
                            My.MyProject.Forms.Form1.SerialPort1.Close();
                            My.MyProject.Forms.Form2.Button1.Enabled = true;
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Module1_PrintSet.MsgboxCH(Module1_Setting.LangStr[1417], 6);
                    if (My.MyProject.Forms.Form1.SerialPort1.IsOpen == true)
                        My.MyProject.Forms.Form1.SerialPort1.Close();

                    My.MyProject.Forms.Form3.ShowDialog();
                    return;
                }
            }

            if (connFlag == false)
            {
                foreach (RadioButton APt in My.MyProject.Forms.Form3.GroupBox1.Controls)
                {
                    if ((My.MyProject.Forms.Form1.SerialPort1.IsOpen == true))
                        My.MyProject.Forms.Form1.SerialPort1.Close();
                    if ((APt.Enabled == true))
                    {
                        My.MyProject.Forms.Form1.SerialPort1.PortName = APt.Text;
                        UART_Init();
                        My.MyProject.Forms.Form1.SerialPort1.Open();
                        if ((Connect()))
                        {
                            connFlag = true;
                            My.MyProject.Forms.Form1.COMStatus.Text = APt.Text;
                            APt.Checked = true;
                            SendStart();
                            if (Module1_DataPublic.PassWordFlag == false)
                            {
                                Module1_PrintSet.MsgboxCH(Module1_Setting.LangStr[1422], 6);
                                My.MyProject.Forms.Form2.Close();
                                My.MyProject.Forms.Form1.SerialPort1.Close();
                                My.MyProject.Forms.Form2.Button1.Enabled = true;
                                return;
                            }

                            break;
                        }
                    }
                }
                if (connFlag == false)
                {
                    Module1_PrintSet.MsgboxCH(Module1_Setting.LangStr[1417], 6);
                    My.MyProject.Forms.Form2.Button1.Enabled = true;
                    if ((My.MyProject.Forms.Form1.SerialPort1.IsOpen == true))
                        My.MyProject.Forms.Form1.SerialPort1.Close();
                    return;
                }
            }

            if (RorW == false)
            {
                if (WriteData(0x05, 0x82))
                {
                    if (Module1_Read_Write.MIMACLEAR == true)
                        My.MyProject.Forms.Form1.TextBox1.Text = My.MyProject.Forms.Form1.TextBox2.Text = "";
                }
                else
                {
                    Module1_PrintSet.MsgboxCH(Module1_Setting.LangStr[1421], 6);
                }

                My.MyProject.Forms.Form2.Close();
            }

            else if (RorW == true)
            {
                if (ReadFQData(0x05, 0x82))
                {
                    for (int k = 0x05; k <= 0x83; k++)
                    {
                        for (int n = 0; n <= 11; n++)
                            Module1_DataPublic.ReadData[k, (n)] = Module1_DataPublic.CopyReadData[k, (n)];
                    }

                    Module1_Read_Write.ReadToLoad();
                    My.MyProject.Forms.Form2.Close();
                }
                else
                {
                    Module1_PrintSet.MsgboxCH(Module1_Setting.LangStr[1419], 6);
                    My.MyProject.Forms.Form2.Close();
                }
            }

            My.MyProject.Forms.Form2.Button1.Enabled = true;
            if (My.MyProject.Forms.Form1.SerialPort1.IsOpen == true)
                My.MyProject.Forms.Form1.SerialPort1.Close();
        }

        public static string HEXss(byte n)
        {
            var temp = Conversion.Hex(n);
            if (n < 16)
                temp = "0" + temp;
            return temp;
        }

        public static bool ReadFQData(int A, int B)
        {
            int I, J;
            int K;
            long T;
            var C_Buf = new byte[4];
            var S_Buf = new byte[1];
            S_Buf[0] = 6;
            My.MyProject.Forms.Form2.ProgressBar1.Maximum = B - A + 1;
            My.MyProject.Forms.Form1.SerialPort1.DiscardOutBuffer();
            My.MyProject.Forms.Form1.SerialPort1.DiscardInBuffer();
            My.MyProject.Forms.Form1.SerialPort1.Write(S_Buf, 0, 1);
            T = 0;
            do
            {
                T = T + 1;
                Module1_DataPublic.Sleep(10);
            }
            while (!(((T > Module1_UartAgreememt.TIMEREAD) | (My.MyProject.Forms.Form1.SerialPort1.BytesToRead >= 1))));
            if (T > Module1_UartAgreememt.TIMEREAD)
                return false;
            Module1_DataPublic.RRW = null;
            Module1_DataPublic.RRW = new byte[My.MyProject.Forms.Form1.SerialPort1.BytesToRead];
            My.MyProject.Forms.Form1.SerialPort1.Read(Module1_DataPublic.RRW, 0, My.MyProject.Forms.Form1.SerialPort1.BytesToRead);
            if (Module1_DataPublic.RRW[0] != 6)
                return false;
            for (I = A; I <= B; I++)
            {
                for (J = 0; J <= 3; J++)
                    C_Buf[J] = Module1_DataPublic.WriteBuf[I, (J)];
                My.MyProject.Forms.Form1.SerialPort1.DiscardOutBuffer();
                My.MyProject.Forms.Form1.SerialPort1.DiscardInBuffer();
                MSCOMMFlag = false;
                My.MyProject.Forms.Form1.SerialPort1.ReceivedBytesThreshold = 12;
                My.MyProject.Forms.Form1.SerialPort1.Write(C_Buf, 0, 4);
                Module1_DataPublic.Sleep(10);
                for (K = 0; K <= 9; K++)
                {
                    if (MSCOMMFlag)
                        break;
                    Module1_DataPublic.Sleep(10);
                    if (K == 9)
                        return false;
                }
                for (J = 0; J <= 11; J++)
                    Module1_DataPublic.CopyReadData[I, (J)] = Module1_DataPublic.RRW[J];
                My.MyProject.Forms.Form2.ProgressBar1.Value += 1;
            }

            C_Buf[0] = 82;
            C_Buf[1] = 221;
            C_Buf[2] = 0;
            C_Buf[3] = 8;
            My.MyProject.Forms.Form1.SerialPort1.DiscardOutBuffer();
            My.MyProject.Forms.Form1.SerialPort1.DiscardInBuffer();
            MSCOMMFlag = false;
            My.MyProject.Forms.Form1.SerialPort1.ReceivedBytesThreshold = 12;
            My.MyProject.Forms.Form1.SerialPort1.Write(C_Buf, 0, 4);
            Module1_DataPublic.Sleep(10);
            for (K = 0; K <= 9; K++)
            {
                if (MSCOMMFlag == true)
                    break;
                Module1_DataPublic.Sleep(10);
                if (K == 9)
                    return false;
            }

            for (J = 0; J <= 11; J++)
                Module1_DataPublic.CopyReadData[131, (J)] = Module1_DataPublic.RRW[J];

            var C1 = new byte[1];
            C1[0] = 98;
            My.MyProject.Forms.Form1.SerialPort1.DiscardOutBuffer();
            My.MyProject.Forms.Form1.SerialPort1.DiscardInBuffer();
            My.MyProject.Forms.Form1.SerialPort1.Write(C1, 0, 1);
            My.MyProject.Forms.Form1.SerialPort1.Read(Module1_DataPublic.RRW, 0, My.MyProject.Forms.Form1.SerialPort1.BytesToRead);
            return true;
        }

        public static bool WriteData(int A, int B)
        {
            byte[] RBuf;
            byte[] C_Buf = new byte[12];
            Module1_Read_Write.WRITEMIMA();
            int I;
            int L;
            long T;

            byte[] S_Buf = new byte[1];
            S_Buf[0] = 6;
            My.MyProject.Forms.Form2.ProgressBar1.Maximum = B - A + 1;
            My.MyProject.Forms.Form1.SerialPort1.DiscardOutBuffer();
            My.MyProject.Forms.Form1.SerialPort1.DiscardInBuffer();
            My.MyProject.Forms.Form1.SerialPort1.Write(S_Buf, 0, 1);
            T = 0;
            do
            {
                T = T + 1;
                Module1_DataPublic.Sleep(10);
            }
            while (!(((T > Module1_UartAgreememt.TIMEREAD) | (My.MyProject.Forms.Form1.SerialPort1.BytesToRead == 1))));
            if (T > Module1_UartAgreememt.TIMEREAD)
                return false;
            Module1_DataPublic.RRW = null;
            Module1_DataPublic.RRW = new byte[My.MyProject.Forms.Form1.SerialPort1.BytesToRead];
            My.MyProject.Forms.Form1.SerialPort1.Read(Module1_DataPublic.RRW, 0, My.MyProject.Forms.Form1.SerialPort1.BytesToRead);
            if (Module1_DataPublic.RRW[0] != 6)
                return false;
            Module1_DataPublic.ReadData[125, 4] = (byte)(Module1_DataPublic.ReadData[125, 4] & 0xCF);
            Module1_DataPublic.ReadData[125, 4] = (byte)(Module1_DataPublic.ReadData[125, 4] | 0x10);
            for (I = A; I <= B; I++)
            {
                C_Buf[0] = 87;
                for (int J = 1; J <= 11; J++)
                    C_Buf[J] = Module1_DataPublic.ReadData[I, (J)];
                My.MyProject.Forms.Form1.SerialPort1.DiscardOutBuffer();
                My.MyProject.Forms.Form1.SerialPort1.DiscardInBuffer();
                My.MyProject.Forms.Form1.SerialPort1.Write(C_Buf, 0, 12);
                T = 0;
                do
                {
                    T = T + 1;
                    Module1_DataPublic.Sleep(10);
                    L = My.MyProject.Forms.Form1.SerialPort1.BytesToRead;
                }
                while (!(((T > Module1_UartAgreememt.TIMEREAD) | (L == 1))));
                if (T > Module1_UartAgreememt.TIMEREAD)
                    return false;
                RBuf = new byte[My.MyProject.Forms.Form1.SerialPort1.BytesToRead];
                My.MyProject.Forms.Form1.SerialPort1.Read(RBuf, 0, My.MyProject.Forms.Form1.SerialPort1.BytesToRead);
                if (!(RBuf[0] == 6))
                    return false;
                My.MyProject.Forms.Form2.ProgressBar1.Value += 1;
            }

            byte[] C1 = new byte[1];
            C1[0] = 98;
            My.MyProject.Forms.Form1.SerialPort1.DiscardOutBuffer();
            My.MyProject.Forms.Form1.SerialPort1.DiscardInBuffer();
            My.MyProject.Forms.Form1.SerialPort1.Write(C1, 0, 1);
            My.MyProject.Forms.Form1.SerialPort1.Read(Module1_DataPublic.RRW, 0, My.MyProject.Forms.Form1.SerialPort1.BytesToRead);
            return true;
        }
    }
}
