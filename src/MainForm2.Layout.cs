/*
 * Lays out the photo editor form for the selected print format. ApplyLayout reads imageMode to
 * pick print dimensions, fits the editor panel to that aspect ratio inside the shorter side of the
 * work area, and builds the format label. It then arranges the option groups, ruler and sliders,
 * and can rescale the preview in proportion. Format handlers push history, pass the old and new
 * mode to the two-argument ApplyLayout, set imageMode, and only then call the three-argument
 * layout, so that order matters. Resize and move handlers save the window bounds only after
 * isLoaded is set and only in the normal window state.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;

namespace ImageEditor
{
    public partial class MainForm2 : Form
    {
		/// <summary>
		/// Turns each element's inner text into an int and returns the list only when it holds at
		/// least 8 values. Otherwise it returns null. A node that is not an XmlElement makes the
		/// foreach cast throw, and the catch also turns that into null.
		/// </summary>
		private ArrayList ReadIntegerNodes(XmlNodeList nodes)
		{
			ArrayList arrayList = new ArrayList();
			ArrayList result;
			try
			{
				foreach (XmlElement xmlElement in nodes)
				{
					string text = xmlElement.InnerText.ToString();
					int num = -1;
					// TryParse overwrites num even when it fails, so text that is not a number is
					// stored as 0, not as the -1 initializer.
					int.TryParse(text, out num);
					arrayList.Add(num);
				}
				// Exactly 8 values pass; 7 values fall through to the null result at the end.
				if (arrayList.Count >= 8)
				{
					result = arrayList;
					return result;
				}
			}
			catch
			{
				result = null;
				return result;
			}
			result = null;
			return result;
		}

		/// <summary>
		/// Copies the ID from the application settings into appSettings and writes it to
		/// settingsFile. Any exception is swallowed, so a failed save leaves no trace.
		/// </summary>
		private void RestoreSavedId()
		{
			try
			{
				appSettings.Id.Value = PassbildPro.Properties.Settings.Default.ID;
				appSettings.Save(settingsFile);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Ignores resize events until isLoaded is set, because ApplyLayout reads controls and
		/// fields that are assigned during loading.
		/// </summary>
		private void OnFormResize(object sender, EventArgs e)
		{
			bool flag = isLoaded;
			if (flag)
			{
				bool flag2;
				if (((Form)sender).ClientSize.Width != 0)
				{
					flag2 = ((Form)sender).ClientSize.Width != 0;
				}
				else
				{
					flag2 = false;
				}
				// A zero client width skips both the relayout and the size save.
				if (flag2)
				{
					this.UpdatePreview();
					this.Refresh();
					try
					{
					    // Only the normal window state is stored, so a maximized or minimized size
					    // never overwrites the saved bounds.
					    bool flag3 = WindowState == FormWindowState.Normal;
						if (flag3)
						{
							windowPos.Width.Value = Size.Width;
							windowPos.Height.Value = Size.Height;
							windowPos.Save(windowPosFile);
						}
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Saves the window position on every move once the form is loaded, again only in the
		/// normal window state; errors while saving are ignored.
		/// </summary>
		private void OnFormMove(object sender, EventArgs e)
		{
		    bool flag = isLoaded;
			if (flag)
			{
				try
				{
				    bool flag2 = WindowState == FormWindowState.Normal;
					if (flag2)
					{
						windowPos.Left.Value = Location.X;
						// Top is clamped to 0 for any Y of 0 or less, so a position of -8 is
						// stored as 0, while Left is stored unclamped.
						bool flag3 = Location.Y > 0;
						if (flag3)
						{
							windowPos.Top.Value = Location.Y;
						}
						else
						{
							windowPos.Top.Value = 0;
						}
						windowPos.Save(windowPosFile);
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Relayouts with scalePreview set, so the preview box is stretched along with the editor
		/// panel; it does nothing before isLoaded.
		/// </summary>
		private void UpdatePreview()
		{
			bool flag = isLoaded;
			if (flag)
			{
				this.ApplyLayout(true, true, true);
			}
		}

		/// <summary>
		/// Relayout that keeps the preview box at its current size and position and shows and
		/// refreshes the controls.
		/// </summary>
		private void ApplyLayout()
		{
			this.ApplyLayout(false, true, true);
		}

		/// <summary>
		/// Recomputes the whole editor layout from imageMode, isPortrait, workArea and the trim
		/// settings. scalePreview rescales previewBox in proportion to the editor panel's size
		/// change. showControls makes the label, frame and ruler visible again. refreshControls
		/// hides and repaints them first. Exceptions go to HandleError, and UpdateSlotPanel runs
		/// afterwards in every case.
		/// </summary>
		private void ApplyLayout(bool scalePreview, bool showControls, bool refreshControls)
		{
			try
			{
				// isLayouting stays true while controls are being moved; it is cleared after the
				// slider is placed, before the controls are shown again.
				isLayouting = true;
				// num becomes the editor panel's short side and num2 its long side; the two are
				// swapped later for landscape.
				int num = 0;
				int num2 = 0;
				bool flag = refreshControls;
				if (flag)
				{
					headerPanel.Refresh();
					optionsPanel.Refresh();
					formatLabel.Visible = false;
					formatLabel.Refresh();
					imageFrame.Visible = false;
					imageFrame.Refresh();
					rulerPanel.Visible = false;
					rulerPanel.Refresh();
					offsetSlider.Visible = false;
					offsetSlider.Refresh();
				}
				maskOverlay.Visible = false;
				maskOverlay.Refresh();
				hasMaskOverlay = false;
				SuspendLayout();
				previewBox.SuspendLayout();
				ResetBackgroundColors();
				int num3 = 0;
				// The old editor and preview sizes and the preview location are captured before
				// any resizing; the scalePreview step needs them to compute ratios.
				double width = (double)editorPanel.Width;
				double height = (double)editorPanel.Height;
				double width2 = (double)previewBox.Width;
				double height2 = (double)previewBox.Height;
				int x = previewBox.Location.X;
				int y = previewBox.Location.Y;
				// A 45-pixel margin scaled by DPI; at a scale of 1.5 it becomes 67 pixels.
				layoutMargin = (int)(45f * MiscHelpers.GetDpiScale());
				// num2 is the shorter work-area side minus the margin: for a 1920×1040 work area
				// at scale 1 it is 1040 - 45 = 995.
				bool flag2 = workArea.Height < workArea.Width;
				if (flag2)
				{
					num2 = workArea.Height - layoutMargin;
				}
				else
				{
					num2 = workArea.Width - layoutMargin;
				}
				// Each mode sets the print size and the matching menu check and button color. num
				// is num2 times short side over long side. For mode 1 with num2 = 995 that gives
				// 995 × 4.5 / 6.0 = 746.25, rounded to 746. Mode 9 and any unlisted value fall to
				// the default, which matches mode 0.
				switch (imageMode)
				{
				case 0:
					printWidth = 3.5;
					printHeight = 4.5;
					// 1.285714286 is 4.5 / 3.5, so with num2 = 995 the short side is about 773.9,
					// rounded to 774.
					num = checked((int)Math.Round(unchecked((double)num2 / 1.285714286)));
					saveDialog.FileName = StringDecoder.Decode("");
					this.ClearSizeChecks();
					passportMenuItem.Checked = true;
					passportButton.BackColor = Color.LightGreen;
					hasMaskOverlay = true;
					imageOptions.FormatName = StringDecoder.Decode("");
					break;
				case 1:
					printWidth = 6.0;
					printHeight = 4.5;
					num = checked((int)Math.Round(unchecked((double)num2 * 4.5 / 6.0)));
					saveDialog.FileName = StringDecoder.Decode("");
					this.ClearSizeChecks();
					format45x60MenuItem.Checked = true;
					format45x60Button.BackColor = Color.LightGreen;
					imageOptions.FormatName = StringDecoder.Decode("");
					break;
				case 2:
					printWidth = 8.0;
					printHeight = 6.0;
					num = checked((int)Math.Round(unchecked((double)num2 * 6.0 / 8.0)));
					saveDialog.FileName = StringDecoder.Decode("");
					this.ClearSizeChecks();
					format60x80MenuItem.Checked = true;
					format60x80Button.BackColor = Color.LightGreen;
					imageOptions.FormatName = StringDecoder.Decode("");
					break;
				case 3:
					printWidth = 7.0;
					printHeight = 5.0;
					num = checked((int)Math.Round(unchecked((double)num2 * 5.0 / 7.0)));
					saveDialog.FileName = StringDecoder.Decode("");
					this.ClearSizeChecks();
					format50x70MenuItem.Checked = true;
					format50x70Button.BackColor = Color.LightGreen;
					imageOptions.FormatName = StringDecoder.Decode("");
					break;
				case 4:
					printWidth = 8.0;
					printHeight = 5.0;
					num = checked((int)Math.Round(unchecked((double)num2 * 5.0 / 8.0)));
					saveDialog.FileName = StringDecoder.Decode("");
					this.ClearSizeChecks();
					format50x80MenuItem.Checked = true;
					format50x80Button.BackColor = Color.LightGreen;
					imageOptions.FormatName = StringDecoder.Decode("");
					break;
				case 5:
					printWidth = 6.5;
					printHeight = 4.5;
					num = checked((int)Math.Round(unchecked((double)num2 * 4.5 / 6.5)));
					saveDialog.FileName = StringDecoder.Decode("");
					this.ClearSizeChecks();
					format45x65MenuItem.Checked = true;
					format45x65Button.BackColor = Color.LightGreen;
					imageOptions.FormatName = StringDecoder.Decode("");
					break;
				case 6:
					printWidth = 5.0;
					printHeight = 3.5;
					num = checked((int)Math.Round(unchecked((double)num2 * 3.5 / 5.0)));
					saveDialog.FileName = StringDecoder.Decode("");
					this.ClearSizeChecks();
					format35x50MenuItem.Checked = true;
					format35x50Button.BackColor = Color.LightGreen;
					imageOptions.FormatName = StringDecoder.Decode("");
					break;
				case 7:
					printWidth = 5.0;
					printHeight = 4.0;
					num = checked((int)Math.Round(unchecked((double)num2 * 4.0 / 5.0)));
					saveDialog.FileName = StringDecoder.Decode("");
					this.ClearSizeChecks();
					format40x50MenuItem.Checked = true;
					format40x50Button.BackColor = Color.LightGreen;
					imageOptions.FormatName = StringDecoder.Decode("");
					break;
				case 8:
					// The free size always divides the smaller dimension by the larger one, so 4 ×
					// 6 and 6 × 4 both give 995 × 4 / 6 ≈ 663.
					bool flag3 = freeHeight > freeWidth;
					if (flag3)
					{
						num = checked((int)Math.Round(unchecked((double)num2 * freeWidth / freeHeight)));
					}
					else
					{
						num = checked((int)Math.Round(unchecked((double)num2 * freeHeight / freeWidth)));
					}
					printWidth = freeWidth;
					printHeight = freeHeight;
					saveDialog.FileName = freeWidth.ToString() + StringDecoder.Decode("y") + freeHeight.ToString();
					this.ClearSizeChecks();
					freeSizeMenuItem.Checked = true;
					sizeButton.BackColor = Color.LightGreen;
					imageOptions.FormatName = StringDecoder.Decode("");
					break;
				case 10:
				{
					// The square format picks mask type 10 or 9 from a stored setting and gives
					// the editor equal sides.
					bool flag4 = PassbildPro.Properties.Settings.Default.bMaskePassbildUSA;
					if (flag4)
					{
						maskType = 10;
					}
					else
					{
						maskType = 9;
					}
					printWidth = 5.08;
					printHeight = 5.08;
					num = num2;
					saveDialog.FileName = StringDecoder.Decode("");
					hasMaskOverlay = true;
					this.ClearSizeChecks();
					usaMenuItem.Checked = true;
					usaButton.BackColor = Color.LightGreen;
					imageOptions.FormatName = StringDecoder.Decode("");
					break;
				}
				default:
					printWidth = 3.5;
					printHeight = 4.5;
					num = checked((int)Math.Round(unchecked((double)num2 / 1.285714286)));
					saveDialog.FileName = StringDecoder.Decode("");
					this.ClearSizeChecks();
					passportMenuItem.Checked = true;
					passportButton.BackColor = Color.LightGreen;
					hasMaskOverlay = true;
					imageOptions.FormatName = StringDecoder.Decode("");
					break;
				}
				string text = StringDecoder.Decode("");
				// Both trim settings are held to the range 0 to 1.2. A stored value outside that
				// range is reset to 0.5, since decimal(5, 0, 0, false, 1) is 5 with one decimal
				// place, and is saved immediately.
				bool flag5 = (double)PassbildPro.Properties.Settings.Default.VerschnittPassbild > 1.2;
				if (flag5)
				{
					PassbildPro.Properties.Settings.Default.VerschnittPassbild = new decimal(5, 0, 0, false, 1);
					PassbildPro.Properties.Settings.Default.Save();
				}
				bool flag6 = (double)PassbildPro.Properties.Settings.Default.VerschnittPassbild < 0.0;
				if (flag6)
				{
					PassbildPro.Properties.Settings.Default.VerschnittPassbild = new decimal(5, 0, 0, false, 1);
					PassbildPro.Properties.Settings.Default.Save();
				}
				bool flag7 = (double)PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild > 1.2;
				if (flag7)
				{
					PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild = new decimal(5, 0, 0, false, 1);
					PassbildPro.Properties.Settings.Default.Save();
				}
				bool flag8 = (double)PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild < 0.0;
				if (flag8)
				{
					PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild = new decimal(5, 0, 0, false, 1);
					PassbildPro.Properties.Settings.Default.Save();
				}
				bool flag12;
				// Modes 0 and 10 use the passport trim for the label suffix; a zero trim leaves
				// text at its initial value.
				if (imageMode == 0)
				{
					flag12 = true;
				}
				else
				{
					flag12 = imageMode == 10;
				}
				bool flag10 = flag12;
				if (flag10)
				{
					bool flag11 = PassbildPro.Properties.Settings.Default.VerschnittPassbild > decimal.Zero;
					if (flag11)
					{
						// The trim is doubled for the label, so 0.5 is shown as 1.0, formatted
						// with the current culture.
						text = StringDecoder.Decode("$īȩ̡") + (PassbildPro.Properties.Settings.Default.VerschnittPassbild * 2m).ToString() + StringDecoder.Decode("$Ůɯ̨");
					}
				}
				bool flag15;
				// Every mode except 0, 10 and 8 uses the application trim; the free size mode 8
				// never gets a trim suffix.
				if (imageMode == 0 || imageMode == 10)
				{
					flag15 = false;
				}
				else
				{
					flag15 = imageMode != 8;
				}
				bool flag16 = flag15;
				if (flag16)
				{
					bool flag17 = PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild > decimal.Zero;
					if (flag17)
					{
						text = StringDecoder.Decode("$īȩ̡") + (PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild * 2m).ToString() + StringDecoder.Decode("$Ůɯ̨");
					}
				}
				// In landscape the short and long sides swap, so the editor becomes wider than
				// tall. The label then names the larger print dimension first, while in portrait
				// it names the smaller one first.
				bool flag18 = !isPortrait;
				if (flag18)
				{
					num3 = num;
					num = num2;
					num2 = num3;
					portraitRadio.Checked = false;
					landscapeRadio.Checked = true;
					bool flag19 = printWidth > printHeight;
					if (flag19)
					{
						formatLabel.Text = StringDecoder.Decode("") + (printWidth * 10.0).ToString() + StringDecoder.Decode("#źȡ") + (printHeight * 10.0).ToString() + StringDecoder.Decode("%şɮͯќ") + text;
					}
					else
					{
						formatLabel.Text = StringDecoder.Decode("") + (printHeight * 10.0).ToString() + StringDecoder.Decode("#źȡ") + (printWidth * 10.0).ToString() + StringDecoder.Decode("%şɮͯќ") + text;
					}
				}
				else
				{
					portraitRadio.Checked = true;
					landscapeRadio.Checked = false;
					bool flag20 = printWidth < printHeight;
					if (flag20)
					{
						formatLabel.Text = StringDecoder.Decode("") + (printWidth * 10.0).ToString() + StringDecoder.Decode("#źȡ") + (printHeight * 10.0).ToString() + StringDecoder.Decode("%şɮͯќ") + text;
					}
					else
					{
						formatLabel.Text = StringDecoder.Decode("") + (printHeight * 10.0).ToString() + StringDecoder.Decode("#źȡ") + (printWidth * 10.0).ToString() + StringDecoder.Decode("%şɮͯќ") + text;
					}
				}
				int width3 = editorPanel.Width;
				int height3 = editorPanel.Height;
				editorPanel.Width = num;
				editorPanel.Height = num2;
				width3 -= editorPanel.Width;
				height3 -= editorPanel.Height;
				// The editor is centered in the space left of optionsPanel. With a content width
				// of 1600, an editor width of 746 and an options width of 250, x is (1600 - 746) /
				// 2 - 250 = 177.
				int num5 = checked((int)Math.Round((double)((float)(contentPanel.Width - editorPanel.Width) / 2f - (float)optionsPanel.Width)));
				int num6 = checked((int)Math.Round((double)((float)(workArea.Height - editorPanel.Height) / 2f)));
				editorPanel.Location = new Point(num5, num6);
				// The format label and cornerLabel sit 17 DPI-scaled pixels above the editor,
				// aligned to its left and right edges.
				formatLabel.Location = new Point(num5 - 3, (int)((float)num6 - 17f * MiscHelpers.GetDpiScale()));
				imageFrame.Location = new Point(num5 + editorPanel.Width + 2, num6 - 1);
				cornerLabel.Location = new Point(editorPanel.Location.X + editorPanel.Width - cornerLabel.Width, (int)((float)num6 - 17f * MiscHelpers.GetDpiScale()));
				bool flag21;
				// Mode 10 shows only the USA group. Mode 0 shows only the mask group and locks the
				// orientation radios. Every other mode, including the default branch's values,
				// shows orientation and application groups and clears the mask image.
				if (imageMode != 0)
				{
					flag21 = imageMode == 10;
				}
				else
				{
					flag21 = true;
				}
				if (flag21)
				{
					bool flag22 = imageMode != 10;
					if (!flag22)
					{
						applicationGroupBox.Visible = false;
						maskGroupBox.Visible = false;
						orientationGroupBox.Visible = false;
						bool visible = optionsPanel.VerticalScroll.Visible;
						// When optionsPanel shows a vertical scroll bar the group is pinned at x =
						// 5; otherwise it is centered horizontally.
						if (visible)
						{
							usaGroupBox.Location = new Point(5, (int)(4f * MiscHelpers.GetDpiScale()));
						}
						else
						{
							usaGroupBox.Location = new Point(checked((int)Math.Round((double)unchecked((float)(optionsPanel.Width - usaGroupBox.Width) / 2f))), (int)(4f * MiscHelpers.GetDpiScale()));
						}
						usaGroupBox.Visible = true;
					}
					else
					{
						usaGroupBox.Visible = false;
						applicationGroupBox.Visible = false;
						orientationGroupBox.Visible = false;
						bool visible2 = optionsPanel.VerticalScroll.Visible;
						if (visible2)
						{
							maskGroupBox.Location = new Point(5, (int)(4f * MiscHelpers.GetDpiScale()));
						}
						else
						{
							maskGroupBox.Location = new Point(checked((int)Math.Round((double)unchecked((float)(optionsPanel.Width - maskGroupBox.Width) / 2f))), (int)(4f * MiscHelpers.GetDpiScale()));
						}
						maskGroupBox.Visible = true;
						portraitRadio.Enabled = false;
						landscapeRadio.Enabled = false;
					}
				}
				else
				{
					usaGroupBox.Visible = false;
					orientationGroupBox.Visible = true;
					maskGroupBox.Visible = false;
					maskOverlay.Image = null;
					portraitRadio.Enabled = true;
					landscapeRadio.Enabled = true;
					applicationGroupBox.Location = new Point(25, 10);
					applicationGroupBox.Visible = true;
				}
				imageFrame.Height = editorPanel.Height;
				offsetSlider.Height = editorPanel.Height;
				zoomOutButton.Location = new Point(zoomOutButton.Location.X, imageFrame.Height - zoomOutButton.Height + 1);
				// The zoom bar fills the frame from its own top down to half a zoom-out button
				// above the bottom, minus 3 pixels.
				sizeTrackBar.Height = checked((int)Math.Round(unchecked((double)((float)imageFrame.Height - (float)sizeTrackBar.Location.Y - (float)zoomOutButton.Height / 2f - 3f))));
				sizeTrackBar.Maximum = maxZoom;
				sizeTrackBar.Minimum = minWidth;
				sizeTrackBar.SmallChange = 0;
				sizeTrackBar.LargeChange = 0;
				bool flag23 = !previewBox.Visible;
				if (flag23)
				{
					try
					{
						// Starts the zoom at half the span, not at the range midpoint: with
						// minWidth 100 and maxZoom 500 the value is 200. A value outside the range
						// throws, and the catch ignores it.
						sizeTrackBar.Value = checked((int)Math.Round((double)unchecked((float)(maxZoom - minWidth) / 2f)));
					}
					catch (Exception)
					{
					}
				}
				bool flag24 = scalePreview;
				if (flag24)
				{
					bool flag25 = previewBox.Visible;
					if (flag25)
					{
						// The preview's width and height are scaled by the editor's width and
						// height ratios. Both location coordinates use the width ratio. For
						// example, an editor growing from 700 to 746 wide scales a preview x of 70
						// to about 75.
						double num7 = (double)editorPanel.Width;
						double num8 = (double)editorPanel.Height;
						double num9 = num7 / width;
						double num10 = num8 / height;
						double num11 = unchecked(width2 * num9);
						double num12 = unchecked(height2 * num10);
						previewBox.Width = checked((int)Math.Round(num11));
						previewBox.Height = checked((int)Math.Round(num12));
						previewBox.Location = new Point(checked((int)Math.Round(unchecked((double)x * num9))), checked((int)Math.Round(unchecked((double)y * num9))));
						// maskOverlay is offset by the negated preview location, so it follows the
						// preview's shift in the opposite direction.
						maskOverlay.Location = new Point(previewBox.Location.X * -1, previewBox.Location.Y * -1);
						this.UpdateProgressValue();
					}
				}
				maskOverlay.Width = num;
				maskOverlay.Height = num2;
				maskOverlay.Visible = true;
				this.DrawFrame();
				previewBox.ResumeLayout();
				ResumeLayout();
				rulerPanel.Height = editorPanel.Height;
				rulerPanel.Location = new Point(editorPanel.Location.X - rulerPanel.Width, editorPanel.Location.Y);
				// The slider's x is measured from the work-area center; with the ruler setting on
				// it moves left by the ruler's width.
				num5 = checked(workArea.Width / 2 - editorPanel.Width / 2 - offsetSlider.Width - 9);
				bool bLineal = PassbildPro.Properties.Settings.Default.bLineal;
				if (bLineal)
				{
					offsetSlider.Location = new Point(num5 - rulerPanel.Width + 3, num6 - 1);
				}
				else
				{
					offsetSlider.Location = new Point(num5 + 3, num6 - 1);
				}
				isLayouting = false;
				bool flag26 = showControls;
				if (flag26)
				{
					ResumeLayout();
					formatLabel.Visible = true;
					formatLabel.Refresh();
					imageFrame.Visible = true;
					imageFrame.Refresh();
				}
				// offset takes the larger print dimension times 10 when the editor is taller than
				// wide and the smaller one otherwise, so 4.5 × 6.0 in portrait gives 60.
				double num13 = printHeight * 10.0;
				double num14 = printWidth * 10.0;
				bool flag27 = editorPanel.Width < editorPanel.Height;
				if (flag27)
				{
					offset = Math.Max(num13, num14);
				}
				else
				{
					offset = Math.Min(num13, num14);
				}
				bool flag28 = showControls;
				if (flag28)
				{
					bool @checked = rulerCheckBox.Checked;
					if (@checked)
					{
						rulerPanel.Visible = true;
						rulerPanel.Refresh();
					}
					else
					{
						rulerPanel.Visible = false;
					}
				}
				// Only modes that set hasMaskOverlay (0, 10 and the default) apply a mask
				// selection; the others hide the offset slider.
				bool flag29 = hasMaskOverlay;
				if (flag29)
				{
					this.ApplyMaskSelection();
				}
				else
				{
					offsetSlider.Visible = false;
				}
			}
			catch (Exception ex)
			{
				this.HandleError(ex);
			}
			this.UpdateSlotPanel();
		}

		/// <summary>
		/// Returns the long print side plus trim on both edges, computed in tenths and divided
		/// back. For mode 1 with a 0.5 trim that is (60 + 1) / 10 = 6.1. The free size mode 8 adds
		/// no trim.
		/// </summary>
		private double ComputeScale()
		{
			double num = printWidth * 10.0;
			double num3;
			if (printWidth > printHeight)
			{
			    double num2 = printWidth;
				num = num2 * 10.0;
			}
			else
			{
				num = printHeight * 10.0;
			}
			num3 = 0.0;
			bool flag0;
			if (imageMode == 0)
			{
				flag0 = true;
			}
			else
			{
				flag0 = imageMode == 10;
			}
			if (flag0)
			{
				num3 = (double)PassbildPro.Properties.Settings.Default.VerschnittPassbild;
			}
			bool flag;
			if (imageMode == 0 || imageMode == 10)
			{
				flag = false;
			}
			else
			{
				flag = imageMode != 8;
			}
			if (flag)
			{
				num3 = (double)PassbildPro.Properties.Settings.Default.VerschnittBewerbungsbild;
			}
			double num5 = num + num3 * 2.0;
			double result = num5 / 10.0;
			return result;
		}

		/// <summary>
		/// Sets every format button back to white so that only the one the ApplyLayout switch marks
		/// green stands out, then focuses editorPanel.
		/// </summary>
		private void ResetBackgroundColors()
		{
		   passportButton.BackColor = Color.White;
			usaButton.BackColor = Color.White;
			format45x60Button.BackColor = Color.White;
			format60x80Button.BackColor = Color.White;
			format50x70Button.BackColor = Color.White;
			format50x80Button.BackColor = Color.White;
			format45x65Button.BackColor = Color.White;
			format35x50Button.BackColor = Color.White;
			format40x50Button.BackColor = Color.White;
			sizeButton.BackColor = Color.White;
			editorPanel.Focus();
		}

		private void OnResetClick(object sender, EventArgs e)
		{
			this.ResetToDefaults();
		}

		/// <summary>
		/// Restores the stored mask type and switches to mode 0 in portrait. The two-argument
		/// ApplyLayout receives the old mode before imageMode changes. The final relayout also runs
		/// when an exception was handled.
		/// </summary>
		private void ResetToDefaults()
		{
			try
			{
				maskType = PassbildPro.Properties.Settings.Default.Maske;
				this.PushHistory();
				this.ApplyLayout(imageMode, 0);
				imageMode = 0;
				bool flag = !isPortrait;
				if (flag)
				{
					isPortrait = true;
				}
				Refresh();
			}
			catch (Exception ex)
			{
				this.HandleError(ex);
			}
			this.ApplyLayout(false, true, true);
		}

		/// <summary>
		/// Records history, hands the current and new mode to the two-argument ApplyLayout, then
		/// commits the mode and relayouts; the other format handlers follow the same order.
		/// </summary>
		private void SelectFormat1(object sender, EventArgs e)
		{
			this.PushHistory();
			this.ApplyLayout(imageMode, 1);
			imageMode = 1;
			this.ApplyLayout(false, true, true);
		}

		/// <summary>
		/// Same sequence as SelectFormat1 for mode 2.
		/// </summary>
		private void SelectFormat2(object sender, EventArgs e)
		{
			this.PushHistory();
			this.ApplyLayout(imageMode, 2);
			imageMode = 2;
			this.ApplyLayout(false, true, true);
		}

		private void SelectFormat3(object sender, EventArgs e)
		{
			this.PushHistory();
			this.ApplyLayout(imageMode, 3);
			imageMode = 3;
			this.ApplyLayout(false, true, true);
		}

		/// <summary>
		/// Same sequence for mode 4; skipping the imageMode assignment would leave ApplyLayout
		/// drawing the previous format.
		/// </summary>
		private void SelectFormat4(object sender, EventArgs e)
		{
			this.PushHistory();
			this.ApplyLayout(imageMode, 4);
			imageMode = 4;
			this.ApplyLayout(false, true, true);
		}

		private void SelectFormat5(object sender, EventArgs e)
		{
			this.PushHistory();
			this.ApplyLayout(imageMode, 5);
			imageMode = 5;
			this.ApplyLayout(false, true, true);
		}

		private void SelectFormat6(object sender, EventArgs e)
		{
			this.PushHistory();
			this.ApplyLayout(imageMode, 6);
			imageMode = 6;
			this.ApplyLayout(false, true, true);
		}

		/// <summary>
		/// Same sequence for mode 7, the last fixed format.
		/// </summary>
		private void SelectFormat7(object sender, EventArgs e)
		{
			this.PushHistory();
			this.ApplyLayout(imageMode, 7);
			imageMode = 7;
			this.ApplyLayout(false, true, true);
		}

		/// <summary>
		/// Pre-fills the dialog with the stored free size and keeps the current mode. The
		/// two-argument ApplyLayout runs only when ShowFreeSizeDialog returns true, and that method
		/// pushes a second history entry on success.
		/// </summary>
		private void OnFreeSizeClick(object sender, EventArgs e)
		{
			this.PushHistory();
			freeSizeDialog.Breite = PassbildPro.Properties.Settings.Default.dFreieBewerbungBreite.ToString();
			freeSizeDialog.Hoehe = PassbildPro.Properties.Settings.Default.dFreieBewerbungHoehe.ToString();
			int num = imageMode;
			bool flag = this.ShowFreeSizeDialog();
			if (flag)
			{
				int num2 = num;
				this.ApplyLayout(num2, imageMode);
			}
		}

		/// <summary>
		/// Shows the free-size dialog and returns true only when both values pass validation and
		/// mode 8 has been applied. Cancelling, a rejected value or a handled exception returns
		/// false and leaves imageMode unchanged.
		/// </summary>
		public bool ShowFreeSizeDialog()
		{
			bool result;
			try
			{
				// The values from before the dialog are kept so that a real change can reset the
				// stored picture counts later.
				double num = freeWidth;
				double num2 = freeHeight;
				bool flag = freeSizeDialog.ShowDialog() == DialogResult.OK;
				if (flag)
				{
					bool flag2 = freeSizeDialog.Breite == StringDecoder.Decode("") || freeSizeDialog.Hoehe == StringDecoder.Decode("");
					if (flag2)
					{
						MessageBox.Show(StringDecoder.Decode(""), StringDecoder.Decode(""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
						result = false;
					}
					else
					{
						double num3 = MiscHelpers.ParseDouble(freeSizeDialog.Breite);
						double num4 = MiscHelpers.ParseDouble(freeSizeDialog.Hoehe);
						// Both sides must lie in 2 to 18 inclusive: 1.5 or 18.5 is rejected, 2 and
						// 18 are accepted.
						bool flag3 = num4 > 18.0 || num4 < 2.0 || num3 > 18.0 || num3 < 2.0;
						if (flag3)
						{
							MessageBox.Show(StringDecoder.Decode(""), StringDecoder.Decode(""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
							result = false;
						}
						else
						{
							this.PushHistory();
						    // A changed size replaces slots 1 through 7 of Layout8Slots with new
						    // entries; slot 0 is not touched.
						    bool flag4 = freeWidth != MiscHelpers.ParseDouble(freeSizeDialog.Breite) || freeHeight != MiscHelpers.ParseDouble(freeSizeDialog.Hoehe);
							if (flag4)
							{
								int num5 = 1;
								do
								{
									Layout8Slots[num5] = new SlotEntry();
									num5++;
								}
								while (num5 < 8);
							}
							freeWidth = MiscHelpers.ParseDouble(freeSizeDialog.Breite);
							freeHeight = MiscHelpers.ParseDouble(freeSizeDialog.Hoehe);
							try
							{
								// The new size is written to the settings object but Save is not
								// called here.
								PassbildPro.Properties.Settings.Default.dFreieBewerbungBreite = freeWidth;
								PassbildPro.Properties.Settings.Default.dFreieBewerbungHoehe = freeHeight;
							}
							catch
							{
							}
							bool flag5;
							// Any value for which the greater-than-zero test fails is rejected
							// here with a message, even though it passed the range check.
							if (freeWidth > 0.0 && freeHeight > 0.0)
							{
							    bool flag6;
								if (freeWidth != 0.0)
								{
								    flag6 = (freeHeight != 0.0);
								}
								else
								{
									flag6 = false;
								}
								flag5 = flag6;
							}
							else
							{
								flag5 = false;
							}
							bool flag7 = flag5;
							if (flag7)
							{
								// imageMode is set before the relayout so the free size branch of
								// the switch is used; the button text is then built from the
								// stored size.
								imageMode = 8;
								this.ApplyLayout(false, true, true);
								sizeButton.Text = StringDecoder.Decode("") + PassbildPro.Properties.Settings.Default.dFreieBewerbungBreite.ToString() + StringDecoder.Decode("#źȡ") + PassbildPro.Properties.Settings.Default.dFreieBewerbungHoehe.ToString() + StringDecoder.Decode("(");
								try
								{
									bool flag8 = num != freeWidth || num2 != freeHeight;
									bool flag10 = flag8;
									if (flag10)
									{
										// When the size differs from the one before the dialog,
										// the stored counts are replaced by ten entries of -1.
										PassbildPro.Properties.Settings.Default.AnzahlBilder8 = new ArrayList(new int[]
										{
											-1,
											-1,
											-1,
											-1,
											-1,
											-1,
											-1,
											-1,
											-1,
											-1
										});
									}
								}
								catch
								{
								}
								result = true;
							}
							else
							{
								MessageBox.Show(StringDecoder.Decode(""), StringDecoder.Decode(""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
								result = false;
							}
						}
					}
				}
				else
				{
					result = false;
				}
			}
			catch (Exception ex)
			{
				this.HandleError(ex);
				result = false;
			}
			return result;
		}
	}
}
