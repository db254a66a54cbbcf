using System;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ImageEditor;
using PassbildPro.Properties;
using Xunit;

namespace ImageEditor.Tests
{
    [Collection("WinForms")]
    public class UpdateFormTests
    {
        private static object Field(object form, string name) =>
            typeof(UpdateForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        // Serves `version` on 127.0.0.1, runs the form's check button, and tells whether it offers the download.
        private static bool CheckOffersDownload(string version, int currentVersion)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            int requests = 0;
            Task.Run(() =>
            {
                while (server.IsListening)
                {
                    try
                    {
                        HttpListenerContext context = server.GetContext();
                        Interlocked.Increment(ref requests);
                        byte[] body = Encoding.ASCII.GetBytes(version);
                        context.Response.ContentLength64 = body.Length;
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                    catch (Exception) { }
                }
            });
            SynchronizationContext previous = SynchronizationContext.Current;
            Settings.Default.UpdateAdresse = "http://127.0.0.1:" + port + "/";
            try
            {
                using (UpdateForm form = new UpdateForm { CurrentVersion = currentVersion })
                {
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    form.Show();
                    typeof(UpdateForm).GetMethod("checkButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                    BackgroundWorker worker = (BackgroundWorker)Field(form, "updateWorker");
                    DateTime until = DateTime.Now.AddSeconds(30);
                    while (worker.IsBusy && DateTime.Now < until)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                    Assert.False(worker.IsBusy);
                    Assert.True(requests > 0);
                    return ((Button)Field(form, "downloadButton")).Visible;
                }
            }
            finally
            {
                Settings.Default.UpdateAdresse = "";
                SynchronizationContext.SetSynchronizationContext(previous);
                server.Stop();
            }
        }

        [Fact]
        public void HigherVersionOffersTheDownload()
        {
            Assert.True(CheckOffersDownload("1235", 1234));
        }

        [Fact]
        public void EqualVersionOffersNoDownload()
        {
            Assert.False(CheckOffersDownload("1234", 1234));
        }
    }
}
