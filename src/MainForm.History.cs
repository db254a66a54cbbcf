using System.Drawing;
using System.Windows.Forms;

namespace ImageEditor
{
	public partial class MainForm : Form
	{
		public class LayoutSlot
		{
			public ImageState State;

			public System.Drawing.Image Image;

			public LayoutSlot()
			{
				State = new ImageState();
			}

			public void Dispose()
			{
				if (Image != null)
				{
					Image.Dispose();
				}
				if (State != null)
				{
					State.Dispose();
				}
			}
		}

		public class ImageState
		{
			public int X;

			public int Y;

			public int Width;

			public int Height;

			public float RotationAngle;

			public Bitmap Image;

			public bool PortraitFormat;

			public void Dispose()
			{
				if (Image != null)
				{
					Image.Dispose();
				}
			}
		}

		public class WindowSnapshot
		{
			public int ImageX;

			public int ImageY;

			public int ImageWidth;

			public int ImageHeight;

			public float RotationAngle;

			public int ImageMode;

			public bool PortraitFormat;

			public FormWindowState WindowState;

			public int WindowWidth;

			public int WindowHeight;

			public int PresetId;

			public int OutputMode = 0;

			public Bitmap Image;

			public LayoutSlot[] Slots;

			public bool BottomPanelOpen;

			public void Clear()
			{
				if (Image != null)
				{
					Image = null;
				}
				// Slots are released under the same condition under which they were captured.
				if (Slots == null)
				{
					return;
				}
				for (int i = 0; i < Slots.Length; i++)
				{
					if (Slots[i] == null)
					{
						continue;
					}
					if (Slots[i].Image != null)
					{
						Slots[i].Image = null;
					}
					if (Slots[i].State.Image != null)
					{
						Slots[i].State.Image = null;
					}
				}
			}
		}

		public class UndoHistory
		{
			public WindowSnapshot[] Entries;

			public int Count;

			public int Position;

			private int slotCapacity = 10;
			public UndoHistory()
			{
				Entries = new WindowSnapshot[slotCapacity];
				var index = 0;
				while (index < slotCapacity)
				{
					Entries[index] = new WindowSnapshot();
					index++;
				}
				Count = 0;
				Position = 0;
			}
		}

		public class ThumbnailSlot
		{
			public ImageState State;
			public PictureBox Picture;
			public ThumbnailSlot()
			{
				State = new ImageState();
				Picture = new PictureBox();
			}
		}
	}
}
