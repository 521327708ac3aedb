// Stand-in for the ESBasic library, which no package registry serves: only what this program calls.

using System.Windows.Forms;

namespace ESBasic.Helpers
{
    public static class FileHelper
    {
        /// <summary>
        /// Asks for a file to open with the given filter; null when the dialog is cancelled.
        /// </summary>
        public static string GetFileToOpen(string filter)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = filter;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
            }
        }
    }
}
