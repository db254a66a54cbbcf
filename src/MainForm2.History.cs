/*
 * Keeps an undo/redo history of the editor's view and swaps thumbnail sets between layouts.
 * PushHistory saves a snapshot into the fixed-size history.Entries array: the preview box
 * geometry, a clone of the image, the rotation, the form size and two settings. history.Count2 is
 * the current position and history.Count the top. Undo first saves the live view into
 * CurrentState, once per push as guarded by stateCaptured, then steps Count2 back and restores
 * that entry through ApplyState. Redo moves forward by adding two and reusing Undo, or returns to
 * CurrentState at the top. Thumbnails travel with a snapshot only while hasUnsavedChanges is set.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Media;
using System.Windows.Forms;
using System.Xml.Serialization;
using PassbildPro.Properties;

namespace ImageEditor
{
	public partial class MainForm2 : Form
	{
		/// <summary>
		/// Gives every index a fresh ImageSlot and one empty SlotEntry in each per-layout array, so
		/// later copies can index them without null checks. Each array must be at least as long as
		/// Layout9Slots.
		/// </summary>
		private void InitializeSlots()
		{
			for (int i = 0; i < Layout9Slots.Length; i++)
			{
				ThumbnailViews[i] = new ImageSlot();
				Layout9Slots[i] = new SlotEntry();
				age[i] = new SlotEntry();
				Layout2Slots[i] = new SlotEntry();
				Layout3Slots[i] = new SlotEntry();
				Layout4Slots[i] = new SlotEntry();
				Layout5Slots[i] = new SlotEntry();
				Layout6Slots[i] = new SlotEntry();
				Layout7Slots[i] = new SlotEntry();
				Layout8Slots[i] = new SlotEntry();
				Layout10Slots[i] = new SlotEntry();
				Layout99Slots[i] = new SlotEntry();
			}
		}

		/// <summary>
		/// Records the live view as a new history step. Nothing is recorded while the preview box
		/// is hidden.
		/// </summary>
		public void PushHistory()
		{
			try
			{
				if (!previewBox.Visible)
				{
					return;
				}
				// A new step drops any states that could be stepped forward to, so backMenuItem
				// goes off. It is re-enabled by Undo only while Count2 < Count.
				backMenuItem.Enabled = false;
				try
				{
					// Tells the next Undo to save the live view into CurrentState before stepping
					// back.
					stateCaptured = true;
					forwardMenuItem.Enabled = true;
					// Room left: write at the current position and move Count = Count2, discarding
					// entries above it. For example, with Count2 = 2 and Count = 4, the entry goes
					// to index 2 and both counters become 3.
					if (history.Count2 < history.Entries.Length)
					{
						PoolSlot entry = history.Entries[history.Count2];
						entry.Height = previewBox.Height;
						entry.Width = previewBox.Width;
						entry.Left = previewBox.Location.X;
						entry.Top = previewBox.Location.Y;
						entry.LayoutMode = imageMode;
						entry.KeepAspect = isPortrait;
						entry.Zoom = rotationAngle;
						entry.Preview = (Bitmap)sourceImage.Clone();
						entry.WindowState = WindowState;
						entry.FormWidth = Width;
						entry.FormHeight = Height;
						entry.LayoutIndex = selectedLayout;
						entry.OutputType = Settings.Default.Ausgabeart;
						entry.OpenAtBottom = Settings.Default.bUntenOpen;
						if (hasUnsavedChanges)
						{
							// The thumbnail set is only kept with a snapshot while
							// hasUnsavedChanges is set. ApplyState restores thumbnails under the
							// same flag.
							CopyThumbnailsToData(ThumbnailViews, ref entry.Thumbnails);
						}
						history.Count2++;
						history.Count = history.Count2;
					}
					else
					{
						// History full: each entry moves down one index, so index 0, the oldest,
						// is lost. Its images are released first, and the moved preview is cloned.
						// With a length of 5, entries 1..4 move to 0..3, the new snapshot goes to
						// 4, and Count2 and Count stay unchanged.
						for (int i = 1; i < history.Entries.Length; i++)
						{
							PoolSlot target = history.Entries[i - 1];
							PoolSlot source = history.Entries[i];
							target.ReleaseImages();
							target.Height = source.Height;
							target.Width = source.Width;
							target.Left = source.Left;
							target.Top = source.Top;
							target.LayoutMode = source.LayoutMode;
							target.KeepAspect = source.KeepAspect;
							target.Zoom = source.Zoom;
							target.Preview = (Bitmap)source.Preview.Clone();
							target.WindowState = source.WindowState;
							target.FormWidth = source.FormWidth;
							target.FormHeight = source.FormHeight;
							target.LayoutIndex = source.LayoutIndex;
							target.OutputType = source.OutputType;
							target.OpenAtBottom = source.OpenAtBottom;
							if (hasUnsavedChanges)
							{
								CopyDataToData(source.Thumbnails, ref target.Thumbnails);
							}
						}
						PoolSlot last = history.Entries[history.Entries.Length - 1];
						last.Height = previewBox.Height;
						last.Width = previewBox.Width;
						last.Left = previewBox.Location.X;
						last.Top = previewBox.Location.Y;
						last.LayoutMode = imageMode;
						last.KeepAspect = isPortrait;
						last.Zoom = rotationAngle;
						last.Preview = null;
						last.Preview = (Bitmap)sourceImage.Clone();
						last.WindowState = WindowState;
						last.FormWidth = Width;
						last.FormHeight = Height;
						last.LayoutIndex = selectedLayout;
						last.OutputType = Settings.Default.Ausgabeart;
						last.OpenAtBottom = Settings.Default.bUntenOpen;
						if (hasUnsavedChanges)
						{
							CopyThumbnailsToData(ThumbnailViews, ref last.Thumbnails);
						}
					}
				}
				catch
				{
				}
			}
			catch (Exception ex)
			{
				string message = ex.Message;
			}
		}

		/// <summary>
		/// Steps one entry back. It also re-enables the controls and shows the preview box, because
		/// a restored state needs them visible.
		/// </summary>
		private void Undo()
		{
			EnableControls();
			previewBox.Visible = true;
			imageCheckPending = false;
			try
			{
				// Only the first Undo after a push saves the live view. Later Undos and the Undo
				// called from Redo leave CurrentState alone, so Redo can still return to it.
				if (stateCaptured)
				{
					stateCaptured = false;
					CurrentState.Height = previewBox.Height;
					CurrentState.Width = previewBox.Width;
					CurrentState.Left = previewBox.Location.X;
					CurrentState.Top = previewBox.Location.Y;
					CurrentState.LayoutMode = imageMode;
					CurrentState.KeepAspect = isPortrait;
					CurrentState.Zoom = rotationAngle;
					CurrentState.Preview = null;
					CurrentState.Preview = (Bitmap)sourceImage.Clone();
					CurrentState.WindowState = WindowState;
					CurrentState.FormWidth = Width;
					CurrentState.FormHeight = Height;
					CurrentState.LayoutIndex = selectedLayout;
					CurrentState.OutputType = Settings.Default.Ausgabeart;
					CurrentState.OpenAtBottom = Settings.Default.bUntenOpen;
					if (hasUnsavedChanges)
					{
						CopyThumbnailsToData(ThumbnailViews, ref CurrentState.Thumbnails);
					}
				}
				// Count2 is decremented before indexing, so the entry applied is the one written
				// by the most recent push at or below the position. For example, after three
				// pushes Count2 goes from 3 to 2 and Entries[2] is shown.
				if (history.Count2 > 0)
				{
					history.Count2--;
					ApplyState(history.Entries[history.Count2]);
				}
				if (history.Count2 == 0)
				{
					forwardMenuItem.Enabled = false;
				}
				if (history.Count2 < history.Count)
				{
					backMenuItem.Enabled = true;
				}
				else
				{
					backMenuItem.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				string message = ex.Message;
			}
		}

		/// <summary>
		/// Restores a whole snapshot. isRestoringState stays set and the mask overlay stays hidden
		/// until the preview has been rebuilt.
		/// </summary>
		private void ApplyState(PoolSlot state)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				isRestoringState = true;
				maskOverlay.Visible = false;
				Width = state.FormWidth;
				Height = state.FormHeight;
				WindowState = state.WindowState;
				bool changed = false;
				// A layout change first moves the thumbnails to the target layout, then takes the
				// orientation along. An orientation change alone only needs the flag. Either case,
				// and a footer change, makes the later ApplyLayout call run with changed = true.
				if (imageMode != state.LayoutMode)
				{
					ApplyLayout(imageMode, state.LayoutMode);
					isPortrait = state.KeepAspect;
					imageMode = state.LayoutMode;
					changed = true;
				}
				else if (isPortrait != state.KeepAspect)
				{
					isPortrait = state.KeepAspect;
					changed = true;
				}
				if (Settings.Default.bUntenOpen != state.OpenAtBottom)
				{
					if (!state.OpenAtBottom)
					{
						CollapseFooter();
					}
					else
					{
						ExpandFooter();
					}
					changed = true;
				}
				ApplyLayout(false, false, changed);
				if (hasUnsavedChanges && state.Thumbnails != null)
				{
					for (int i = 0; i < state.Thumbnails.Length; i++)
					{
						if (state.Thumbnails[i].Image != null)
						{
							ThumbnailViews[i].Picture.Image = (Bitmap)state.Thumbnails[i].Image.Clone();
						}
						else
						{
							ThumbnailViews[i].Picture.Image = null;
						}
						CopyViewState(state.Thumbnails[i].ViewState, ref ThumbnailViews[i].Info);
					}
				}
				// Output type 0 shows the preview mode and any other value shows the edit mode.
				// This only runs when the stored type differs from the current one.
				if (Settings.Default.Ausgabeart != state.OutputType)
				{
					Settings.Default.Ausgabeart = state.OutputType;
					if (Settings.Default.Ausgabeart == 0)
					{
						ShowPreviewMode(null, null);
					}
					else
					{
						ShowEditMode(null, null);
					}
				}
				// The live image becomes the entry's bitmap itself, not a clone.
				sourceImage = state.Preview;
				previewBox.Height = state.Height;
				previewBox.Width = state.Width;
				previewBox.Location = new System.Drawing.Point(state.Left, state.Top);
				UpdateCanvasLayout();
				isPortrait = state.KeepAspect;
				rotationAngle = state.Zoom;
				RenderRotatedPhoto();
				ApplyLayout();
				maskOverlay.Visible = true;
				isRestoringState = false;
				UpdateProgressValue();
				Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				HandleError(ex);
			}
		}

		/// <summary>
		/// Steps one entry forward. Below the top, Count2 goes up by two and Undo brings it down by
		/// one, then applies that entry. For example, with Count = 3 and Count2 = 1, Count2 goes to
		/// 3, then back to 2, and Entries[2] is applied.
		/// </summary>
		private void Redo()
		{
			try
			{
				if (history.Count2 < history.Count - 1)
				{
					history.Count2 += 2;
					Undo();
				}
				else
				{
					// At the top, the view saved by the first Undo is restored. stateCaptured is
					// false only after an Undo since the last push.
					if (!stateCaptured)
					{
						ApplyState(CurrentState);
						history.Count2++;
					}
					if (history.Count2 < history.Count - 1)
					{
						backMenuItem.Enabled = true;
					}
					else
					{
						backMenuItem.Enabled = false;
					}
				}
				if (history.Count2 != 0)
				{
					forwardMenuItem.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				string message = ex.Message;
			}
		}

		/// <summary>
		/// Fills a ViewState from the live preview: a clone of the image, the rotation, the box
		/// size and position, and the orientation.
		/// </summary>
		private void CaptureViewState(ViewState state)
		{
			try
			{
				state.Bitmap = (Bitmap)sourceImage.Clone();
				state.Zoom = rotationAngle;
				state.Height = previewBox.Height;
				state.Width = previewBox.Width;
				state.X = previewBox.Location.X;
				state.Y = previewBox.Location.Y;
				state.KeepAspect = isPortrait;
			}
			catch (Exception ex)
			{
				string message = ex.Message;
			}
		}

		/// <summary>
		/// Copies every field and clones the bitmap, so source and target never share an image. A
		/// null bitmap stays null.
		/// </summary>
		private void CopyViewState(ViewState source, ref ViewState target)
		{
			try
			{
				target.KeepAspect = source.KeepAspect;
				if (source.Bitmap != null)
				{
					target.Bitmap = (Bitmap)source.Bitmap.Clone();
				}
				else
				{
					target.Bitmap = null;
				}
				target.Zoom = source.Zoom;
				target.Height = source.Height;
				target.Width = source.Width;
				target.X = source.X;
				target.Y = source.Y;
			}
			catch (Exception ex)
			{
				string message = ex.Message;
			}
		}

		/// <summary>
		/// A null source copies nothing. A null target array is created with the source's length,
		/// and null elements are created as needed. If the target is shorter than the source, the
		/// out-of-range index throws and the catch ends the copy, leaving the earlier slots filled.
		/// </summary>
		private void CopyThumbnailsToData(ImageSlot[] source, ref SlotEntry[] target)
		{
			try
			{
				if (source == null)
				{
					return;
				}
				if (target == null)
				{
					target = new SlotEntry[source.Length];
				}
				for (int i = 0; i < source.Length; i++)
				{
					if (target[i] == null)
					{
						target[i] = new SlotEntry();
					}
					if (source[i].Picture.Image != null)
					{
						target[i].Image = (Bitmap)source[i].Picture.Image.Clone();
					}
					else
					{
						target[i].Image = null;
					}
					CopyViewState(source[i].Info, ref target[i].ViewState);
				}
			}
			catch (Exception ex)
			{
				string message = ex.Message;
			}
		}

		/// <summary>
		/// Nothing is allocated here. The target must already hold an ImageSlot for each source
		/// index.
		/// </summary>
		private void CopyDataToThumbnails(SlotEntry[] source, ref ImageSlot[] target)
		{
			try
			{
				if (source == null)
				{
					return;
				}
				for (int i = 0; i < source.Length; i++)
				{
					if (source[i].Image != null)
					{
						target[i].Picture.Image = (Bitmap)source[i].Image.Clone();
					}
					else
					{
						target[i].Picture.Image = null;
					}
					CopyViewState(source[i].ViewState, ref target[i].Info);
				}
			}
			catch (Exception ex)
			{
				string message = ex.Message;
			}
		}

		/// <summary>
		/// Works like CopyThumbnailsToData but between two stored sets. Its errors go to
		/// HandleError instead of being dropped.
		/// </summary>
		private void CopyDataToData(SlotEntry[] source, ref SlotEntry[] target)
		{
			try
			{
				if (source == null)
				{
					return;
				}
				if (target == null)
				{
					target = new SlotEntry[source.Length];
				}
				for (int i = 0; i < source.Length; i++)
				{
					if (target[i] == null)
					{
						target[i] = new SlotEntry();
					}
					if (source[i].Image != null)
					{
						target[i].Image = (Bitmap)source[i].Image.Clone();
					}
					else
					{
						target[i].Image = null;
					}
					CopyViewState(source[i].ViewState, ref target[i].ViewState);
				}
			}
			catch (Exception ex)
			{
				HandleError(ex);
			}
		}

		/// <summary>
		/// Layouts 0 and 9 share one array. Any number not listed returns null, and callers then
		/// skip the save or load.
		/// </summary>
		private SlotEntry[] GetLayoutSlots(int layout)
		{
			switch (layout)
			{
			case 0:
			case 9:
				return Layout9Slots;
			case 1:
				return age;
			case 2:
				return Layout2Slots;
			case 3:
				return Layout3Slots;
			case 4:
				return Layout4Slots;
			case 5:
				return Layout5Slots;
			case 6:
				return Layout6Slots;
			case 7:
				return Layout7Slots;
			case 8:
				return Layout8Slots;
			case 10:
				return Layout10Slots;
			case 99:
				return Layout99Slots;
			default:
				return null;
			}
		}

		/// <summary>
		/// Swaps thumbnail slots 1..7 between layouts when the output type is not 1. Slot 0 is
		/// never touched. Images and view states are stored and loaded by reference, not cloned.
		/// </summary>
		private void ApplyLayout(int oldLayout, int newLayout)
		{
			try
			{
				selectedLayout = newLayout;
				if (Settings.Default.Ausgabeart != 1)
				{
					SlotEntry[] previous = GetLayoutSlots(oldLayout);
					if (previous != null)
					{
						// Layout 99 keeps only slot 1, so the count is 2. For example, switching
						// from 99 to 3 saves only slot 1, clears 1..7, then loads 1..7 from
						// Layout3Slots.
						int count = oldLayout == 99 ? 2 : 8;
						for (int i = 1; i < count; i++)
						{
							previous[i].Image = ThumbnailViews[i].Picture.Image;
							previous[i].ViewState = ThumbnailViews[i].Info;
						}
					}
					for (int i = 1; i < 8; i++)
					{
						if (ThumbnailViews[i].Picture.Image != null)
						{
							ThumbnailViews[i].Picture.Image = null;
						}
					}
					SlotEntry[] next = GetLayoutSlots(newLayout);
					if (next != null)
					{
						int count = newLayout == 99 ? 2 : 8;
						for (int i = 1; i < count; i++)
						{
							ThumbnailViews[i].Picture.Image = next[i].Image;
							ThumbnailViews[i].Info = next[i].ViewState;
						}
					}
				}
			}
			catch (Exception ex)
			{
				string message = ex.Message;
			}
		}
	}
}
