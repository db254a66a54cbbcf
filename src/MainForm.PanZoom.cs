/*
 * Pans and zooms a photo by moving and resizing the photo box inside its container. Button presses
 * and arrow, plus and minus key presses store an action code in frameCounter and enable
 * repeatTimer. Each tick of OnRepeatTick then performs that one action until release calls
 * StopRepeat, which disables the timer and resets the code to 0. Zooming grows or shrinks the box
 * by zoomStep around its centre, pans shift it by gridSize, and dragging moves it by the mouse
 * delta, all bounded by edgeMargin against the box size and focusAnchor. Mouse-wheel zoom instead
 * changes zoomTrackBar.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PassbildPro.Properties;
namespace ImageEditor
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Holding this button pans right (code 6) on every tick. SaveState runs once per press,
		/// before the first tick, so the whole held movement is saved as one step.
		/// </summary>
		private void OriginalButtonMouseDown(object sender, MouseEventArgs e)
		{
			this.SaveState();
			this.openButton.BackgroundImage = Resources.O_down;
			this.frameCounter = 6;
			this.StartRepeat();
		}
		/// <summary>
		/// Releasing shows the hover image rather than the normal one, since the pointer is still
		/// over the button.
		/// </summary>
		private void OriginalButtonMouseUp(object sender, MouseEventArgs e)
		{
			this.openButton.BackgroundImage = Resources.O_enter;
			this.StopRepeat();
		}
		private void DownButtonMouseEnter(object sender, EventArgs e)
		{
			this.downButton.BackgroundImage = Resources.S_enter;
		}
		private void DownButtonMouseLeave(object sender, EventArgs e)
		{
			this.downButton.BackgroundImage = Resources.S;
		}
		private void DownButtonMouseDown(object sender, MouseEventArgs e)
		{
			this.SaveState();
			this.downButton.BackgroundImage = Resources.S_down;
			this.frameCounter = 4;
			this.StartRepeat();
		}
		private void DownButtonMouseUp(object sender, MouseEventArgs e)
		{
			this.downButton.BackgroundImage = Resources.S_enter;
			this.StopRepeat();
		}
		private void ZoomOutButtonMouseEnter(object sender, EventArgs e)
		{
			this.okButton.BackgroundImage = Resources.LupeMinus_enter;
		}
		private void ZoomOutButtonMouseLeave(object sender, EventArgs e)
		{
			this.okButton.BackgroundImage = Resources.LupeMinus;
		}
		/// <summary>
		/// Unlike the hold variant, this press does not call SaveState before zooming starts.
		/// </summary>
		private void ZoomOutButtonMouseDown(object sender, MouseEventArgs e)
		{
			this.okButton.BackgroundImage = Resources.LupeMinus_down;
			this.frameCounter = 2;
			this.StartRepeat();
		}
		private void ZoomOutButtonMouseUp(object sender, MouseEventArgs e)
		{
			this.okButton.BackgroundImage = Resources.LupeMinus_enter;
			this.StopRepeat();
		}
		private void ZoomInButtonMouseEnter(object sender, EventArgs e)
		{
			this.zoomInButton.BackgroundImage = Resources.LupePlus_enter;
		}
		private void ZoomInButtonMouseLeave(object sender, EventArgs e)
		{
			this.zoomInButton.BackgroundImage = Resources.LupePlus;
		}
		private void ZoomInButtonMouseDown(object sender, MouseEventArgs e)
		{
			this.zoomInButton.BackgroundImage = Resources.LupePlus_down;
			this.frameCounter = 1;
			this.StartRepeat();
		}
		private void ZoomInButtonMouseUp(object sender, MouseEventArgs e)
		{
			this.zoomInButton.BackgroundImage = Resources.LupePlus_enter;
			this.StopRepeat();
		}
		private void ZoomOutHoldButtonMouseDown(object sender, MouseEventArgs e)
		{
			this.SaveState();
			this.zoomOutHoldButton.BackgroundImage = Resources.LupeMinus_down;
			this.frameCounter = 2;
			this.StartRepeat();
		}
		private void ZoomOutHoldButtonMouseEnter(object sender, EventArgs e)
		{
			this.zoomOutHoldButton.BackgroundImage = Resources.LupeMinus_enter;
		}
		private void ZoomOutHoldButtonMouseLeave(object sender, EventArgs e)
		{
			this.zoomOutHoldButton.BackgroundImage = Resources.LupeMinus;
		}
		private void ZoomOutHoldButtonMouseUp(object sender, MouseEventArgs e)
		{
			this.zoomOutHoldButton.BackgroundImage = Resources.LupeMinus_enter;
			this.StopRepeat();
		}
		private void ZoomInHoldButtonMouseDown(object sender, MouseEventArgs e)
		{
			this.SaveState();
			this.zoomInHoldButton.BackgroundImage = Resources.LupePlus_down;
			this.frameCounter = 1;
			this.StartRepeat();
		}
		private void ZoomInHoldButtonMouseEnter(object sender, EventArgs e)
		{
			this.zoomInHoldButton.BackgroundImage = Resources.LupePlus_enter;
		}
		private void ZoomInHoldButtonMouseLeave(object sender, EventArgs e)
		{
			this.zoomInHoldButton.BackgroundImage = Resources.LupePlus;
		}
		private void ZoomInHoldButtonMouseUp(object sender, MouseEventArgs e)
		{
			this.zoomInHoldButton.BackgroundImage = Resources.LupePlus_enter;
			this.StopRepeat();
		}
		/// <summary>
		/// frameCounter must be set before this call so that the first tick performs the intended
		/// action.
		/// </summary>
		private void StartRepeat()
		{
			this.repeatTimer.Enabled = true;
		}
		/// <summary>
		/// Resetting frameCounter to 0 makes any tick still queued fall through the switch without
		/// acting.
		/// </summary>
		private void StopRepeat()
		{
			this.repeatTimer.Enabled = false;
			this.frameCounter = 0;
		}
		/// <summary>
		/// Action codes are 1 zoom in, 2 zoom out, 3 up, 4 down, 5 left and 6 right; 0 or any other
		/// value does nothing. Every action is skipped while photoBox is hidden.
		/// </summary>
		private void OnRepeatTick(object sender, EventArgs e)
		{
			switch (this.frameCounter)
			{
				case 1:
					{
						if (this.photoBox.Visible)
						{
							this.ZoomIn();
						}
						break;
					}

				case 2:
					{
						if (this.photoBox.Visible)
						{
							this.ZoomOut();
						}
						break;
					}

				case 3:
					{
						if (this.photoBox.Visible)
						{
							this.PanUp();
						}
						break;
					}

				case 4:
					{
						if (this.photoBox.Visible)
						{
							this.PanDown();
						}
						break;
					}

				case 5:
					{
						if (this.photoBox.Visible)
						{
							this.PanLeft();
						}
						break;
					}

				case 6:
					{
						if (this.photoBox.Visible)
						{
							this.PanRight();
						}
						break;
					}
			}
		}
		private void ZoomIn()
		{
			// Does nothing without an image or once the track bar is within 5 of its maximum.
			if (this.photoBox.Image != null && this.zoomTrackBar.Value < this.zoomTrackBar.Maximum - 5)
			{
				try
				{
					// Width is tested before it grows, so the box can end up as much as zoomStep
					// wider than zoomMaximum.
					if (this.photoBox.Width <= this.zoomMaximum)
					{
						this.photoBox.SuspendLayout();
						this.photoBox.Width += this.zoomStep;
						this.photoBox.Height += this.zoomStep;
						// Moving up and left by half the step keeps the centre fixed: with
						// zoomStep 20, a 400-pixel box at (100,50) becomes 420 pixels at (90,40).
						// Math.Round rounds halves to even, so with a step of 15, 100 - 7.5 gives
						// 92.
						this.photoBox.Location = new Point((int)Math.Round(this.photoBox.Location.X - this.zoomStep / 2f), (int)Math.Round(this.photoBox.Location.Y - this.zoomStep / 2f));
						this.photoBox.ResumeLayout();
						this.SyncScrollBar();
					}
					else
					{
						// At the size limit the track bar is pinned to its maximum, and a failure
						// of that assignment is ignored.
						try
						{
							this.zoomTrackBar.Value = this.zoomTrackBar.Maximum;
						}
						catch (Exception)
						{
						}
					}
				}
				catch (Exception ex)
				{
					this.HandleError(ex);
				}
			}
		}
		private void ZoomOut()
		{
			if (this.photoBox.Image != null)
			{
				try
				{
					// Shrinks only while both sides exceed zoomMinimum and the box is still inside
					// the top, bottom and left pan limits that the pan methods use.
					if (this.photoBox.Height > this.zoomMinimum && this.photoBox.Width > this.zoomMinimum && this.photoBox.Location.Y > (this.photoBox.Height - this.edgeMargin) * -1 && this.photoBox.Location.Y < this.focusAnchor.Height - this.edgeMargin && this.photoBox.Location.X > (this.photoBox.Width - this.edgeMargin) * -1)
					{
						this.photoBox.SuspendLayout();
						this.photoBox.Width -= this.zoomStep;
						this.photoBox.Height -= this.zoomStep;
						// Moves by half a step down and right so the centre stays put while the
						// box shrinks.
						this.photoBox.Location = new Point((int)Math.Round(this.photoBox.Location.X + this.zoomStep / 2f), (int)Math.Round(this.photoBox.Location.Y + this.zoomStep / 2f));
						this.photoBox.Refresh();
						this.photoBox.ResumeLayout();
					}
				}
				catch (Exception ex)
				{
					this.HandleError(ex);
				}
			}
		}
		private void PanUp()
		{
			try
			{
				// With Height 400 and edgeMargin 50, the box may move up while Y > -350. The test
				// runs before the move, so Y can end up to gridSize past that limit.
				if (this.photoBox.Location.Y > (this.photoBox.Height - this.edgeMargin) * -1)
				{
					this.imageCanvas.Visible = false;
					this.photoBox.Location = new Point(this.photoBox.Location.X, this.photoBox.Location.Y - this.gridSize);
					this.imageCanvas.Visible = true;
				}
			}
			catch (Exception ex)
			{
				this.HandleError(ex);
			}
		}
		private void PanDown()
		{
			try
			{
				// With a focusAnchor height of 600 and edgeMargin 50, the box moves down while its
				// top is above 550.
				if (this.photoBox.Location.Y < this.focusAnchor.Height - this.edgeMargin)
				{
					this.imageCanvas.Visible = false;
					this.photoBox.Location = new Point(this.photoBox.Location.X, this.photoBox.Location.Y + this.gridSize);
					this.imageCanvas.Visible = true;
				}
			}
			catch (Exception ex)
			{
				this.HandleError(ex);
			}
		}
		private void PanLeft()
		{
			try
			{
				if (this.photoBox.Location.X > (this.photoBox.Width - this.edgeMargin) * -1)
				{
					this.imageCanvas.Visible = false;
					this.photoBox.Location = new Point(this.photoBox.Location.X - this.gridSize, this.photoBox.Location.Y);
					this.imageCanvas.Visible = true;
				}
			}
			catch (Exception ex)
			{
				this.HandleError(ex);
			}
		}
		private void HandleError(Exception exception)
		{
		}
		private void PanRight()
		{
			try
			{
				// Mirrors the left limit for horizontal movement, using the focusAnchor width.
				if (this.photoBox.Location.X < this.focusAnchor.Width - this.edgeMargin)
				{
					this.imageCanvas.Visible = false;
					this.photoBox.Location = new Point(this.photoBox.Location.X + this.gridSize, this.photoBox.Location.Y);
					this.imageCanvas.Visible = true;
				}
			}
			catch (Exception ex)
			{
				this.HandleError(ex);
			}
		}
		/// <summary>
		/// Only arms the drag. The origin is recorded by the first move event, which therefore
		/// moves nothing.
		/// </summary>
		private void OverlayMouseDown(object sender, MouseEventArgs e)
		{
			this.SaveState();
			this.isDragging2 = true;
			this.hasDragOrigin = false;
			this.imageCanvas.Cursor = Cursors.NoMove2D;
		}
		private void OverlayMouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				if (this.isDragging2)
				{
					if (!this.hasDragOrigin)
					{
						this.dragStartX = e.X;
						this.dragStartY = e.Y;
						this.hasDragOrigin = true;
					}
					else if (this.hasDragOrigin)
					{
						// The delta is start minus current, so moving the mouse 10 pixels right
						// gives -10, and the box's X then rises by 10.
						this.dragDeltaX = this.dragStartX - e.X;
						this.dragDeltaY = this.dragStartY - e.Y;
						// The box follows the mouse only while it is strictly inside all four
						// bounds.
						if (!(this.photoBox.Location.X <= (this.photoBox.Width - this.edgeMargin) * -1) && !(this.photoBox.Location.X >= this.focusAnchor.Width - this.edgeMargin) && !(this.photoBox.Location.Y >= this.focusAnchor.Height - this.edgeMargin) && !(this.photoBox.Location.Y <= (this.photoBox.Height - this.edgeMargin) * -1))
						{
							this.photoBox.Location = new Point(this.photoBox.Location.X - this.dragDeltaX, this.photoBox.Location.Y - this.dragDeltaY);
						}
						// A move that lands on or past a bound is undone, leaving the box where it
						// was. If the box was already on a bound, the first branch was skipped and
						// this one still applies, moving the box opposite to the mouse by the same
						// delta.
						if (this.photoBox.Location.X <= (this.photoBox.Width - this.edgeMargin) * -1 || this.photoBox.Location.X >= this.focusAnchor.Width - this.edgeMargin || this.photoBox.Location.Y >= this.focusAnchor.Height - this.edgeMargin || this.photoBox.Location.Y <= (this.photoBox.Height - this.edgeMargin) * -1)
						{
							this.photoBox.Location = new Point(this.photoBox.Location.X + this.dragDeltaX, this.photoBox.Location.Y + this.dragDeltaY);
						}
						// The canvas stays in place on screen, so this point is the origin of the next step.
						this.dragStartX = e.X;
						this.dragStartY = e.Y;
					}
				}
			}
			catch (Exception ex)
			{
				this.HandleError(ex);
			}
		}
		private void OverlayMouseUp(object sender, MouseEventArgs e)
		{
			// hasDragOrigin is cleared by the next mouse down, not here.
			this.isDragging2 = false;
			this.imageCanvas.Cursor = Cursors.Hand;
		}
		private void OnMouseWheel(object sender, MouseEventArgs e)
		{
			// zoomStep is raised by 30 only for this wheel event and restored at the end, after
			// the try/catch. With a zoomStep of 20, each notch changes the track bar by 50.
			int previousStep = this.zoomStep;
			this.zoomStep += 30;
			try
			{
				if (this.photoBox.Visible)
				{
					this.photoBox.SuspendLayout();
					if (e.Delta > 0)
					{
						try
						{
							// TrackBar.Value throws ArgumentOutOfRangeException outside
							// Minimum..Maximum. The exception is swallowed, so a notch that would
							// overshoot the maximum has no effect.
							this.zoomTrackBar.Value += this.zoomStep;
						}
						catch (Exception)
						{
						}
						// SaveState runs only while hideTimer is off, so a burst of wheel notches
						// saves state once.
						if (!this.hideTimer.Enabled)
						{
							this.SaveState();
							this.hideTimer.Enabled = true;
						}
					}
					if (e.Delta < 0)
					{
						try
						{
							// The result must stay strictly above Minimum: with Minimum 0, a
							// change of 50 and Value 40, the notch is ignored.
							if (this.zoomTrackBar.Value - this.zoomStep > this.zoomTrackBar.Minimum)
							{
								try
								{
									this.zoomTrackBar.Value -= this.zoomStep;
								}
								catch (Exception)
								{
								}
								if (!this.hideTimer.Enabled)
								{
									this.SaveState();
									this.hideTimer.Enabled = true;
								}
							}
						}
						catch (Exception)
						{
						}
					}
					// Turning the Windows Forms timer off and on restarts its interval, so
					// hideTimer fires only after the wheel has been idle for a full interval.
					this.hideTimer.Enabled = false;
					this.hideTimer.Enabled = true;
					this.photoBox.ResumeLayout();
				}
			}
			catch (Exception ex)
			{
				this.HandleError(ex);
			}
			this.zoomStep = previousStep;
		}
		/// <summary>
		/// Marking the arrow keys as input keys sends them to KeyDown instead of letting them move
		/// focus between controls.
		/// </summary>
		protected void HandlePreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				{
					e.IsInputKey = true;
					return;
				}
			}
		}
		/// <summary>
		/// Keys reuse the repeat mechanism without SaveState. A held key's auto-repeat only sets
		/// the same code again and re-enables the running timer.
		/// </summary>
		private void HandleKeyDown(object sender, KeyEventArgs e)
		{
			if (this.photoBox.Visible)
			{
				if (e.KeyCode == Keys.Right)
				{
					this.openButton.BackgroundImage = Resources.O_down;
					this.frameCounter = 6;
					this.StartRepeat();
				}
				else if (e.KeyCode == Keys.Left)
				{
					this.backButton.BackgroundImage = Resources.W_down;
					this.frameCounter = 5;
					this.StartRepeat();
				}
				else if (e.KeyCode == Keys.Up)
				{
					this.nextButton.BackgroundImage = Resources.N_down;
					this.frameCounter = 3;
					this.StartRepeat();
				}
				else if (e.KeyCode == Keys.Down)
				{
					this.downButton.BackgroundImage = Resources.S_down;
					this.frameCounter = 4;
					this.StartRepeat();
				}
				else if (e.KeyCode == Keys.Add)
				{
					this.zoomInButton.BackgroundImage = Resources.LupePlus_down;
					this.frameCounter = 1;
					this.StartRepeat();
				}
				else if (e.KeyCode == Keys.Subtract)
				{
					this.okButton.BackgroundImage = Resources.LupeMinus_down;
					this.frameCounter = 2;
					this.StartRepeat();
				}
				else if (e.KeyCode == Keys.C)
				{
					// The equality test requires Ctrl alone, so Ctrl+Shift+C does nothing.
					if (Control.ModifierKeys == Keys.Control)
					{
						this.CopyImageToClipboard(null, null);
					}
				}
				else if (e.KeyCode == Keys.S)
				{
					// Shift and Alt must both be held, and other modifiers may be held too. Only
					// Yes saves; No and Cancel leave the file alone.
					if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift && (Control.ModifierKeys & Keys.Alt) == Keys.Alt)
					{
						string question = Path.GetFileName(this.OpenedFilePath) + "\n" + "\n" + "background image only?";
						DialogResult dialogResult = MessageBox.Show(question + "\n", "background only?", MessageBoxButtons.YesNoCancel);
						if (dialogResult == DialogResult.Yes)
						{
							this.SaveOverOpenedFile();
						}
					}
				}
				else if (e.KeyCode == Keys.F5)
				{
					this.OnPrepareSheet(null, null);
				}
			}
		}
		private void CopyImageToClipboard(object sender, EventArgs e)
		{
			if (this.photoBox.Visible)
			{
				try
				{
					Bitmap bitmap = this.RenderOutputImage(true);
					// A null result leaves the clipboard unchanged.
					if (bitmap != null)
					{
						Clipboard.SetImage(bitmap);
					}
				}
				catch (Exception ex)
				{
					this.HandleError(ex);
				}
			}
		}
		/// <summary>
		/// Releasing any of these keys stops whatever action is repeating, even one started by a
		/// different key or button, and restores the normal rather than the hover image.
		/// </summary>
		private void HandleKeyUp(object sender, KeyEventArgs e)
		{
			if (this.photoBox.Visible)
			{
				if (e.KeyCode == Keys.Right)
				{
					this.openButton.BackgroundImage = Resources.O;
					this.StopRepeat();
				}
				else if (e.KeyCode == Keys.Left)
				{
					this.backButton.BackgroundImage = Resources.W;
					this.StopRepeat();
				}
				else if (e.KeyCode == Keys.Up)
				{
					this.nextButton.BackgroundImage = Resources.N;
					this.StopRepeat();
				}
				else if (e.KeyCode == Keys.Down)
				{
					this.downButton.BackgroundImage = Resources.S;
					this.StopRepeat();
				}
				else if (e.KeyCode == Keys.Add)
				{
					this.zoomInButton.BackgroundImage = Resources.LupePlus;
					this.StopRepeat();
				}
				else if (e.KeyCode == Keys.Subtract)
				{
					this.okButton.BackgroundImage = Resources.LupeMinus;
					this.StopRepeat();
				}
			}
		}
	}
}
