/*
 * A NumericUpDown that raises UpButtonClicked or DownButtonClicked before the value steps.
 */
using System;
using System.Windows.Forms;

namespace ImageEditor
{
	public class NumericUpDownWithEvents : NumericUpDown
	{
		public event EventHandler UpButtonClicked;

		public event EventHandler DownButtonClicked;

		public void OnUpButtonClicked(EventArgs eventArgs)
		{
			// Copying the delegate first means a handler removed between the null check and the
			// call cannot cause a null invocation.
			EventHandler handler = this.UpButtonClicked;
			bool hasHandlers = handler != null;
			if (hasHandlers)
			{
				handler(this, eventArgs);
			}
		}

		public void OnDownButtonClicked(EventArgs eventArgs)
		{
			EventHandler handler = this.DownButtonClicked;
			bool hasHandlers = handler != null;
			if (hasHandlers)
			{
				handler(this, eventArgs);
			}
		}

		public override void DownButton()
		{
			// A handler's exception is written to the console, and the value still steps down.
			try
			{
				this.OnDownButtonClicked(new EventArgs());
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			base.DownButton();
		}

		public override void UpButton()
		{
			// Here the exception is logged and rethrown, so base.UpButton does not run and the
			// value stays unchanged.
			try
			{
				this.OnUpButtonClicked(new EventArgs());
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				throw;
			}
			base.UpButton();
		}
	}
}
