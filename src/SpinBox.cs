/*
 * Extends the numeric up-down control so each press of its up or down arrow first raises a
 * matching event and then steps the value through the base control. Handlers are kept in two
 * private delegate fields that the custom event accessors update atomically.
 */
using System;

namespace ImageEditor
{
	public class SpinBox: System.Windows.Forms.NumericUpDown
	{
		public event System.EventHandler UpButtonClicked {
			add {
				EventHandler eventHandler = this.upButtonClicked;
				EventHandler eventHandler2;
				// Retries until no other thread has replaced the handler list between the read and
				// the compare-exchange, so concurrent subscriptions are not lost.
				do {
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.upButtonClicked, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove {
				EventHandler eventHandler = this.upButtonClicked;
				EventHandler eventHandler2;
				do {
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.upButtonClicked, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}
		public event System.EventHandler DownButtonClicked {
			add {
				EventHandler eventHandler = this.downButtonClicked;
				EventHandler eventHandler2;
				do {
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.downButtonClicked, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
			remove {
				EventHandler eventHandler = this.downButtonClicked;
				EventHandler eventHandler2;
				do {
					eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.downButtonClicked, value2, eventHandler2);
				}
				while (eventHandler != eventHandler2);
			}
		}
		public void OnUpButtonClicked(System.EventArgs e)
		{
			// Copying the field to a local first means a handler removed on another thread between
			// the null check and the call cannot cause a null dereference.
			EventHandler eventHandler = this.upButtonClicked;
			if (eventHandler == null)
			{
				return;
			}
			eventHandler(this, e);
		}
		public void OnDownButtonClicked(System.EventArgs e)
		{
			EventHandler eventHandler = this.downButtonClicked;
			if (eventHandler == null)
			{
				return;
			}
			eventHandler(this, e);
		}
		public SpinBox()
		{
		}
		public override void DownButton()
		{
			try
			{
				this.OnDownButtonClicked(new EventArgs());
			}
			catch(Exception e)
			{
				// Handler exceptions are only logged here, so the value still steps down.
				Console.WriteLine(e.Message);
			}
			base.DownButton();
		}
		public override void UpButton()
		{
			try
			{
				this.OnUpButtonClicked(new EventArgs());
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
				// Unlike DownButton, the exception is rethrown, so base.UpButton is skipped when a
				// handler throws.
				throw;
			}
			base.UpButton();
		}
		private System.EventHandler upButtonClicked = null;
		private System.EventHandler downButtonClicked = null;
	}
}
