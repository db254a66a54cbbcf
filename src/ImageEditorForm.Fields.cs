using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PassbildPro.Properties;

namespace ImageEditor
{
	public partial class ImageEditorForm : Form
	{
		// The controls that InitializeComponent creates.
		private System.ComponentModel.IContainer components = null;
		internal Panel focusPanel;
		public PictureBox PreviewBox;
		internal Button headerRightButton;
		internal Button headerLeftButton;
		internal TableLayoutPanel headerTable;
		internal TableLayoutPanel outerTable;
		internal TableLayoutPanel contentTable;
		internal Panel leftPanel;
		internal GroupBox toolGroup;
		internal PictureBox ThresholdIcon;
		internal PictureBox BrightnessIcon;
		internal Panel PickerIndicator;
		internal Panel ColorSwatch;
		internal Label ColorLabel;
		internal Label BrightnessLabel;
		internal Label blueThresholdLabel;
		internal TrackBar BlueThresholdBar;
		internal Label greenThresholdLabel;
		internal TrackBar GreenThresholdBar;
		internal Label redThresholdLabel;
		internal TrackBar BrightnessBar;
		internal TrackBar RedThresholdBar;
		internal Panel centerPanel;
		internal Label statusLabel;
		internal ProgressBar progressBar;
		internal Panel zoomPanel;
		internal TrackBar sizeTrackBar;
		internal Panel rightPanel;
		internal GroupBox zoomGroup;
		internal ComboBox zoomCombo;
		internal ComboBox moveCombo;
		internal Timer refreshTimer;
		internal ColorDialog ColorPicker;
		internal ImageComboBox PrimaryToolBox;
		internal ImageComboBox DrawToolBox;
		internal ImageComboBox CopyToolBox;
		internal ImageButton ModeIndicatorPanel;
		internal ImageRadioButton DrawOption;
		internal ImageRadioButton CopyOption;
		internal ImageComboBox RedEyeBox;
		internal ImageRadioButton copyModeCheck;
		internal ImageRadioButton RedEyeOption;
		internal ImageRadioButton offModeCheck;
		internal ImageButton zoomOutButton;
		internal ImageButton zoomInButton;
		internal ImageButton cancelButton;
		internal ImageButton okButton;
		internal ImageButton groupZoomOutButton;
		internal ImageButton groupZoomInButton;
		internal ImageButton rightArrow;
		internal ImageButton leftArrow;
		internal ImageButton downArrow;
		internal ImageButton upArrow;

		/// <summary>The photo as it came in; the eraser, red eye and brush read their source pixels from it.</summary>
		public Bitmap OriginalImage;

		/// <summary>True when the editor was left with OK.</summary>
		public bool DialogAccepted;

		// Undo history and the picture shown before the first undo (for redo).
		private ActiveWorker undoHistory;
		private BitmapSlot CurrentSnapshot;
		private bool isSnapshotPending;

		// Side borders of the zoomed picture inside PreviewBox (see ComputeCenterOffsets).
		private double BorderX;
		private double BorderY;

		// Stroke state of the tools.
		private double LastPointX = -1.0;
		private double LastPointY = -1.0;
		private bool IsDrawing;
		private bool IsPointCaptured;
		private bool IsPickerActive;
		private bool wasDragged;
		private bool isDragActive;
		private int MouseStartX;
		private int MouseStartY;
		private double OriginX;
		private double OriginY;
		private double DragOffsetX;
		private double DragOffsetY;

		// Clone stamp: the locked working copy.
		private Bitmap WorkingBitmap;
		private int WorkingWidth;
		private int WorkingHeight;
		private BitmapData PixelLock;
		private int BitmapStride;
		private IntPtr BitmapScan0;

		// Eraser: the locked working copy and the locked original.
		private Bitmap workingBitmap;
		private int workingCopyWidth;
		private int workingCopyHeight;
		private BitmapData lockedData;
		private int stride;
		private IntPtr scanPointer;
		private BitmapData originalLock;
		private int originalStride;
		private IntPtr originalPointer;

		// Moving the picture with the mouse.
		private Point cursorAtDragStart;
		private Point pictureOriginAtDrag;
		private Point lastCursorPosition;
		private int edgeMargin = 30;

		// Zoom and move steps (zoomCombo, moveCombo), the smallest picture, and the held key or button (1-6).
		private int minImageWidth = 100;
		private int zoomFactor = 25;
		private int moveFactor = 8;
		private int keyMoveStep;

		// The brush sizes of the four tool boxes, in pixels of the preview.
		private static readonly int[] brushSizes = { 5, 10, 15, 20, 30, 40, 50, 60, 80, 100 };

		[DllImport("user32.dll")]
		private static extern IntPtr GetDC(IntPtr hWnd);

		[DllImport("gdi32.dll")]
		private static extern int GetPixel(IntPtr hdc, int x, int y);

		[DllImport("user32.dll")]
		private static extern int ReleaseDC(IntPtr hWnd, IntPtr hdc);

		public ImageEditorForm()
		{
			this.InitializeComponent();
			// The side columns (400 at the designed 192 dpi) at the screen's dpi: .NET scales them with the form, Mono does not.
			this.contentTable.ColumnStyles[0].Width = this.contentTable.ColumnStyles[2].Width = 400F * this.CurrentAutoScaleDimensions.Width / 192F;
			this.undoHistory = new ActiveWorker();
			this.CurrentSnapshot = new BitmapSlot();

			// Brush sizes: one picture of each brush in the lists of the four tools.
			ImageList brushImages = new ImageList(this.components);
			brushImages.ColorDepth = ColorDepth.Depth32Bit;
			brushImages.ImageSize = new Size(Math.Min(this.RedEyeBox.ItemHeight, 256), Math.Min(this.RedEyeBox.ItemHeight, 256));
			foreach (int size in brushSizes)
			{
				Bitmap image = new Bitmap(brushImages.ImageSize.Width, brushImages.ImageSize.Height);
				using (Graphics graphics = Graphics.FromImage(image))
				{
					graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
					int diameter = Math.Min(size, image.Width - 2);
					graphics.FillEllipse(Brushes.Black, (image.Width - diameter) / 2, (image.Height - diameter) / 2, diameter, diameter);
				}
				brushImages.Images.Add(image);
			}
			foreach (ImageComboBox box in new[] { this.RedEyeBox, this.CopyToolBox, this.DrawToolBox, this.PrimaryToolBox })
			{
				box.ImageList = brushImages;
				for (int i = 0; i < brushSizes.Length; i++)
				{
					box.Items.Add(new ImageComboItem(brushSizes[i].ToString(), this.Font, Color.Black, i, brushSizes[i]));
				}
			}
			this.RedEyeBox.SelectedIndex = Settings.Default.iWerkzeugRoteAugen;
			this.CopyToolBox.SelectedIndex = Settings.Default.iWerkzeugKopieren;
			this.DrawToolBox.SelectedIndex = Settings.Default.iWerkzeugZeichnen;
			this.PrimaryToolBox.SelectedIndex = Settings.Default.iWerkzeugLoeschen;

			// Zoom steps, the same as the main window's zoom menu.
			this.zoomCombo.Items.Add(StringDecoder.Decode("3Ź"));
			this.zoomCombo.Items.Add(StringDecoder.Decode("0Ź"));
			this.zoomCombo.Items.Add(StringDecoder.Decode("1Ź"));
			this.zoomCombo.Items.Add(StringDecoder.Decode("6Ź"));
			this.zoomCombo.Items.Add(StringDecoder.Decode("7Ź"));
			this.zoomCombo.Items.Add(StringDecoder.Decode("4Ź"));
			this.zoomCombo.Items.Add(StringDecoder.Decode("5Ź"));
			this.zoomCombo.Items.Add(StringDecoder.Decode(":Ź"));
			this.zoomCombo.Items.Add(StringDecoder.Decode(";Ź"));
			this.zoomCombo.Items.Add(StringDecoder.Decode("2Ĳɹ"));
			this.zoomCombo.Items.Add(StringDecoder.Decode("1Ĳɹ"));
			this.zoomCombo.Items.Add(StringDecoder.Decode("0Ĳɹ"));
			this.zoomCombo.Items.Add(StringDecoder.Decode("7Ĳɹ"));
			this.zoomCombo.Items.Add(StringDecoder.Decode("6Ĳɹ"));
			this.zoomCombo.SelectedItem = Settings.Default.Zoom;
			this.ApplyZoomSelection();

			// Move steps.
			this.moveCombo.Items.Add(StringDecoder.Decode("2Œɹ"));
			this.moveCombo.Items.Add(StringDecoder.Decode("1Œɹ"));
			this.moveCombo.Items.Add(StringDecoder.Decode("0Œɹ"));
			this.moveCombo.Items.Add(StringDecoder.Decode("7Œɹ"));
			this.moveCombo.Items.Add(StringDecoder.Decode("6Œɹ"));
			this.moveCombo.Items.Add(StringDecoder.Decode("5Œɹ"));
			this.moveCombo.Items.Add(StringDecoder.Decode("4Œɹ"));
			this.moveCombo.Items.Add(StringDecoder.Decode(";Œɹ"));
			this.moveCombo.Items.Add(StringDecoder.Decode(":Œɹ"));
			this.moveCombo.Items.Add(StringDecoder.Decode(""));
			this.moveCombo.Items.Add(StringDecoder.Decode(""));
			this.moveCombo.Items.Add(StringDecoder.Decode(""));
			this.moveCombo.SelectedItem = Settings.Default.Move;
			this.ApplyMoveSelection();

			// The brush colour as OnSaveColorSetting stored it ("R:G:B").
			try
			{
				string[] parts = Settings.Default.clFarbeZeichen.Split(':');
				this.ColorSwatch.BackColor = Color.FromArgb(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]));
			}
			catch
			{
			}

			// The arrow keys move the picture, whichever control has the focus.
			this.PreviewKeyDown += new PreviewKeyDownEventHandler(this.HandlePreviewKeyDown);
			this.AddPreviewKeyHandler(this.Controls);
		}

		private void AddPreviewKeyHandler(Control.ControlCollection controls)
		{
			foreach (Control control in controls)
			{
				control.PreviewKeyDown += new PreviewKeyDownEventHandler(this.HandlePreviewKeyDown);
				this.AddPreviewKeyHandler(control.Controls);
			}
		}

		/// <summary>
		/// Builds a cursor from the bitmap with its hotspot at (hotspotX, hotspotY): the bitmap is
		/// written as a 32-bit cursor file, with a mask that leaves its transparent pixels open.
		/// The cursor is padded with transparent pixels to a multiple of 8 on each side, which
		/// Mono's X11 cursors need.
		/// </summary>
		private Cursor CreateCursor(Bitmap bitmap, int hotspotX, int hotspotY)
		{
			int width = (bitmap.Width + 7) / 8 * 8;
			int height = (bitmap.Height + 7) / 8 * 8;
			int maskStride = (width + 31) / 32 * 4;
			using (MemoryStream stream = new MemoryStream())
			{
				BinaryWriter writer = new BinaryWriter(stream);
				// File header (type 2 = cursor, one image) and its directory entry.
				writer.Write((short)0);
				writer.Write((short)2);
				writer.Write((short)1);
				writer.Write((byte)width);
				writer.Write((byte)height);
				writer.Write((byte)0);
				writer.Write((byte)0);
				writer.Write((short)hotspotX);
				writer.Write((short)hotspotY);
				writer.Write(40 + width * height * 4 + maskStride * height);
				writer.Write(22);
				// Bitmap header; the height counts the colour rows and the mask rows.
				writer.Write(40);
				writer.Write(width);
				writer.Write(height * 2);
				writer.Write((short)1);
				writer.Write((short)32);
				writer.Write(0);
				writer.Write(width * height * 4 + maskStride * height);
				writer.Write(0);
				writer.Write(0);
				writer.Write(0);
				writer.Write(0);
				// Rows run bottom-up, the colours first, then the mask.
				for (int y = height - 1; y >= 0; y--)
				{
					for (int x = 0; x < width; x++)
					{
						writer.Write(x < bitmap.Width && y < bitmap.Height ? bitmap.GetPixel(x, y).ToArgb() : 0);
					}
				}
				for (int y = height - 1; y >= 0; y--)
				{
					byte[] maskRow = new byte[maskStride];
					for (int x = 0; x < width; x++)
					{
						if (x >= bitmap.Width || y >= bitmap.Height || bitmap.GetPixel(x, y).A == 0)
						{
							maskRow[x / 8] |= (byte)(0x80 >> (x % 8));
						}
					}
					writer.Write(maskRow);
				}
				writer.Flush();
				stream.Position = 0;
				return new Cursor(stream);
			}
		}

		/// <summary>
		/// The picture fills the frame and is shown; the size track bar holds its height from then on.
		/// </summary>
		private void OnFormShown(object sender, EventArgs e)
		{
			this.PreviewBox.Location = new Point(0, 0);
			this.PreviewBox.Size = this.focusPanel.ClientSize;
			this.sizeTrackBar.Minimum = this.minImageWidth;
			this.sizeTrackBar.Maximum = Math.Max(this.PreviewBox.Height * 10, this.minImageWidth + 1);
			this.sizeTrackBar.Value = Math.Max(this.PreviewBox.Height, this.minImageWidth);
			this.RefreshPreview();
			this.PreviewBox.Visible = true;
			this.focusPanel.Focus();
		}

		/// <summary>
		/// Works the picture's borders out again when the window changes its size.
		/// </summary>
		private void OnFormSizeChanged(object sender, EventArgs e)
		{
			this.RefreshPreview();
		}

		/// <summary>
		/// Works out the picture's borders inside PreviewBox again and repaints it.
		/// </summary>
		private void RefreshPreview()
		{
			if (this.PreviewBox.Image == null)
			{
				return;
			}
			this.ComputeCenterOffsets(ref this.BorderY, ref this.BorderX);
			this.PreviewBox.Invalidate();
			this.PreviewBox.Update();
		}

		/// <summary>
		/// Press and hold: HandleKeyDown and the buttons set keyMoveStep, the timer repeats it.
		/// </summary>
		private void StartKeyAction()
		{
			this.refreshTimer.Enabled = true;
		}

		private void StopKeyAction()
		{
			this.refreshTimer.Enabled = false;
			this.keyMoveStep = 0;
		}

		private void OnRefreshTimerTick(object sender, EventArgs e)
		{
			if (!this.PreviewBox.Visible)
			{
				return;
			}
			switch (this.keyMoveStep)
			{
				case 1:
					this.ZoomIn();
					break;
				case 2:
					if (this.sizeTrackBar.Value - this.zoomFactor > this.sizeTrackBar.Minimum)
					{
						this.sizeTrackBar.Value -= this.zoomFactor;
					}
					break;
				case 3:
					if (this.PreviewBox.Location.Y > (this.PreviewBox.Height - this.edgeMargin) * -1)
					{
						this.PreviewBox.Location = new Point(this.PreviewBox.Location.X, this.PreviewBox.Location.Y - this.moveFactor);
					}
					break;
				case 4:
					if (this.PreviewBox.Location.Y < this.focusPanel.Height - this.edgeMargin)
					{
						this.PreviewBox.Location = new Point(this.PreviewBox.Location.X, this.PreviewBox.Location.Y + this.moveFactor);
					}
					break;
				case 5:
					if (this.PreviewBox.Location.X > (this.PreviewBox.Width - this.edgeMargin) * -1)
					{
						this.PreviewBox.Location = new Point(this.PreviewBox.Location.X - this.moveFactor, this.PreviewBox.Location.Y);
					}
					break;
				case 6:
					if (this.PreviewBox.Location.X < this.focusPanel.Width - this.edgeMargin)
					{
						this.PreviewBox.Location = new Point(this.PreviewBox.Location.X + this.moveFactor, this.PreviewBox.Location.Y);
					}
					break;
			}
		}

		/// <summary>
		/// Makes the picture one zoom step larger; the size track bar resizes it (ResizeImage).
		/// </summary>
		private void ZoomIn()
		{
			if (this.sizeTrackBar.Value + this.zoomFactor < this.sizeTrackBar.Maximum)
			{
				this.sizeTrackBar.Value += this.zoomFactor;
			}
		}

		// The pan and zoom buttons: their pictures on hover and press, and press-and-hold.
		private void UpArrowMouseDown(object sender, MouseEventArgs e)
		{
			this.upArrow.Image = Resources.N_down;
			this.keyMoveStep = 3;
			this.StartKeyAction();
		}

		private void UpArrowMouseUp(object sender, MouseEventArgs e)
		{
			this.upArrow.Image = Resources.N_enter;
			this.StopKeyAction();
		}

		private void UpArrowMouseEnter(object sender, EventArgs e)
		{
			this.upArrow.Image = Resources.N_enter;
		}

		private void UpArrowMouseLeave(object sender, EventArgs e)
		{
			this.upArrow.Image = Resources.N;
		}

		private void DownArrowMouseDown(object sender, MouseEventArgs e)
		{
			this.downArrow.Image = Resources.S_down;
			this.keyMoveStep = 4;
			this.StartKeyAction();
		}

		private void DownArrowMouseUp(object sender, MouseEventArgs e)
		{
			this.downArrow.Image = Resources.S_enter;
			this.StopKeyAction();
		}

		private void DownArrowMouseEnter(object sender, EventArgs e)
		{
			this.downArrow.Image = Resources.S_enter;
		}

		private void DownArrowMouseLeave(object sender, EventArgs e)
		{
			this.downArrow.Image = Resources.S;
		}

		private void LeftArrowMouseDown(object sender, MouseEventArgs e)
		{
			this.leftArrow.Image = Resources.W_down;
			this.keyMoveStep = 5;
			this.StartKeyAction();
		}

		private void LeftArrowMouseUp(object sender, MouseEventArgs e)
		{
			this.leftArrow.Image = Resources.W_enter;
			this.StopKeyAction();
		}

		private void LeftArrowMouseEnter(object sender, EventArgs e)
		{
			this.leftArrow.Image = Resources.W_enter;
		}

		private void LeftArrowMouseLeave(object sender, EventArgs e)
		{
			this.leftArrow.Image = Resources.W;
		}

		private void RightArrowMouseDown(object sender, MouseEventArgs e)
		{
			this.rightArrow.Image = Resources.O_down;
			this.keyMoveStep = 6;
			this.StartKeyAction();
		}

		private void RightArrowMouseUp(object sender, MouseEventArgs e)
		{
			this.rightArrow.Image = Resources.O_enter;
			this.StopKeyAction();
		}

		private void RightArrowMouseEnter(object sender, EventArgs e)
		{
			this.rightArrow.Image = Resources.O_enter;
		}

		private void RightArrowMouseLeave(object sender, EventArgs e)
		{
			this.rightArrow.Image = Resources.O;
		}

		private void ZoomInMouseDown(object sender, MouseEventArgs e)
		{
			this.zoomInButton.Image = Resources.LupePlus_down;
			this.keyMoveStep = 1;
			this.StartKeyAction();
		}

		private void ZoomInMouseUp(object sender, MouseEventArgs e)
		{
			this.zoomInButton.Image = Resources.LupePlus_enter;
			this.StopKeyAction();
		}

		private void ZoomInMouseEnter(object sender, EventArgs e)
		{
			this.zoomInButton.Image = Resources.LupePlus_enter;
		}

		private void ZoomInMouseLeave(object sender, EventArgs e)
		{
			this.zoomInButton.Image = Resources.LupePlus;
		}

		private void ZoomOutMouseDown(object sender, MouseEventArgs e)
		{
			this.zoomOutButton.Image = Resources.LupeMinus_down;
			this.keyMoveStep = 2;
			this.StartKeyAction();
		}

		private void ZoomOutMouseUp(object sender, MouseEventArgs e)
		{
			this.zoomOutButton.Image = Resources.LupeMinus_enter;
			this.StopKeyAction();
		}

		private void ZoomOutMouseEnter(object sender, EventArgs e)
		{
			this.zoomOutButton.Image = Resources.LupeMinus_enter;
		}

		private void ZoomOutMouseLeave(object sender, EventArgs e)
		{
			this.zoomOutButton.Image = Resources.LupeMinus;
		}

		private void GroupZoomInMouseDown(object sender, MouseEventArgs e)
		{
			this.groupZoomInButton.Image = Resources.LupePlus_down;
			this.keyMoveStep = 1;
			this.StartKeyAction();
		}

		private void GroupZoomInMouseUp(object sender, MouseEventArgs e)
		{
			this.groupZoomInButton.Image = Resources.LupePlus_enter;
			this.StopKeyAction();
		}

		private void GroupZoomInMouseEnter(object sender, EventArgs e)
		{
			this.groupZoomInButton.Image = Resources.LupePlus_enter;
		}

		private void GroupZoomInMouseLeave(object sender, EventArgs e)
		{
			this.groupZoomInButton.Image = Resources.LupePlus;
		}

		private void GroupZoomOutMouseDown(object sender, MouseEventArgs e)
		{
			this.groupZoomOutButton.Image = Resources.LupeMinus_down;
			this.keyMoveStep = 2;
			this.StartKeyAction();
		}

		private void GroupZoomOutMouseUp(object sender, MouseEventArgs e)
		{
			this.groupZoomOutButton.Image = Resources.LupeMinus_enter;
			this.StopKeyAction();
		}

		private void GroupZoomOutMouseEnter(object sender, EventArgs e)
		{
			this.groupZoomOutButton.Image = Resources.LupeMinus_enter;
		}

		private void GroupZoomOutMouseLeave(object sender, EventArgs e)
		{
			this.groupZoomOutButton.Image = Resources.LupeMinus;
		}
	}
}
