/*
 * Loads a photo from disk on a worker thread and prepares it for editing, and also handles
 * frame-size entry, portrait toggling, thumbnail slots and button hover images. OpenImageAsync
 * starts LoadImageThread, which calls LoadImage; LoadImage marshals each UI step back with Invoke,
 * and the isLoading flag blocks a second load while one runs. DisplayPhoto applies the EXIF
 * orientation, caps the photo at sizeLimit, then ComputeCanvasLayout derives bitmapSize and
 * offsets from sourceImage before the zoom bar and photo position are set. Thumbnail slots swap
 * the current photo and its ImageState with a stored one.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Microsoft.Win32;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Threading;
using Properties = PassbildPro.Properties;

namespace ImageEditor
{
public partial class MainForm : Form
{
/// <summary>
/// Shows the size dialog and returns true only when both values are non-empty, parse, and lie from
/// 2 to 18 inclusive; any exception goes to HandleError and yields false. The previous FreeWidth
/// and FreeHeight are kept so a real change can be detected after they are overwritten.
/// </summary>
public bool TryApplyFrameSize()
{try
{double oldWidth=this.FreeWidth;
double oldHeight=this.FreeHeight;
if (this.exportHelper.ShowDialog()!=DialogResult.OK)
{return false;}
if (this.exportHelper.Breite==StringDecoder.DecodeString("")||this.exportHelper.Hoehe==StringDecoder.DecodeString(""))
{MessageBox.Show(StringDecoder.DecodeString(""),StringDecoder.DecodeString(""),MessageBoxButtons.OK,MessageBoxIcon.Hand);return false;}
double width=MiscHelpers.ParseDouble(this.exportHelper.Breite);
double height=MiscHelpers.ParseDouble(this.exportHelper.Hoehe);
// Each bound is checked separately, so 2 by 18 passes but 1.9 by 10 fails.
if (height>18.0||height<2.0||width>18.0||width<2.0)
{MessageBox.Show(StringDecoder.DecodeString(""),StringDecoder.DecodeString(""),MessageBoxButtons.OK,MessageBoxIcon.Hand);return false;}
// SaveState runs before any layout field changes, so the recorded state is the one before the new
// size.
this.SaveState();
// A changed size clears Layout9 entries 1 to 7; entry 0 is never replaced here.
if (this.FreeWidth!=MiscHelpers.ParseDouble(this.exportHelper.Breite)||this.FreeHeight!=MiscHelpers.ParseDouble(this.exportHelper.Hoehe))
{for (int i=1;i<8;i++)
{this.Layout9[i]=new LayoutSlot();}
}
this.FreeWidth=MiscHelpers.ParseDouble(this.exportHelper.Breite);
this.FreeHeight=MiscHelpers.ParseDouble(this.exportHelper.Hoehe);
try
{Properties.Settings.Default.dFreieBewerbungBreite=this.FreeWidth;
Properties.Settings.Default.dFreieBewerbungHoehe=this.FreeHeight;
}
catch
{}
// The range check above already guarantees positive values, so the message after this block is
// reached only if that check changes.
if (this.FreeWidth>0.0 && this.FreeHeight>0.0)
{this.ImageMode=8;
this.ArrangeLayout();
this.SizeButton.Text=StringDecoder.DecodeString("")+Properties.Settings.Default.dFreieBewerbungBreite.ToString()+StringDecoder.DecodeString("")+Properties.Settings.Default.dFreieBewerbungHoehe.ToString()+StringDecoder.DecodeString("");
try
{if (oldWidth!=this.FreeWidth||oldHeight!=this.FreeHeight)
{Properties.Settings.Default.AnzahlBilder8=new ArrayList(new int[] {-1,-1,-1,-1,-1,-1,-1,-1,-1,-1});}
}
catch
{}
return true;
}
MessageBox.Show(StringDecoder.DecodeString(""),StringDecoder.DecodeString(""),MessageBoxButtons.OK,MessageBoxIcon.Hand);
}
catch(Exception ex) {this.HandleError(ex);}
return false;
}
/// <summary>
/// Does nothing in ImageMode 0 or when already landscape; otherwise saves state first, then
/// rearranges. The OnClick variant below has the same body.
/// </summary>
private void ClearPortraitFormat(object sender,EventArgs e)
{if (this.ImageMode==0||!this.PortraitFormat)
{return;}
this.SaveState();
this.PortraitFormat=false;
this.ArrangeLayout();
}
private void ClearPortraitFormatOnClick(object sender,EventArgs e)
{if (this.ImageMode==0||!this.PortraitFormat)
{return;}
this.SaveState();
this.PortraitFormat=false;
this.ArrangeLayout();
}
/// <summary>
/// Skips the call when already portrait, so repeated clicks add no extra SaveState entries.
/// </summary>
private void SetPortraitFormat(object sender,EventArgs e)
{if (this.PortraitFormat)
{return;}
this.SaveState();
this.PortraitFormat=true;
this.ArrangeLayout();
}
private void SetPortraitFormatOnClick(object sender,EventArgs e)
{if (this.PortraitFormat)
{return;}
this.SaveState();
this.PortraitFormat=true;
this.ArrangeLayout();
}
/// <summary>
/// Highlight sets LightGreen with a border; the mouse handlers below only switch between LimeGreen
/// and LightGreen, and the Reset methods restore white without a border.
/// </summary>
private void HighlightRightPanel(object sender,EventArgs e)
{this.rightPanel.BackColor=Color.LightGreen;
this.rightPanel.BorderStyle=BorderStyle.FixedSingle;
}
private void ResetRightPanel(object sender,EventArgs e)
{this.rightPanel.BackColor=Color.White;
this.rightPanel.BorderStyle=BorderStyle.None;
}
private void HighlightLeftPanel(object sender,EventArgs e)
{this.leftPanel.BackColor=Color.LightGreen;
this.leftPanel.BorderStyle=BorderStyle.FixedSingle;
}
private void ResetLeftPanel(object sender,EventArgs e)
{this.leftPanel.BackColor=Color.White;
this.leftPanel.BorderStyle=BorderStyle.None;
}
private void OnLeftPanelMouseEnter(object sender,MouseEventArgs e)
{this.leftPanel.BackColor=Color.LimeGreen;
}
private void OnLeftPanelMouseLeave(object sender,MouseEventArgs e)
{this.leftPanel.BackColor=Color.LightGreen;
}
private void OnRightPanelMouseEnter(object sender,MouseEventArgs e)
{this.rightPanel.BackColor=Color.LimeGreen;
}
private void OnRightPanelMouseLeave(object sender,MouseEventArgs e)
{this.rightPanel.BackColor=Color.LightGreen;
}
/// <summary>
/// A minimized window writes no WindowState, so the value from the last normal or maximized session
/// remains.
/// </summary>
private void SaveSettingsOnClose(object sender,FormClosedEventArgs e)
{try
{Properties.Settings.Default.BildModus=this.ImageMode;
Properties.Settings.Default.HochFormat=this.PortraitFormat;
if (base.WindowState==FormWindowState.Normal)
{Properties.Settings.Default.WindowState=0;}
if (base.WindowState==FormWindowState.Maximized)
{Properties.Settings.Default.WindowState=1;}
}
catch
{}
// Runs outside the try, so settings are saved even if an assignment above throws.
this.SaveSettings();
}
private void OnOpenClick(object sender,EventArgs e)
{this.focusAnchor.Focus();
this.OpenImageAsync();
}
/// <summary>
/// Returns at once while a load is running.
/// </summary>
private void OpenImageAsync()
{if (this.isLoading)
{return;}
// Reset so the previous photo's orientation is not applied to the next one.
this.exifOrientation=-1;
try
{try
{this.openDialog.InitialDirectory=Properties.Settings.Default.LadePfad;
}
catch
{}
this.openDialog.FileName=StringDecoder.DecodeString("");
if (this.openDialog.ShowDialog()==DialogResult.OK)
{this.Focus();
this.Refresh();
// The load runs off the UI thread; LoadRequest carries the path and true, marking it as a newly
// opened file.
new Thread(new ParameterizedThreadStart(this.LoadImageThread)).Start(new LoadRequest(this.openDialog.FileName,true));
}
else
{this.focusAnchor.Focus();
}
}
catch(Exception)
{this.Cursor=Cursors.Default;
// On any failure the cursor is restored and an image already shown is cleared.
MessageBox.Show(StringDecoder.DecodeString(""),StringDecoder.DecodeString(""),MessageBoxButtons.OK,MessageBoxIcon.Hand);
this.focusAnchor.Focus();
if (this.photoBox.Image!=null)
{this.photoBox.Image=null;}
}
}
private void LoadImageThread(object p)
{
    LoadRequest request = (LoadRequest)p;
    LoadImage(request.FilePath, request.IsNewFile);
}
/// <summary>
/// Runs on the worker thread; every UI step goes through Invoke, which blocks until the UI thread
/// has run it. Order: loading state, decode, metadata, ResizeToFit, Display, then
/// PrepareImageDisplay and ApplyResizedImage, NotifyLoaded for new files only, HideLoadingState,
/// FinishLoading.
/// </summary>
private void LoadImage(string filePath,bool isNewFile)
{
bool success;
MethodInvoker startInvoker=null,errorInvoker=null,prepareInvoker=null,notifyInvoker=null,hideInvoker=null,finishInvoker=null;
LoadContext context=new LoadContext();
context.FilePath=filePath;
context.Owner=this;
this.isLoading=true;
try
{MethodInvoker displayInvoker=null;
InvokeContext invokeContext=new InvokeContext();
invokeContext.Context=context;
if (startInvoker==null)
{startInvoker=new MethodInvoker(this.ShowLoadingState);}
this.Invoke(startInvoker);
this.isReady=false;
this.OpenedFilePath=context.FilePath;
success=true;
// A 1 by 1 placeholder keeps Image non-null if decoding throws.
invokeContext.Image=new Bitmap(1,1);
try
{if (Properties.Settings.Default.bUseEmbeddedColorManagement)
{try
{invokeContext.Image=(Bitmap)Image.FromFile(context.FilePath,true);
}
catch
{invokeContext.Image=(Bitmap)Image.FromFile(context.FilePath);}
}
else
{invokeContext.Image=(Bitmap)Image.FromFile(context.FilePath);
}
// Metadata is read from the full decoded image before ResizeToFit can replace it.
this.LoadMetadata(invokeContext.Image);
invokeContext.Image=this.ResizeToFit(invokeContext.Image,this.sizeLimit);
if (displayInvoker==null)
{displayInvoker=new MethodInvoker(invokeContext.Display);}
this.Invoke(displayInvoker);
}
catch
{if (errorInvoker==null)
{errorInvoker=new MethodInvoker(this.ShowLoadError);}
// A decode failure is shown on the UI thread and later steps skip the display path, but the
// loading state is still hidden and FinishLoading still runs.
this.Invoke(errorInvoker);
success=false;
}
if (success)
{if (prepareInvoker==null)
{prepareInvoker=new MethodInvoker(this.PrepareImageDisplay);}
this.Invoke(prepareInvoker);
if (this.ApplyResizedImage(invokeContext.Image,context.FilePath,isNewFile))
{success=true;}
}
if (invokeContext.Image!=null)
{invokeContext.Image.Dispose();}
if (isNewFile && success)
{try
{if (notifyInvoker==null)
{notifyInvoker=new MethodInvoker(context.NotifyLoaded);}
this.Invoke(notifyInvoker);
}
catch
{}
}
if (hideInvoker==null)
{hideInvoker=new MethodInvoker(this.HideLoadingState);}
this.Invoke(hideInvoker);
if (this.autoFit)
{this.autoFit=false;}
if (finishInvoker==null)
{finishInvoker=new MethodInvoker(this.FinishLoading);}
this.Invoke(finishInvoker);
}
catch(Exception ex)
{this.Invoke(new MethodInvoker(new ErrorContext{Context=context,Error=ex}.Report));
}
this.isLoading=false;
}
/// <summary>
/// Ignores the passed image: it reloads the file scaled to sizeLimit through ImageHelpers and
/// applies it on the UI thread. It returns true on every path that does not throw.
/// </summary>
private bool ApplyResizedImage(Bitmap image,string filePath,bool isNewFile)
{ResizeContext resizeContext=new ResizeContext();
resizeContext.Image=image;
resizeContext.Owner=this;
resizeContext.Image=ImageHelpers.LoadScaledBitmap(filePath,this.sizeLimit);
this.Invoke(new MethodInvoker(resizeContext.Apply));
return true;
}
/// <summary>
/// Keeps the aspect ratio: an 800 by 600 image at width 200 gives onePercent 8, percent 25 and
/// height 150. Failures are swallowed.
/// </summary>
private void SaveThumbnail(Bitmap image,string path,int width)
{try
{double onePercent=image.Width/100f;
double percent=width/onePercent;
int height=(int)Math.Round(image.Height/100f*percent);
Bitmap bitmap=(Bitmap)image.GetThumbnailImage(width,height,null,IntPtr.Zero);
if (bitmap!=null)
{bitmap.Save(path);}
bitmap.Dispose();
}
catch
{}
}
/// <summary>
/// For 171 the high nibble is 10 and the low nibble is 11.
/// </summary>
private int GetHighNibble(byte value)
{
return value>>4;
}
private int GetLowNibble(byte value)
{
return value&15;
}
/// <summary>
/// Shrinks so the longer side equals limit and keeps the printed height by raising the DPI to
/// match. Example: 4000 by 3000 at 300 dpi with limit 1000 gives 1000 by 750; heightCm is 25.4, so
/// the new resolution is 750 × 2.54 / 25.4 = 75 dpi.
/// </summary>
private Bitmap ResizeToFit(Bitmap image,int limit)
{
try
{double heightCm=image.Height/(double)image.VerticalResolution*2.54;
if (image.Width>limit || image.Height>limit)
{int newWidth=0;
int newHeight=0;
if (image.Width>image.Height)
{newWidth=(int)((double)image.Width/100.0*((double)limit*100.0/(double)image.Width));
newHeight=(int)((double)newWidth*((double)image.Height/(double)image.Width));
}
else
{newHeight=(int)((double)image.Height/100.0*((double)limit*100.0/(double)image.Height));
newWidth=(int)((double)newHeight*((double)image.Width/(double)image.Height));
}
Bitmap bitmap=new Bitmap(newWidth,newHeight);
Graphics graphics=Graphics.FromImage(bitmap);
graphics.CompositingQuality=CompositingQuality.HighQuality;
graphics.InterpolationMode=InterpolationMode.HighQualityBicubic;
graphics.SmoothingMode=SmoothingMode.HighQuality;
graphics.DrawImage(image,new Rectangle(0,0,newWidth,newHeight),new Rectangle(0,0,image.Width,image.Height),GraphicsUnit.Pixel);
image=bitmap;
graphics.Dispose();
float resolution=(float)((double)image.Height*2.54/heightCm);
image.SetResolution(resolution,resolution);
}
}
catch(Exception ex)
{this.HandleError(ex);
}
return image;
}
/// <summary>
/// Callers should not reuse the passed bitmap, since it may be disposed during rotation and is
/// disposed at the end.
/// </summary>
private void DisplayPhoto(System.Drawing.Bitmap photo)
{try
{try
{PropertyItem[] items=this.exifItems;
for (int i=0;i<items.Length;i++)
{PropertyItem propertyItem=items[i];
// Tag 274 is the EXIF Orientation tag; only the first byte of its value is read.
if (propertyItem.Id==274)
{this.exifOrientation=(int)propertyItem.Value[0];
photo=this.ApplyExifRotation(photo);
}
}
}
catch
{}
this.SaveState();
this.photoBox.Visible=false;
this.photoBox.Location=new Point(0,0);
// Same longest-side scaling as ResizeToFit, without the resolution adjustment.
if (photo.Width>this.sizeLimit || photo.Height>this.sizeLimit)
{int newWidth=0;
int newHeight=0;
if (photo.Width>photo.Height)
{newWidth=(int)((double)photo.Width/100.0*((double)this.sizeLimit*100.0/(double)photo.Width));
newHeight=(int)((double)newWidth*((double)photo.Height/(double)photo.Width));
}
else
{newHeight=(int)((double)photo.Height/100.0*((double)this.sizeLimit*100.0/(double)photo.Height));
newWidth=(int)((double)newHeight*((double)photo.Width/(double)photo.Height));
}
using (Bitmap theImage=new Bitmap(photo,newWidth,newHeight))
{photo=(Bitmap)theImage.Clone();
}
}
else
{using (Bitmap theImage2=new Bitmap(photo))
{photo=(Bitmap)theImage2.Clone();
}
}
// sourceImage must be set before ComputeCanvasLayout, which reads its size.
this.sourceImage=(Bitmap)photo.Clone();
this.ComputeCanvasLayout();
this.photoBox.Image=(Bitmap)photo.Clone();
photo.Dispose();
// The photo box is a square bitmapSize wide, large enough for the image at any rotation.
this.photoBox.Width=this.bitmapSize;
this.photoBox.Height=this.bitmapSize;
this.imageCanvas.Width=this.focusAnchor.Width;
this.imageCanvas.Height=this.focusAnchor.Height;
this.ResetPhotoView();
try
{if (this.openDialog.FileName!=null)
{Properties.Settings.Default.LadePfad=Path.GetDirectoryName(this.openDialog.FileName);}
}
catch
{}
this.SaveSettings();
this.rotationAngle=0f;
this.isModified=false;
try
{this.rotationAngle=0f;
this.RenderRotated(true,false);
}
catch(Exception)
{this.photoBox.Visible=true;
this.waitLabel.Visible=false;
this.Cursor=Cursors.Default;
MessageBox.Show(StringDecoder.DecodeString(""),StringDecoder.DecodeString(""),MessageBoxButtons.OK,MessageBoxIcon.Hand);
this.focusAnchor.Focus();
// If the first render fails, the user is told and the method returns before the zoom controls are
// laid out.
this.photoBox.Visible=false;return;}
this.canvasPanel2.Height=this.focusAnchor.Height;
this.okButton.Location=new Point(this.okButton.Location.X,this.canvasPanel2.Height-this.okButton.Height);
this.zoomTrackBar.Height=this.canvasPanel2.Height-this.zoomTrackBar.Location.Y-this.okButton.Height/2;
this.zoomTrackBar.Maximum=this.zoomMaximum;
this.zoomTrackBar.Minimum=this.zoomMinimum;
int value;
// The zoom value scales the anchor's size along the source's longer side by the bitmap-to-source
// ratio. Example: a 300 by 400 source, bitmapSize 520 and anchor height 400 give extraPercent 30
// and value 520.
if (this.sourceImage.Height>this.sourceImage.Width)
{double extraPercent=(double)((float)this.bitmapSize-(float)this.sourceImage.Height)/(double)((float)this.sourceImage.Height/100f);
value=(int)Math.Round((double)this.focusAnchor.Height+(double)((float)this.focusAnchor.Height/100f)*extraPercent);
}
else
{double extraPercent=(float)(this.bitmapSize-this.sourceImage.Width)/((float)this.sourceImage.Width/100f);
value=(int)Math.Round((double)this.focusAnchor.Width+(double)((float)this.focusAnchor.Width/100f)*extraPercent);
}
try
{this.zoomTrackBar.Value=this.zoomTrackBar.Maximum;
if (value>=this.zoomTrackBar.Minimum && value<=this.zoomTrackBar.Maximum)
{if (this.zoomTrackBar.Value==value)
{this.zoomTrackBar.Value=value+1;}
else
{this.zoomTrackBar.Value=value+1;}
}
}
catch
{}
// Centers the square photo box over the anchor with negative offsets. A 520 box over a 400 anchor
// gives -61.5 and -60.5, which Math.Round's default round-to-even turns into -62 and -60.
this.photoBox.Location=new Point((int)Math.Round((double)((float)this.photoBox.Width-(float)this.focusAnchor.Width)/2.0*-1.0-1.5),(int)Math.Round((double)((float)this.photoBox.Height-(float)this.focusAnchor.Height)/2.0*-1.0-0.5));
this.isDragging=false;
this.focusAnchor.Focus();
}
catch(Exception ex)
{this.HandleError(ex);
}
}
/// <summary>
/// Only orientations 6 and 8 change the image, rotating 90 and 270 degrees clockwise; every other
/// value returns the photo unchanged. The passed bitmap is rotated in place, cloned, then disposed.
/// </summary>
private Bitmap ApplyExifRotation(Bitmap photo)
{
Image image;
try
{if (this.exifOrientation>0)
{
switch (this.exifOrientation)
{
case 1:
break;
case 2:
break;
case 3:
break;
case 4:
break;
case 5:
break;
case 6:
{Image image2=photo;
image2.RotateFlip(RotateFlipType.Rotate90FlipNone);
photo=(Bitmap)image2.Clone();
image2.Dispose();
break;
}
case 7:
break;
case 8:
{image=photo;
image.RotateFlip(RotateFlipType.Rotate270FlipNone);
photo=(Bitmap)image.Clone();
image.Dispose();
break;
}
default:
break;
}
}
}
catch
{}
return photo;
}
/// <summary>
/// The square side is the image diagonal plus a 20-pixel margin, so a rotated image still fits.
/// Example: 300 by 400 gives a diagonal of 500, bitmapSize 520, center 260, and offsets 110 and 60.
/// </summary>
private void ComputeCanvasLayout()
{int margin=20;
this.bitmapSize=(int)Math.Sqrt((double)(this.sourceImage.Width*this.sourceImage.Width+this.sourceImage.Height*this.sourceImage.Height))+margin;
this.canvasCenter=(int)Math.Round((double)((float)this.bitmapSize/2f));
this.imageOffsetX=(int)Math.Round((double)((float)(this.bitmapSize-this.sourceImage.Width)/2f));
this.imageOffsetY=(int)Math.Round((double)((float)(this.bitmapSize-this.sourceImage.Height)/2f));
}
/// <summary>
/// Takes ownership: the passed image is cloned into sourceImage and then disposed.
/// </summary>
private void SetSourceImage(System.Drawing.Bitmap image)
{try
{this.sourceImage=(Bitmap)image.Clone();
this.ComputeCanvasLayout();
image.Dispose();
}
catch(Exception ex)
{this.HandleError(ex);
}
}
/// <summary>
/// The slot index comes from the button's Tag. An occupied slot with a current photo swaps the two,
/// an occupied slot without a current photo restores the slot, and an empty slot stores the visible
/// photo. Exceptions are swallowed, but the caption height, refresh and cursor reset always run.
/// </summary>
private void OnThumbnailClick(object sender,EventArgs e)
{this.focusAnchor.Focus();
this.Cursor=Cursors.WaitCursor;
try
{Button button=(Button)sender;
int slotIndex=Convert.ToInt32(button.Tag);
if (this.Slots[slotIndex].Picture.Image!=null)
{if (this.sourceImage!=null)
{Bitmap bitmap=this.CaptureImage();
if (bitmap!=null)
{if (isLicensed)
{this.SaveState();}
ImageState state=new ImageState();
// The slot's state is copied out before CaptureState overwrites it with the current photo, which
// makes the swap possible.
this.CopyState(this.Slots[slotIndex].State,ref state);
this.Slots[slotIndex].Picture.Image=bitmap;
this.CaptureState(this.Slots[slotIndex].State);
// The format is switched before the image is restored so layout uses the stored orientation.
if (this.PortraitFormat!=state.PortraitFormat)
{this.PortraitFormat=state.PortraitFormat;
this.ArrangeLayout(false,false,false);}
this.photoBox.SuspendLayout();
this.SetSourceImage(state.Image);
this.imageCanvas.Visible=false;
this.photoBox.Width=state.Width;
this.photoBox.Height=state.Height;
this.photoBox.Location=new Point(state.X,state.Y);
this.rotationAngle=state.RotationAngle;
try
{this.RenderRotated();
}
catch(Exception)
{}
this.ArrangeLayout();
this.imageCanvas.Visible=true;
this.SyncScrollBar();
this.photoBox.ResumeLayout();
// The copied state's image has been cloned into sourceImage by SetSourceImage, so the copy is
// released here.
state.Image.Dispose();
}
}
else
{if (this.Slots[slotIndex].State!=null)
{this.photoBox.Visible=true;
this.isReady=false;
this.ResetPhotoView();
ImageState state=new ImageState();
this.CopyState(this.Slots[slotIndex].State,ref state);
if (this.PortraitFormat!=state.PortraitFormat)
{this.PortraitFormat=state.PortraitFormat;
this.ArrangeLayout(false,false,false);}
this.photoBox.SuspendLayout();
this.SetSourceImage(state.Image);
this.imageCanvas.Visible=false;
this.photoBox.Width=state.Width;
this.photoBox.Height=state.Height;
this.photoBox.Location=new Point(state.X,state.Y);
this.rotationAngle=state.RotationAngle;
try
{this.RenderRotated();
}
catch(Exception)
{}
this.ArrangeLayout();
this.imageCanvas.Visible=true;
this.SyncScrollBar();
this.photoBox.ResumeLayout();
state.Image.Dispose();
}
}
}
else
{if (this.photoBox.Visible)
{if (isLicensed)
{this.SaveState();}
Bitmap bitmap=this.CaptureImage();
if (bitmap!=null)
{this.Slots[slotIndex].Picture.Image=bitmap;
this.CaptureState(this.Slots[slotIndex].State);}
}
}
this.UpdateLabels();
}
catch(Exception)
{}
this.UpdateCaptionHeight();
this.Refresh();
this.Cursor=Cursors.Default;
}
private void OnNextButtonHover(object sender,EventArgs e)
{this.nextButton.BackgroundImage=Properties.Resources.N_enter;
}
private void OnNextButtonUnhover(object sender,EventArgs e)
{this.nextButton.BackgroundImage=Properties.Resources.N;
}
/// <summary>
/// Press saves state, sets frameCounter to 3 and starts repeating; release stops it. The back
/// button does the same with 5.
/// </summary>
private void OnNextButtonPress(object sender,MouseEventArgs e)
{this.SaveState();
this.nextButton.BackgroundImage=Properties.Resources.N_down;
this.frameCounter=3;
this.StartRepeat();
}
private void OnNextButtonRelease(object sender,MouseEventArgs e)
{this.nextButton.BackgroundImage=Properties.Resources.N_enter;
this.StopRepeat();
}
private void OnBackButtonHover(object sender,EventArgs e)
{this.backButton.BackgroundImage=Properties.Resources.W_enter;
}
private void OnBackButtonUnhover(object sender,EventArgs e)
{this.backButton.BackgroundImage=Properties.Resources.W;
}
private void OnBackButtonPress(object sender,MouseEventArgs e)
{this.SaveState();
this.backButton.BackgroundImage=Properties.Resources.W_down;
this.frameCounter=5;
this.StartRepeat();
}
private void OnBackButtonRelease(object sender,MouseEventArgs e)
{this.backButton.BackgroundImage=Properties.Resources.W_enter;
this.StopRepeat();
}
private void OnOpenButtonHover(object sender,EventArgs e)
{this.openButton.BackgroundImage=Properties.Resources.O_enter;
}
private void OnOpenButtonUnhover(object sender,EventArgs e)
{this.openButton.BackgroundImage=Properties.Resources.O;
}
}
}
