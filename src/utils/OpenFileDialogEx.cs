using System.Windows.Forms;

namespace Mitetia.utils
{
    /// <summary>
    /// File picker of the settings (notification sound). Hands on to the desktop OpenFileDialog;
    /// a bare pattern such as "*.wav" is turned into the desktop's "label|pattern" form.
    /// </summary>
    class OpenFileDialogEx
    {
        private string filter = "";
        private string fileName = "";

        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public DialogResult ShowDialog()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = filter.IndexOf('|') >= 0 || filter.Length == 0 ? filter : filter + "|" + filter;
                dialog.FileName = fileName;
                // As the device's picker, it opens in the user's documents (Mono's default, the
                // desktop folder, may not exist).
                dialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    fileName = dialog.FileName;
                }
                return result;
            }
        }
    }
}
