namespace ImageEditor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    
    /// <summary>
    /// Zusammenfassung für PhotoViewerForm.
    /// </summary>
    public partial class PhotoViewerForm : System.Windows.Forms.Form
    {
        private DoubleBufferedPictureBox pbox;
        private System.Windows.Forms.Panel mPanelPass;
        private System.Windows.Forms.Button mButton3;
        private System.Windows.Forms.Button mButton2;
        private System.Windows.Forms.Panel panel1;
        
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoViewerForm));
            this.mPanelPass = new System.Windows.Forms.Panel();
            this.mButton3 = new System.Windows.Forms.Button();
            this.mButton2 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbox = new DoubleBufferedPictureBox();
            this.mPanelPass.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbox)).BeginInit();
            this.SuspendLayout();
            // 
            // mPanelPass
            // 
            this.mPanelPass.AutoScroll = true;
            this.mPanelPass.BackColor = System.Drawing.Color.Black;
            this.mPanelPass.Controls.Add(this.pbox);
            this.mPanelPass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPanelPass.Location = new System.Drawing.Point(0, 63);
            this.mPanelPass.Margin = new System.Windows.Forms.Padding(6);
            this.mPanelPass.Name = "mPanelPass";
            this.mPanelPass.Size = new System.Drawing.Size(1082, 735);
            this.mPanelPass.TabIndex = 2;
            // 
            // mButton3
            // 
            this.mButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mButton3.BackColor = System.Drawing.Color.LightGreen;
            this.mButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mButton3.Location = new System.Drawing.Point(562, 8);
            this.mButton3.Margin = new System.Windows.Forms.Padding(6);
            this.mButton3.Name = "mButton3";
            this.mButton3.Size = new System.Drawing.Size(244, 44);
            this.mButton3.TabIndex = 0;
            this.mButton3.Text = "100%";
            this.mButton3.UseVisualStyleBackColor = false;
            this.mButton3.Click += new System.EventHandler(this.OnShowMax);
            // 
            // mButton2
            // 
            this.mButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mButton2.BackColor = System.Drawing.Color.White;
            this.mButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mButton2.Location = new System.Drawing.Point(826, 8);
            this.mButton2.Margin = new System.Windows.Forms.Padding(6);
            this.mButton2.Name = "mButton2";
            this.mButton2.Size = new System.Drawing.Size(244, 44);
            this.mButton2.TabIndex = 1;
            this.mButton2.Text = "Overview";
            this.mButton2.UseVisualStyleBackColor = false;
            this.mButton2.Click += new System.EventHandler(this.OnClickButton2);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panel1.Controls.Add(this.mButton2);
            this.panel1.Controls.Add(this.mButton3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1082, 63);
            this.panel1.TabIndex = 1;
            // 
            // pbox
            // 
            this.pbox.BackColor = System.Drawing.Color.Black;
            this.pbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbox.Location = new System.Drawing.Point(0, 0);
            this.pbox.Margin = new System.Windows.Forms.Padding(6);
            this.pbox.Name = "pbox";
            this.pbox.Size = new System.Drawing.Size(1082, 735);
            this.pbox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbox.TabIndex = 0;
            this.pbox.TabStop = false;
            this.pbox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbox_MouseDown);
            this.pbox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbox_MouseMove);
            this.pbox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbox_MouseUp);
            // 
            // PhotoViewerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1082, 798);
            this.Controls.Add(this.mPanelPass);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "PhotoViewerForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "{Control/Control/30001}";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.OnShown);
            this.mPanelPass.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbox)).EndInit();
            this.ResumeLayout(false);
        }
        
        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if(components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
    }
}
