namespace ImageEditor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    
    /// <summary>
    /// Zusammenfassung für WelcomeDialog.
    /// </summary>
    public partial class WelcomeDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel mPanelAll;
        private System.Windows.Forms.Label mCloseText;
        private System.Windows.Forms.Button mButtonOk;
        private System.Windows.Forms.Button mButton1;
        private System.Windows.Forms.Label mLabelDesc;
        private System.Windows.Forms.Label mLabelStart;
        private ImageButton mButton6;
        private ImageButton mButton4;
        private System.Windows.Forms.Button mButton3;
        private System.Windows.Forms.Timer mTimer;
        
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mPanelAll = new System.Windows.Forms.Panel();
            this.mCloseText = new System.Windows.Forms.Label();
            this.mButton6 = new ImageButton();
            this.mButton4 = new ImageButton();
            this.mButton3 = new System.Windows.Forms.Button();
            this.mLabelDesc = new System.Windows.Forms.Label();
            this.mLabelStart = new System.Windows.Forms.Label();
            this.mButtonOk = new System.Windows.Forms.Button();
            this.mButton1 = new System.Windows.Forms.Button();
            this.mTimer = new System.Windows.Forms.Timer(this.components);
            this.mPanelAll.SuspendLayout();
            this.SuspendLayout();
            // 
            // mPanelAll
            // 
            this.mPanelAll.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mPanelAll.Controls.Add(this.mCloseText);
            this.mPanelAll.Controls.Add(this.mButton6);
            this.mPanelAll.Controls.Add(this.mButton4);
            this.mPanelAll.Controls.Add(this.mButton3);
            this.mPanelAll.Controls.Add(this.mLabelDesc);
            this.mPanelAll.Controls.Add(this.mLabelStart);
            this.mPanelAll.Controls.Add(this.mButtonOk);
            this.mPanelAll.Controls.Add(this.mButton1);
            this.mPanelAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPanelAll.Location = new System.Drawing.Point(0, 0);
            this.mPanelAll.Margin = new System.Windows.Forms.Padding(6);
            this.mPanelAll.Name = "mPanelAll";
            this.mPanelAll.Size = new System.Drawing.Size(1190, 885);
            this.mPanelAll.TabIndex = 0;
            // 
            // mCloseText
            // 
            this.mCloseText.AutoSize = true;
            this.mCloseText.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mCloseText.ForeColor = System.Drawing.Color.Gray;
            this.mCloseText.Location = new System.Drawing.Point(1134, 12);
            this.mCloseText.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.mCloseText.Name = "label2";
            this.mCloseText.Size = new System.Drawing.Size(38, 37);
            this.mCloseText.TabIndex = 10;
            this.mCloseText.Text = "×";
            this.mCloseText.Click += new System.EventHandler(this.OnClickButtonOk);
            this.mCloseText.MouseEnter += new System.EventHandler(this.mCloseText_MouseEnter);
            this.mCloseText.MouseLeave += new System.EventHandler(this.mCloseText_MouseLeave);
            // 
            // mButton6
            // 
            this.mButton6.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.mButton6.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGreen;
            this.mButton6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mButton6.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mButton6.Image = global::FenraTor.Properties.Resources.Passbild_mac;
            this.mButton6.Location = new System.Drawing.Point(103, 684);
            this.mButton6.Margin = new System.Windows.Forms.Padding(6);
            this.mButton6.Name = "mButton6";
            this.mButton6.Size = new System.Drawing.Size(978, 160);
            this.mButton6.TabIndex = 8;
            this.mButton6.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mButton6.UseVisualStyleBackColor = true;
            this.mButton6.Click += new System.EventHandler(this.OnClickButton6);
            // 
            // mButton4
            // 
            this.mButton4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.mButton4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGreen;
            this.mButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mButton4.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mButton4.Image = global::FenraTor.Properties.Resources.MeinPassbild;
            this.mButton4.Location = new System.Drawing.Point(104, 490);
            this.mButton4.Margin = new System.Windows.Forms.Padding(6);
            this.mButton4.Name = "mButton4";
            this.mButton4.Size = new System.Drawing.Size(978, 160);
            this.mButton4.TabIndex = 7;
            this.mButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mButton4.UseVisualStyleBackColor = true;
            this.mButton4.Click += new System.EventHandler(this.OnClickButton4);
            // 
            // mButton3
            // 
            this.mButton3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.mButton3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGreen;
            this.mButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mButton3.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mButton3.Location = new System.Drawing.Point(104, 133);
            this.mButton3.Margin = new System.Windows.Forms.Padding(6);
            this.mButton3.Name = "mButton3";
            this.mButton3.Size = new System.Drawing.Size(978, 85);
            this.mButton3.TabIndex = 6;
            this.mButton3.Text = "Viel mehr Funktionen mit unserer non-beta Fenrator für Desktop PCs!";
            this.mButton3.UseVisualStyleBackColor = true;
            this.mButton3.Click += new System.EventHandler(this.OnClickButton3);
            // 
            // mLabelDesc
            // 
            this.mLabelDesc.AutoSize = true;
            this.mLabelDesc.Location = new System.Drawing.Point(98, 81);
            this.mLabelDesc.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.mLabelDesc.Name = "mLabelDesc";
            this.mLabelDesc.Size = new System.Drawing.Size(918, 25);
            this.mLabelDesc.TabIndex = 5;
            this.mLabelDesc.Text = "Mit unserem Programm können Sie aus einem beliebiges Foto in nur einem Schritt Passbilder direkt aus der Druckvorschau erstellen.";
            // 
            // mLabelStart
            // 
            this.mLabelStart.AutoSize = true;
            this.mLabelStart.Location = new System.Drawing.Point(98, 37);
            this.mLabelStart.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.mLabelStart.Name = "mLabelStart";
            this.mLabelStart.Size = new System.Drawing.Size(655, 25);
            this.mLabelStart.TabIndex = 4;
            this.mLabelStart.Text = "Mit Fenrator können Sie ganz einfach Passbilder erstellen und ausdrucken.";
            // 
            // mButtonOk
            // 
            this.mButtonOk.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.mButtonOk.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.mButtonOk.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGreen;
            this.mButtonOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mButtonOk.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mButtonOk.Location = new System.Drawing.Point(104, 371);
            this.mButtonOk.Margin = new System.Windows.Forms.Padding(6);
            this.mButtonOk.Name = "mButtonOk";
            this.mButtonOk.Size = new System.Drawing.Size(978, 85);
            this.mButtonOk.TabIndex = 3;
            this.mButtonOk.Text = "Programm schließen";
            this.mButtonOk.UseVisualStyleBackColor = true;
            // 
            // mButton1
            // 
            this.mButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.mButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGreen;
            this.mButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.mButton1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mButton1.Location = new System.Drawing.Point(104, 252);
            this.mButton1.Margin = new System.Windows.Forms.Padding(6);
            this.mButton1.Name = "mButton1";
            this.mButton1.Size = new System.Drawing.Size(978, 85);
            this.mButton1.TabIndex = 2;
            this.mButton1.Text = "{common/common/16}";
            this.mButton1.UseVisualStyleBackColor = true;
            // 
            // mTimer
            // 
            this.mTimer.Interval = 1;
            this.mTimer.Tick += new System.EventHandler(this.OnTimerTimeout);
            // 
            // WelcomeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1190, 885);
            this.Controls.Add(this.mPanelAll);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "WelcomeDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "{Help.PrintInfo/Titel/0}";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnCloseForm);
            this.Shown += new System.EventHandler(this.OnShow);
            this.mPanelAll.ResumeLayout(false);
            this.mPanelAll.PerformLayout();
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
