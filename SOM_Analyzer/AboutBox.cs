using System;
using System.Windows.Forms;

namespace SOM_Analyzer
{
    public partial class AboutBox : Form
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public AboutBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closes the about box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btOk_Click(object sender, EventArgs e)
        {
            // btOk is both the AcceptButton and the CancelButton, so Enter and Escape also close
            // the box.
            Close();
        }
    }
}
