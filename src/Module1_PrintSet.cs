using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Analog1
{
    [StandardModule]
    sealed class Module1_PrintSet
    {
        public static void MsgboxCH(string S, int N)
        {
            Interaction.MsgBox(S, MsgBoxStyle.OkOnly, "Analog1");
        }
    }
}
