using System;
using System.Windows.Forms;

namespace SOM_Analyzer
{
    public partial class Splash : Form
    {
        /// <summary>
        /// Constructor. MainForm shows the splash with ShowDialog while the program starts
        /// and closes it from KillSplash through Invoke.
        /// </summary>
        public Splash()
        {
            // Builds the borderless, centred 400x200 window with the name and loading labels.
            InitializeComponent();
        }
    }
}
