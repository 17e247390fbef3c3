/*
 * Starts the Windows Forms application on an STA thread, shows the receipt barcode export form,
 * and reports unhandled UI-thread exceptions to the user through a message dialog.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Torvoza.Controls;


namespace Torvoza.Eip
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Hooked up before Application.Run so exceptions raised on the UI message loop reach
            // the handler.
            Application.ThreadException +=
                new ThreadExceptionEventHandler(Application_ThreadException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new PureceiptExportForm());
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Shows the short message, with the full exception text including its stack trace as
            // detail.
            ExceptionHelper.ShowMessage(e.Exception.Message, "Error", e.Exception.ToString());
        }
    }
}
