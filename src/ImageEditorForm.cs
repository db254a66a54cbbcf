/*
 * Builds tool cursors for the preview box and turns mouse positions in that box into image pixel
 * positions, where it paints, restores or filters the picture. The tool click handlers store a
 * tool number in Settings, show the matching option controls, select the saved size index and pass
 * that item's Tag to ApplyBrushCursor. The stroke methods share BorderX or BorderY, the margin
 * beside the zoomed image, to undo the zoom, and LastPointX/LastPointY to join successive points.
 * DrawEraserStroke renders through DrawDabAt into a locked working bitmap, then shows a clone of
 * it in the preview and locks a fresh copy, so the lock fields must be valid before each call.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading.Tasks;
using System.Windows.Forms;
using PassbildPro.Properties;

namespace ImageEditor
{
	public partial class ImageEditorForm : Form
	{
		/// <summary>
		/// Picks the cursor by toolType: 1, 2, 3 and 4 are translucent circles sizeX pixels wide
		/// (plain blue, red with an X, blue with an inner ring, blue with a cross), 5 is a fixed
		/// picture, and 6 is a crosshair offset by sizeX and sizeY. Any other value leaves the
		/// cursor unchanged.
		/// </summary>
		private void ApplyBrushCursor(int toolType, int sizeX, int sizeY)
		{
			int size = sizeX;
			// For type 6 sizeX is an offset that may be zero or negative, so only the other types
			// return when it is below 1.
			bool invalidSize = size < 1 && toolType != 6;
			if (invalidSize)
			{
				return;
			}
			// Circles are never drawn smaller than 6 px: sizeX 3 still gives a 6x6 bitmap.
			bool tooSmall = size < 6;
			if (tooSmall)
			{
				size = 6;
			}
			bool isPen = toolType == 1;
			if (isPen)
			{
				Bitmap bitmap = new Bitmap(size, size, PixelFormat.Format32bppArgb);
				Graphics graphics = Graphics.FromImage(bitmap);
				graphics.InterpolationMode = InterpolationMode.High;
				graphics.SmoothingMode = SmoothingMode.HighQuality;
				graphics.CompositingQuality = CompositingQuality.HighQuality;
				Color fillColor = Color.FromArgb(50, Color.Blue);
				Color borderColor = Color.FromArgb(100, Color.White);
				using (SolidBrush brush = new SolidBrush(fillColor))
				{
					// The ellipse box is size - 1 wide because the last pixel index is size - 1,
					// so the outline stays inside the bitmap.
					graphics.FillEllipse(brush, new Rectangle(0, 0, size - 1, size - 1));
				}
				using (Pen pen = new Pen(borderColor))
				{
					graphics.DrawEllipse(pen, new Rectangle(0, 0, size - 1, size - 1));
				}
				// The hotspot sits near the circle centre. Size 20 gives round(10) + 1 = 11, and
				// size 7 gives round(3.5) = 4 under banker's rounding, then 5.
				int hotspot = (int)Math.Round((double)size / 2.0);
				PreviewBox.Cursor = this.CreateCursor(bitmap, hotspot + 1, hotspot + 1);
				bitmap.Dispose();
				graphics.Dispose();
			}
			else
			{
				bool isEraser = toolType == 2;
				if (isEraser)
				{
					Bitmap bitmap = new Bitmap(size, size, PixelFormat.Format32bppArgb);
					Graphics graphics = Graphics.FromImage(bitmap);
					graphics.InterpolationMode = InterpolationMode.High;
					graphics.SmoothingMode = SmoothingMode.HighQuality;
					graphics.CompositingQuality = CompositingQuality.HighQuality;
					Color fillColor = Color.FromArgb(70, Color.Red);
					Color borderColor = Color.FromArgb(100, Color.White);
					using (SolidBrush brush = new SolidBrush(fillColor))
					{
						graphics.FillEllipse(brush, new Rectangle(0, 0, size - 1, size - 1));
					}
					using (Pen pen = new Pen(borderColor))
					{
						graphics.DrawEllipse(pen, new Rectangle(0, 0, size - 1, size - 1));
						// The X covers the middle half of the circle: size 20 gives crossStart 5
						// and crossEnd round(14) = 14.
						int crossStart = (int)Math.Round((double)size / 4.0);
						int crossEnd = (int)Math.Round((double)size / 4.0 * 3.0 - 1.0);
						graphics.DrawLine(pen, crossStart, crossStart, crossEnd, crossEnd);
						graphics.DrawLine(pen, crossStart, crossEnd, crossEnd, crossStart);
					}
					int hotspot = (int)Math.Round((double)size / 2.0);
					PreviewBox.Cursor = this.CreateCursor(bitmap, hotspot + 1, hotspot + 1);
					bitmap.Dispose();
					graphics.Dispose();
				}
				else
				{
					bool isCopy = toolType == 3;
					if (isCopy)
					{
						Bitmap bitmap = new Bitmap(size, size, PixelFormat.Format32bppArgb);
						Graphics graphics = Graphics.FromImage(bitmap);
						graphics.InterpolationMode = InterpolationMode.High;
						graphics.SmoothingMode = SmoothingMode.HighQuality;
						graphics.CompositingQuality = CompositingQuality.HighQuality;
						Color fillColor = Color.FromArgb(50, Color.Blue);
						Color borderColor = Color.FromArgb(100, Color.White);
						using (SolidBrush brush = new SolidBrush(fillColor))
						{
							graphics.FillEllipse(brush, new Rectangle(0, 0, size - 1, size - 1));
						}
						using (Pen pen = new Pen(borderColor))
						{
							graphics.DrawEllipse(pen, new Rectangle(0, 0, size - 1, size - 1));
							// The inner ring covers the middle half: size 20 gives offset 5 and
							// diameter round(9) = 9.
							int innerOffset = (int)Math.Round((double)size / 4.0);
							int innerSize = (int)Math.Round((double)size / 2.0 - 1.0);
							graphics.DrawEllipse(pen, new Rectangle(innerOffset, innerOffset, innerSize, innerSize));
						}
						int hotspot = (int)Math.Round((double)size / 2.0);
						PreviewBox.Cursor = this.CreateCursor(bitmap, hotspot + 1, hotspot + 1);
						bitmap.Dispose();
						graphics.Dispose();
					}
					else
					{
						bool isDraw = toolType == 4;
						if (isDraw)
						{
							Bitmap bitmap = new Bitmap(size, size, PixelFormat.Format32bppArgb);
							Graphics graphics = Graphics.FromImage(bitmap);
							graphics.InterpolationMode = InterpolationMode.High;
							graphics.SmoothingMode = SmoothingMode.HighQuality;
							graphics.CompositingQuality = CompositingQuality.HighQuality;
							Color fillColor = Color.FromArgb(50, Color.Blue);
							Color borderColor = Color.FromArgb(100, Color.White);
							using (SolidBrush brush = new SolidBrush(fillColor))
							{
								graphics.FillEllipse(brush, new Rectangle(0, 0, size - 1, size - 1));
							}
							using (Pen pen = new Pen(borderColor))
							{
								graphics.DrawEllipse(pen, new Rectangle(0, 0, size - 1, size - 1));
								// Integer division places both cross lines; size 7 puts them at 3.
								graphics.DrawLine(pen, size / 2, 0, size / 2, size);
								graphics.DrawLine(pen, 0, size / 2, size, size / 2);
							}
							int hotspot = (int)Math.Round((double)size / 2.0);
							PreviewBox.Cursor = this.CreateCursor(bitmap, hotspot + 1, hotspot + 1);
							bitmap.Dispose();
							graphics.Dispose();
						}
						else
						{
							bool isPipette = toolType == 5;
							if (isPipette)
							{
								// Picture cursor with its hotspot at (15, 54) in the image. The
								// sizes are not used here, but sizeX still has to be at least 1 to
								// get past the first check.
								Bitmap image = Resources.pipete_klein;
								PreviewBox.Cursor = this.CreateCursor(image, 15, 54);
								image.Dispose();
							}
							else
							{
								bool isOffset = toolType == 6;
								if (isOffset)
								{
									// The bitmap holds the offset plus a 10 px margin on each
									// side, so sizeX -30 and sizeY 40 give a 50x60 bitmap.
									int cursorWidth = Math.Abs(sizeX) + 20;
									int cursorHeight = Math.Abs(sizeY) + 20;
									Bitmap bitmap = new Bitmap(cursorWidth, cursorHeight, PixelFormat.Format32bppArgb);
									Graphics graphics = Graphics.FromImage(bitmap);
									graphics.InterpolationMode = InterpolationMode.High;
									graphics.SmoothingMode = SmoothingMode.HighQuality;
									graphics.CompositingQuality = CompositingQuality.HighQuality;
									Color black = Color.Black;
									Color white = Color.White;
									// Each branch draws a 10 px white dot with a 20 px black
									// cross, centred 10 px in from the corner facing the offset,
									// and sets the hotspot 10 px in from the opposite corner. The
									// marker therefore appears at the pointer minus (sizeX,
									// sizeY). With sizeX 30 and sizeY 40 the marker is at (10,
									// 10), the hotspot at (40, 50), so the marker shows 30 px left
									// of and 40 px above the pointer. Zero counts as non-positive.
									bool positiveX = sizeX > 0;
									if (positiveX)
									{
										bool positiveY = sizeY > 0;
										if (positiveY)
										{
											int centerX = 10;
											int centerY = 10;
											using (SolidBrush blackBrush = new SolidBrush(black))
											{
												using (SolidBrush whiteBrush = new SolidBrush(white))
												{
													graphics.FillEllipse(whiteBrush, new Rectangle(centerX - 5, centerY - 5, 10, 10));
													graphics.FillRectangle(blackBrush, new Rectangle(0, 10, 20, 1));
													graphics.FillRectangle(blackBrush, new Rectangle(10, 0, 1, 20));
													PreviewBox.Cursor = this.CreateCursor(bitmap, cursorWidth - 10, cursorHeight - 10);
												}
											}
										}
										else
										{
											int centerX = 10;
											int centerY = Math.Abs(sizeY) + 10;
											using (SolidBrush blackBrush = new SolidBrush(black))
											{
												using (SolidBrush whiteBrush = new SolidBrush(white))
												{
													graphics.FillEllipse(whiteBrush, new Rectangle(centerX - 5, centerY - 5, 10, 10));
													graphics.FillRectangle(blackBrush, new Rectangle(0, centerY, 20, 1));
													graphics.FillRectangle(blackBrush, new Rectangle(10, centerY - 10, 1, 20));
													PreviewBox.Cursor = this.CreateCursor(bitmap, cursorWidth - 10, 10);
												}
											}
										}
									}
									else
									{
										bool positiveY = sizeY > 0;
										if (positiveY)
										{
											int centerX = Math.Abs(sizeX) + 10;
											int centerY = 10;
											using (SolidBrush blackBrush = new SolidBrush(black))
											{
												using (SolidBrush whiteBrush = new SolidBrush(white))
												{
													graphics.FillEllipse(whiteBrush, new Rectangle(centerX - 5, centerY - 5, 10, 10));
													graphics.FillRectangle(blackBrush, new Rectangle(centerX - 10, 10, 20, 1));
													graphics.FillRectangle(blackBrush, new Rectangle(centerX, 0, 1, 20));
													PreviewBox.Cursor = this.CreateCursor(bitmap, 10, cursorHeight - 10);
												}
											}
										}
										else
										{
											int centerX = Math.Abs(sizeX) + 10;
											int centerY = Math.Abs(sizeY) + 10;
											using (SolidBrush blackBrush = new SolidBrush(black))
											{
												using (SolidBrush whiteBrush = new SolidBrush(white))
												{
													graphics.FillEllipse(whiteBrush, new Rectangle(centerX - 5, centerY - 5, 10, 10));
													graphics.FillRectangle(blackBrush, new Rectangle(centerX - 10, centerY, 20, 1));
													graphics.FillRectangle(blackBrush, new Rectangle(centerX, centerY - 10, 1, 20));
													PreviewBox.Cursor = this.CreateCursor(bitmap, 10, 10);
												}
											}
										}
									}
									// Reached after whichever of the four branches built the
									// cursor.
									bitmap.Dispose();
									graphics.Dispose();
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Only acts while offModeCheck is checked, and then shows the cursor from
		/// MiscHelpers.GetWaitCursor over the preview.
		/// </summary>
		private void ShowHandCursor(object sender, EventArgs e)
		{
			bool isChecked = this.offModeCheck.Checked;
			if (isChecked)
			{
				this.PreviewBox.Cursor = MiscHelpers.GetWaitCursor();
			}
		}

		/// <summary>
		/// Restores the default arrow, again only while offModeCheck is checked.
		/// </summary>
		private void ShowDefaultCursor(object sender, EventArgs e)
		{
			bool isChecked = this.offModeCheck.Checked;
			if (isChecked)
			{
				this.PreviewBox.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Unlike the handlers below, this stores no tool number in Settings. It shows RedEyeBox
		/// and the threshold controls and builds a type 4 cursor.
		/// </summary>
		private void OnPenToolClick(object sender, EventArgs e)
		{
			this.ResetPicker();
			this.ShowDrawControls(false);
			this.ShowThresholdControls(true);
			this.RedEyeBox.Visible = true;
			// SelectedIndex is set from the saved setting before SelectedItem is read. An index
			// outside the item list makes the ComboBox throw.
			this.RedEyeBox.SelectedIndex = Settings.Default.iWerkzeugZeichnen;
			// The item's Tag is the circle size. The last argument 0 only matters for type 6.
			this.ApplyBrushCursor(4, ((ImageComboItem)this.RedEyeBox.SelectedItem).Tag, 0);
		}

		private void OnSelectToolClick(object sender, EventArgs e)
		{
			// Any exception from the Settings write is swallowed, so the tool switch still goes
			// on.
			try
			{
				Settings.Default.iAktWerkzeug = 1;
			}
			catch
			{
			}
			this.ResetPicker();
			this.ShowThresholdControls(false);
			this.ShowDrawControls(false);
			this.ShowCopyControls(false);
			// No cursor is built here, so whichever cursor the preview had stays.
			this.PrimaryToolBox.Visible = false;
		}

		private void OnCopyToolClick(object sender, EventArgs e)
		{
			try
			{
				Settings.Default.iAktWerkzeug = 3;
			}
			catch
			{
			}
			this.ResetPicker();
			this.ShowDrawControls(false);
			this.ShowThresholdControls(false);
			this.ShowCopyControls(true);
			this.CopyToolBox.SelectedIndex = Settings.Default.iWerkzeugKopieren;
			this.ApplyBrushCursor(3, ((ImageComboItem)this.CopyToolBox.SelectedItem).Tag, 0);
		}

		private void OnEraseToolClick(object sender, EventArgs e)
		{
			try
			{
				Settings.Default.iAktWerkzeug = 5;
			}
			catch
			{
			}
			this.ResetPicker();
			this.ShowDrawControls(false);
			this.ShowThresholdControls(false);
			this.ShowCopyControls(false);
			this.PrimaryToolBox.Visible = true;
			this.PrimaryToolBox.SelectedIndex = Settings.Default.iWerkzeugLoeschen;
			this.ApplyBrushCursor(2, ((ImageComboItem)this.PrimaryToolBox.SelectedItem).Tag, 0);
		}

		/// <summary>
		/// Works out the border beside the zoomed image on one axis only; the other border stays 0.
		/// For example, an image of 400x300 in a 200x200 box is wider, so scaledWidth is 266.7 and
		/// borderY, above and below the image, is 66.7 / 1.333 / 2 = 25.
		/// </summary>
		private void ComputeCenterOffsets(ref double borderY, ref double borderX)
		{
			double inverseRatio = 0.0;
			double imageRatio = 0.0;
			double boxRatio = 0.0;
			double scaledWidth = 0.0;
			double scaledHeight = 0.0;
			borderY = 0.0;
			borderX = 0.0;
			// These are double divisions, so an image or box with a zero side gives infinity or
			// NaN, not an exception.
			imageRatio = (double)this.PreviewBox.Image.Width / (double)this.PreviewBox.Image.Height;
			inverseRatio = (double)this.PreviewBox.Image.Height / (double)this.PreviewBox.Image.Width;
			boxRatio = (double)this.PreviewBox.Width / (double)this.PreviewBox.Height;
			// Equal ratios take the else branch, where scaledHeight equals the box height and
			// borderX comes out 0.
			bool wider = imageRatio > boxRatio;
			if (wider)
			{
				scaledWidth = (double)this.PreviewBox.Height * imageRatio;
				borderY = (scaledWidth - (double)this.PreviewBox.Width) / imageRatio / 2.0;
			}
			else
			{
				// For a 300x400 image in a 200x200 box, scaledHeight is 266.7 and borderX is 66.7
				// / 1.333 / 2 = 25, the margin left and right of the image.
				scaledHeight = (double)this.PreviewBox.Width * inverseRatio;
				borderX = (scaledHeight - (double)this.PreviewBox.Height) / inverseRatio / 2.0;
			}
		}

		/// <summary>
		/// Sets isDragActive and shows the GetWaitCursor cursor over the preview.
		/// </summary>
		private void StartPanning()
		{
			this.isDragActive = true;
			this.PreviewBox.Cursor = MiscHelpers.GetWaitCursor();
		}

		/// <summary>
		/// Maps a preview point to image pixels, scales the RedEyeBox brush size the same way and
		/// runs ApplyThresholdFilter on the current preview bitmap there.
		/// </summary>
		private void DrawPenStroke(int x, int y)
		{
			double brushSize = ((ImageComboItem)this.RedEyeBox.SelectedItem).Tag;
			double imageX = (double)(x - 1);
			double imageY = (double)(y - 1);
			// A non-zero BorderX means side margins: x loses the margin and scales by image width
			// over displayed width, while y scales over the full box height. Otherwise BorderY is
			// handled the same way on y.
			bool hasBorderX = this.BorderX != 0.0;
			if (hasBorderX)
			{
				imageX -= this.BorderX;
				imageX *= (double)this.PreviewBox.Image.Width / ((double)this.PreviewBox.Width - this.BorderX * 2.0);
				imageY = imageY * (double)this.PreviewBox.Image.Height / (double)this.PreviewBox.Height;
				// The brush size goes through percent of the displayed extent. A displayed width
				// of 300 and an image width of 1200 give displayUnit 3 and imageUnit 12, so a 15
				// px brush becomes 15 / 3 * 12 = 60 image pixels.
				double displayUnit = ((double)this.PreviewBox.Width - this.BorderX * 2.0) / 100.0;
				double relativeSize = brushSize / displayUnit;
				double imageUnit = (double)this.PreviewBox.Image.Width / 100.0;
				brushSize = imageUnit * relativeSize;
			}
			else
			{
				imageY -= this.BorderY;
				imageY *= (double)this.PreviewBox.Image.Height / ((double)this.PreviewBox.Height - this.BorderY * 2.0);
				imageX = imageX * (double)this.PreviewBox.Image.Width / (double)this.PreviewBox.Width;
				double displayUnit = ((double)this.PreviewBox.Height - this.BorderY * 2.0) / 100.0;
				double relativeSize = brushSize / displayUnit;
				double imageUnit = (double)this.PreviewBox.Image.Height / 100.0;
				brushSize = imageUnit * relativeSize;
			}
			// Points that map below 0.9 on either axis, such as ones in the left or top margin,
			// are dropped.
			bool outside = imageX < 0.9 || imageY < 0.9;
			if (!outside)
			{
				// The pen path rounds to whole pixels first; the eraser path keeps fractional
				// coordinates.
				imageX = Math.Round(imageX);
				imageY = Math.Round(imageY);
				this.ApplyThresholdFilter((Bitmap)this.PreviewBox.Image, imageX, imageY, brushSize);
			}
		}

		/// <summary>
		/// Maps the point as DrawPenStroke does, using PrimaryToolBox's size. It draws a dab there
		/// and fills the gap to the previous point with dabs one pixel apart along the longer axis.
		/// It then shows the result in the preview.
		/// </summary>
		private void DrawEraserStroke(int x, int y)
		{
			double brushSize = ((ImageComboItem)this.PrimaryToolBox.SelectedItem).Tag;
			double imageX = (double)(x - 1);
			double imageY = (double)(y - 1);
			bool hasBorderX = this.BorderX != 0.0;
			if (hasBorderX)
			{
				imageX -= this.BorderX;
				imageX *= (double)this.PreviewBox.Image.Width / ((double)this.PreviewBox.Width - this.BorderX * 2.0);
				imageY = imageY * (double)this.PreviewBox.Image.Height / (double)this.PreviewBox.Height;
				double displayUnit = ((double)this.PreviewBox.Width - this.BorderX * 2.0) / 100.0;
				double relativeSize = brushSize / displayUnit;
				double imageUnit = (double)this.PreviewBox.Image.Width / 100.0;
				brushSize = imageUnit * relativeSize;
			}
			else
			{
				imageY -= this.BorderY;
				imageY *= (double)this.PreviewBox.Image.Height / ((double)this.PreviewBox.Height - this.BorderY * 2.0);
				imageX = imageX * (double)this.PreviewBox.Image.Width / (double)this.PreviewBox.Width;
				double displayUnit = ((double)this.PreviewBox.Height - this.BorderY * 2.0) / 100.0;
				double relativeSize = brushSize / displayUnit;
				double imageUnit = (double)this.PreviewBox.Image.Height / 100.0;
				brushSize = imageUnit * relativeSize;
			}
			bool outside = imageX < 0.9 || imageY < 0.9;
			if (!outside)
			{
				this.DrawDabAt(imageX, imageY, brushSize);
				// The last point counts as set when either coordinate is above 0, so (0, 0) means
				// there is none.
				bool hasLastPoint = this.LastPointX > 0.0 || this.LastPointY > 0.0;
				if (hasLastPoint)
				{
					// Step counts are truncated distances. From (30, 25) to (10.5, 20) they are 19
					// and 5, so x drives the fill.
					int stepsX = (int)Math.Abs(this.LastPointX - imageX);
					int stepsY = (int)Math.Abs(this.LastPointY - imageY);
					// A vertical move gives an infinite slope, which the y loops handle by keeping
					// x fixed. A repeated point gives NaN, but both step counts are then 0, so no
					// loop runs.
					double slope = (imageY - this.LastPointY) / (imageX - this.LastPointX);
					int intercept = (int)Math.Round(this.LastPointY - slope * this.LastPointX);
					bool mostlyHorizontal = stepsX > stepsY;
					if (mostlyHorizontal)
					{
						// Each loop walks up from the smaller coordinate, so it starts at the
						// current point when moving left and at the last point otherwise. The y
						// loops follow the same rule.
						bool movingLeft = imageX < this.LastPointX;
						if (movingLeft)
						{
							for (int i = 0; i < stepsX; i++)
							{
								int stepY = (int)Math.Round(slope * (imageX + i) + (double)intercept);
								this.DrawDabAt(imageX + i, stepY, brushSize);
							}
						}
						else
						{
							for (int i = 0; i < stepsX; i++)
							{
								int stepY = (int)Math.Round(slope * (this.LastPointX + i) + (double)intercept);
								this.DrawDabAt(this.LastPointX + i, stepY, brushSize);
							}
						}
					}
					else
					{
						bool movingUp = imageY < this.LastPointY;
						if (movingUp)
						{
							for (int i = 0; i < stepsY; i++)
							{
								int stepX = double.IsInfinity(slope) ? (int)Math.Round(imageX) : (int)Math.Round((imageY + i - (double)intercept) / slope);
								this.DrawDabAt((double)stepX, imageY + i, brushSize);
							}
						}
						else
						{
							for (int i = 0; i < stepsY; i++)
							{
								int stepX = double.IsInfinity(slope) ? (int)Math.Round(imageX) : (int)Math.Round((this.LastPointY + i - (double)intercept) / slope);
								this.DrawDabAt((double)stepX, this.LastPointY + i, brushSize);
							}
						}
					}
				}
				// Stored after the gap fill so the next call joins from this point.
				this.LastPointX = imageX;
				this.LastPointY = imageY;
				try
				{
					try
					{
						// The bitmap is unlocked before it is cloned. Failures here, such as a
						// bitmap that is not locked, are ignored.
						this.workingBitmap.UnlockBits(this.lockedData);
					}
					catch
					{
					}
					// The preview gets a clone of the finished bitmap, and the image it replaced
					// is disposed only after the swap.
					Image previousImage = this.PreviewBox.Image;
					this.PreviewBox.Image = (Bitmap)this.workingBitmap.Clone();
					if (previousImage != null)
					{
						previousImage.Dispose();
					}
					bool hasWorkingBitmap = this.workingBitmap != null;
					if (hasWorkingBitmap)
					{
						this.workingBitmap.Dispose();
					}
					this.PreviewBox.Refresh();
					// A fresh clone of the preview is locked as 24bpp RGB for the next dabs.
					// stride and scanPointer must be refreshed because the new lock has its own
					// buffer.
					this.workingBitmap = (Bitmap)this.PreviewBox.Image.Clone();
					this.lockedData = this.workingBitmap.LockBits(new Rectangle(0, 0, this.workingBitmap.Width, this.workingBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
					this.stride = this.lockedData.Stride;
					this.scanPointer = this.lockedData.Scan0;
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Copies a square of OriginalImage centred on (x, y) onto target at the same spot. x 50, y
		/// 50 and size 9.6 give the rectangle (45, 45, 10, 10), from round(45.2) and round(9.6).
		/// </summary>
		private void DrawBitmapStamp(Image target, double x, double y, double size)
		{
			double halfSize = size / 2.0;
			Graphics graphics = Graphics.FromImage(target);
			int roundedSize = (int)Math.Round(size);
			int left = (int)Math.Round(x - halfSize);
			int top = (int)Math.Round(y - halfSize);
			Rectangle destRect = new Rectangle(left, top, roundedSize, roundedSize);
			graphics.DrawImage(this.OriginalImage, destRect, destRect, GraphicsUnit.Pixel);
			// Invalidate followed by Update makes the preview repaint at once rather than at the
			// next idle paint.
			this.PreviewBox.Invalidate();
			this.PreviewBox.Update();
		}

		/// <summary>
		/// Renders one soft round dab into the locked working bitmap at scanPointer, reading from
		/// originalPointer. Both buffers are addressed with the same offsets, so they must share size,
		/// stride and layout.
		/// </summary>
		private unsafe void DrawDabAt(double x, double y, double size)
		{
			RingSettings settings = new RingSettings();
			settings.Owner = this;
			// The bounds reach 3 px past the radius on each side: x 50 and size 10 give columns 42
			// to 58.
			settings.StartColumn = (int)Math.Round(x - size / 2.0) - 3;
			settings.EndColumn = (int)Math.Round(x + size / 2.0) + 3;
			settings.StartRow = (int)Math.Round(y - size / 2.0) - 3;
			int endRow = (int)Math.Round(y + size / 2.0) + 3;
			settings.Radius = size / 2.0;
			settings.CenterColumn = (int)x;
			settings.CenterRow = (int)y;
			// This reduces to 1 / (Radius + 1), so radius 5 gives 1/6.
			settings.Falloff = 100.0 / (settings.Radius + 1.0) / 100.0;
			try
			{
				RingRenderTask task = new RingRenderTask();
				task.Settings = settings;
				task.ImageWidth = this.workingCopyWidth;
				task.TargetPixels = (byte*)((void*)this.scanPointer);
				task.SourcePixels = (byte*)((void*)this.originalPointer);
				// Because padding is stride minus ImageWidth*3, StartRow * (ImageWidth*3 + padding)
				// equals StartRow * stride, so both pointers advance exactly StartRow full rows.
				int padding = this.stride - task.ImageWidth * 3;
				task.TargetPixels += task.Settings.StartRow * task.ImageWidth * 3 + task.Settings.StartRow * padding;
				task.SourcePixels += task.Settings.StartRow * task.ImageWidth * 3 + task.Settings.StartRow * padding;
				// Columns advance 3 bytes each, matching the 24bpp RGB lock used in
				// DrawEraserStroke.
				task.TargetPixels += task.Settings.StartColumn * 3;
				task.SourcePixels += task.Settings.StartColumn * 3;
				// The end row is exclusive in Parallel.For, so rows StartRow to endRow - 1 are
				// rendered, each on any thread.
				Parallel.For(task.Settings.StartRow, endRow, new Action<int>(task.RenderRow));
			}
			catch
			{
			}
		}

		/// <summary>
		/// Maps the point as the other stroke methods do, but shifts it by 2 px instead of 1 and
		/// uses DrawToolBox's size. It then paints through DrawBrushSegment.
		/// </summary>
		private void DrawStampAt(int x, int y)
		{
			double brushSize = ((ImageComboItem)this.DrawToolBox.SelectedItem).Tag;
			double imageX = (double)(x - 2);
			double imageY = (double)(y - 2);
			bool hasBorderX = this.BorderX != 0.0;
			if (hasBorderX)
			{
				imageX -= this.BorderX;
				imageX *= (double)this.PreviewBox.Image.Width / ((double)this.PreviewBox.Width - this.BorderX * 2.0);
				imageY = imageY * (double)this.PreviewBox.Image.Height / (double)this.PreviewBox.Height;
				double displayUnit = ((double)this.PreviewBox.Width - this.BorderX * 2.0) / 100.0;
				double relativeSize = brushSize / displayUnit;
				double imageUnit = (double)this.PreviewBox.Image.Width / 100.0;
				brushSize = imageUnit * relativeSize;
			}
			else
			{
				imageY -= this.BorderY;
				imageY *= (double)this.PreviewBox.Image.Height / ((double)this.PreviewBox.Height - this.BorderY * 2.0);
				imageX = imageX * (double)this.PreviewBox.Image.Width / (double)this.PreviewBox.Width;
				double displayUnit = ((double)this.PreviewBox.Height - this.BorderY * 2.0) / 100.0;
				double relativeSize = brushSize / displayUnit;
				double imageUnit = (double)this.PreviewBox.Image.Height / 100.0;
				brushSize = imageUnit * relativeSize;
			}
			bool outside = imageX < 0.9 || imageY < 0.9;
			if (!outside)
			{
				this.DrawBrushSegment(this.PreviewBox.Image, imageX, imageY, brushSize);
				this.LastPointX = imageX;
				this.LastPointY = imageY;
			}
		}

		/// <summary>
		/// Paints a filled circle in ColorSwatch.BackColor at (x, y). When a previous point exists,
		/// it also draws a line of about the same width from that point, so successive calls join
		/// into one stroke.
		/// </summary>
		private void DrawBrushSegment(Image target, double x, double y, double size)
		{
			Graphics graphics = Graphics.FromImage(target);
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			double halfSize = size / 2.0;
			using (SolidBrush brush = new SolidBrush(this.ColorSwatch.BackColor))
			{
				graphics.FillEllipse(brush, (float)(x - halfSize), (float)(y - halfSize), (float)size, (float)size);
			}
			// Here -1 marks "no previous point", unlike DrawEraserStroke, which tests for values
			// above 0.
			bool hasLastPoint = this.LastPointX != -1.0 && this.LastPointY != -1.0;
			if (hasLastPoint)
			{
				graphics = Graphics.FromImage(target);
				graphics.SmoothingMode = SmoothingMode.AntiAlias;
				// The pen width truncates the size, so 9.8 becomes 9.
				using (Pen pen = new Pen(this.ColorSwatch.BackColor, (float)((int)size)))
				{
					graphics.DrawLine(pen, (float)this.LastPointX, (float)this.LastPointY, (float)x, (float)y);
				}
			}
			try
			{
				this.PreviewBox.Invalidate();
				this.PreviewBox.Update();
			}
			catch
			{
			}
			// Recorded so the next segment starts where this one ended.
			this.LastPointX = x;
			this.LastPointY = y;
			graphics.Dispose();
		}
	}
}
