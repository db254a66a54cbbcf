/*
 * Checks a remote version number against CurrentVersion, then downloads an update file to the temp
 * folder and starts it. The check button runs a BackgroundWorker whose DoWork fetches the version
 * text; RunWorkerCompleted, back on the form's thread, compares it, reads the download's size from
 * the server to set the progress bar maximum, and reveals the download button. The download runs
 * asynchronously on a TimeoutWebClient whose progress and completion events drive the bar, the
 * label and the install button. The flags isDownloading and downloadComplete, shared by the click
 * handlers and CancelDownload, decide what may run and which client gets cancelled.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;

namespace ImageEditor
{
  public class UpdateForm : Form
  {
    private ProgressBar progressBar;
    private Button downloadButton;
    private Label progressLabel;
    private Button checkButton;
    private Label statusLabel;
    private Button closeButton;
    private Button installButton;
    private BackgroundWorker updateWorker;
    /// <summary>
    /// Set by the caller before a check; compared numerically with the four-digit number read from
    /// the server.
    /// </summary>
    public int CurrentVersion;
    private TimeoutWebClient downloadClient;
    private TimeoutWebClient installerClient;
    /// <summary>
    /// Result of the worker's fetch; 0 means the fetch or parse failed.
    /// </summary>
    private double latestVersion;
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof (UpdateForm));
      progressBar = new ProgressBar();
      downloadButton = new Button();
      progressLabel = new Label();
      checkButton = new Button();
      statusLabel = new Label();
      closeButton = new Button();
      installButton = new Button();
      updateWorker = new BackgroundWorker();
      SuspendLayout();
      progressBar.Location = new System.Drawing.Point(27, 129);
      progressBar.Name = StringDecoder.DecodeString("");
      progressBar.Size = new System.Drawing.Size(604, 23);
      progressBar.Step = 1;
      progressBar.Style = ProgressBarStyle.Continuous;
      progressBar.TabIndex = 0;
      downloadButton.FlatStyle = FlatStyle.Flat;
      downloadButton.Location = new System.Drawing.Point(183, 78);
      downloadButton.Name = StringDecoder.DecodeString("");
      downloadButton.Size = new System.Drawing.Size(143, 23);
      downloadButton.TabIndex = 1;
      downloadButton.Text = StringDecoder.DecodeString("");
      downloadButton.UseVisualStyleBackColor = true;
      downloadButton.Visible = false;
      downloadButton.Click += downloadButton_Click;
      progressLabel.AutoSize = true;
      progressLabel.Location = new System.Drawing.Point(24, 113);
      progressLabel.Name = StringDecoder.DecodeString("");
      progressLabel.Size = new System.Drawing.Size(35, 13);
      progressLabel.TabIndex = 2;
      progressLabel.Text = StringDecoder.DecodeString("");
      progressLabel.Visible = false;
      checkButton.FlatStyle = FlatStyle.Flat;
      checkButton.Location = new System.Drawing.Point(27, 78);
      checkButton.Name = StringDecoder.DecodeString("");
      checkButton.Size = new System.Drawing.Size(143, 23);
      checkButton.TabIndex = 3;
      checkButton.Text = StringDecoder.DecodeString("");
      checkButton.UseVisualStyleBackColor = true;
      checkButton.Click += checkButton_Click;
      statusLabel.AutoSize = true;
      statusLabel.Font = new System.Drawing.Font(StringDecoder.DecodeString(""), 11f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte) 0);
      statusLabel.Location = new System.Drawing.Point(22, 12);
      statusLabel.Name = StringDecoder.DecodeString("");
      statusLabel.Size = new System.Drawing.Size(292, 18);
      statusLabel.TabIndex = 4;
      statusLabel.Text = StringDecoder.DecodeString("");
      closeButton.FlatStyle = FlatStyle.Flat;
      closeButton.Location = new System.Drawing.Point(501, 78);
      closeButton.Name = StringDecoder.DecodeString("");
      closeButton.Size = new System.Drawing.Size(130, 23);
      closeButton.TabIndex = 5;
      closeButton.Text = StringDecoder.DecodeString("");
      closeButton.UseVisualStyleBackColor = true;
      closeButton.Click += closeButton_Click;
      installButton.FlatStyle = FlatStyle.Flat;
      installButton.Location = new System.Drawing.Point(339, 78);
      installButton.Name = StringDecoder.DecodeString("");
      installButton.Size = new System.Drawing.Size(149, 23);
      installButton.TabIndex = 6;
      installButton.Text = StringDecoder.DecodeString("");
      installButton.UseVisualStyleBackColor = true;
      installButton.Visible = false;
      installButton.Click += installButton_Click;
      updateWorker.WorkerSupportsCancellation = true;
      updateWorker.DoWork += updateWorker_DoWork;
      updateWorker.RunWorkerCompleted += updateWorker_RunWorkerCompleted;
      AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      BackColor = System.Drawing.Color.White;
      ClientSize = new System.Drawing.Size(662, 172);
      Controls.Add(installButton);
      Controls.Add(closeButton);
      Controls.Add(statusLabel);
      Controls.Add(checkButton);
      Controls.Add(progressLabel);
      Controls.Add(downloadButton);
      Controls.Add(progressBar);
      FormBorderStyle = FormBorderStyle.FixedSingle;
      Icon = (System.Drawing.Icon) resources.GetObject(StringDecoder.DecodeString(""));
      MaximizeBox = false;
      MinimizeBox = false;
      Name = StringDecoder.DecodeString("");
      SizeGripStyle = SizeGripStyle.Hide;
      StartPosition = FormStartPosition.CenterParent;
      Text = StringDecoder.DecodeString("");
      FormClosing += UpdateForm_FormClosing;
      Shown += UpdateForm_Shown;
      ResumeLayout(false);
      PerformLayout();
    }

    private IContainer components;
    /// <summary>
    /// When true at Shown, the form offers only installation; FinishDownload also sets it after a
    /// successful download.
    /// </summary>
    public bool UpdateReady;
    /// <summary>
    /// Download size in kilobytes, derived from the server's ContentLength and shown as the total
    /// in the progress text.
    /// </summary>
    private double totalKilobytes;
    /// <summary>
    /// True from the download click until the download finishes or the form's close button is
    /// pressed; checks are ignored meanwhile.
    /// </summary>
    private bool isDownloading;
    /// <summary>
    /// Tells CancelDownload which of the two clients to cancel.
    /// </summary>
    private bool downloadComplete;
    public UpdateForm()
    {
      InitializeComponent();
      downloadClient = new TimeoutWebClient();
      installerClient = new TimeoutWebClient();
    }
    private void UpdateForm_Shown(object sender, EventArgs e)
    {
      if (UpdateReady)
      {
        statusLabel.Text = StringDecoder.DecodeString("");
        downloadButton.Visible = false;
        checkButton.Visible = false;
        installButton.Visible = true;
      }
      else
      {
        progressBar.Value = 0;
        progressBar.Update();
        progressLabel.Text = StringDecoder.DecodeString("");
        statusLabel.Text = StringDecoder.DecodeString("");
        downloadButton.Visible = false;
      }
      statusLabel.Focus();
    }

    private void CheckForUpdate()
    {
      Cursor = Cursors.WaitCursor;
      progressBar.Style = ProgressBarStyle.Marquee;
      progressBar.Value = 100;
      // A second click while a check runs only resets the cursor and bar, because RunWorkerAsync
      // throws on a busy worker.
      if (updateWorker.IsBusy)
        return;
      updateWorker.RunWorkerAsync();
    }

    private int GetLatestVersion()
    {
      string versionUrl = StringDecoder.DecodeString("");
      TimeoutWebClient client = new TimeoutWebClient();
      client.TimeOut = 60000;
      try
      {
        byte[] data = client.DownloadData(versionUrl);
        string versionText = Encoding.Default.GetString(data);

        // Only the first four characters are parsed, so text starting "1052" yields 1052; shorter
        // or non-numeric text throws and ends in the catch.
        versionText = versionText.Substring(0, 4);
        return Convert.ToInt32(versionText);
      }
      catch (Exception)
      {
        // Runs in the background worker: the error is shown on the form's own thread.
        Invoke((MethodInvoker) ShowError);
        // 0 is the failure value that RunWorkerCompleted tests first.
        return 0;
      }
    }

    private void StartDownload()
    {
      Uri downloadUri = new Uri(StringDecoder.DecodeString(""), UriKind.RelativeOrAbsolute);
      string targetPath = Path.GetTempPath() + StringDecoder.DecodeString("");
      // Removes any earlier copy so the new file is written fresh.
      if (File.Exists(targetPath))
        File.Delete(targetPath);
      try
      {
        downloadClient.TimeOut = 1500;
        downloadClient.DownloadProgressChanged += UpdateDownloadProgress;
        downloadClient.DownloadFileCompleted += FinishDownload;
        // Returns at once; transfer errors arrive later in FinishDownload's e.Error, while this
        // catch sees only errors raised when starting.
        downloadClient.DownloadFileAsync(downloadUri, targetPath);
      }
      catch (Exception)
      {
        ShowError();
      }
    }

    private void downloadButton_Click(object sender, EventArgs e)
    {
      statusLabel.Focus();
      statusLabel.Text = StringDecoder.DecodeString("");
      isDownloading = true;
      downloadComplete = false;
      checkButton.Enabled = false;
      checkButton.Refresh();
      downloadButton.Enabled = false;
      progressLabel.Text = StringDecoder.DecodeString("");
      progressLabel.Visible = true;
      StartDownload();
    }

    public void UpdateDownloadProgress(object sender, DownloadProgressChangedEventArgs e)
    {
      // The bar's Maximum was set to the file's byte length, so the value tracks bytes: 524288 of
      // 1048576 fills half and shows 512 KB.
      progressBar.Value = (int) e.BytesReceived;
      progressBar.Update();
      double receivedKilobytes = e.BytesReceived / 1024d;
      progressLabel.Text = receivedKilobytes.ToString(StringDecoder.DecodeString("")) + StringDecoder.DecodeString("") + totalKilobytes.ToString(StringDecoder.DecodeString("")) + StringDecoder.DecodeString("");
      progressLabel.Update();
    }

    public void FinishDownload(object sender, AsyncCompletedEventArgs e)
    {
      if (e.Error == null)
      {
        isDownloading = false;
        downloadComplete = true;
        downloadButton.Enabled = true;
        downloadButton.Visible = false;
        checkButton.Visible = false;
        statusLabel.Text = StringDecoder.DecodeString("");
        UpdateReady = true;
        installButton.Visible = true;
        closeButton.Text = StringDecoder.DecodeString("");
      }
      else
      {
        ShowError();
      }
    }

    private void checkButton_Click(object sender, EventArgs e)
    {
      statusLabel.Focus();
      // A check cannot start while a download is in progress.
      if (isDownloading)
        return;
      progressLabel.Visible = false;
      progressLabel.Text = StringDecoder.DecodeString("");
      statusLabel.Text = StringDecoder.DecodeString("");
      statusLabel.Refresh();
      CheckForUpdate();
      Refresh();
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
      // CancelAsync only sets a cancellation request on the worker.
      if (updateWorker.IsBusy)
        updateWorker.CancelAsync();
      statusLabel.Focus();
      progressBar.Style = ProgressBarStyle.Continuous;
      progressBar.Value = 0;
      progressBar.Refresh();
      CancelDownload();
      installButton.Visible = false;
      downloadButton.Visible = false;
      checkButton.Visible = true;
      checkButton.Enabled = true;
      isDownloading = false;
      // Setting DialogResult closes a modal form, which then raises FormClosing.
      DialogResult = DialogResult.Cancel;
    }

    private void CancelDownload()
    {
      // Nothing to cancel unless a download was started and isDownloading is still set.
      if (!isDownloading)
        return;
      if (!downloadComplete)
        downloadClient.CancelAsync();
      else
        installerClient.CancelAsync();
    }

    private void installButton_Click(object sender, EventArgs e)
    {
      statusLabel.Focus();
      string installerPath = Path.GetTempPath() + StringDecoder.DecodeString("");
      Process.Start(installerPath);
      // The application exits right after starting the installer process.
      Application.Exit();
    }

    private void UpdateForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Closing always proceeds; a running download is cancelled first.
      e.Cancel = false;
      CancelDownload();
      Hide();
    }

    private void ShowError()
    {
      statusLabel.Text = StringDecoder.DecodeString("");
      downloadButton.Enabled = true;
    }

    private void updateWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      // Runs on the worker thread; the int result is stored as a double.
      latestVersion = GetLatestVersion();
    }

    private void updateWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      Cursor = Cursors.Default;
      progressBar.Style = ProgressBarStyle.Continuous;
      progressBar.Value = 0;
      progressBar.Refresh();
      Refresh();
      if (latestVersion == 0)
      {
        statusLabel.Text = StringDecoder.DecodeString("");
        return;
      }
      // An equal version sets its message here; the later else returns on equality so that message
      // stays.
      if (latestVersion == CurrentVersion)
        statusLabel.Text = StringDecoder.DecodeString("");
      if (latestVersion > CurrentVersion)
      {
        try
        {
          // The size request is made synchronously here on the form's thread, against a path
          // relative to the update address in the application settings.
          WebRequest request = WebRequest.Create(new Uri(new Uri(PassbildPro.Properties.Settings.Default.UpdateAdresse), StringDecoder.DecodeString("")));
          WebResponse response = request.GetResponse();
          // Only the response's length header is used; the request is aborted so the body is not
          // read.
          progressBar.Maximum = (int) response.ContentLength;
          request.Abort();
          totalKilobytes = progressBar.Maximum / 1024d;
          statusLabel.Text = StringDecoder.DecodeString("");
          downloadButton.Visible = true;
          downloadButton.Enabled = true;
        }
        catch
        {
          statusLabel.Text = StringDecoder.DecodeString("");
        }
      }
      else
      {
        // Reached only when the server's version is lower than CurrentVersion or equal to it.
        if (latestVersion >= CurrentVersion)
          return;
        statusLabel.Text = StringDecoder.DecodeString("");
      }
    }
  }
}
