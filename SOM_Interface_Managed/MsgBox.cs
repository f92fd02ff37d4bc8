/*
 * Shows modal Windows Forms message boxes with fixed captions and icons for error and status
 * reports, plus a helper that runs an open-file dialog and reports whether the user confirmed it.
 */
namespace SOM_Interface_Managed
{
    public class MsgBox
    {
        public static void Bummer(string str)
        {
            System.Windows.Forms.MessageBox.Show(str, "Bummer!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
        }

        /// <summary>
        /// SOMInterface calls this to report native failures, showing the native error text under
        /// the caption Attention! with the Hand icon.
        /// </summary>
        public static void Error(string str)
        {
            System.Windows.Forms.MessageBox.Show(str, "Attention!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
        }

        public static void Attention(string str)
        {
            System.Windows.Forms.MessageBox.Show(str, "Attention!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
        }

        public static void Exclamation(string str)
        {
            System.Windows.Forms.MessageBox.Show(str, "Attention!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
        }

        public static void Ok(string str)
        {
            System.Windows.Forms.MessageBox.Show(str, "OK", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Blocks until the dialog closes and is true only for OK, so Cancel or closing the window
        /// gives false.
        /// </summary>
        public static bool CheckDialogResult(System.Windows.Forms.OpenFileDialog ofd)
        {
            return (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK);
        }
    }
}
