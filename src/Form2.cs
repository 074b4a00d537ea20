/*
 * Builds a window, a text box above a list box, that on load gets a machine code in TextBox6 from
 * Module1 and, given a folder and an extension as arguments, lists the matching files in ListBox5.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NameAID
{
    public class Form2 : Form
    {
        internal ListBox ListBox5 = new ListBox();

        internal TextBox TextBox6 = new TextBox();

        public Form2()
        {
            Text = "NameAID";
            ClientSize = new Size(600, 400);
            TextBox6.SetBounds(12, 12, 576, 20);
            ListBox5.SetBounds(12, 44, 576, 344);
            Controls.Add(TextBox6);
            Controls.Add(ListBox5);
            Load += Form2_Load;
        }

        private void Form2_Load(object sender, EventArgs e)
        {
            Module1.GeneraterSN20200603();
            string[] args = Environment.GetCommandLineArgs();
            // args[0] is the program itself, so two user arguments are needed.
            if (args.Length > 2)
            {
                Module1.GetAllFiles(args[1], args[2]);
            }
        }
    }
}
