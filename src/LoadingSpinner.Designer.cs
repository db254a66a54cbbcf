namespace ImageEditor
{
    partial class LoadingSpinner
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbl = new System.Windows.Forms.TableLayoutPanel();
            this.pnlCircular = new DoubleBufferedPanel();
            this.lblExtraText = new System.Windows.Forms.Label();
            this.tbl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbl
            // 
            this.tbl.ColumnCount = 3;
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbl.Controls.Add(this.pnlCircular, 1, 1);
            this.tbl.Controls.Add(this.lblExtraText, 2, 2);
            this.tbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl.Location = new System.Drawing.Point(0, 0);
            this.tbl.Name = "tbl";
            this.tbl.RowCount = 4;
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbl.Size = new System.Drawing.Size(382, 434);
            this.tbl.TabIndex = 0;
            // 
            // pnlCircular
            // 
            this.pnlCircular.Location = new System.Drawing.Point(144, 160);
            this.pnlCircular.Name = "pnlCircular";
            this.pnlCircular.Size = new System.Drawing.Size(94, 94);
            this.pnlCircular.TabIndex = 3;
            this.pnlCircular.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlCircular_Paint);
            // 
            // lblExtraText
            // 
            this.lblExtraText.AutoSize = true;
            this.tbl.SetColumnSpan(this.lblExtraText, 3);
            this.lblExtraText.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblExtraText.ForeColor = System.Drawing.Color.Silver;
            this.lblExtraText.Location = new System.Drawing.Point(3, 421);
            this.lblExtraText.Name = "lblExtraText";
            this.lblExtraText.Size = new System.Drawing.Size(376, 13);
            this.lblExtraText.TabIndex = 2;
            this.lblExtraText.Text = "";
            this.lblExtraText.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // LoadingSpinner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbl);
            this.Name = "ProgressCircular";
            this.Size = new System.Drawing.Size(382, 434);
            this.VisibleChanged += new System.EventHandler(this.LoadingSpinner_VisibleChanged);
            this.tbl.ResumeLayout(false);
            this.tbl.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tbl;
        private System.Windows.Forms.Label lblExtraText;
        private DoubleBufferedPanel pnlCircular;
        private System.Windows.Forms.Timer timer;

    }
}
