/*
 * Sets up the main form once at startup. It fills the menu item arrays, builds the per-user data
 * paths, moves a legacy data file into the user folder and loads three XML settings objects. It
 * then copies those values into Settings.Default, fills the zoom, angle and move combo boxes, and
 * restores dialog folders, DPI, frame color, correction factor and window geometry. Last, it sets
 * the license flag that controls whether the license menu item is shown. Most steps have their own
 * try block that swallows failures, so one bad value does not stop the rest. The order matters:
 * the XML files load before their values reach Settings.Default, and that copy happens before the
 * license check reads them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Modes;
using PassbildPro.Properties;
using PassportPhoto.Data;
using PassportPhoto.Models;

namespace ImageEditor
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Indexes its arrays directly, so CorrectionMenuItems needs at least 41 slots,
		/// ViewMenuItems at least 5 and Slots at least 8. With fewer slots it throws
		/// IndexOutOfRangeException before any settings are loaded.
		/// </summary>
		private void BindMenuItems()
		{
			// Keeping the correction items in an array lets the loop near the end compare each
			// item's Tag with the saved factor by index.
			CorrectionMenuItems[0] = CorrectionMenuItem1;
			CorrectionMenuItems[1] = CorrectionMenuItem2;
			CorrectionMenuItems[2] = CorrectionMenuItem3;
			CorrectionMenuItems[3] = CorrectionMenuItem4;
			CorrectionMenuItems[4] = CorrectionMenuItem5;
			CorrectionMenuItems[5] = CorrectionMenuItem6;
			CorrectionMenuItems[6] = CorrectionMenuItem7;
			CorrectionMenuItems[7] = CorrectionMenuItem8;
			CorrectionMenuItems[8] = CorrectionMenuItem9;
			CorrectionMenuItems[9] = CorrectionMenuItem10;
			CorrectionMenuItems[10] = CorrectionMenuItem11;
			CorrectionMenuItems[11] = CorrectionMenuItem12;
			CorrectionMenuItems[12] = CorrectionMenuItem13;
			CorrectionMenuItems[13] = CorrectionMenuItem14;
			CorrectionMenuItems[14] = CorrectionMenuItem15;
			CorrectionMenuItems[15] = CorrectionMenuItem16;
			CorrectionMenuItems[16] = CorrectionMenuItem17;
			CorrectionMenuItems[17] = CorrectionMenuItem18;
			CorrectionMenuItems[18] = CorrectionMenuItem19;
			CorrectionMenuItems[19] = CorrectionMenuItem20;
			CorrectionMenuItems[20] = CorrectionMenuItem21;
			CorrectionMenuItems[21] = CorrectionMenuItem22;
			CorrectionMenuItems[22] = CorrectionMenuItem23;
			CorrectionMenuItems[23] = CorrectionMenuItem24;
			CorrectionMenuItems[24] = CorrectionMenuItem25;
			CorrectionMenuItems[25] = CorrectionMenuItem26;
			CorrectionMenuItems[26] = CorrectionMenuItem27;
			CorrectionMenuItems[27] = CorrectionMenuItem28;
			CorrectionMenuItems[28] = CorrectionMenuItem29;
			CorrectionMenuItems[29] = CorrectionMenuItem30;
			CorrectionMenuItems[30] = CorrectionMenuItem31;
			CorrectionMenuItems[31] = CorrectionMenuItem32;
			CorrectionMenuItems[32] = CorrectionMenuItem33;
			CorrectionMenuItems[33] = CorrectionMenuItem34;
			CorrectionMenuItems[34] = CorrectionMenuItem35;
			CorrectionMenuItems[35] = CorrectionMenuItem36;
			CorrectionMenuItems[36] = CorrectionMenuItem37;
			CorrectionMenuItems[37] = CorrectionMenuItem38;
			CorrectionMenuItems[38] = CorrectionMenuItem39;
			CorrectionMenuItems[39] = CorrectionMenuItem40;
			CorrectionMenuItems[40] = CorrectionMenuItem41;
			ViewMenuItems[0] = ViewMenuItem1;
			ViewMenuItems[1] = ViewMenuItem2;
			ViewMenuItems[2] = ViewMenuItem3;
			ViewMenuItems[3] = ViewMenuItem4;
			ViewMenuItems[4] = ViewMenuItem5;
			// Default objects are created first so the LoadFromXml calls, which take them by ref,
			// have something to fill. They also give usable defaults when a file is missing.
			UserInfo = new TextSettings();
			ConfigValues = new FlagSettings();
			WindowBounds = new BleedSettings();
			// Every per-user file sits in one folder under the local application data directory.
			// Each path is that folder plus its own decoded suffix.
			string text = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + StringDecoder.DecodeString("U");
			UserDataPath = text + StringDecoder.DecodeString("=");
			ConfigPath = text + StringDecoder.DecodeString("=");
			BoundsPath = text + StringDecoder.DecodeString("=");
			TempPath = text + StringDecoder.DecodeString("9");
			LogPath = text + StringDecoder.DecodeString("=");
			// The folder must exist before a file is moved into it or loaded from it.
			if (!Directory.Exists(text))
			{
				Directory.CreateDirectory(text);
			}
			try
			{
				// Moves the data file from the program folder into the user folder only when the
				// user folder has none yet, so an existing user copy is never overwritten.
				string str = Application.StartupPath + StringDecoder.DecodeString("9");
				if (File.Exists(str) && !File.Exists(UserDataPath))
				{
					try
					{
						File.Move(str, UserDataPath);
					}
					catch
					{
						// If Move throws, copy-then-delete is tried instead. If that also throws,
						// the outer catch passes the error to HandleError and startup goes on.
						File.Copy(str, UserDataPath);
						File.Delete(str);
					}
				}
			}
			catch (Exception failure)
			{
				HandleError(failure);
			}
			// Each XML file is optional; when one is absent, the defaults created above stay.
			if (File.Exists(UserDataPath))
			{
				TextSettings.LoadFromXml(UserDataPath, ref UserInfo);
			}
			if (File.Exists(ConfigPath))
			{
				FlagSettings.LoadFromXml(ConfigPath, ref ConfigValues);
			}
			// Runs after the flag settings are loaded, so it works on the loaded values rather
			// than the fresh defaults.
			ApplyConfigValues();
			if (File.Exists(BoundsPath))
			{
				BleedSettings.LoadFromXml(BoundsPath, ref WindowBounds);
			}
			// Appends the version and edition to whatever title the form already has.
			Text = Text + StringDecoder.DecodeString("!") + Version + StringDecoder.DecodeString("!") + PassbildPro.Program.Edition;
			StatusHost.VersionLabel.Text = Version + StringDecoder.DecodeString("\"ĩ") + BuildDate.ToShortDateString() + StringDecoder.DecodeString("(");
			StartupFolder = Application.StartupPath;
			Application.LocalUserAppDataPath.ToString();
			try
			{
				// When the settings store reports an upgrade, Upgrade migrates stored values and
				// the flag is cleared so this branch runs once. Older user settings are then
				// imported and everything is saved. Failures are only logged.
				if (Settings.Default.UpdateRequired)
				{
					Settings.Default.Upgrade();
					Settings.Default.UpdateRequired = false;
					ImportOldUserSettings();
					SaveSettings();
				}
			}
			catch (Exception ex)
			{
				PassbildPro.Program.LogException(ex);
			}
			try
			{
				// Copies the name and key values from the user XML into Settings.Default, because
				// the license check further down reads these three settings. The empty catch means
				// an exception, such as a null Header, silently skips the remaining copies.
				if (UserInfo.Header.Primary != StringDecoder.DecodeString(""))
				{
					Settings.Default.UserVorname = UserInfo.Header.Primary;
				}
				if (UserInfo.Footer.Primary != StringDecoder.DecodeString(""))
				{
					Settings.Default.UserNachname = UserInfo.Footer.Primary;
				}
				if (UserInfo.Signature.Primary != StringDecoder.DecodeString(""))
				{
					Settings.Default.Key = UserInfo.Signature.Primary;
				}
			}
			catch
			{
			}
			// Each of the seven slot panels gets two buttons added to its controls.
			FirstSlotPanel.Controls.Add(FirstSlotButton);
			SecondSlotPanel.Controls.Add(SecondSlotButton);
			ThirdSlotPanel.Controls.Add(ThirdSlotButton);
			FourthSlotPanel.Controls.Add(FourthSlotButton);
			FifthSlotPanel.Controls.Add(FifthSlotButton);
			SixthSlotPanel.Controls.Add(SixthSlotButton);
			SeventhSlotPanel.Controls.Add(SeventhSlotButton);
			FirstSlotPanel.Controls.Add(FirstSlotSecondButton);
			SecondSlotPanel.Controls.Add(SecondSlotSecondButton);
			ThirdSlotPanel.Controls.Add(ThirdSlotSecondButton);
			FourthSlotPanel.Controls.Add(FourthSlotSecondButton);
			FifthSlotPanel.Controls.Add(FifthSlotSecondButton);
			SixthSlotPanel.Controls.Add(SixthSlotSecondButton);
			SeventhSlotPanel.Controls.Add(SeventhSlotSecondButton);
			// Slot 0 is bound to the main preview and slots 1 to 7 to the seven panels, so slot
			// index and panel number line up.
			Slots[0].Picture = PhotoPreview;
			Slots[1].Picture = FirstSlotPanel;
			Slots[2].Picture = SecondSlotPanel;
			Slots[3].Picture = ThirdSlotPanel;
			Slots[4].Picture = FourthSlotPanel;
			Slots[5].Picture = FifthSlotPanel;
			Slots[6].Picture = SixthSlotPanel;
			Slots[7].Picture = SeventhSlotPanel;
			openDialog.Filter = StringDecoder.DecodeString("");
			openDialog.Title = StringDecoder.DecodeString("");
			openDialog.FileName = StringDecoder.DecodeString("");
			ImportDialog.Filter = StringDecoder.DecodeString("");
			ImportDialog.Title = StringDecoder.DecodeString("");
			ImportDialog.FileName = StringDecoder.DecodeString("");
			try
			{
				// When the stored load path matches the decoded comparison value, the desktop
				// folder is used. Both the open and import dialogs then start in that path.
				if (Settings.Default.LadePfad == StringDecoder.DecodeString(""))
				{
					Settings.Default.LadePfad = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
				}
			}
			catch
			{
			}
			openDialog.InitialDirectory = Settings.Default.LadePfad;
			ImportDialog.InitialDirectory = Settings.Default.LadePfad;
			ImageMode = Settings.Default.BildModus;
			PortraitFormat = Settings.Default.HochFormat;
			FreeWidth = Settings.Default.dFreieBewerbungBreite;
			FreeHeight = Settings.Default.dFreieBewerbungHoehe;
			MaskIndex = Settings.Default.Maske;
			// Called after MaskIndex is restored, so it acts on the saved mask rather than the
			// initial one.
			ApplyMaskSelection();
			ClearPresetChecksB();
			// Zoom offers ten numbered entries plus four fixed ones. Setting SelectedItem from
			// Settings.Default.Zoom only matches an entry when the stored value equals one of
			// these strings exactly.
			for (int num = 1; num <= 10; num++)
			{
				ZoomComboBox.Items.Add(num + StringDecoder.DecodeString("y"));
			}
			ZoomComboBox.Items.Add(StringDecoder.DecodeString("1Ĳɹ"));
			ZoomComboBox.Items.Add(StringDecoder.DecodeString("0Ĳɹ"));
			ZoomComboBox.Items.Add(StringDecoder.DecodeString("7Ĳɹ"));
			ZoomComboBox.Items.Add(StringDecoder.DecodeString("6Ĳɹ"));
			ZoomComboBox.SelectedItem = Settings.Default.Zoom;
			ApplyZoomSelection();
			// Angle offers nine numbered entries followed by thirteen fixed ones. The stored
			// Winkel value is matched against these strings in the same way as zoom.
			for (int i = 1; i <= 9; i++)
			{
				AngleComboBox.Items.Add(StringDecoder.DecodeString("2į") + i);
			}
			AngleComboBox.Items.Add(StringDecoder.DecodeString("2Ĭȱ"));
			AngleComboBox.Items.Add(StringDecoder.DecodeString("2ĬȲ"));
			AngleComboBox.Items.Add(StringDecoder.DecodeString("2Ĭȴ"));
			AngleComboBox.Items.Add(StringDecoder.DecodeString("2Ĭȶ"));
			AngleComboBox.Items.Add(StringDecoder.DecodeString("1Ĭȱ"));
			AngleComboBox.Items.Add(StringDecoder.DecodeString("1Ĭȴ"));
			AngleComboBox.Items.Add(StringDecoder.DecodeString("0Ĭȱ"));
			AngleComboBox.Items.Add(StringDecoder.DecodeString("0Ĭȴ"));
			AngleComboBox.Items.Add(StringDecoder.DecodeString("7Ĭȱ"));
			AngleComboBox.Items.Add(StringDecoder.DecodeString("7Ĭȴ"));
			AngleComboBox.Items.Add(StringDecoder.DecodeString("6Ĭȱ"));
			AngleComboBox.Items.Add(StringDecoder.DecodeString("0ĶȬ̱"));
			AngleComboBox.Items.Add(StringDecoder.DecodeString("=ĳȬ̱"));
			AngleComboBox.SelectedItem = Settings.Default.Winkel;
			ApplyAngleSelection();
			ClearPresetChecksD();
			// Move offers ten numbered entries plus two fixed ones, before the stored Move value
			// is selected.
			for (int j = 1; j <= 10; j++)
			{
				MoveComboBox.Items.Add(j + StringDecoder.DecodeString("RŹ"));
			}
			MoveComboBox.Items.Add(StringDecoder.DecodeString(""));
			MoveComboBox.Items.Add(StringDecoder.DecodeString(""));
			MoveComboBox.SelectedItem = Settings.Default.Move;
			ApplyMoveSelection();
			SharpenMenuItem.Checked = Settings.Default.bSharpen;
			saveDialog.Filter = StringDecoder.DecodeString("");
			// Restores which save filter was used last. It relies on the filter string set on the
			// line before.
			saveDialog.FilterIndex = Settings.Default.iFilterIndex;
			try
			{
				// The save folder defaults to the open dialog's start folder. That folder was set
				// from LadePfad above, so this must come after it.
				if (Settings.Default.SpeicherPfad == StringDecoder.DecodeString(""))
				{
					Settings.Default.SpeicherPfad = openDialog.InitialDirectory;
				}
			}
			catch
			{
			}
			saveDialog.InitialDirectory = Settings.Default.SpeicherPfad;
			Encoder quality = Encoder.Quality;
			// Sets JPEG quality to 100, the top of the encoder's 0 to 100 range. Param must
			// already have at least one slot.
			JpegQualityParams.Param[0] = new EncoderParameter(quality, 100L);
			// The same key handler goes on the form and on each direct child. The loop does not
			// reach controls nested inside panels, and PreviewSurface gets its own subscription.
			PreviewKeyDown += HandlePreviewKeyDown;
			foreach (Control control in Controls)
			{
				control.PreviewKeyDown += HandlePreviewKeyDown;
			}
			PreviewSurface.PreviewKeyDown += HandlePreviewKeyDown;
			try
			{
				// Derives the license flag from the name and key copied into Settings.Default
				// above. If VerifyToken throws, IsLicensed keeps whatever value it already had.
				if (!LicenseValidator.VerifyToken(Settings.Default.UserVorname, Settings.Default.UserNachname, Settings.Default.Key))
				{
					License.IsLicensed = false;
				}
				else
				{
					License.IsLicensed = true;
				}
			}
			catch
			{
			}
			// With the best-resolution setting on, no DPI item is checked; otherwise the stored
			// DPI is selected.
			if (Settings.Default.bBesteAufloesung)
			{
				ClearDpiChecks();
			}
			else
			{
				SelectDpi(Settings.Default.DPI);
			}
			photoBox.AllowDrop = true;
			char[] separator = new char[]
			{
				':'
			};
			// The frame color is stored as colon-separated red, green and blue, with alpha always
			// 255. For example, "255:128:0" gives opaque orange. A missing part, a non-number or a
			// channel above 255 throws inside the try, so white is kept.
			string[] colorParts = Settings.Default.clRahmenFarbe.Split(separator);
			Color backColor = Color.White;
			try
			{
				backColor = Color.FromArgb(255, Convert.ToInt32(colorParts[0]), Convert.ToInt32(colorParts[1]), Convert.ToInt32(colorParts[2]));
			}
			catch
			{
			}
			FramePanel.BackColor = backColor;
			FrameCheckBox.Checked = Settings.Default.bRahmenZeichnen;
			// Ausgabeart 0 picks single mode and any other value picks grid mode. The handlers are
			// called directly with null sender and event args.
			if (Settings.Default.Ausgabeart == 0)
			{
				SwitchToSingleMode(null, null);
			}
			else
			{
				SwitchToGridMode(null, null);
			}
			SizeButton.Text = StringDecoder.DecodeString("") + Settings.Default.dFreieBewerbungBreite + StringDecoder.DecodeString("#źȡ") + Settings.Default.dFreieBewerbungHoehe + StringDecoder.DecodeString("(");
			// Each correction item's Tag is parsed and compared exactly with the stored factor. A
			// match is checked and its factor is copied to both PrintCorrectionFactor and License.
			// For example, if item 5's Tag parses to the stored value, item 5 is checked and all
			// others are cleared. The starting value of -666.0 keeps a first item whose Tag fails
			// to parse from matching.
			double factor = -666.0;
			for (int k = 0; k < CorrectionMenuItems.Length; k++)
			{
				try
				{
					factor = MiscHelpers.ParseDouble(CorrectionMenuItems[k].Tag);
				}
				catch
				{
				}
				if (factor == Settings.Default.dDruckKorrekturFaktor)
				{
					CorrectionMenuItems[k].Checked = true;
					PrintCorrectionFactor = factor;
					License.PrintCorrectionFactor = PrintCorrectionFactor;
				}
				else
				{
					CorrectionMenuItems[k].Checked = false;
				}
			}
			// Resets ScaleFactor and creates the two pens and the two sizes of the same font that
			// later drawing code uses.
			ScaleFactor = 0.0;
			ThinPen = new Pen(Brushes.Black, 1f);
			ThickPen = new Pen(Brushes.Black, 2f);
			LargeFont = new Font(StringDecoder.DecodeString("DŶɪͣѭ"), 7.25f);
			SmallFont = new Font(StringDecoder.DecodeString("DŶɪͣѭ"), 6.25f);
			try
			{
				// Each of the eleven lists, AnzahlBilder0 through AnzahlBilder10, is replaced with
				// ten entries of -1 when it is null or has fewer than ten entries, so indices 0 to
				// 9 always exist. A list that already has ten or more entries is kept. The null
				// check must come first, since reading Count on null would throw.
				if (Settings.Default.AnzahlBilder0 == null)
				{
					Settings.Default.AnzahlBilder0 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder0.Count < 10)
				{
					Settings.Default.AnzahlBilder0 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder1 == null)
				{
					Settings.Default.AnzahlBilder1 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder1.Count < 10)
				{
					Settings.Default.AnzahlBilder1 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder2 == null)
				{
					Settings.Default.AnzahlBilder2 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder2.Count < 10)
				{
					Settings.Default.AnzahlBilder2 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder3 == null)
				{
					Settings.Default.AnzahlBilder3 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder3.Count < 10)
				{
					Settings.Default.AnzahlBilder3 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder4 == null)
				{
					Settings.Default.AnzahlBilder4 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder4.Count < 10)
				{
					Settings.Default.AnzahlBilder4 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder5 == null)
				{
					Settings.Default.AnzahlBilder5 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder5.Count < 10)
				{
					Settings.Default.AnzahlBilder5 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder6 == null)
				{
					Settings.Default.AnzahlBilder6 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder6.Count < 10)
				{
					Settings.Default.AnzahlBilder6 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder7 == null)
				{
					Settings.Default.AnzahlBilder7 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder7.Count < 10)
				{
					Settings.Default.AnzahlBilder7 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder8 == null)
				{
					Settings.Default.AnzahlBilder8 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder8.Count < 10)
				{
					Settings.Default.AnzahlBilder8 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder9 == null)
				{
					Settings.Default.AnzahlBilder9 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder9.Count < 10)
				{
					Settings.Default.AnzahlBilder9 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder10 == null)
				{
					Settings.Default.AnzahlBilder10 = new ArrayList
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
					};
				}
				if (Settings.Default.AnzahlBilder10.Count < 10)
				{
					Settings.Default.AnzahlBilder10 = new ArrayList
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
					};
				}
				// Saves the filled lists. An exception anywhere earlier in this block skips the
				// save and leaves the lists unchanged on disk.
				Settings.Default.Save();
			}
			catch
			{
			}
			try
			{
				// In WindowBounds, LeftMargin and TopMargin are read as the window width and
				// height, and RightMargin and BottomMargin as its x and y position. The size is
				// applied only when both width and height are positive.
				if (WindowBounds.LeftMargin.Value > 0 && WindowBounds.TopMargin.Value > 0)
				{
					Size = new Size(WindowBounds.LeftMargin.Value, WindowBounds.TopMargin.Value);
				}
				Rectangle bounds = new Rectangle(WindowBounds.RightMargin.Value, WindowBounds.BottomMargin.Value, Size.Width, Size.Height);
				// The saved position is used only when IsVisibleOnAnyScreen accepts a rectangle
				// built from it and the current size. Otherwise the form keeps its default
				// location.
				if (IsVisibleOnAnyScreen(bounds))
				{
					Location = new Point(WindowBounds.RightMargin.Value, WindowBounds.BottomMargin.Value);
				}
			}
			catch
			{
			}
			// WindowState 0 restores a normal window and 1 a maximized one; any other value leaves
			// the form's current state.
			if (Settings.Default.WindowState == 0)
			{
				WindowState = FormWindowState.Normal;
			}
			if (Settings.Default.WindowState == 1)
			{
				WindowState = FormWindowState.Maximized;
			}
			SingleFrameBorderMenuItem.Checked = Settings.Default.bRandEinzelbild;
			SecurityQuestionsMenuItem.Checked = Settings.Default.bShowSecurityQuestions;
			HidePreviewMenuItem.Checked = Settings.Default.bDruckvorschauausblenden;
			ColorManagementMenuItem.Checked = Settings.Default.bUseEmbeddedColorManagement;
			// Shown only when the check above set IsLicensed to true.
			LicenseMenuItem.Visible = License.IsLicensed;
		}
	}
}
