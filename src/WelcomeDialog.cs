/*
 * Runs a borderless welcome dialog whose buttons either close it with a dialog result or open web
 * pages, while a timer pulses the green border of mButton1. The constructor fits the window to the
 * panel and caps its height to the primary screen. OnShow starts the timer and OnCloseForm stops
 * it, so no ticks run after closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using FenraTor.Properties;

namespace ImageEditor
{
    public partial class WelcomeDialog : Form
    {
        /// <summary>
        /// Green channel of mButton1's border, kept between 0 and 200; mCounterRising gives the
        /// direction of the next step.
        /// </summary>
        Int32 mCounter = 0;
        Boolean mCounterRising = true;

        public WelcomeDialog()
        {
            InitializeComponent();

            // Adds the non-client size (border and caption, if any) to the panel's size so that
            // the client area fits the panel exactly.
            Size = new Size(mPanelAll.Size.Width + (Size.Width - ClientSize.Width), mPanelAll.Size.Height + (Size.Height - ClientSize.Height));
            
            int screenHeight = Screen.PrimaryScreen.Bounds.Height;
            if (this.Height > (screenHeight - MiscHelpers.Limit))
            {
                this.Height = screenHeight - MiscHelpers.Limit;
                this.StartPosition = FormStartPosition.CenterParent;
            }

            mCloseText.Cursor = MiscHelpers.GetWaitCursor();
            mCloseText.ForeColor = Color.Gray;
        }

        /// <summary>
        /// After opening the page, focus moves to the start label rather than staying on the
        /// clicked button.
        /// </summary>
        private void OnClickButton6(object sender, EventArgs args)
        {
            System.Diagnostics.Process.Start("https://report.fenrator.example");
            mLabelStart.Focus();
        }

        private void OnShow(object sender, EventArgs args)
        {
            this.mTimer.Start();
            this.BringToFront();
            this.Focus();
            // Setting TopMost on and off again raises the dialog above other windows without
            // leaving it permanently on top.
            this.TopMost = true;
            this.Activate();
            this.Refresh();
            this.TopMost = false;
            mLabelStart.Focus();
        }

        private void OnClickButton4(object sender, EventArgs args)
        {
            System.Diagnostics.Process.Start("https://neue.fenrator.example");
            mLabelStart.Focus();
        }

        private void OnClickButton3(object sender, EventArgs args)
        {
            System.Diagnostics.Process.Start("https://generator.fenrator.example");
            mLabelStart.Focus();
        }      

        private void OnClickButtonOk(object sender, EventArgs args)
        {
            // Gives the same result as mButtonOk, whose DialogResult is also Ignore.
            DialogResult = System.Windows.Forms.DialogResult.Ignore;
            Close();
        }

        private void mCloseText_MouseEnter(object sender, EventArgs args)
        {
            mCloseText.ForeColor = Color.Black;
        }

        private void mCloseText_MouseLeave(object sender, EventArgs args)
        {
            mCloseText.ForeColor = Color.Gray;
        }

        private void OnTimerTimeout(object sender, EventArgs args)
        {
            try
            {
                // Each tick is scheduled 1 ms later unless the count reaches an end: 50 steps of 4
                // take the value from 0 to 200, where it holds for 1200 ms, then it falls the same
                // way and rests at 0 for 500 ms.
                mTimer.Interval = 1;
                if (mCounterRising)
                {
                    mCounter += 4;
                    if (mCounter >= 200)
                    {
                        mCounterRising = false;
                        mCounter = 200;
                        mTimer.Interval = 1200;
                    }
                } 
                else
                {
                    mCounter -= 4;
                    if (mCounter <= 0)
                    {
                        mCounterRising = true;
                        mCounter = 0;
                        mTimer.Interval = 500;
                    }
                }

                mButton1.FlatAppearance.BorderColor = Color.FromArgb(0, mCounter, 0);
                mButton1.Refresh();
            }
            catch
            {
                // ignore
            }
        }

        private void OnCloseForm(object sender, FormClosingEventArgs args)
        {
            mTimer.Stop();
        }
    }
}
