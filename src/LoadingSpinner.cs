/*
 * Draws an animated ring of 15 short radial lines whose brightness rotates around the ring, with a
 * silver caption label below it. A WinForms timer, started and stopped as the control's visibility
 * changes, advances currentFadeLine every 90 ms and forces the panel to repaint. The Paint handler
 * then picks each line's pen from the fades array by that line's offset from currentFadeLine.
 * Nothing is drawn unless the control is visible and Paused is true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Threading;

namespace ImageEditor
{
    public partial class LoadingSpinner : UserControl
    {
        private static float penWidth = 5;
        public bool Paused = true;
        private Pen fade100 = new Pen(Color.FromArgb(255, Color.Silver), penWidth);
        private Pen fade8 = new Pen(Color.FromArgb(230, Color.Silver), penWidth);
        private Pen fade7 = new Pen(Color.FromArgb(200, Color.Silver), penWidth);
        private Pen fade6 = new Pen(Color.FromArgb(160, Color.Silver), penWidth);
        private Pen fade5 = new Pen(Color.FromArgb(120, Color.Silver), penWidth);
        private Pen fade4 = new Pen(Color.FromArgb(100, Color.Silver), penWidth);
        private Pen fade3 = new Pen(Color.FromArgb(90, Color.Silver), penWidth);
        private Pen fade2 = new Pen(Color.FromArgb(80, Color.Silver), penWidth);
        private Pen fade1 = new Pen(Color.FromArgb(70, Color.Silver), penWidth);
        private Pen fade09 = new Pen(Color.FromArgb(60, Color.Silver), penWidth);
        private Pen fade08 = new Pen(Color.FromArgb(50, Color.Silver), penWidth);
        private Pen fade07 = new Pen(Color.FromArgb(40, Color.Silver), penWidth);
        private Pen fade06 = new Pen(Color.FromArgb(30, Color.Silver), penWidth);
        private Pen fade05 = new Pen(Color.FromArgb(20, Color.Silver), penWidth);
        private Pen fade04 = new Pen(Color.FromArgb(10, Color.Silver), penWidth);
        /// <summary>
        /// Indexed by brightness: the constructor places the faintest pen (alpha 10) at index 0 and
        /// the opaque pen at index 14.
        /// </summary>
        private Pen[] fades = new Pen[15];
        private int numberOfLines = 15;
        private float innerLineLength = 18;
        private float outerLineLength = 21;
        private float anglePerTick;
        private float centerX;
        private float centerY;
        private float currentAngle = 0F;
        /// <summary>
        /// Ring position that receives the faintest pen; it stays within 0 to 14.
        /// </summary>
        private int currentFadeLine = 0;

        public LoadingSpinner()
        {
            InitializeComponent();

            fades[14] = fade100;
            fades[13] = fade8;
            fades[12] = fade7;
            fades[11] = fade6;
            fades[10] = fade5;
            fades[9] = fade4;
            fades[8] = fade3;
            fades[7] = fade2;
            fades[6] = fade1;
            fades[5] = fade09;
            fades[4] = fade08;
            fades[3] = fade07;
            fades[2] = fade06;
            fades[1] = fade05;
            fades[0] = fade04;

            // With 15 lines this gives 24 degrees between neighbouring lines.
            anglePerTick = 360F / numberOfLines;
            // Computed once from the designer's 94-pixel panel, giving 47, so a later resize of
            // the panel does not move the centre.
            centerX = pnlCircular.Width / 2.0F;
            centerY = pnlCircular.Height / 2.0F;

            currentAngle = 0F;

            timer = new System.Windows.Forms.Timer();

            timer.Tick += new System.EventHandler(this.handleTimer);

            timer.Interval = 90;
        }

        private void handleTimer(object sender, EventArgs e)
        {
            if (!this.Visible)
                return;

            // Wraps to 0 after 14, so the value stays a valid offset into fades.
            currentFadeLine++;

            if (currentFadeLine == numberOfLines)
                currentFadeLine = 0;

            // Refresh repaints the panel immediately, so each tick shows the new rotation.
            pnlCircular.Refresh();
        }
        private void pnlCircular_Paint(object sender, PaintEventArgs e)
        {
            if (!this.Visible || !Paused)
                return;

           
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                for (int currentTick = 0; currentTick < numberOfLines; currentTick++)
                {
                    currentAngle = anglePerTick * currentTick;
                    // Endpoints lie on radii 18 and 21 around the centre; because screen y grows
                    // downward, increasing angles run clockwise.
                    float x1 = centerX + (innerLineLength * (float)Math.Cos(currentAngle * Math.PI / 180));
                    float y1 = centerY + (innerLineLength * (float)Math.Sin(currentAngle * Math.PI / 180));
                    float x2 = centerX + (outerLineLength * (float)Math.Cos(currentAngle * Math.PI / 180));
                    float y2 = centerY + (outerLineLength * (float)Math.Sin(currentAngle * Math.PI / 180));

                    // Takes the tick's offset from currentFadeLine, wrapped into 0 to 14. For
                    // currentFadeLine 3, ticks 3 to 14 get fades[0] to fades[11], and ticks 0 to 2
                    // get fades[12] to fades[14], so the brightest line sits just before the
                    // faintest.
                    if (currentTick < currentFadeLine)
                        e.Graphics.DrawLine(fades[(fades.Length - currentFadeLine) + currentTick], x1, y1, x2, y2);
                    else
                        e.Graphics.DrawLine(fades[currentTick - currentFadeLine], x1, y1, x2, y2);
                }
            
        }
        private void LoadingSpinner_VisibleChanged(object sender, EventArgs e)
        {
            // Ties the animation to visibility, so the timer does not tick while the control is
            // hidden.
            if (this.Visible)
                timer.Start();
            else
                timer.Stop();
        }
    }
}
