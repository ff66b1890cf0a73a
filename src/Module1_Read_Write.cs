using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Text;

namespace Analog1
{
    [StandardModule]
    sealed class Module1_Read_Write
    {
        public static bool MIMACLEAR;

        // Shows the rows read from the module, one a line: the address, then the 8 data bytes.
        public static void ReadToLoad()
        {
            var Rows = new StringBuilder();
            for (int k = 0x05; k <= 0x83; k++)
            {
                Rows.Append(Module1_UartAgreememt.HEXss(Module1_DataPublic.ReadData[k, 1]) + Module1_UartAgreememt.HEXss(Module1_DataPublic.ReadData[k, 2]) + ":");
                for (int n = 3; n <= 10; n++)
                    Rows.Append(Strings.Space(1) + Module1_UartAgreememt.HEXss(Module1_DataPublic.ReadData[k, n]));
                Rows.AppendLine();
            }
            My.MyProject.Forms.Form1.TextBox3.Text = Rows.ToString();
        }

        // A new password in TextBox2 goes, padded with spaces to 6 characters, into the password bytes (module address 0x3E8).
        public static void WRITEMIMA()
        {
            var NewPassword = My.MyProject.Forms.Form1.TextBox2.Text;
            MIMACLEAR = !string.IsNullOrEmpty(NewPassword);
            if (!MIMACLEAR)
                return;
            NewPassword = Strings.Left(NewPassword + Strings.Space(6), 6);
            for (int i = 0; i <= 5; i++)
                Module1_DataPublic.ReadData[0x82, 3 + i] = (byte)Strings.Asc(Strings.Mid(NewPassword, i + 1, 1));
        }
    }
}
