using System;
using System.Drawing;
using System.Windows.Forms;

namespace ImageEditor
{
	// Free size of the photo (MainForm.TryApplyFrameSize): width and height in cm, checked there (2-18 cm).
	public class SizeInputDialog : Form
	{
		private TextBox breiteTextBox = new TextBox();
		private TextBox hoeheTextBox = new TextBox();

		public string Breite
		{
			get { return breiteTextBox.Text; }
			set { breiteTextBox.Text = value; }
		}

		public string Hoehe
		{
			get { return hoeheTextBox.Text; }
			set { hoeheTextBox.Text = value; }
		}

		public SizeInputDialog()
		{
			Text = "Freies Format";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(240, 110);
			Label breiteLabel = new Label { Text = "Breite (cm):", Location = new Point(12, 15), AutoSize = true };
			Label hoeheLabel = new Label { Text = "Höhe (cm):", Location = new Point(12, 45), AutoSize = true };
			breiteTextBox.Location = new Point(110, 12);
			hoeheTextBox.Location = new Point(110, 42);
			Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(70, 75) };
			Button cancelButton = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(155, 75) };
			Controls.AddRange(new Control[] { breiteLabel, breiteTextBox, hoeheLabel, hoeheTextBox, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
		}
	}
}
