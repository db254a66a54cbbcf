/*
 * Maps mouse positions on the preview box to image pixels and applies brush-style edits at those
 * points. It corrects for a border on one axis and rescales the brush size to match. For the copy
 * brush, BeginSelection records an origin, and the first ContinueStroke after it fixes a drag
 * offset. Every ContinueStroke then stamps a circle copied from that offset position and fills the
 * gap from the previous point with more stamps. Stamps write straight through the pixel lock that
 * ContinueStroke takes again after each step, with rows handed to worker objects in parallel. The
 * red-eye, desaturation and threshold tools read colours from OriginalImage and write into a given
 * bitmap inside a clipped square. The remaining handlers switch tool panels and cursors and store
 * slider and tool choices in the application settings.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ImageEditor
{
	public partial class ImageEditorForm : Form
	{
		/// <summary>
		/// Converts a click into image coordinates and stores it as the copy origin. Example:
		/// BorderX 50, PreviewBox.Width 500, Image.Width 800, x 150 gives (150 - 50) * 800 / (500 -
		/// 100) = 200, while y is only scaled by Image.Height / PreviewBox.Height.
		/// </summary>
		private void BeginSelection(int x, int y)
		{
			this.IsDrawing = true;
			double imageX = x;
			double imageY = y;
			// A nonzero BorderX means the border lies left and right. Otherwise BorderY is
			// subtracted on the vertical axis, which with a BorderY of 0 reduces to plain scaling.
			if (this.BorderX != 0.0)
			{
				imageX -= this.BorderX;
				imageX *= (double)this.PreviewBox.Image.Width / ((double)this.PreviewBox.Width - this.BorderX * 2.0);
				imageY = imageY * (double)this.PreviewBox.Image.Height / (double)this.PreviewBox.Height;
			}
			else
			{
				imageY -= this.BorderY;
				imageY *= (double)this.PreviewBox.Image.Height / ((double)this.PreviewBox.Height - this.BorderY * 2.0);
				imageX = imageX * (double)this.PreviewBox.Image.Width / (double)this.PreviewBox.Width;
			}

			// Clicks in the border or within 0.9 image pixels of the left or top edge capture
			// nothing. They return with IsDrawing still true.
			if (imageX < 0.9 || imageY < 0.9)
			{
				return;
			}

			this.MouseStartX = x;
			this.MouseStartY = y;
			this.OriginX = Math.Round(imageX);
			this.OriginY = Math.Round(imageY);
			// Tells the next ContinueStroke to turn this origin into a drag offset.
			this.IsPointCaptured = true;
			this.ModeIndicatorPanel.BackColor = Color.White;
			this.IsDrawing = false;
		}

		/// <summary>
		/// Maps the pointer to image coordinates, stamps there and fills the line from the previous
		/// point, then refreshes the preview and takes a new pixel lock for the next call.
		/// </summary>
		private void ContinueStroke(int x, int y)
		{
			// The selected brush Tag is in screen pixels. Each branch rescales it by image size
			// over displayed size. Example: displayed width 400, image width 800, Tag 20 gives
			// pixelsPerPercent 4, percent 5, imagePercent 8, brush 40.
			double brushSize = ((ImageComboItem)this.CopyToolBox.SelectedItem).Tag;
			double imageX = x;
			double imageY = y;
			if (this.BorderX != 0.0)
			{
				imageX -= this.BorderX;
				imageX *= (double)this.PreviewBox.Image.Width / ((double)this.PreviewBox.Width - this.BorderX * 2.0);
				imageY = imageY * (double)this.PreviewBox.Image.Height / (double)this.PreviewBox.Height;
				double pixelsPerPercent = ((double)this.PreviewBox.Width - this.BorderX * 2.0) / 100.0;
				double percent = brushSize / pixelsPerPercent;
				double imagePercent = (double)this.PreviewBox.Image.Width / 100.0;
				brushSize = imagePercent * percent;
			}
			else
			{
				imageY -= this.BorderY;
				imageY *= (double)this.PreviewBox.Image.Height / ((double)this.PreviewBox.Height - this.BorderY * 2.0);
				imageX = imageX * (double)this.PreviewBox.Image.Width / (double)this.PreviewBox.Width;
				double pixelsPerPercent = ((double)this.PreviewBox.Height - this.BorderY * 2.0) / 100.0;
				double percent = brushSize / pixelsPerPercent;
				double imagePercent = (double)this.PreviewBox.Image.Height / 100.0;
				brushSize = imagePercent * percent;
			}

			if (imageX < 0.9 || imageY < 0.9)
			{
				return;
			}

			imageX = Math.Round(imageX);
			imageY = Math.Round(imageY);
			// Runs on the first call after BeginSelection. DragOffset becomes current minus
			// origin, and MouseStartX/Y change from a start position into a screen-pixel delta.
			if (this.IsPointCaptured)
			{
				this.IsPointCaptured = false;
				this.DragOffsetX = imageX - this.OriginX;
				this.DragOffsetY = imageY - this.OriginY;
				this.MouseStartX = x - this.MouseStartX;
				this.MouseStartY = y - this.MouseStartY;
			}

			// Every accepted point gets one stamp, including the first one of the stroke.
			this.StampCircle(imageX, imageY, brushSize);
			// A previous point at (0,0) counts as no previous point, so no interpolation happens.
			if (this.LastPointX > 0.0 || this.LastPointY > 0.0)
			{
				int distanceX = (int)Math.Abs(this.LastPointX - imageX);
				int distanceY = (int)Math.Abs(this.LastPointY - imageY);
				// Line through the previous and current point, with the intercept rounded to an
				// integer. Steps are taken one pixel apart along whichever axis moved further.
				double slope = (imageY - this.LastPointY) / (imageX - this.LastPointX);
				int intercept = (int)Math.Round(this.LastPointY - slope * this.LastPointX);
				// Example: previous (10,10), current (14,12) gives slope 0.5 and intercept 5. The
				// loop stamps x 10..13 with y 10, 10, 11, 12, because Math.Round rounds halves to
				// even.
				if (distanceX > distanceY)
				{
					if (imageX < this.LastPointX)
					{
						for (int step = 0; step < distanceX; step++)
						{
							int stepY = (int)Math.Round(slope * (imageX + (double)step) + (double)intercept);
							this.StampCircle(imageX + (double)step, (double)stepY, brushSize);
						}
					}
					else
					{
						for (int step = 0; step < distanceX; step++)
						{
							int stepY = (int)Math.Round(slope * (this.LastPointX + (double)step) + (double)intercept);
							this.StampCircle(this.LastPointX + (double)step, (double)stepY, brushSize);
						}
					}
				}
				else if (imageY < this.LastPointY)
				{
					for (int step = 0; step < distanceY; step++)
					{
						// With no horizontal movement the slope is infinite, so x is held at the
						// current x instead of solving the line. If neither coordinate moved,
						// distanceY is 0 and no extra stamps are drawn.
						int stepX = distanceX == 0 ? (int)imageX : (int)Math.Round((imageY + (double)step - (double)intercept) / slope);
						this.StampCircle((double)stepX, imageY + (double)step, brushSize);
					}
				}
				else
				{
					for (int step = 0; step < distanceY; step++)
					{
						int stepX = distanceX == 0 ? (int)imageX : (int)Math.Round((this.LastPointY + (double)step - (double)intercept) / slope);
						this.StampCircle((double)stepX, this.LastPointY + (double)step, brushSize);
					}
				}
			}

			// Kept for the next call's interpolation.
			this.LastPointX = imageX;
			this.LastPointY = imageY;
			try
			{
				try
				{
					// Any failure of this unlock is ignored, so the refresh below still runs.
					this.WorkingBitmap.UnlockBits(this.PixelLock);
				}
				catch
				{
				}
				// The old preview image is disposed only after its replacement is in place.
				Image previousImage = this.PreviewBox.Image;
				this.PreviewBox.Image = (Bitmap)this.WorkingBitmap.Clone();
				if (previousImage != null)
				{
					previousImage.Dispose();
				}
				if (this.WorkingBitmap != null)
				{
					this.WorkingBitmap.Dispose();
				}
				this.PreviewBox.Refresh();
				// The working copy is cloned again from the preview and locked as 24bpp
				// read/write. StampCircle writes through BitmapScan0 and BitmapStride, and checks
				// against WorkingWidth/WorkingHeight, so all four must come from this lock. Any
				// failure in this block is swallowed.
				this.WorkingBitmap = (Bitmap)this.PreviewBox.Image.Clone();
				this.WorkingWidth = this.WorkingBitmap.Width;
				this.WorkingHeight = this.WorkingBitmap.Height;
				this.PixelLock = this.WorkingBitmap.LockBits(new Rectangle(0, 0, this.WorkingBitmap.Width, this.WorkingBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
				this.BitmapStride = this.PixelLock.Stride;
				this.BitmapScan0 = this.PixelLock.Scan0;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Copies a circular patch within WorkingBitmap. The destination box is centred on (x,y),
		/// and the source box is the same box shifted back by DragOffset.
		/// </summary>
		private unsafe void StampCircle(double x, double y, double size)
		{
			RegionBounds bounds = new RegionBounds();
			bounds.Owner = this;
			// The box is padded by 3 pixels on every side.
			bounds.StartColumn = (int)Math.Round(x - size / 2.0) - 3;
			bounds.EndColumn = (int)Math.Round(x + size / 2.0) + 3;
			bounds.StartRow = (int)Math.Round(y - size / 2.0) - 3;
			int endRow = (int)Math.Round(y + size / 2.0) + 3;
			// The source box uses the same padding as the destination box. The method returns
			// without drawing if the source box leaves the working bitmap.
			double sourceX = x - this.DragOffsetX;
			double sourceY = y - this.DragOffsetY;
			int sourceLeft = (int)Math.Round(sourceX - size / 2.0) - 3;
			int sourceRight = (int)Math.Round(sourceX + size / 2.0) + 3;
			int sourceTop = (int)Math.Round(sourceY - size / 2.0) - 3;
			int sourceBottom = (int)Math.Round(sourceY + size / 2.0) + 3;
			if (sourceLeft < 0 || sourceRight > this.WorkingWidth || sourceTop < 0 || sourceBottom > this.WorkingHeight)
			{
				return;
			}

			bounds.Radius = size / 2.0;
			bounds.CenterColumn = (int)x;
			bounds.CenterRow = (int)y;
			// Equals 1 / (Radius + 1). For example, Radius 9 gives 0.1.
			bounds.Falloff = 100.0 / (bounds.Radius + 1.0) / 100.0;
			try
			{
				RegionRowWorker worker = new RegionRowWorker();
				worker.Settings = bounds;
				worker.ImageWidth = this.WorkingWidth;
				// Both pointers start at the same locked bitmap, so pixels are read and written
				// within one buffer.
				worker.TargetPixels = (byte*)(void*)this.BitmapScan0;
				worker.SourcePixels = (byte*)(void*)this.BitmapScan0;
				// Adding row * width * 3 plus row * padding equals row * stride. Example: width
				// 101 and stride 304 give padding 1, so row 10, column 5 is at 10 * 303 + 10 + 15
				// = 3055 = 10 * 304 + 15.
				int padding = this.BitmapStride - worker.ImageWidth * 3;
				worker.TargetPixels = worker.TargetPixels + worker.Settings.StartRow * worker.ImageWidth * 3 + worker.Settings.StartRow * padding;
				worker.SourcePixels = worker.SourcePixels + sourceTop * worker.ImageWidth * 3 + sourceTop * padding;
				worker.TargetPixels = worker.TargetPixels + worker.Settings.StartColumn * 3;
				worker.SourcePixels = worker.SourcePixels + sourceLeft * 3;
				// RenderRow runs once for each row from StartRow up to but not including endRow,
				// possibly on several threads at once. Exceptions are swallowed by the empty
				// catch.
				Parallel.For(worker.Settings.StartRow, endRow, new Action<int>(worker.RenderRow));
			}
			catch
			{
			}
		}

		/// <summary>
		/// Works like StampCircle but uses the Alt bounds and worker types. It also refuses to draw
		/// when the destination box, not just the source box, leaves the working bitmap.
		/// </summary>
		private unsafe void StampCircleRegion(double x, double y, double size)
		{
			RegionBoundsAlt bounds = new RegionBoundsAlt();
			bounds.Owner = this;
			bounds.StartColumn = (int)Math.Round(x - size / 2.0) - 3;
			bounds.EndColumn = (int)Math.Round(x + size / 2.0) + 3;
			bounds.StartRow = (int)Math.Round(y - size / 2.0) - 3;
			int endRow = (int)Math.Round(y + size / 2.0) + 3;
			// Same padded box as in StampCircle, checked against the working bitmap size before
			// any pointer is set.
			if (bounds.StartColumn < 0 || bounds.EndColumn > this.WorkingWidth || bounds.StartRow < 0 || endRow > this.WorkingHeight)
			{
				return;
			}

			double sourceX = x - this.DragOffsetX;
			double sourceY = y - this.DragOffsetY;
			int sourceLeft = (int)Math.Round(sourceX - size / 2.0) - 3;
			int sourceRight = (int)Math.Round(sourceX + size / 2.0) + 3;
			int sourceTop = (int)Math.Round(sourceY - size / 2.0) - 3;
			int sourceBottom = (int)Math.Round(sourceY + size / 2.0) + 3;
			if (sourceLeft < 0 || sourceRight > this.WorkingWidth || sourceTop < 0 || sourceBottom > this.WorkingHeight)
			{
				return;
			}

			bounds.Radius = size / 2.0;
			bounds.CenterColumn = (int)x;
			bounds.CenterRow = (int)y;
			bounds.Falloff = 100.0 / (bounds.Radius + 1.0) / 100.0;
			try
			{
				RegionRowWorkerAlt worker = new RegionRowWorkerAlt();
				worker.Settings = bounds;
				worker.ImageWidth = this.WorkingWidth;
				worker.TargetPixels = (byte*)(void*)this.BitmapScan0;
				worker.SourcePixels = (byte*)(void*)this.BitmapScan0;
				int padding = this.BitmapStride - worker.ImageWidth * 3;
				worker.TargetPixels = worker.TargetPixels + worker.Settings.StartRow * worker.ImageWidth * 3 + worker.Settings.StartRow * padding;
				worker.SourcePixels = worker.SourcePixels + sourceTop * worker.ImageWidth * 3 + sourceTop * padding;
				worker.TargetPixels = worker.TargetPixels + worker.Settings.StartColumn * 3;
				worker.SourcePixels = worker.SourcePixels + sourceLeft * 3;
				Parallel.For(worker.Settings.StartRow, endRow, new Action<int>(worker.RenderRow));
			}
			catch
			{
			}
		}

		/// <summary>
		/// Clamps a padded square around (x,y) to the bitmap. Inside the circle of radius size/2,
		/// it greys out pixels whose colour in OriginalImage passes the three threshold sliders.
		/// </summary>
		private unsafe void ApplyRedEyeFix(Bitmap bitmap, double x, double y, double size)
		{
			int left = (int)Math.Round(x - size / 2.0) - 3;
			int right = (int)Math.Round(x + size / 2.0) + 3;
			int top = (int)Math.Round(y - size / 2.0) - 3;
			int bottom = (int)Math.Round(y + size / 2.0) + 3;
			if (left < 0)
			{
				left = 0;
			}
			if (right > bitmap.Width)
			{
				right = bitmap.Width;
			}
			if (top < 0)
			{
				top = 0;
			}
			if (bottom > bitmap.Height)
			{
				bottom = bitmap.Height;
			}

			Bitmap originalBitmap = this.OriginalImage;
			// The target bitmap and OriginalImage are both locked as 24bpp, so each pixel is three
			// bytes in the order blue, green, red.
			BitmapData targetData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			BitmapData originalData = originalBitmap.LockBits(new Rectangle(0, 0, originalBitmap.Width, originalBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			int targetStride = targetData.Stride;
			IntPtr targetScan0 = targetData.Scan0;
			IntPtr originalScan0 = originalData.Scan0;
			double radius = size / 2.0;
			int centerX = (int)x;
			int centerY = (int)y;
			int redThreshold = this.RedThresholdBar.Value;
			int greenThreshold = this.GreenThresholdBar.Value;
			int blueThreshold = this.BlueThresholdBar.Value;
			// Example: BrightnessBar 500 gives brightness 0.5 and blueFactor 0.2. An original
			// pixel with R200, G40, B30 becomes 0.01 * 200 + 0.5 * 40 + 0.2 * 30 = 28, truncated
			// to a byte.
			double brightness = (double)this.BrightnessBar.Value / 1000.0;
			double blueFactor = brightness - 0.3;
			try
			{
				byte* target = (byte*)(void*)targetScan0;
				byte* source = (byte*)(void*)originalScan0;
				int padding = targetStride - bitmap.Width * 3;
				target = target + top * bitmap.Width * 3 + top * padding;
				source = source + top * this.OriginalImage.Width * 3 + top * padding;
				target += left * 3;
				source += left * 3;
				for (int row = top; row < bottom; row++)
				{
					double distanceY = row - centerY;
					for (int column = left; column < right; column++)
					{
						double distanceX = column - centerX;
						double distance = Math.Sqrt(distanceY * distanceY + distanceX * distanceX);
						if (distance <= radius)
						{
							byte blue = *source;
							byte green = source[1];
							byte red = source[2];
							// Only strongly red pixels are changed. Red must be above its
							// threshold while green and blue are below theirs, and all three
							// values come from the original image.
							if (red > redThreshold && green < greenThreshold && blue < blueThreshold)
							{
								byte gray = (byte)(0.01 * (double)red + brightness * (double)green + blueFactor * (double)blue);
								target[2] = gray;
								target[1] = gray;
								*target = gray;
							}
						}
						target += 3;
						source += 3;
					}
					// After a row the pointers sit at column right. Adding the rest of the row,
					// the padding and left * 3 moves them to column left of the next row.
					target += padding + (bitmap.Width - right) * 3 + left * 3;
					source += padding + (this.OriginalImage.Width - right) * 3 + left * 3;
				}
			}
			finally
			{
				// Unlocking in finally releases both bitmaps even if the pixel loop throws. Any
				// failure to unlock is ignored.
				try
				{
					bitmap.UnlockBits(targetData);
					originalBitmap.UnlockBits(originalData);
				}
				catch
				{
				}
			}

			// Invalidate followed by Update repaints the preview right away instead of waiting for
			// the next paint cycle.
			this.PreviewBox.Invalidate();
			this.PreviewBox.Update();
		}

		/// <summary>
		/// Blends pixels in a clipped padded square towards a brightness-scaled grey taken from
		/// OriginalImage. Full strength is applied near the centre, fading out towards the edge.
		/// </summary>
		private unsafe void ApplyDesaturation(Bitmap bitmap, double x, double y, double size)
		{
			int left = (int)Math.Round(x - size / 2.0) - 3;
			int right = (int)Math.Round(x + size / 2.0) + 3;
			int top = (int)Math.Round(y - size / 2.0) - 3;
			int bottom = (int)Math.Round(y + size / 2.0) + 3;
			if (left < 0)
			{
				left = 0;
			}
			if (right > bitmap.Width)
			{
				right = bitmap.Width;
			}
			if (top < 0)
			{
				top = 0;
			}
			if (bottom > bitmap.Height)
			{
				bottom = bitmap.Height;
			}

			Bitmap originalBitmap = this.OriginalImage;
			BitmapData targetData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			BitmapData originalData = originalBitmap.LockBits(new Rectangle(0, 0, originalBitmap.Width, originalBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			int targetStride = targetData.Stride;
			IntPtr targetScan0 = targetData.Scan0;
			IntPtr originalScan0 = originalData.Scan0;
			double radius = size / 2.0;
			int centerX = (int)x;
			int centerY = (int)y;
			double brightness = (double)this.BrightnessBar.Value / 1000.0;
			// Example: radius 9 gives falloff 0.1. The weight (1 - d * 0.1) * 6 is clamped to 1 at
			// distance 8, is 0.6 at distance 9 and 0 at distance 10, so only a thin rim is blended
			// partially.
			double falloff = 100.0 / (radius + 1.0) / 100.0;
			try
			{
				byte* target = (byte*)(void*)targetScan0;
				byte* source = (byte*)(void*)originalScan0;
				int padding = targetStride - bitmap.Width * 3;
				target = target + top * bitmap.Width * 3 + top * padding;
				source = source + top * this.OriginalImage.Width * 3 + top * padding;
				target += left * 3;
				source += left * 3;
				for (int row = top; row < bottom; row++)
				{
					double distanceY = row - centerY;
					for (int column = left; column < right; column++)
					{
						double distanceX = column - centerX;
						double distance = Math.Sqrt(distanceY * distanceY + distanceX * distanceX);
						if (column >= 0 && column < right)
						{
							byte blue = *source;
							byte green = source[1];
							byte red = source[2];
							double weight = (1.0 - distance * falloff) * 6.0;
							if (weight > 1.0)
							{
								weight = 1.0;
							}
							if (weight < 0.0)
							{
								weight = 0.0;
							}
							// Originals with all three channels at 220 or above are left
							// unchanged.
							if (red < 220 || green < 220 || blue < 220)
							{
								// Standard luma weights 0.299/0.587/0.114 scaled by
								// BrightnessBar/1000. The grey is mixed with the target's current
								// value, not the original's.
								byte gray = (byte)((0.299 * (double)red + 0.587 * (double)green + 0.114 * (double)blue) * brightness);
								*target = (byte)(weight * (double)gray + (1.0 - weight) * (double)*target);
								target[1] = (byte)(weight * (double)gray + (1.0 - weight) * (double)target[1]);
								target[2] = (byte)(weight * (double)gray + (1.0 - weight) * (double)target[2]);
							}
						}
						target += 3;
						source += 3;
					}
					target += padding + (bitmap.Width - right) * 3 + left * 3;
					source += padding + (this.OriginalImage.Width - right) * 3 + left * 3;
				}
			}
			finally
			{
				try
				{
					bitmap.UnlockBits(targetData);
					originalBitmap.UnlockBits(originalData);
				}
				catch
				{
				}
			}

			this.PreviewBox.Invalidate();
			this.PreviewBox.Update();
		}

		/// <summary>
		/// Clamps the padded square to the bitmap and hands its rows to ColorFilterRowWorker in
		/// parallel, with target pointers into bitmap and source pointers into OriginalImage. There
		/// is no catch, so exceptions from the workers leave the method after the finally block
		/// unlocks both bitmaps.
		/// </summary>
		private unsafe void ApplyThresholdFilter(Bitmap bitmap, double x, double y, double size)
		{
			ColorFilterBounds bounds = new ColorFilterBounds();
			bounds.StartColumn = (int)Math.Round(x - size / 2.0) - 3;
			bounds.EndColumn = (int)Math.Round(x + size / 2.0) + 3;
			bounds.StartRow = (int)Math.Round(y - size / 2.0) - 3;
			int endRow = (int)Math.Round(y + size / 2.0) + 3;
			if (bounds.StartColumn < 0)
			{
				bounds.StartColumn = 0;
			}
			if (bounds.EndColumn > bitmap.Width)
			{
				bounds.EndColumn = bitmap.Width;
			}
			if (bounds.StartRow < 0)
			{
				bounds.StartRow = 0;
			}
			if (endRow > bitmap.Height)
			{
				endRow = bitmap.Height;
			}

			Bitmap originalBitmap = this.OriginalImage;
			BitmapData targetData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			BitmapData originalData = originalBitmap.LockBits(new Rectangle(0, 0, originalBitmap.Width, originalBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			bounds.Stride = targetData.Stride;
			IntPtr targetScan0 = targetData.Scan0;
			IntPtr originalScan0 = originalData.Scan0;
			double radius = size / 2.0;
			bounds.CenterColumn = (int)x;
			bounds.CenterRow = (int)y;
			bounds.Brightness = (double)this.BrightnessBar.Value / 1000.0;
			// Equals 1 / (radius + 1), the same value the stamp methods store as Falloff.
			bounds.Strength = 100.0 / (radius + 1.0) / 100.0;
			try
			{
				ColorFilterRowWorker worker = new ColorFilterRowWorker();
				worker.Settings = bounds;
				worker.TargetPixels = (byte*)(void*)targetScan0;
				worker.SourcePixels = (byte*)(void*)originalScan0;
				worker.ImageWidth = bitmap.Width;
				int padding = worker.Settings.Stride - bitmap.Width * 3;
				worker.TargetPixels = worker.TargetPixels + worker.Settings.StartRow * bitmap.Width * 3 + worker.Settings.StartRow * padding;
				worker.SourcePixels = worker.SourcePixels + worker.Settings.StartRow * this.OriginalImage.Width * 3 + worker.Settings.StartRow * padding;
				worker.TargetPixels = worker.TargetPixels + worker.Settings.StartColumn * 3;
				worker.SourcePixels = worker.SourcePixels + worker.Settings.StartColumn * 3;
				Parallel.For(worker.Settings.StartRow, endRow, new Action<int>(worker.RenderRow));
			}
			finally
			{
				try
				{
					bitmap.UnlockBits(targetData);
					originalBitmap.UnlockBits(originalData);
				}
				catch
				{
				}
			}

			this.PreviewBox.Invalidate();
			this.PreviewBox.Update();
		}

		/// <summary>
		/// Stores the slider value in the application settings, persists it, and moves keyboard
		/// focus to focusPanel. A failed store is ignored and SaveSettings still runs; the same
		/// pattern repeats in the other slider handlers.
		/// </summary>
		private void OnRedThresholdChanged(object sender, EventArgs e)
		{
			try
			{
				PassbildPro.Properties.Settings.Default.iSchwelleRot = this.RedThresholdBar.Value;
			}
			catch
			{
			}

			this.SaveSettings();
			this.focusPanel.Focus();
		}

		private void OnBlueThresholdChanged(object sender, EventArgs e)
		{
			try
			{
				PassbildPro.Properties.Settings.Default.iSchwelleBlau = this.BlueThresholdBar.Value;
			}
			catch
			{
			}

			this.SaveSettings();
			this.focusPanel.Focus();
		}

		private void OnBrightnessChanged(object sender, EventArgs e)
		{
			try
			{
				PassbildPro.Properties.Settings.Default.iSchwelleHelligkeit = this.BrightnessBar.Value;
			}
			catch
			{
			}

			this.SaveSettings();
			this.focusPanel.Focus();
		}

		private void OnGreenThresholdChanged(object sender, EventArgs e)
		{
			try
			{
				PassbildPro.Properties.Settings.Default.iSchwelleGruen = this.GreenThresholdBar.Value;
			}
			catch
			{
			}

			this.SaveSettings();
			this.focusPanel.Focus();
		}

		/// <summary>
		/// The primary, copy and draw tool boxes are always hidden. Only the red-eye box and the
		/// brightness controls follow the visible flag.
		/// </summary>
		private void ShowThresholdControls(bool visible)
		{
			this.PrimaryToolBox.Visible = false;
			this.RedEyeBox.Visible = visible;
			this.CopyToolBox.Visible = false;
			this.DrawToolBox.Visible = false;
			this.BrightnessLabel.Visible = visible;
			this.BrightnessBar.Visible = visible;
			this.BrightnessIcon.Visible = visible;
			this.ThresholdIcon.Visible = visible;
			this.RedEyeBox.Visible = visible;
		}

		private void ShowCopyControls(bool visible)
		{
			this.CopyToolBox.Visible = visible;
			this.ModeIndicatorPanel.Visible = visible;
		}

		/// <summary>
		/// Hides the other tool boxes, toggles the drawing controls, and sets the cursor to brush
		/// mode 4 with the selected draw-tool size.
		/// </summary>
		private void ShowDrawControls(bool visible)
		{
			this.PrimaryToolBox.Visible = false;
			this.RedEyeBox.Visible = false;
			this.CopyToolBox.Visible = false;
			this.DrawToolBox.Visible = visible;
			this.ColorLabel.Visible = visible;
			this.ColorSwatch.Visible = visible;
			this.PickerIndicator.Visible = visible;
			this.ApplyBrushCursor(4, ((ImageComboItem)this.DrawToolBox.SelectedItem).Tag, 0);
		}

		/// <summary>
		/// The dialog opens on the current swatch colour. Cancel leaves the swatch unchanged.
		/// </summary>
		private void OnPickColorClick(object sender, EventArgs e)
		{
			this.ColorPicker.Color = this.ColorSwatch.BackColor;
			this.ColorPicker.AllowFullOpen = true;
			this.ColorPicker.FullOpen = true;
			if (this.ColorPicker.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			this.ColorSwatch.BackColor = this.ColorPicker.Color;
		}

		private void OnDrawModeClicked(object sender, EventArgs e)
		{
			this.ShowThresholdControls(false);
			this.ShowDrawControls(true);
		}

		/// <summary>
		/// Settings are saved on every close. The undo history is disposed once and set to null, so
		/// a later call skips disposing it again.
		/// </summary>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			this.SaveSettings();
			if (this.undoHistory == null)
			{
				return;
			}

			this.undoHistory.Dispose();
			this.undoHistory = null;
		}

		private void OnConfirmClicked(object sender, EventArgs e)
		{
			this.Undo();
		}

		/// <summary>
		/// Stores 4 as the active tool, clears the picker, switches panels, and restores the saved
		/// draw-tool selection before setting its cursor.
		/// </summary>
		private void OnDrawToolSelected(object sender, EventArgs e)
		{
			try
			{
				PassbildPro.Properties.Settings.Default.iAktWerkzeug = 4;
			}
			catch
			{
			}

			this.ResetPicker();
			this.ShowThresholdControls(false);
			this.ShowCopyControls(false);
			this.ShowDrawControls(true);
			this.DrawToolBox.SelectedIndex = PassbildPro.Properties.Settings.Default.iWerkzeugZeichnen;
			this.ApplyBrushCursor(4, ((ImageComboItem)this.DrawToolBox.SelectedItem).Tag, 0);
		}

		private void OnOkClicked(object sender, EventArgs e)
		{
			this.DialogAccepted = true;
			this.Close();
		}

		private void OnCancelClicked(object sender, EventArgs e)
		{
			this.DialogAccepted = false;
			this.Close();
		}

		/// <summary>
		/// Toggles the colour picker. Turning it on sets cursor mode 5 with size 45 and a green
		/// indicator; turning it off returns to the draw brush cursor and a white indicator.
		/// </summary>
		private void OnPickerToggleClicked(object sender, EventArgs e)
		{
			if (!this.IsPickerActive)
			{
				this.ApplyBrushCursor(5, 45, 0);
				this.PickerIndicator.BackColor = Color.LimeGreen;
			}
			else
			{
				this.ApplyBrushCursor(4, ((ImageComboItem)this.DrawToolBox.SelectedItem).Tag, 0);
				this.PickerIndicator.BackColor = Color.White;
			}

			this.IsPickerActive = !this.IsPickerActive;
		}

		/// <summary>
		/// GetDC with IntPtr.Zero returns the whole-screen device context, so x and y are screen
		/// coordinates. GetPixel's COLORREF is converted by ColorTranslator.FromWin32, and the DC
		/// is released before returning.
		/// </summary>
		public static Color GetScreenPixelColor(int x, int y)
		{
			IntPtr deviceContext = GetDC(IntPtr.Zero);
			Color color = ColorTranslator.FromWin32(GetPixel(deviceContext, x, y));
			ReleaseDC(IntPtr.Zero, deviceContext);
			return color;
		}

		private void ResetPicker()
		{
			this.PickerIndicator.BackColor = Color.White;
			this.IsPickerActive = false;
		}

		/// <summary>
		/// The swatch colour is saved as decimal "R:G:B", for example "255:128:0".
		/// </summary>
		private void OnSaveColorSetting(object sender, EventArgs e)
		{
			try
			{
				PassbildPro.Properties.Settings.Default.clFarbeZeichen = (this.ColorSwatch.BackColor.R.ToString() + ":" + this.ColorSwatch.BackColor.G.ToString() + ":" + this.ColorSwatch.BackColor.B.ToString());
			}
			catch
			{
			}

			this.SaveSettings();
		}

		/// <summary>
		/// Stores 2 as the active tool, shows the red-eye controls, and restores the saved red-eye
		/// selection before setting cursor mode 1.
		/// </summary>
		private void OnRedEyeToolSelected(object sender, EventArgs e)
		{
			try
			{
				PassbildPro.Properties.Settings.Default.iAktWerkzeug = 2;
			}
			catch
			{
			}

			this.ResetPicker();
			this.ShowCopyControls(false);
			this.ShowDrawControls(false);
			this.ShowThresholdControls(true);
			this.RedEyeBox.Visible = true;
			this.RedEyeBox.SelectedIndex = PassbildPro.Properties.Settings.Default.iWerkzeugRoteAugen;
			this.ApplyBrushCursor(1, ((ImageComboItem)this.RedEyeBox.SelectedItem).Tag, 0);
		}

		/// <summary>
		/// While the copy option is checked, the first call switches to a cross cursor and marks
		/// the indicator green. A call while it is already green sets the copy brush cursor
		/// instead.
		/// </summary>
		private void OnCopyModeChanged(object sender, EventArgs e)
		{
			if (this.CopyOption.Checked)
			{
				if (this.ModeIndicatorPanel.BackColor != Color.LimeGreen)
				{
					this.PreviewBox.Cursor = Cursors.Cross;
					this.ModeIndicatorPanel.BackColor = Color.LimeGreen;
				}
				else
				{
					this.ApplyBrushCursor(3, ((ImageComboItem)this.CopyToolBox.SelectedItem).Tag, 0);
				}
			}

			this.focusPanel.Focus();
		}

		private void OnRedEyeOptionChanged(object sender, EventArgs e)
		{
			this.ResetPicker();
			if (this.RedEyeOption.Checked)
			{
				try
				{
					PassbildPro.Properties.Settings.Default.iWerkzeugRoteAugen = this.RedEyeBox.SelectedIndex;
				}
				catch
				{
				}

				this.SaveSettings();
				this.ApplyBrushCursor(1, ((ImageComboItem)this.RedEyeBox.SelectedItem).Tag, 0);
				this.focusPanel.Focus();
			}

			this.focusPanel.Focus();
		}

		/// <summary>
		/// Nothing is stored unless the option has just become checked. Then the copy-tool index is
		/// saved and the copy brush cursor applied.
		/// </summary>
		private void OnCopyOptionChanged(object sender, EventArgs e)
		{
			this.ResetPicker();
			if (!this.CopyOption.Checked)
			{
				return;
			}

			try
			{
				PassbildPro.Properties.Settings.Default.iWerkzeugKopieren = this.CopyToolBox.SelectedIndex;
			}
			catch
			{
			}

			this.SaveSettings();
			this.ApplyBrushCursor(3, ((ImageComboItem)this.CopyToolBox.SelectedItem).Tag, 0);
			this.focusPanel.Focus();
		}

		/// <summary>
		/// Same pattern as the copy option, for the draw-tool index and cursor mode 4.
		/// </summary>
		private void OnDrawOptionChanged(object sender, EventArgs e)
		{
			this.ResetPicker();
			if (!this.DrawOption.Checked)
			{
				return;
			}

			try
			{
				PassbildPro.Properties.Settings.Default.iWerkzeugZeichnen = this.DrawToolBox.SelectedIndex;
			}
			catch
			{
			}

			this.SaveSettings();
			this.ApplyBrushCursor(4, ((ImageComboItem)this.DrawToolBox.SelectedItem).Tag, 0);
			this.focusPanel.Focus();
		}
	}
}
