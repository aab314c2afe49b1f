/*
 * Shows info, error and warning dialogs with localized titles. The overloads that take a timeout
 * use MessageBoxTimer with that timeout. The others use the standard modal MessageBox, which waits
 * until the user dismisses it.
 */
namespace Mitetia.utils
{
    using System.Windows.Forms;
    using Mitetia.ui;

    class AlertFactory
    {


        public static void info(string message)
        {
            MessageBoxTimer messagebox = new MessageBoxTimer();
            // A fixed timeout of 1500 is used for quick notices.
            messagebox.Show(message, Locale.get("label_dialog_info"), 1500);

        }

        public static void createInfoAlert(string message, int timeout)
        {
            MessageBoxTimer messagebox = new MessageBoxTimer();
            messagebox.Show(message, Locale.get("label_dialog_info"), timeout);
        }

        public static void createInfoAlert(string message)
        {
            // Same title as info, but blocks until the user closes the box.
            MessageBox.Show(message, Locale.get("label_dialog_info"));
        }

        public static void createErrorAlert(string message)
        {
            MessageBox.Show(message, Locale.get("label_dialog_error"));
        }

        public static void createWarningAlert(string message)
        {
            MessageBox.Show(message, Locale.get("label_dialog_warning"));
        }

        public static void createWarningAlert(string message, int timeout)
        {
            MessageBoxTimer messagebox = new MessageBoxTimer();
            messagebox.Show(message, Locale.get("label_dialog_warning"), timeout);
        }
    }
}
