using System;
using System.Windows.Forms;

namespace Analog1.My
{
    // Visual Basic's My.MyProject: the start of the program and the default instance of each form.
    static class MyProject
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(Forms.Form1);
        }

        internal static class Forms
        {
            private static Form1 m_Form1;
            private static Form2 m_Form2;
            private static Form3 m_Form3;

            public static Form1 Form1 => Create(ref m_Form1);
            public static Form2 Form2 => Create(ref m_Form2);
            public static Form3 Form3 => Create(ref m_Form3);

            // A default instance is made anew when the last one was disposed.
            private static T Create<T>(ref T Instance) where T : Form, new()
            {
                if (Instance == null || Instance.IsDisposed)
                    Instance = new T();
                return Instance;
            }
        }
    }
}
