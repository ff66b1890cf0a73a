using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Analog1
{
    [StandardModule]
    sealed class Module1_ZFile
    {
        // One password byte as its character; a byte outside printable ASCII reads as a space.
        public static string MCodeREAD(byte B)
        {
            if (B < 0x21 || B > 0x7E)
                return Strings.Space(1);
            return Strings.Chr(B).ToString();
        }
    }
}
