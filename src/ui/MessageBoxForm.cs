using System.Windows.Forms;

namespace Mitetia.ui
{
    /// <summary>
    /// The type of UI.loadmsg. Nothing shows it.
    /// </summary>
    public class MessageBoxForm : Form
    {
    }
}
