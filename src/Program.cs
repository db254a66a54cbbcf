using System;
using System.IO;
using System.Windows.Forms;

namespace PassbildPro
{
    // The program's static class: its start, its state for the splash and title, and its error handling.
    internal static class Program
    {
        public static string StartupStage = "";
        public static string Edition = "";
        public static string StatusText = "";
        // The running main window (PhotoAdjustForm takes its undo snapshot through it).
        public static ImageEditor.MainForm MainFormInstance;

        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += (sender, e) => HandleException(e.Exception);
            MainFormInstance = new ImageEditor.MainForm(args);
            Application.Run(MainFormInstance);
        }

        public static void HandleException(Exception ex)
        {
            LogException(ex);
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void LogException(Exception ex)
        {
            try
            {
                File.AppendAllText(Path.Combine(Path.GetTempPath(), "ImageEditor.log"), DateTime.Now + " " + StartupStage + " " + ex + Environment.NewLine);
            }
            catch (IOException)
            {
            }
        }
    }
}
