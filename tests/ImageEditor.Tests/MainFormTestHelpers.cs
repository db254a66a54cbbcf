using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Settings = PassbildPro.Properties.Settings;

namespace ImageEditor.Tests
{
    // What the main window's tests share: reflection access, message pumping, answering the windows that
    // open, and starting the window as Program does.
    internal static class MainFormTestHelpers
    {
        internal const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static object Get(object o, string name)
        {
            FieldInfo f = o.GetType().GetField(name, All);
            return f != null ? f.GetValue(o) : o.GetType().GetProperty(name, All).GetValue(o);
        }

        internal static T Get<T>(object o, string name) => (T)Get(o, name);

        internal static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        internal static void Click(MainForm form, string handler, object sender = null)
        {
            Call(form, handler, sender, EventArgs.Empty);
        }

        internal static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "mainform-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        internal static string WritePhoto(string dir, string name, int width, int height)
        {
            string path = Path.Combine(dir, name);
            using (Bitmap bmp = new Bitmap(width, height))
            {
                bmp.SetResolution(300, 300);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Tan);
                    g.FillEllipse(Brushes.Bisque, width / 4, height / 4, width / 2, height / 2);
                }
                bmp.Save(path, name.EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
            }
            return path;
        }

        internal static void Pump(Func<bool> until, int ms = 20000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!until() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        // The other windows that opened while Answer ran, each once, in the order they opened.
        internal static readonly List<Form> dialogs = new List<Form>();

        // Answers the windows that open: the file dialogs get `file` and OK, the free-size dialog `size`
        // and OK, the rest (message boxes, dialogs) get `answer` and are closed.
        internal static Timer Answer(MainForm main, string file = null, string[] size = null, DialogResult answer = DialogResult.Cancel)
        {
            return Answer(main, f =>
            {
                foreach (string name in new[] { "openDialog", "saveDialog", "ImportDialog" })
                {
                    FileDialog fd = (FileDialog)Get(main, name);
                    if (typeof(FileDialog).GetField("form", All).GetValue(fd) == f)
                    {
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", All).GetValue(fd)).Text = file;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", All).GetValue(fd)).PerformClick();
                        return;
                    }
                }
                if (f is SizeInputDialog && size != null)
                {
                    ((SizeInputDialog)f).Breite = size[0];
                    ((SizeInputDialog)f).Hoehe = size[1];
                    f.DialogResult = DialogResult.OK;
                    return;
                }
                f.DialogResult = answer;
                f.Close();
            });
        }

        // Each window that is shown beside the main window gets `answer`, again while it stays shown.
        internal static Timer Answer(Form main, Action<Form> answer)
        {
            dialogs.Clear();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != main && f.Visible).ToList())
                {
                    if (!dialogs.Contains(f))
                        dialogs.Add(f);
                    answer(f);
                }
            };
            timer.Start();
            return timer;
        }

        // While `action` runs, the windows that open get `answer`.
        internal static void WhileDialog(Form main, Action<Form> answer, Action action)
        {
            Timer timer = Answer(main, answer);
            action();
            timer.Stop();
        }

        internal static MainForm Start(params string[] args)
        {
            MainForm form = new MainForm(args);
            PassbildPro.Program.MainFormInstance = form;
            form.Show();
            Application.DoEvents();
            return form;
        }

        // Starts the window with a photo and waits until it is shown and the WPF reload's error message,
        // expected under Mono, is closed.
        internal static MainForm StartWithPhoto(string dir = null)
        {
            dir = dir ?? TempDir();
            Settings.Default.SpeicherPfad = dir;
            Settings.Default.LadePfad = dir;
            Settings.Default.bDruckvorschauausblenden = false;
            MainForm form = new MainForm(new[] { WritePhoto(dir, "photo.png", 600, 800) });
            PassbildPro.Program.MainFormInstance = form;
            Timer timer = Answer(form);
            form.Show();
            Pump(() => Get(form, "sourceImage") != null && !(bool)Get(form, "isLoading") && dialogs.Count > 0);
            Pump(() => false, 300);
            timer.Stop();
            return form;
        }
    }
}
