using Microsoft.VisualBasic.CompilerServices;
using System.Threading;

namespace Analog1
{
    [StandardModule]
    sealed class Module1_DataPublic
    {
        public static byte[,] WriteBuf = new byte[132, 12];
        public static byte[] ComD = new byte[132];
        public static byte[,] ReadData = new byte[132, 12];
        public static byte[,] CopyReadData = new byte[132, 12];
        public static byte[] RRW;
        public static bool PassWordFlag;
        public static bool MiMa;

        public static void Sleep(int ms)
        {
            Thread.Sleep(ms);
        }
    }
}
