using Microsoft.VisualBasic.CompilerServices;

namespace Analog1
{
    [StandardModule]
    sealed class Module1_Setting
    {
        public static string[] LangStr = new string[1423];

        static Module1_Setting()
        {
            LangStr[1417] = "No module answers on any COM port.";
            LangStr[1419] = "Reading the module failed.";
            LangStr[1421] = "Writing the module failed.";
            LangStr[1422] = "Wrong password.";
        }
    }
}
