using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageEditor
{
	public partial class MainForm : Form
	{
		private class LoadRequest
		{
			public string FilePath;

			public bool IsNewFile;

			public LoadRequest()
			{
				FilePath = StringDecoder.bzq("");
				IsNewFile = false;
			}

			public LoadRequest(string filePath, bool isNewFile)
			{
				FilePath = filePath;
				IsNewFile = isNewFile;
			}
		}

		private sealed class LoadContext
		{
			public MainForm Owner;
			public string FilePath;

			internal void NotifyLoaded()
			{
				Owner.SaveRecentImage(FilePath);
			}
		}

		private sealed class InvokeContext
		{
			public LoadContext Context;
			public Bitmap Image;

			internal void Display()
			{
				Context.Owner.DisplayPhoto(Image);
			}
		}

		private sealed class ErrorContext
		{
			public LoadContext Context;
			public Exception Error;

			internal void Report()
			{
				MainForm Owner = Context.Owner;
				if (Owner.photoBox.Image != null)
				{
					Owner.photoBox.Visible = true;
				}
				else
				{
					Owner.isReady = true;
				}
				Owner.waitLabel.Visible = false;
				Owner.Cursor = Cursors.Default;
				MessageBox.Show(StringDecoder.Decode(""), StringDecoder.Decode(""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Owner.focusAnchor.Focus();
				Owner.HandleError(Error);
			}
		}

		private sealed class ResizeContext
		{
			public MainForm Owner;
			public Bitmap Image;

			internal void Apply()
			{
				Owner.DisplayPhoto(Image);
			}
		}

		private void ShowLoadingState()
		{
			Cursor = Cursors.WaitCursor;
			photoBox.Visible = false;
			waitLabel.Visible = true;
			Refresh();
		}

		private void ShowLoadError()
		{
			Cursor = Cursors.Default;
			MessageBox.Show(StringDecoder.Decode(""), StringDecoder.Decode(""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		private void PrepareImageDisplay()
		{
			photoBox.Visible = false;
			waitLabel.Visible = true;
			Refresh();
		}

		private void HideLoadingState()
		{
			focusAnchor.BackgroundImage = null;
			focusAnchor.BackColor = Color.Black;
			try
			{
				zoomTrackBar.Value = photoBox.Height;
			}
			catch
			{
			}
			PreviewSurface.Enabled = true;
			photoBox.Visible = true;
			photoBox.Refresh();
			waitLabel.Visible = false;
		}

		private void FinishLoading()
		{
			RefreshRecentMenu();
			if (FrameCheckBox.Checked)
			{
				RedrawFrame();
			}
			Cursor = Cursors.Default;
			UpdateLabels();
		}
	}
}
