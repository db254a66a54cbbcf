/*
 * A modal key-entry dialog that checks a typed key with LicenseKeys.IsFullKey and, when it passes,
 * stores it encrypted in the application settings. Validation runs strictly when Check or Enter is
 * used, so messages are shown. It runs quietly on every text change, so a valid key is accepted as
 * soon as it is complete. The public allowClose flag is set to false whenever a valid typed or
 * stored key is seen, and back to true when a strict check rejects the typed key. Shown and Close
 * re-read the stored key through MiscHelpers.Decrypt to decide the status text and the flag.
 */
using System;

namespace ImageEditor
{
    public class PasswordForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.MaskedTextBox keyTextBox;
        private System.Windows.Forms.Label keyLabel;
        private System.Windows.Forms.Button checkButton;
        public bool allowClose = true;
        private System.ComponentModel.IContainer components = null;

        public PasswordForm()
        {
            this.InitializeComponent();
            // This runs after InitializeComponent, so it replaces the designer's mask. With
            // ExcludePromptAndLiterals, Text returns only the typed characters, without the mask's
            // literals or blank prompts.
            this.keyTextBox.Mask = StringDecoder.bzq("eeee-eeee-eeee-eeee");
            this.keyTextBox.PromptChar = ' ';
            this.keyTextBox.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
        }

        private void CheckButton_Click(object sender, EventArgs e) => this.ValidateKey(true);

        /// <summary>
        /// showErrors is false when called from TextChanged. An empty box then does nothing, and an
        /// invalid key leaves the status and allowClose as they were. A valid key is stored in
        /// either mode.
        /// </summary>
        private void ValidateKey(bool showErrors)
        {
            this.keyTextBox.Text = this.keyTextBox.Text.Trim();
            bool flag = this.keyTextBox.Text != "";
            if (!flag)
            {
                if (showErrors)
                {
                    System.Windows.Forms.MessageBox.Show(StringDecoder.bzq("In das Elrodor-Eingabefeld müssen Sie die Kennung eintragen, die Sie von der Bundesdruckerei für diese Anwendung zugewiesen bekommen haben."));
                    // When the box is empty, a key stored earlier still sets allowClose to false.
                    bool flag2 = LicenseKeys.IsFullKey(MiscHelpers.Decrypt(PassbildPro.Properties.Settings.Default.ID));
                    if (flag2)
                    {
                        this.allowClose = false;
                    }
                    this.statusLabel.Focus();
                }
            }
            else
            {
                bool flag3 = LicenseKeys.IsFullKey(this.keyTextBox.Text);
                if (flag3)
                {
                    this.allowClose = false;
                    // A failure to save is passed to the program's exception handler and does not
                    // stop the success status below.
                    try
                    {
                        PassbildPro.Properties.Settings.Default.ID = MiscHelpers.Encrypt(this.keyTextBox.Text);
                        PassbildPro.Properties.Settings.Default.Save();
                    }
                    catch (Exception ex)
                    {
                        PassbildPro.Program.HandleException(ex);
                    }
                    this.statusLabel.ForeColor = System.Drawing.Color.Green;
                    this.statusLabel.Text = StringDecoder.bzq("Gültiges Elrodor-Kennung");
                    this.statusLabel.Focus();
                }
                else
                {
                    bool flag4 = showErrors;
                    if (flag4)
                    {
                        this.statusLabel.ForeColor = System.Drawing.Color.Red;
                        this.statusLabel.Text = StringDecoder.bzq("Ihre Elrodor-Kennung ist ungültig");
                        this.allowClose = true;
                        this.statusLabel.Focus();
                    }
                }
            }
        }

        private void PasswordForm_Shown(object sender, EventArgs e)
        {
            this.keyTextBox.Visible = true;
            this.keyLabel.Visible = true;
            this.checkButton.Visible = true;
            // The text box is compared, but the non-empty branch shows the status of the stored
            // key, not of what was typed.
            bool flag = this.keyTextBox.Text == StringDecoder.bzq("");
            if (flag)
            {
                this.statusLabel.ForeColor = System.Drawing.Color.Black;
                this.statusLabel.Text = StringDecoder.bzq("Bitte hier eine gültige Elrodor-Kennung eingeben:");
            }
            else
            {
                bool flag2 = LicenseKeys.IsFullKey(MiscHelpers.Decrypt(PassbildPro.Properties.Settings.Default.ID));
                if (flag2)
                {
                    this.statusLabel.ForeColor = System.Drawing.Color.Green;
                    this.statusLabel.Text = StringDecoder.bzq("Gültiges Elrodor-Kennung");
                }
                else
                {
                    this.statusLabel.ForeColor = System.Drawing.Color.Red;
                    this.statusLabel.Text = StringDecoder.bzq("Ihre Elrodor-Kennung ist ungültig");
                }
            }
            this.keyTextBox.Focus();
        }

        private void KeyTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Letters are upper-cased before the pattern test, so lower-case input is judged by
            // its upper-case form.
            bool flag = char.IsLetter(e.KeyChar);
            if (flag)
            {
                e.KeyChar = char.ToUpper(e.KeyChar);
            }
            // Control characters such as Backspace skip the test so editing keeps working. Any
            // other character the pattern does not match is dropped.
            bool flag2 = !char.IsControl(e.KeyChar);
            if (flag2)
            {
                bool flag3 = !System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), StringDecoder.bzq("[A-Z0-9]"));
                if (flag3)
                {
                    e.Handled = true;
                }
            }
        }

        private void PasswordForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is on, so the form gets Enter before the text box. SuppressKeyPress stops
            // the key from reaching the box as a KeyPress.
            bool flag = e.KeyCode == System.Windows.Forms.Keys.Return;
            if (flag)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.ValidateKey(true);
            }
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // closeButton has DialogResult.OK, so a modal dialog closes after this handler.
            // Clearing the text fires TextChanged, and with empty text that validation does
            // nothing.
            this.keyTextBox.Text = "";
            bool flag = LicenseKeys.IsFullKey(MiscHelpers.Decrypt(PassbildPro.Properties.Settings.Default.ID));
            if (flag)
            {
                this.allowClose = false;
            }
            this.statusLabel.Focus();
        }

        private void KeyTextBox_TextChanged(object sender, EventArgs e) => this.ValidateKey(false);

        protected override void Dispose(bool disposing)
        {
            bool flag = disposing && this.components != null;
            if (flag)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the panel and controls and wires the handlers. Its empty Mask is overwritten in
        /// the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainPanel = new System.Windows.Forms.Panel();
            this.keyTextBox = new System.Windows.Forms.MaskedTextBox();
            this.keyLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.closeButton = new System.Windows.Forms.Button();
            this.checkButton = new System.Windows.Forms.Button();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            this.mainPanel.AllowDrop = true;
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainPanel.Controls.Add(this.keyTextBox);
            this.mainPanel.Controls.Add(this.keyLabel);
            this.mainPanel.Controls.Add(this.statusLabel);
            this.mainPanel.Controls.Add(this.closeButton);
            this.mainPanel.Controls.Add(this.checkButton);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(6);
            this.mainPanel.Name = "";
            this.mainPanel.Size = new System.Drawing.Size(938, 302);
            this.mainPanel.TabIndex = 1;
            this.keyTextBox.Font = new System.Drawing.Font("", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.keyTextBox.Location = new System.Drawing.Point(363, 104);
            this.keyTextBox.Margin = new System.Windows.Forms.Padding(6);
            this.keyTextBox.Mask = "";
            this.keyTextBox.Name = "";
            this.keyTextBox.PromptChar = ' ';
            this.keyTextBox.Size = new System.Drawing.Size(538, 35);
            this.keyTextBox.TabIndex = 10;
            this.keyTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.keyTextBox.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.keyTextBox.TextChanged += new System.EventHandler(this.KeyTextBox_TextChanged);
            this.keyTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.KeyTextBox_KeyPress);
            this.keyLabel.AutoSize = true;
            this.keyLabel.Font = new System.Drawing.Font("", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.keyLabel.Location = new System.Drawing.Point(28, 107);
            this.keyLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.keyLabel.Name = "";
            this.keyLabel.Size = new System.Drawing.Size(323, 26);
            this.keyLabel.TabIndex = 7;
            this.keyLabel.Text = "";
            this.statusLabel.AutoSize = true;
            this.statusLabel.Font = new System.Drawing.Font("", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.statusLabel.Location = new System.Drawing.Point(28, 36);
            this.statusLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.statusLabel.Name = "";
            this.statusLabel.Size = new System.Drawing.Size(728, 26);
            this.statusLabel.TabIndex = 4;
            this.statusLabel.Text = "";
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.closeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGreen;
            this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.closeButton.Location = new System.Drawing.Point(689, 180);
            this.closeButton.Margin = new System.Windows.Forms.Padding(6);
            this.closeButton.Name = "";
            this.closeButton.Size = new System.Drawing.Size(212, 85);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
            this.checkButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LimeGreen;
            this.checkButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightGreen;
            this.checkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkButton.Location = new System.Drawing.Point(460, 180);
            this.checkButton.Margin = new System.Windows.Forms.Padding(6);
            this.checkButton.Name = "";
            this.checkButton.Size = new System.Drawing.Size(194, 85);
            this.checkButton.TabIndex = 2;
            this.checkButton.Text = "";
            this.checkButton.UseVisualStyleBackColor = true;
            this.checkButton.Click += new System.EventHandler(this.CheckButton_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(12f, 25f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(938, 302);
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Shown += new System.EventHandler(this.PasswordForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PasswordForm_KeyDown);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
