/*
 * Handles mouse, wheel, keyboard, resize and combo-box input for the image editor form. Mouse-down
 * picks a BuildToolCursor call from the checked tool radio, the pressed button and that tool's
 * options combo. The key handlers swap the pan and zoom button images between pressed and normal,
 * set panAmount, then call zoomKeyDown or zoomKeyUp. The zoom and move combo handlers turn the
 * selected string into zoomFactor or moveSetting, copy that string into Settings.Default and
 * persist it through SaveSettings.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing;
using System.Globalization;
using PassbildPro;
using PassbildPro.Properties;

namespace ImageEditor
{
	public partial class EditorForm : Form
	{
		private void HandleMouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				// Every press starts with both previous-point fields at -1.0 before any tool
				// branch runs.
				this.PrevX = -1.0;
				this.PrevY = -1.0;
				if (this.RadioHandTool.Checked)
				{
					this.moveCursorActive = false;
					this.imageBox.Cursor = Cursors.Hand;
				}
				// The tool checks are separate ifs, not else-ifs, so each checked radio runs its
				// own branch. The first BuildToolCursor argument differs per tool: 1 place, 2
				// warp, 3 erase, 4 or 5 paint. If SelectedItem is null or not a ComboItem, the
				// cast throws, the outer catch ends the handler and cursorHidden keeps its old
				// value.
				if (this.RadioPlaceTool.Checked && e.Button == MouseButtons.Right)
				{
					this.BuildToolCursor(1, ((ComboItem)this.placeOptions.SelectedItem).Tag, 0);
					this.moveCursorActive = false;
				}
				if (this.RadioEraseTool.Checked)
				{
					this.BuildToolCursor(3, ((ComboItem)this.copyOptions.SelectedItem).Tag, 0);
					this.moveCursorActive = false;
				}
				if (this.RadioWarpTool.Checked && e.Button == MouseButtons.Left)
				{
					// Each UnlockBits has its own try, so a throw for sourceBitmap does not skip
					// unlocking OriginalImage or the cursor rebuild below.
					try
					{
						this.sourceBitmap.UnlockBits(this.sourceData);
					}
					catch
					{
					}
					try
					{
						this.OriginalImage.UnlockBits(this.displayData);
					}
					catch
					{
					}
					this.BuildToolCursor(2, ((ComboItem)this.deleteOptions.SelectedItem).Tag, 0);
					this.moveCursorActive = false;
				}
				else if (this.RadioWarpTool.Checked)
				{
					this.BuildToolCursor(2, ((ComboItem)this.deleteOptions.SelectedItem).Tag, 0);
				}
				if (this.RadioPaintTool.Checked && e.Button == MouseButtons.Right)
				{
					// With fitToWindow set, the paint cursor uses a fixed 45 instead of the
					// ScaleCombo tag.
					if (!this.fitToWindow)
					{
						this.BuildToolCursor(4, ((ComboItem)this.ScaleCombo.SelectedItem).Tag, 0);
					}
					else
					{
						this.BuildToolCursor(5, 45, 0);
					}
					this.moveCursorActive = false;
				}
				if (this.RadioPaintTool.Checked && e.Button == MouseButtons.Left)
				{
					Cursor.Show();
				}
				if (this.RadioPlaceTool.Checked && e.Button == MouseButtons.Left)
				{
					Cursor.Show();
				}
				// This is reached only when no earlier step threw.
				this.cursorHidden = false;
			}
			catch (Exception)
			{
			}
		}

		private void HandleMouseWheel(object sender, MouseEventArgs e)
		{
			try
			{
				if (this.imageBox.Visible)
				{
					// zoomFactor is raised by 30 only for this handler and restored from num at
					// the end, so ZoomIn and the trackbar step both see the raised value. Example:
					// zoomFactor 5 becomes 35, and on a wheel-down a trackbar Value of 200 with
					// Minimum 10 becomes 165.
					int num = this.zoomFactor;
					this.zoomFactor += 30;
					this.imageBox.SuspendLayout();
					if (e.Delta > 0)
					{
						this.ZoomIn();
					}
					// Wheel-down only when the step stays strictly above Minimum. Example: Value
					// 40 minus 35 gives 5, which is not above 10, so Value is unchanged. A Delta
					// of 0 only invalidates.
					if (e.Delta < 0 && this.sizeTrackBar.Value - this.zoomFactor > this.sizeTrackBar.Minimum)
					{
						try
						{
							this.sizeTrackBar.Value = this.sizeTrackBar.Value - this.zoomFactor;
						}
						catch (Exception)
						{
						}
					}
					this.imageBox.Invalidate();
					this.zoomFactor = num;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Marking the four arrows as input keys makes WinForms deliver them to KeyDown instead of
		/// using them for focus navigation. Other keys keep their default handling.
		/// </summary>
		protected void HandlePreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			Keys keyCode = e.KeyCode;
			switch (keyCode)
			{
			case Keys.Left:
				e.IsInputKey = true;
				break;
			case Keys.Up:
				e.IsInputKey = true;
				break;
			case Keys.Right:
				e.IsInputKey = true;
				break;
			case Keys.Down:
				e.IsInputKey = true;
				break;
			}
		}

		/// <summary>
		/// Each pan or zoom key sets its own panAmount before zoomKeyDown: Left 5, Up 3, Right 6,
		/// Down 4, numpad Add 1, numpad Subtract 2. Right changes leftButton's image, as written.
		/// </summary>
		private void HandleArrowKeyDown(object sender, KeyEventArgs e)
		{
			if (this.imageBox.Visible)
			{
				Keys keyCode = e.KeyCode;
				switch (keyCode)
				{
				case Keys.Left:
					this.moveWestButton.BackgroundImage = Resources.W_down;
					this.panAmount = 5;
					this.zoomKeyDown();
					break;
				case Keys.Up:
					this.upButton.BackgroundImage = Resources.N_down;
					this.panAmount = 3;
					this.zoomKeyDown();
					break;
				case Keys.Right:
					this.leftButton.BackgroundImage = Resources.O_down;
					this.panAmount = 6;
					this.zoomKeyDown();
					break;
				case Keys.Down:
					this.downButton.BackgroundImage = Resources.S_down;
					this.panAmount = 4;
					this.zoomKeyDown();
					break;
				case Keys.Add:
					this.zoomInButton.BackgroundImage = Resources.LupePlus_down;
					this.panAmount = 1;
					this.zoomKeyDown();
					break;
				case Keys.Subtract:
					this.zoomOutButton.BackgroundImage = Resources.LupeMinus_down;
					this.panAmount = 2;
					this.zoomKeyDown();
					break;
				case Keys.Z:
					// ModifierKeys must equal Control exactly, so Ctrl+Shift+Z or Ctrl+Alt+Z does
					// not undo.
					if (Control.ModifierKeys == Keys.Control)
					{
						this.Undo();
					}
					break;
				case Keys.Y:
					if (Control.ModifierKeys == Keys.Control)
					{
						this.Redo();
					}
					break;
				}
				// Pressing Ctrl or Alt alone yields ControlKey|Control or Menu|Alt. Only other
				// keys switch the erase tool to the cross cursor.
				if (e.KeyData != (Keys.ControlKey | Keys.Control) && e.KeyData != (Keys.Menu | Keys.Alt) && this.RadioEraseTool.Checked)
				{
					this.imageBox.Cursor = Cursors.Cross;
				}
			}
		}

		/// <summary>
		/// Key-up restores the normal button images pressed by HandleArrowKeyDown and calls
		/// zoomKeyUp for the same six keys.
		/// </summary>
		private void HandleKeyUp(object sender, KeyEventArgs e)
		{
			if (this.imageBox.Visible)
			{
				Keys keyCode = e.KeyCode;
				switch (keyCode)
				{
				case Keys.Left:
					this.moveWestButton.BackgroundImage = Resources.W;
					this.zoomKeyUp();
					break;
				case Keys.Up:
					this.upButton.BackgroundImage = Resources.N;
					this.zoomKeyUp();
					break;
				case Keys.Right:
					this.leftButton.BackgroundImage = Resources.O;
					this.zoomKeyUp();
					break;
				case Keys.Down:
					this.downButton.BackgroundImage = Resources.S;
					this.zoomKeyUp();
					break;
				case Keys.Add:
					this.zoomInButton.BackgroundImage = Resources.LupePlus;
					this.zoomKeyUp();
					break;
				case Keys.Subtract:
					this.zoomOutButton.BackgroundImage = Resources.LupeMinus;
					this.zoomKeyUp();
					break;
				}
				// On release the modifier flag is already gone, so Ctrl and Alt show up as plain
				// ControlKey and Menu here. Any other release rebuilds the erase cursor with code
				// 3.
				if (e.KeyData != Keys.ControlKey && e.KeyData != Keys.Menu && this.RadioEraseTool.Checked)
				{
					this.BuildToolCursor(3, ((ComboItem)this.copyOptions.SelectedItem).Tag, 0);
				}
			}
		}

		private void HandleResize(object sender, EventArgs e)
		{
			try
			{
				this.imageBox.SuspendLayout();
				int num = 0;
				// num is the height change the trackbar asks for, and width changes by the same
				// amount. Example: Value 300 and Height 400 give num 100 after the sign flip.
				// Width drops by 100 and the box moves 50 right and down to stay centred.
				num = this.sizeTrackBar.Value - this.imageBox.Height;
				if (num < 0)
				{
					num *= -1;
					// A shrink that would leave Width below maxImageWidth is refused, and nothing
					// is resized.
					if (this.imageBox.Width - num < this.maxImageWidth)
					{
						return;
					}
					this.imageBox.Height = this.sizeTrackBar.Value;
					this.imageBox.Width = this.imageBox.Width - num;
					this.imageBox.Location = new Point(this.imageBox.Location.X + num / 2, this.imageBox.Location.Y + num / 2);
				}
				else
				{
					// For growth, Value 500 and Height 400 give num 100. Width grows by 100 and
					// the location moves 50 left and up.
					this.imageBox.Height = this.sizeTrackBar.Value;
					this.imageBox.Width = this.imageBox.Width + num;
					this.imageBox.Location = new Point(this.imageBox.Location.X - num / 2, this.imageBox.Location.Y - num / 2);
				}
				this.imageBox.Invalidate();
				this.imageBox.Update();
				// Offsets are recomputed only after the box has been redrawn at its new size. They
				// are passed in Y, X order.
				this.ComputeCenteringOffsets(ref this.OffsetY, ref this.OffsetX);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Entering or leaving the attached control moves focus to focusPanel.
		/// </summary>
		private void RefocusOnEnter(object sender, EventArgs e)
		{
			this.focusPanel.Focus();
		}

		private void RefocusOnLeave(object sender, EventArgs e)
		{
			this.focusPanel.Focus();
		}

		private void HandleZoomChanged(object sender, EventArgs e)
		{
			this.ApplyZoomSelection();
		}

		/// <summary>
		/// Each if compares the selected item's exact text to one decoded string. A match sets
		/// zoomFactor to the paired number, from 1 up to 350, and stores that same string as
		/// Settings.Default.Zoom. With no match, both keep their old values but settings are still
		/// saved.
		/// </summary>
		private void ApplyZoomSelection()
		{
			try
			{
				this.zoomCombo.Enabled = false;
				this.zoomCombo.Enabled = true;
				if ((string)this.zoomCombo.SelectedItem == StringDecoder.DecodeString("3Ź"))
				{
					this.zoomFactor = 1;
					Settings.Default.Zoom = StringDecoder.DecodeString("3Ź");
				}
				if ((string)this.zoomCombo.SelectedItem == StringDecoder.DecodeString("0Ź"))
				{
					this.zoomFactor = 3;
					Settings.Default.Zoom = StringDecoder.DecodeString("0Ź");
				}
				if ((string)this.zoomCombo.SelectedItem == StringDecoder.DecodeString("1Ź"))
				{
					this.zoomFactor = 5;
					Settings.Default.Zoom = StringDecoder.DecodeString("1Ź");
				}
				if ((string)this.zoomCombo.SelectedItem == StringDecoder.DecodeString("6Ź"))
				{
					this.zoomFactor = 10;
					Settings.Default.Zoom = StringDecoder.DecodeString("6Ź");
				}
				if ((string)this.zoomCombo.SelectedItem == StringDecoder.DecodeString("7Ź"))
				{
					this.zoomFactor = 15;
					Settings.Default.Zoom = StringDecoder.DecodeString("7Ź");
				}
				if ((string)this.zoomCombo.SelectedItem == StringDecoder.DecodeString("4Ź"))
				{
					this.zoomFactor = 20;
					Settings.Default.Zoom = StringDecoder.DecodeString("4Ź");
				}
				if ((string)this.zoomCombo.SelectedItem == StringDecoder.DecodeString("5Ź"))
				{
					this.zoomFactor = 25;
					Settings.Default.Zoom = StringDecoder.DecodeString("5Ź");
				}
				if ((string)this.zoomCombo.SelectedItem == StringDecoder.DecodeString(":Ź"))
				{
					this.zoomFactor = 30;
					Settings.Default.Zoom = StringDecoder.DecodeString(":Ź");
				}
				if ((string)this.zoomCombo.SelectedItem == StringDecoder.DecodeString(";Ź"))
				{
					this.zoomFactor = 35;
					Settings.Default.Zoom = StringDecoder.DecodeString(";Ź");
				}
				if ((string)this.zoomCombo.SelectedItem == StringDecoder.DecodeString("2Ĳɹ"))
				{
					this.zoomFactor = 40;
					Settings.Default.Zoom = StringDecoder.DecodeString("2Ĳɹ");
				}
				if ((string)this.zoomCombo.SelectedItem == StringDecoder.DecodeString("1Ĳɹ"))
				{
					this.zoomFactor = 60;
					Settings.Default.Zoom = StringDecoder.DecodeString("1Ĳɹ");
				}
				if ((string)this.zoomCombo.SelectedItem == StringDecoder.DecodeString("0Ĳɹ"))
				{
					this.zoomFactor = 150;
					Settings.Default.Zoom = StringDecoder.DecodeString("0Ĳɹ");
				}
				if ((string)this.zoomCombo.SelectedItem == StringDecoder.DecodeString("7Ĳɹ"))
				{
					this.zoomFactor = 250;
					Settings.Default.Zoom = StringDecoder.DecodeString("7Ĳɹ");
				}
				if ((string)this.zoomCombo.SelectedItem == StringDecoder.DecodeString("6Ĳɹ"))
				{
					this.zoomFactor = 350;
					Settings.Default.Zoom = StringDecoder.DecodeString("6Ĳɹ");
				}
			}
			catch
			{
			}
			// Refocus and save run even after a swallowed exception.
			this.focusPanel.Focus();
			this.SaveSettings();
		}

		/// <summary>
		/// A failed save is logged through Program.LogException and not rethrown, so callers carry
		/// on with the in-memory settings.
		/// </summary>
		private void SaveSettings()
		{
			try
			{
				Settings.Default.Save();
			}
			catch (Exception e)
			{
				Program.LogException(e);
			}
		}

		private void HandleMoveChanged(object sender, EventArgs e)
		{
			this.ApplyMoveSelection();
		}

		/// <summary>
		/// Maps the move combo selection to moveSetting the same way ApplyZoomSelection maps zoom.
		/// Values 1 to 9 come from decoded strings, and 10, 20 and 30 come from resource strings.
		/// </summary>
		private void ApplyMoveSelection()
		{
			try
			{
				this.moveCombo.Enabled = false;
				this.moveCombo.Enabled = true;
				if ((string)this.moveCombo.SelectedItem == StringDecoder.DecodeString("2Œɹ"))
				{
					this.moveSetting = 1;
					Settings.Default.Move = StringDecoder.DecodeString("2Œɹ");
				}
				if ((string)this.moveCombo.SelectedItem == StringDecoder.DecodeString("1Œɹ"))
				{
					this.moveSetting = 2;
					Settings.Default.Move = StringDecoder.DecodeString("1Œɹ");
				}
				if ((string)this.moveCombo.SelectedItem == StringDecoder.DecodeString("0Œɹ"))
				{
					this.moveSetting = 3;
					Settings.Default.Move = StringDecoder.DecodeString("0Œɹ");
				}
				if ((string)this.moveCombo.SelectedItem == StringDecoder.DecodeString("7Œɹ"))
				{
					this.moveSetting = 4;
					Settings.Default.Move = StringDecoder.DecodeString("7Œɹ");
				}
				if ((string)this.moveCombo.SelectedItem == StringDecoder.DecodeString("6Œɹ"))
				{
					this.moveSetting = 5;
					Settings.Default.Move = StringDecoder.DecodeString("6Œɹ");
				}
				if ((string)this.moveCombo.SelectedItem == StringDecoder.DecodeString("5Œɹ"))
				{
					this.moveSetting = 6;
					Settings.Default.Move = StringDecoder.DecodeString("5Œɹ");
				}
				if ((string)this.moveCombo.SelectedItem == StringDecoder.DecodeString("4Œɹ"))
				{
					this.moveSetting = 7;
					Settings.Default.Move = StringDecoder.DecodeString("4Œɹ");
				}
				if ((string)this.moveCombo.SelectedItem == StringDecoder.DecodeString(";Œɹ"))
				{
					this.moveSetting = 8;
					Settings.Default.Move = StringDecoder.DecodeString(";Œɹ");
				}
				if ((string)this.moveCombo.SelectedItem == StringDecoder.DecodeString(":Œɹ"))
				{
					this.moveSetting = 9;
					Settings.Default.Move = StringDecoder.DecodeString(":Œɹ");
				}
				// The comparison is ordinal, so the combo item must already hold the
				// current-culture lowercase form of the resource text to match.
				if ((string)this.moveCombo.SelectedItem == CultureInfo.CurrentCulture.TextInfo.ToLower(Resources.errIDS_existingzoom10))
				{
					this.moveSetting = 10;
					Settings.Default.Move = CultureInfo.CurrentCulture.TextInfo.ToLower(Resources.errIDS_existingzoom10);
				}
				if ((string)this.moveCombo.SelectedItem == CultureInfo.CurrentCulture.TextInfo.ToLower(Resources.errIDS_Units_Mm))
				{
					this.moveSetting = 20;
					Settings.Default.Move = CultureInfo.CurrentCulture.TextInfo.ToLower(Resources.errIDS_Units_Mm);
				}
				if ((string)this.moveCombo.SelectedItem == CultureInfo.CurrentCulture.TextInfo.ToLower(Resources.errIDS_Units_MMInc))
				{
					this.moveSetting = 30;
					Settings.Default.Move = CultureInfo.CurrentCulture.TextInfo.ToLower(Resources.errIDS_Units_MMInc);
				}
			}
			catch
			{
			}
			// Settings are saved and focus returns to focusPanel whether or not an item matched.
			this.SaveSettings();
			this.focusPanel.Focus();
		}
	}
}
