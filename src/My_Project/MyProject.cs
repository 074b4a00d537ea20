/*
 * Holds the entry point and one shared Form2: Main runs it as the main window, and any later
 * reader of Forms.Form2, the tests included, gets that same live instance until it is disposed.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Windows.Forms;

namespace NameAID.My
{
    [StandardModule]
    internal sealed class MyProject
    {
        internal static readonly MyForms Forms = new MyForms();

        /// <summary>
        /// Windows Forms expects its UI thread to be a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.Run(Forms.Form2);
        }

        internal sealed class MyForms
        {
            private Form2 m_Form2;

            // The default instance, as VB's My.Forms gives it: made anew when there is none or it was closed.
            public Form2 Form2
            {
                get
                {
                    if (m_Form2 == null || m_Form2.IsDisposed)
                    {
                        m_Form2 = new Form2();
                    }
                    return m_Form2;
                }
            }
        }
    }
}
